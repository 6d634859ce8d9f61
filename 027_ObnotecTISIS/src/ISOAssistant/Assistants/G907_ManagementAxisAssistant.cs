/*
 * Sets up the assistant for the G907 function. It attaches fixed drop-down choices to ten
 * single-letter parameters, then keeps the visibility of twelve parameters in step with their
 * current values. The constructor fills the choice lists, calls GenerateParameters, and then
 * computes visibility once. SetParameter and RemoveParameter recompute visibility after every
 * change that goes through the base class. The six axis parameters I, J, K, L, P and Q form one
 * group, and T, U, V, W, S and R form a second group whose visibility depends on the first group
 * and on the chosen values.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant.Assistants;
using Obnotec.TISIS.ISOAssistant.Interfaces;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Services.Proxy.ISOAssistantManagerService;
using Obnotec.TISIS.UiLayerLib;
using Obnotec.TISIS.UiLayerLib.Machine;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G907_ManagementAxisAssistant : ISOAssistantBase
    {
        #region Constructor
        /// <summary>
        /// Order matters here: choice lists first, then parameter generation, then the visibility
        /// pass.
        /// </summary>
        public G907_ManagementAxisAssistant(IFunction _Function, ProgramEditor _ProgramEditor, DNCLib.EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Each Set method looks up its parameter in Parameters as it stands at this point and
            // does nothing if that name is not found, so a parameter added later gets no choice
            // list from these calls.
            SetXAxis();
            SetYAxis();
            SetZAxis();
            SetAAxis();
            SetBAxis();
            SetCAxis();
            SetActiveBrakeLocking();
            SetActiveLocking();
            SetActiveLimitationTorque();
            SetActiveCheckDistanceErrorState();

            // Visibility runs last, so the rules in DisplayParameters act on whatever parameters
            // and values exist after generation.
            GenerateParameters(_Function, _ProgramEditor);
            DisplayParameters();
        }

        #endregion

        #region Methods

        /// <summary>
		/// Reads an Assistant Parameter, setting its value in the corresponding gui element.
		/// </summary>
		/// <param name="_Parameter"></param>
		/// <param name="_Value"></param>
		/// <returns></returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is returned unchanged, and visibility is recomputed whether or not
            // the base call reported success.
            var retValue = base.SetParameter(_Parameter, _Value);

            DisplayParameters();

            return retValue;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Removing a parameter can change which others should show, so the same visibility
            // pass follows.
            var retValue = base.RemoveParameter(_Parameter);

            DisplayParameters();

            return retValue;
        }

        protected void SetXAxis()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "I");

            if (Argument != null)
            {
                AssistantParameter XAxis = Argument;
                var ValuesX                 = new List<AssistantParameterValue>();
                ValuesX.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                ValuesX.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_PositionManagement, ValueText = "1" });
                ValuesX.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_MotorSpeedManagement, ValueText = "2" });
                ValuesX.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_MotorTorqueManagement, ValueText = "3" });
                XAxis.AvailableValues = ValuesX;
            }
        }

        /// <summary>
        /// Parameter J gets the same shape of list, an empty entry plus 1, 2 and 3, with its own
        /// labels.
        /// </summary>
        protected void SetYAxis()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "J");

            if (Argument != null)
            {
                AssistantParameter YAxis = Argument;
                var ValuesY                 = new List<AssistantParameterValue>();
                ValuesY.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                ValuesY.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_DisplacementManagement, ValueText = "1" });
                ValuesY.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_ReferencePosition, ValueText = "2" });
                ValuesY.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_MotorSpeedManagement, ValueText = "3" });
                YAxis.AvailableValues = ValuesY;
            }
        }

        /// <summary>
        /// Parameter K gets an empty entry plus 1, 2 and 3.
        /// </summary>
        protected void SetZAxis()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "K");

            if (Argument != null)
            {
                AssistantParameter ZAxis = Argument;
                var ValuesZ                 = new List<AssistantParameterValue>();
                ValuesZ.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                ValuesZ.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_AutomaticCalibration, ValueText = "1" });
                ValuesZ.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_ManualCalibration, ValueText = "2" });
                ValuesZ.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_MotorSpeedManagement, ValueText = "3" });
                ZAxis.AvailableValues = ValuesZ;
            }
        }

        /// <summary>
        /// Parameter L offers only the value 2 besides the empty entry.
        /// </summary>
        protected void SetAAxis()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "L");

            if (Argument != null)
            {
                AssistantParameter AAxis = Argument;
                var ValuesA                 = new List<AssistantParameterValue>();
                ValuesA.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                ValuesA.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_MotorSpeedManagement, ValueText = "2" });
                AAxis.AvailableValues = ValuesA;
            }
        }

        /// <summary>
        /// Parameter P offers only 2 besides the empty entry; in DisplayParameters, a P value of 2
        /// forces T to show.
        /// </summary>
        protected void SetBAxis()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "P");

            if (Argument != null)
            {
                AssistantParameter BAxis = Argument;
                var ValuesB                 = new List<AssistantParameterValue>();
                ValuesB.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                ValuesB.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_MotorSpeedManagement, ValueText = "2" });
                BAxis.AvailableValues = ValuesB;
            }
        }

        /// <summary>
        /// Parameter Q offers 1 and 3 but not 2.
        /// </summary>
        protected void SetCAxis()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "Q");

            if (Argument != null)
            {
                AssistantParameter CAxis = Argument;
                var ValuesC                 = new List<AssistantParameterValue>();
                ValuesC.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                ValuesC.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_AutomaticCalibration, ValueText = "1" });
                ValuesC.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_MotorSpeedManagement, ValueText = "3" });
                CAxis.AvailableValues = ValuesC;
            }
        }

        /// <summary>
        /// Recomputes Visibility for up to twelve parameters from their current Visibility and
        /// Value. It first settles the axis group, then the dependent group, and every rule either
        /// forces a parameter visible or leaves its state as it was, so nothing is hidden here that
        /// was already shown.
        /// </summary>
        protected void DisplayParameters()
        {
            // The local names X, Y, Z, A, B and C stand for parameters I, J, K, L, P and Q. The
            // other locals map to T, U, S, V, R and W, and any of them is null when no parameter
            // carries that name.
            var X = Parameters.FirstOrDefault(x => x.Name == "I");
            var Y = Parameters.FirstOrDefault(x => x.Name == "J");
            var Z = Parameters.FirstOrDefault(x => x.Name == "K");
            var A = Parameters.FirstOrDefault(x => x.Name == "L");
            var B = Parameters.FirstOrDefault(x => x.Name == "P");
            var C = Parameters.FirstOrDefault(x => x.Name == "Q");
            var ABL = Parameters.FirstOrDefault(x => x.Name == "T");
            var AL = Parameters.FirstOrDefault(x => x.Name == "U");
            var Spindle = Parameters.FirstOrDefault(x => x.Name == "S");
            var ALT = Parameters.FirstOrDefault(x => x.Name == "V");
            var Limit = Parameters.FirstOrDefault(x => x.Name == "R");
            var ACDES = Parameters.FirstOrDefault(x => x.Name == "W");

            // DisplayArgumentOnlyIfPresent keeps each parameter's current state, so the first five
            // branches leave the axis group unchanged. The net effect is that once any axis is
            // visible, nothing in the group changes, and only the final branch alters anything.
            if (X != null && X.Visibility)
            {
                DisplayArgumentOnlyIfPresent(Y);
                DisplayArgumentOnlyIfPresent(Z);
                DisplayArgumentOnlyIfPresent(A);
                DisplayArgumentOnlyIfPresent(B);
                DisplayArgumentOnlyIfPresent(C);
            }
            else if (Y != null && Y.Visibility)
            {
                DisplayArgumentOnlyIfPresent(X);
                DisplayArgumentOnlyIfPresent(Z);
                DisplayArgumentOnlyIfPresent(A);
                DisplayArgumentOnlyIfPresent(B);
                DisplayArgumentOnlyIfPresent(C);
            }
            else if (Z != null && Z.Visibility)
            {
                DisplayArgumentOnlyIfPresent(X);
                DisplayArgumentOnlyIfPresent(Y);
                DisplayArgumentOnlyIfPresent(A);
                DisplayArgumentOnlyIfPresent(B);
                DisplayArgumentOnlyIfPresent(C);
            }
            else if (A != null && A.Visibility)
            {
                DisplayArgumentOnlyIfPresent(X);
                DisplayArgumentOnlyIfPresent(Y);
                DisplayArgumentOnlyIfPresent(Z);
                DisplayArgumentOnlyIfPresent(B);
                DisplayArgumentOnlyIfPresent(C);
            }
            else if (B != null && B.Visibility)
            {
                DisplayArgumentOnlyIfPresent(X);
                DisplayArgumentOnlyIfPresent(Y);
                DisplayArgumentOnlyIfPresent(Z);
                DisplayArgumentOnlyIfPresent(A);
                DisplayArgumentOnlyIfPresent(C);
            }
            else if (C != null && C.Visibility)
            {
                DisplayArgumentOnlyIfPresent(X);
                DisplayArgumentOnlyIfPresent(Y);
                DisplayArgumentOnlyIfPresent(Z);
                DisplayArgumentOnlyIfPresent(A);
                DisplayArgumentOnlyIfPresent(B);
            }
            else
            {
                // Reached when no axis parameter is visible, for example all six hidden after
                // generation; all six then become visible. This branch expects all six axis
                // parameters to exist, since it sets them without null checks.
                X.Visibility = true;
                Y.Visibility = true;
                Z.Visibility = true;
                A.Visibility = true;
                B.Visibility = true;
                C.Visibility = true;
            }

            // After the block above, this holds whenever at least one axis parameter exists and is
            // visible. In practice the else part below runs only when the axis group yields no
            // visible member.
            if (X != null && X.Visibility || Y != null && Y.Visibility || Z != null && Z.Visibility ||
                A != null && A.Visibility || B != null && B.Visibility || C != null && C.Visibility)
            {
                // A P value of 2 forces T visible; any other value keeps T as it was.
                if (B.Value.ToString() == "2")
                {
                    ABL.Visibility = true;
                }
                else
                {
                    DisplayArgumentOnlyIfPresent(ABL);
                }

                // With T visible, its value decides the rest: 1 keeps U, S, V, R and W as they
                // were, and any other value, including the empty choice, shows all five.
                if (ABL != null && ABL.Visibility)
                {
                    if (ABL.Value.ToString() == "1")
                    {
                        DisplayArgumentOnlyIfPresent(AL);
                        DisplayArgumentOnlyIfPresent(Spindle);
                        DisplayArgumentOnlyIfPresent(ALT);
                        DisplayArgumentOnlyIfPresent(Limit);
                        DisplayArgumentOnlyIfPresent(ACDES);
                    }
                    else
                    {
                        AL.Visibility = true;
                        Spindle.Visibility = true;
                        ALT.Visibility = true;
                        Limit.Visibility = true;
                        ACDES.Visibility = true;
                    }
                }
                else if (AL != null && AL.Visibility)
                {
                    // Reached only when T is not visible. U plays the same role as T above, with 1
                    // keeping the others and any other value showing T, S, V, R and W.
                    if (AL.Value.ToString() == "1")
                    {
                        DisplayArgumentOnlyIfPresent(ABL);
                        DisplayArgumentOnlyIfPresent(Spindle);
                        DisplayArgumentOnlyIfPresent(ALT);
                        DisplayArgumentOnlyIfPresent(Limit);
                        DisplayArgumentOnlyIfPresent(ACDES);
                    }
                    else
                    {
                        ABL.Visibility = true;
                        Spindle.Visibility = true;
                        ALT.Visibility = true;
                        Limit.Visibility = true;
                        ACDES.Visibility = true;
                    }
                }
                else
                {
                    // With neither T nor U visible, S, V, R and W are shown unconditionally before
                    // U is decided.
                    Spindle.Visibility = true;
                    ALT.Visibility = true;
                    Limit.Visibility = true;
                    ACDES.Visibility = true;

                    // V and W were just made visible, so only their values count here. For
                    // example, V = 1 keeps U's current state, while V = 0 and W = 0 show U.
                    if (ALT.Value.ToString() == "1" && ALT.Visibility || ACDES.Value.ToString() == "1" && ACDES.Visibility)
                    {
                        DisplayArgumentOnlyIfPresent(AL);
                    }
                    else
                    {
                        AL.Visibility = true;
                    }
                }

                // A visible V with any value other than 0 forces S visible, including the empty
                // choice. Otherwise S keeps the state set above.
                if (ALT != null && ALT.Visibility && ALT.Value.ToString() != "0")
                {
                    Spindle.Visibility = true;
                }
                else
                {
                    DisplayArgumentOnlyIfPresent(Spindle);
                }

                // W drives R the same way: visible with a value other than 0 shows R, and
                // otherwise R keeps its state.
                if (ACDES != null && ACDES.Visibility && ACDES.Value.ToString() != "0")
                {
                    Limit.Visibility = true;
                }
                else
                {
                    DisplayArgumentOnlyIfPresent(Limit);
                }
            }
            else
            {
                // Without a visible axis, the dependent group keeps its current states, so it is
                // neither shown nor hidden.
                DisplayArgumentOnlyIfPresent(ABL);
                DisplayArgumentOnlyIfPresent(AL);
                DisplayArgumentOnlyIfPresent(ALT);
                DisplayArgumentOnlyIfPresent(ACDES);
                DisplayArgumentOnlyIfPresent(Spindle);
                DisplayArgumentOnlyIfPresent(Limit);
            }
        }

        /// <summary>
        /// Parameter T gets an empty entry plus 1 and 0. DisplayParameters tests this parameter for
        /// the value 1, and V and W for anything other than 0.
        /// </summary>
        protected void SetActiveBrakeLocking()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "T");

            if (Argument != null)
            {
                AssistantParameter ActiveBrakeLocking = Argument;
                var Values                       = new List<AssistantParameterValue>();
                Values.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                Values.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_AutomaticCalibration, ValueText = "1" });
                Values.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_ManualCalibration, ValueText = "0" });
                ActiveBrakeLocking.AvailableValues = Values;
            }
        }

        /// <summary>
        /// Parameter U gets the same empty, 1 and 0 choices as T.
        /// </summary>
        protected void SetActiveLocking()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "U");

            if (Argument != null)
            {
                AssistantParameter ActiveLocking = Argument;
                var Values                       = new List<AssistantParameterValue>();
                Values.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                Values.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_AutomaticCalibration, ValueText = "1" });
                Values.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_ManualCalibration, ValueText = "0" });
                ActiveLocking.AvailableValues = Values;
            }
        }

        /// <summary>
        /// Parameter V gets the same empty, 1 and 0 choices as T.
        /// </summary>
        protected void SetActiveLimitationTorque()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "V");

            if (Argument != null)
            {
                AssistantParameter ActiveLimitationTorque = Argument;
                var Values                       = new List<AssistantParameterValue>();
                Values.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                Values.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_AutomaticCalibration, ValueText = "1" });
                Values.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_ManualCalibration, ValueText = "0" });
                ActiveLimitationTorque.AvailableValues = Values;
            }
        }

        /// <summary>
        /// Parameter W gets the same empty, 1 and 0 choices as T.
        /// </summary>
        protected void SetActiveCheckDistanceErrorState()
        {
            AssistantParameter Argument = Parameters.FirstOrDefault(x => x.Name == "W");

            if (Argument != null)
            {
                AssistantParameter ActiveCheckDistanceErrorState = Argument;
                var Values                       = new List<AssistantParameterValue>();
                Values.Add(new AssistantParameterValue() { DisplayedText = "", ValueText = "" });
                Values.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_AutomaticCalibration, ValueText = "1" });
                Values.Add(new AssistantParameterValue() { DisplayedText = Resources.G907_AssistantManagementAxis_ManualCalibration, ValueText = "0" });
                ActiveCheckDistanceErrorState.AvailableValues = Values;
            }
        }

        /// <summary>
        /// Leaves a present parameter's Visibility as it finds it: true stays true and false is
        /// written back as false. A null argument is ignored, which is why DisplayParameters can
        /// pass missing parameters through it without checks.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null && Argument.Visibility)
            {
                Argument.Visibility = true;
            }
            else if (Argument != null)
            {
                Argument.Visibility = false;
            }
        }

        #endregion
    }
}
