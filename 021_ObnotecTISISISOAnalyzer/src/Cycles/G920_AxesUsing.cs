/*
 * Two machine-specific handlers for the G920 axes-using function share one shape.
 * CalculateShifting checks the current channel, Z-axis and material-spindle state against the
 * spindle registers. It either shows a message or, in transfer-phase cases, also changes an axis
 * value. SearchCurrentSpindleTool picks a register name per channel and passes its value to the
 * G103 look-ahead. CreateInstance gives a fresh handler per code element, and TestMaterialSpindle
 * accepts material spindle 1 or 2.
 */
#region <<< USING >>>

using System;
using System.Collections.Generic;
using ExpressionInterpreter;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

#endregion <<< USING >>>

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    #region <<< CLASSES >>>

    /// <summary>
    /// Carries the same HelpIdent and Name as the EvoDECO class below, so both register under the
    /// one G920 function identity.
    /// </summary>
    [Function(HelpIdent = "G920", Name = "ISOAnalyzerG920_ConfigurationOperation")]
    public class G920_SwissDECO_AxesUsing : G920_AxesUsingBase
    {
        #region <<< Ctor >>>

        public G920_SwissDECO_AxesUsing()
            : base()
        { } // G920_SwissDECO_AxesUsing ()

        #endregion <<< Ctor >>>

        #region <<< Calculation >>>

        public override void CalculateShifting()
        {
            // Which register is looked up depends on the A fixation flag: 0 selects "SGA", any
            // other value selects "AGA"; the B side below follows the same rule.
            AxisRegister ar_SpindleGA = Manager.LookInRegisters (
                this,
                Engine.SpindleSpeedTypeAFixation == 0 ? "SGA" : "AGA");

            AxisRegister ar_SpindleGB = Manager.LookInRegisters (
                this,
                Engine.SpindleSpeedTypeBFixation == 0 ? "SGB" : "AGB");

            // A missing register makes that side's current spindle default to 1, so the
            // comparisons below still have a value.
            Int32Value iv_X_CS1 = ar_SpindleGA == null ? (Int32Value)1 : ar_SpindleGA.CurrentSpindle;
            Int32Value iv_X_CS2 = ar_SpindleGB == null ? (Int32Value)1 : ar_SpindleGB.CurrentSpindle;

            // Channel 0 with Z state 1 and no material spindle stops here with its own message,
            // skipping the case chain below.
            if (m_CurrentChannel == 0 && m_CurrentAxisZ == 1)
            {
                if (m_CurrentMaterialSpindle == 0)
                {
                    SetMessageToShow("$$_TechnologyButNoAxesMoves_$$");
                    return;
                }
            }

            // Only the first branch is conditional. It warns when the first side's spindle is not
            // the current one, or the second side's is. For example, with current spindle 2, CS1 =
            // 2 and CS2 = 1 pass silently, while CS2 = 2 warns. Every later branch warns
            // unconditionally, and combinations not listed show nothing.
            if (m_CurrentChannel == 0 && m_CurrentAxisZ == 0 && m_CurrentMaterialSpindle == 1)
            {
                if (iv_X_CS1 != m_CurrentSpindle || iv_X_CS2 == m_CurrentSpindle)
                {
                    SetMessageToShow ("$$_UseAnotherMachining_$$");
                }
            }
            else if (m_CurrentChannel == 1 && m_CurrentAxisZ == 1 && m_CurrentMaterialSpindle == 1)
            {
                SetMessageToShow ("$$_UseAnotherMachining_$$");
            }
            else if (m_CurrentChannel == 1 && m_CurrentAxisZ == 0 && m_CurrentMaterialSpindle == 1)
            {                
                SetMessageToShow ("$$_UseAnotherMachining_$$");
            }
            else if (m_CurrentChannel == 0 && m_CurrentAxisZ == 2 && m_CurrentMaterialSpindle == 1)
            {
                //If transfer phase then set Z axis shifting!

                Tuple<Int32Value, Axis> ci_Under = Axis.TryGetUnderSpindleAxis (ar_SpindleGA, m_CurrentAxisZ);

                // The axis under the spindle for this Z state is zeroed in the first register.
                // Even when that is done, the transfer-phase warning is still shown.
                if (ci_Under != null)
                    ar_SpindleGA.SetValue ((int)ci_Under.Item2, 0);

                SetMessageToShow ("$$_IncorrectUseTransferPhase_$$");
            }
            else if (m_CurrentChannel == 0 && m_CurrentAxisZ == 2 && m_CurrentMaterialSpindle == 2)
            {
                SetMessageToShow ("$$_UseAnotherMachining_$$");
            }
            else if (m_CurrentChannel == 1 && m_CurrentAxisZ == 2 && m_CurrentMaterialSpindle == 1)
            {
                //If transfer phase then set Z axis shifting!

                Tuple<Int32Value, Axis> ci_Under = Axis.TryGetUnderSpindleAxis (ar_SpindleGA, m_CurrentAxisZ);

                // Same Z reset and warning as the channel 0 transfer case, but reached from
                // channel 1.
                if (ci_Under != null)
                    ar_SpindleGA.SetValue ((int)ci_Under.Item2, 0);

                SetMessageToShow ("$$_IncorrectUseTransferPhase_$$");
            }
            else if (m_CurrentChannel == 2 && m_CurrentAxisZ == 0 && m_CurrentMaterialSpindle == 1)
            {
                SetMessageToShow ("$$_UseAnotherMachining_$$");
            }
            else if (m_CurrentChannel == 3 && m_CurrentAxisZ == 0 && m_CurrentMaterialSpindle == 0)
            {
                SetMessageToShow ("$$_UseAnotherMachining_$$");
            }
        }

        /// <summary>
        /// Maps the channel to a register name: 0 → "SGA", 1 → "AGA", 2 → "BGX", and any other
        /// channel keeps the default "AGB".
        /// </summary>
        public override void SearchCurrentSpindleTool()
        {
            String ls_AxisMatingSpindle = "AGB";

            if (m_CurrentChannel == 0)
                ls_AxisMatingSpindle = "SGA";
            else if (m_CurrentChannel == 1)
                ls_AxisMatingSpindle = "AGA";
            else if (m_CurrentChannel == 2)
                ls_AxisMatingSpindle = "BGX";

            VariableValue vv_SpindleValue = List.ThisList.TryGet (ls_AxisMatingSpindle, VariableCharacteristics.Character);

            // The last argument tells the look-ahead whether the material is on spindle 2.
            Functions.G103_MaximumLookAhead.RegisterSpindleAxisActualValuePositionChanging (this, vv_SpindleValue, m_CurrentMaterialSpindle == 2);
        }

        #endregion <<< Calculation >>>

        /// <summary>
        /// Returns a new handler bound to the given code element rather than reusing this one, so
        /// each G920 call gets its own m_ state.
        /// </summary>
        public override IInterpretableFunction CreateInstance (CodeElement _FunctionCodeElement)
        {
            G920_SwissDECO_AxesUsing function = new G920_SwissDECO_AxesUsing();
            function.FunctionCodeElement = _FunctionCodeElement;
            return function;
        }

        /// <summary>
        /// True for material spindle 1 or 2, false for anything else. For example, 0 gives false.
        /// </summary>
        public override Boolean TestMaterialSpindle ()
        {
            if (m_MaterialSpindle != 1)
                return m_MaterialSpindle == 2 ? true : false;
            return true;
        } // TestMaterialSpindle ()
    } // End Class G920_SwissDECO_AxesUsing

    /// <summary>
    /// Same G920 handler contract as the SwissDECO class, with its own register names and a
    /// shifting helper instead of a direct axis reset.
    /// </summary>
    [Function(HelpIdent = "G920", Name = "ISOAnalyzerG920_ConfigurationOperation")]
    public class G920_EvoDECO_AxesUsing : G920_AxesUsingBase
    {
        #region <<< Ctor >>>

        public G920_EvoDECO_AxesUsing()
            : base ()
        { } // G920_EvoDECO_AxesUsing ()

        #endregion <<< Ctor >>>

        #region <<< Calculation >>>

        public override void CalculateShifting()
        {
            // Both current-spindle values come from the variable list by name, with no null
            // default as in the SwissDECO version.
            Int32Value iv_X_CS1 = List.ThisList.TryGet ("SGA", VariableCharacteristics.CurrentSpindle).ToInt32Value().ThreatAsInt32Value ();
            Int32Value iv_X_CS2 = List.ThisList.TryGet ("SGY", VariableCharacteristics.CurrentSpindle).ToInt32Value().ThreatAsInt32Value ();

            // For channels 0 and 1, Z state 0 with no material spindle ends the call after the
            // no-axes-moves message.
            if (m_CurrentChannel == 0 || m_CurrentChannel == 1)
            {
                if (m_CurrentAxisZ == 0 && m_CurrentMaterialSpindle == 0)
                {
                    SetMessageToShow("$$_TechnologyButNoAxesMoves_$$");
                    return;
                }
            }

            if (m_CurrentChannel == 0 && m_CurrentAxisZ == 1 && m_CurrentMaterialSpindle == 1)
            {
                if (iv_X_CS1 != m_CurrentSpindle || iv_X_CS2 == m_CurrentSpindle)
                    SetMessageToShow("$$_UseAnotherMachining_$$");
            }
            else if (m_CurrentChannel == 1 && m_CurrentAxisZ == 1 && m_CurrentMaterialSpindle == 1)
                SetMessageToShow("$$_UseAnotherMachining_$$");
            else if (m_CurrentChannel == 1 && m_CurrentAxisZ == 0 && m_CurrentMaterialSpindle == 1)
                SetMessageToShow("$$_UseAnotherMachining_$$");
            else if (m_CurrentChannel == 0 && m_CurrentAxisZ == 2 && m_CurrentMaterialSpindle == 1)
            {
                // Channel 0's transfer phase passes the Y-axis constant as the second helper
                // argument. Channel 1 passes the X-axis constant there instead.
                ShiftingXorYForWorkWithGangOnConterspindle (LanguageConstants_ShiftedZ, LanguageConstants_YAxis);
                SetMessageToShow ("$$_IncorrectUseTransferPhase_$$");
            }
            else if (m_CurrentChannel == 0 && m_CurrentAxisZ == 2 && m_CurrentMaterialSpindle == 2)
                SetMessageToShow ("$$_UseAnotherMachining_$$");
            else if (m_CurrentChannel == 1 && m_CurrentAxisZ == 2 && m_CurrentMaterialSpindle == 1)
            {
                ShiftingXorYForWorkWithGangOnConterspindle (LanguageConstants_ShiftedZ, LanguageConstants_XAxis);
                SetMessageToShow ("$$_IncorrectUseTransferPhase_$$");
            }
            else if (m_CurrentChannel == 2 && m_CurrentAxisZ == 0 && m_CurrentMaterialSpindle == 1)
                SetMessageToShow ("$$_UseAnotherMachining_$$");
            else if (m_CurrentChannel == 3 && m_CurrentAxisZ == 0 && m_CurrentMaterialSpindle == 0)
                SetMessageToShow ("$$_UseAnotherMachining_$$");
        } // CalculateShifting ()

        /// <summary>
        /// Does its work only when the material spindle is 1. Both callers already guarantee this,
        /// since they enter only from branches with material spindle 1.
        /// </summary>
        public void ShiftingXorYForWorkWithGangOnConterspindle (String _XAxisNameOfGang, String _YAxisNameOfGang)
        {
            Int32Value iv_X_CS1 = List.ThisList.TryGet ("SGA", VariableCharacteristics.CurrentSpindle).ToInt32Value().ThreatAsInt32Value ();
            if (m_CurrentMaterialSpindle == 1)
            {
                AxisRegister ar_YConterspindle = Manager.LookInRegisters (this, "SGY");

                // The gripping tool is fetched from the second transfer tool and magazine
                // constants. A missing tool raises the no-gripping message.
                ToolInformation ti_GripTool1 = Engine.GetToolInformation (this, LanguageConstantsI.IToolTransferTool2Number, LanguageConstantsI.IToolTransferMagazine2);

                if (ti_GripTool1 == null)
                    SetMessageToShow ("$$_NoGrippingError$$");

                // Sets the second position argument to the "SGY" register value minus the tool
                // length for the second axis name. For example, 100 − 30 gives 70.
                SetActualPosition
                    (
                        null,
                        ar_YConterspindle.Value
                        - GetToolLOfOnConterspindle (this, ti_GripTool1, _YAxisNameOfGang),
                        null,
                        null
                    );

                // The first position argument is set only when the first side's spindle is 1, 2 or
                // 3 and m_AxisX is 1. It uses the same register value minus the tool length for
                // the first axis name.
                if (iv_X_CS1 == 1 || iv_X_CS1 == 2 || iv_X_CS1 == 3)
                {
                    if (m_AxisX == 1)
                    {
                        SetActualPosition
                            (
                                1 * ar_YConterspindle.Value - 1 * GetToolLOfOnConterspindle (this, ti_GripTool1, _XAxisNameOfGang),
                                null,
                                null,
                                null
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Channels 0 and 1 both map to "SGY", channel 2 to "AGY", channel 3 to "AGB", and any
        /// other channel keeps the default "SGY".
        /// </summary>
        public override void SearchCurrentSpindleTool()
        {
            String ls_AxisMatingSpindle = "SGY";

            if (m_CurrentChannel == 0)
                ls_AxisMatingSpindle = "SGY";
            else if (m_CurrentChannel == 1)
                ls_AxisMatingSpindle = "SGY";
            else if (m_CurrentChannel == 2)
                ls_AxisMatingSpindle = "AGY";
            else if (m_CurrentChannel == 3)
                ls_AxisMatingSpindle = "AGB";

            VariableValue vv_SpindleValue = List.ThisList.TryGet (ls_AxisMatingSpindle, VariableCharacteristics.Character);

            Functions.G103_MaximumLookAhead.RegisterSpindleAxisActualValuePositionChanging (this, vv_SpindleValue, m_CurrentMaterialSpindle == 2);
        }

        #endregion <<< Calculation >>>

        /// <summary>
        /// A fresh instance per code element, like the SwissDECO factory.
        /// </summary>
        public override IInterpretableFunction CreateInstance (CodeElement _FunctionCodeElement)
        {
            G920_EvoDECO_AxesUsing function = new G920_EvoDECO_AxesUsing();
            function.FunctionCodeElement = _FunctionCodeElement;
            return function;
        }

        /// <summary>
        /// Same acceptance rule as SwissDECO: material spindle 1 or 2 passes, everything else
        /// fails.
        /// </summary>
        public override Boolean TestMaterialSpindle ()
        {
            if (m_MaterialSpindle != 1)
                return m_MaterialSpindle == 2 ? true : false;
            return true;
        } // TestMaterialSpindle ()
    } // End Class G920_EvoDECO_AxesUsing

    #endregion << Classes >>
}
