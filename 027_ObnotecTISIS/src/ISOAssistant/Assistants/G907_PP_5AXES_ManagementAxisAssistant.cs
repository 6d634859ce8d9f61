/*
 * Builds the editor assistant for the G907 function by giving the X, Y, Z, A, B and C axis
 * arguments and the DC and CE arguments fixed lists of choices, then deciding which arguments the
 * user sees. Each list-building method looks up its argument by name in AssistantParameters and
 * does nothing if the argument is absent. DisplayParameters is the one place where visibility is
 * decided. It runs at the end of the constructor and again after every SetParameter and
 * RemoveParameter, so the visible set is recomputed after each edit made through these overrides.
 * Whether the torque and distance-error arguments are visible depends on the axis arguments and on
 * the selections made in DC and CE.
 */
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

using System.Collections.Generic;
using ISOTextEditor;
using TISIS.Localization;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineState;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Function G907 of PP 5 Axes : Enabling the management of 5 axes 
    /// </summary>
    public class G907_PP_5AXES_ManagementAxisAssistant : ISOAssistantBase
    {     
        #region Constructor

        /// <summary>
        /// The base constructor runs first, so AssistantParameters is already filled when the Set
        /// methods below search it.
        /// </summary>
        public G907_PP_5AXES_ManagementAxisAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The DC and CE choice lists are built before any axis list; none of these Set methods
            // reads another's result, so their order among themselves does not change the outcome.
            SetActiveLimitationTorque();           

            SetActiveCheckDistanceErrorState();           

            // Set the parameter of Axis X
            SetXAxis();

            // Set the parameter of Axis Y
            SetYAxis();

            //Set the parameter of Axis A
            SetAAxis();

            //Set the parameter of Axis B
            SetBAxis();

            // Set the parameter of Axis Z
            SetZAxis();

            //Set the parameter of Axis C
            SetCAxis();
            
            // Visibility is decided only after every value list has been assigned, so the first
            // display reflects the parameters as they stand at the end of construction.
            DisplayParameters();

        }

        #endregion

        #region Methods

        /// <summary>
        /// Add / Modify a parameter
        /// </summary>
        /// <param name="_Parameter"></param>
        /// <param name="_Value"></param>
        /// <returns></returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base call stores or changes the value and reports whether anything changed; that
            // flag is passed back unchanged.
            bool Modified = base.SetParameter(_Parameter, _Value);

            // Called even when Modified is false, because defining one axis argument can hide
            // other axes and bring up the torque and distance-error arguments.
            DisplayParameters();

            return Modified;
        }

        /// <summary>
        /// Remove the parameter of Assistant and Function
        /// </summary>
        /// <param name="_Parameter"></param>
        /// <returns></returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool Removed = base.RemoveParameter(_Parameter);

            // Removing a value can leave no axis argument defined, in which case all six axes are
            // shown again and any undefined torque or distance-error arguments are hidden.
            DisplayParameters();

            return Removed;
        }

        /// <summary>
        ///  Add / Replace the x parameters.
        /// </summary>
        protected void SetXAxis()
        {
            // FirstOrDefault returns null when the function carries no XA5 argument, and the null
            // check then skips the rest of the method; if there were duplicates, only the first
            // match would be changed.
            AssistantParameter Parameter = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.XA5);
            if (Parameter != null)
            {
                // Set default values of Axis X Function parameters.
                List<AssistantParameterValue> ListOfValues = new List<AssistantParameterValue>();

                // Every list built in this class starts with an entry whose display text and
                // command text are both empty.
                AssistantParameterValue Value = new AssistantParameterValue();        
                Value.DisplayValue = "";         
                Value.CommandValue = "";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.Ignore);
                // The command text is the literal word, independent of whichever translation is
                // used for the display text.
                Value.CommandValue = "Ignore";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.X);
                Value.CommandValue = "X";
                ListOfValues.Add(Value);

                // Assigning replaces any list already on the parameter rather than adding to it.
                Parameter.Values = ListOfValues;
            }
          
        }

        /// <summary>
        /// Set the parameters of Y axis and add the default values
        /// </summary>
        protected void SetYAxis()
        {
            AssistantParameter Parameter = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.YA5);
            if (Parameter != null)
            {
                // Set default values of Axis Y Function parameters.
                List<AssistantParameterValue> ListOfValues = new List<AssistantParameterValue>();

                AssistantParameterValue Value = new AssistantParameterValue();
                Value.DisplayValue = "";
                Value.CommandValue = "";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.Aligned);
                // Besides the blank entry, the Y axis offers one choice, shown with the Aligned
                // translation but written as Y.
                Value.CommandValue = "Y";
                ListOfValues.Add(Value);                            

                Parameter.Values = ListOfValues;
            }

        }

        /// <summary>
        /// Set the parameters of Z axis and add the default values
        /// </summary>
        protected void SetZAxis()
        {
            AssistantParameter Parameter = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.ZA5);
            if (Parameter != null)
            {
                // Set default values of Axis Z Function parameters.
                List<AssistantParameterValue> ListOfValues = new List<AssistantParameterValue>();

                AssistantParameterValue Value = new AssistantParameterValue();
                Value.DisplayValue = "";
                Value.CommandValue = "";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.B_Axis_Z);
                // ZA is paired with the B_Axis_Z translation; here Ignore comes last, whereas in
                // the X list Ignore comes before X.
                Value.CommandValue = "ZA";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.Ignore);
                Value.CommandValue = "Ignore";
                ListOfValues.Add(Value);

                Parameter.Values = ListOfValues;
            }
        }

        /// <summary>
        /// Set the parameter of A axis and add the default values
        /// </summary>
        protected void SetAAxis()
        {
            AssistantParameter Parameter = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.AA5);
            if (Parameter != null)
            {
                // Set default values of Axis A Function parameters.
                List<AssistantParameterValue> ListOfValues = new List<AssistantParameterValue>();

                // The A axis gets only the blank entry, so unlike X, Y, Z and C it has no named
                // choice to pick from.
                AssistantParameterValue Value = new AssistantParameterValue();
                Value.DisplayValue = "";
                Value.CommandValue = "";
                ListOfValues.Add(Value);

                Parameter.Values = ListOfValues;
            }

        }

        /// <summary>
        /// Set the parameter  axis of the machining unit on B
        /// </summary>
        protected void SetBAxis()
        {
            AssistantParameter Parameter = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.AB5);
            if (Parameter != null)
            {
                // Set default values of Axis B Function parameters.
                List<AssistantParameterValue> ListOfValues = new List<AssistantParameterValue>();

                // Same as the A axis: the list holds only the blank entry.
                AssistantParameterValue Value = new AssistantParameterValue();
                Value.DisplayValue = "";
                Value.CommandValue = "";
                ListOfValues.Add(Value);

                Parameter.Values = ListOfValues;
            }

        }

        /// <summary>
        /// Set the parameters of C axis and add the default values
        /// </summary>
        protected void SetCAxis()
        {
            AssistantParameter Parameter = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.AC5);
            if (Parameter != null)
            {
                // Set default values of Axis C Function parameters.
                List<AssistantParameterValue> ListOfValues = new List<AssistantParameterValue>();

                AssistantParameterValue Value = new AssistantParameterValue();
                Value.DisplayValue = "";
                Value.CommandValue = "";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.B_Axis_C);
                // C mirrors Z: the blank entry, then CA shown with the B_Axis_C translation, then
                // Ignore.
                Value.CommandValue = "CA";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.Ignore);
                Value.CommandValue = "Ignore";
                ListOfValues.Add(Value);

                Parameter.Values = ListOfValues;
            }
        }

        /// <summary>
        /// Display parameters
        /// Once an axis argument is defined, the other axis arguments are displayed only if they are defined.
        /// If no axis argument is defined, all axis arguments are displayed.
        /// The torque limitation and distance error check arguments are offered only when an axis argument is defined.
        /// </summary>
        protected void DisplayParameters()
        {
            // All ten lookups run on every call, and any of them may be null when the function
            // lacks that argument; each later use either checks for null or goes through
            // DisplayArgumentOnlyIfPresent.
            AssistantParameter XAxis = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.XA5);
            AssistantParameter YAxis = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.YA5);
            AssistantParameter ZAxis = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.ZA5);
            AssistantParameter AAxis = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.AA5);
            AssistantParameter BAxis = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.AB5);
            AssistantParameter CAxis = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.AC5);
            AssistantParameter LimitationTorqueValue = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.LimitationTorqueValue);
            AssistantParameter ActiveLimitationTorque = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.DC);
            AssistantParameter DistanceErrorValue = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.DistanceErrorValue);
            AssistantParameter ActiveCheckDistanceError = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.CE);

            // The mode argument is displayed in every case, before any of the axis logic runs.
            DisplayParameter(this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.FiveAxesMode));

            // Branches are tried in the order X, Y, Z, A, B, C, and the first defined axis picks
            // the branch. Each branch shows the other five axes where they are defined and hides
            // the rest. The axis that selected the branch is not passed to any display call in it,
            // so its visibility stays as it was. Example: with Z and C defined and X, Y, A and B
            // undefined, the Z branch runs, C is shown and X, Y, A and B are hidden.
            if (XAxis != null && IsParameterDefined(XAxis))
            {
                DisplayArgumentOnlyIfPresent(YAxis);
                DisplayArgumentOnlyIfPresent(ZAxis);
                DisplayArgumentOnlyIfPresent(AAxis);
                DisplayArgumentOnlyIfPresent(BAxis);
                DisplayArgumentOnlyIfPresent(CAxis);
            }
            else if (YAxis != null && IsParameterDefined(YAxis))
            {
                DisplayArgumentOnlyIfPresent(XAxis);
                DisplayArgumentOnlyIfPresent(ZAxis);
                DisplayArgumentOnlyIfPresent(AAxis);
                DisplayArgumentOnlyIfPresent(BAxis);
                DisplayArgumentOnlyIfPresent(CAxis);
            }
            else if (ZAxis != null && IsParameterDefined(ZAxis))
            {
                DisplayArgumentOnlyIfPresent(XAxis);
                DisplayArgumentOnlyIfPresent(YAxis);
                DisplayArgumentOnlyIfPresent(AAxis);
                DisplayArgumentOnlyIfPresent(BAxis);
                DisplayArgumentOnlyIfPresent(CAxis);
            }
            else if (AAxis != null && IsParameterDefined(AAxis))
            {
                DisplayArgumentOnlyIfPresent(XAxis);
                DisplayArgumentOnlyIfPresent(YAxis);
                DisplayArgumentOnlyIfPresent(ZAxis);
                DisplayArgumentOnlyIfPresent(BAxis);
                DisplayArgumentOnlyIfPresent(CAxis);
            }
            else if (BAxis != null && IsParameterDefined(BAxis))
            {
                DisplayArgumentOnlyIfPresent(XAxis);
                DisplayArgumentOnlyIfPresent(YAxis);
                DisplayArgumentOnlyIfPresent(ZAxis);
                DisplayArgumentOnlyIfPresent(AAxis);
                DisplayArgumentOnlyIfPresent(CAxis);
            }
            else if (CAxis != null && IsParameterDefined(CAxis))
            {
                DisplayArgumentOnlyIfPresent(XAxis);
                DisplayArgumentOnlyIfPresent(YAxis);
                DisplayArgumentOnlyIfPresent(ZAxis);
                DisplayArgumentOnlyIfPresent(AAxis);
                DisplayArgumentOnlyIfPresent(BAxis);
            }
            else
            {
                // No axis is defined, so all six are offered for the user to fill in.
                DisplayParameter(XAxis);
                DisplayParameter(YAxis);
                DisplayParameter(ZAxis);
                DisplayParameter(AAxis);
                DisplayParameter(BAxis);
                DisplayParameter(CAxis);
            }
            // && binds tighter than ||, so this reads as six null-checked pairs and is true when
            // any axis is defined, which is exactly when one of the branches above ran.
            if (XAxis != null && IsParameterDefined(XAxis) || YAxis != null && IsParameterDefined(YAxis) ||
                    ZAxis != null && IsParameterDefined(ZAxis) || AAxis != null && IsParameterDefined(AAxis) ||
                    BAxis != null && IsParameterDefined(BAxis) || CAxis != null && IsParameterDefined(CAxis))
            {
                // All four are shown first; the two value arguments may be hidden again by the
                // checks below, while DC and CE stay shown.
                DisplayParameter(LimitationTorqueValue);
                DisplayParameter(ActiveLimitationTorque);
                DisplayParameter(DistanceErrorValue);
                DisplayParameter(ActiveCheckDistanceError);

                if (ActiveLimitationTorque != null && IsParameterDefined(ActiveLimitationTorque))
                {
                    // The torque value is forced visible only when DC is defined and its selected
                    // command text equals OUI. In every other case, including when DC is
                    // undefined, it stays visible only if it already has a value. Example: with X
                    // defined, a DC selection equal to OUI and CE undefined, the torque value is
                    // shown, while the distance value is shown only if it is defined.
                    if (ActiveLimitationTorque.SelectedValue.CommandValue == IntelliXml.EnumArgument.OUI)
                    {
                        DisplayParameter(LimitationTorqueValue);
                    }
                    else
                    {
                        this.DisplayArgumentOnlyIfPresent(LimitationTorqueValue);
                    }
                }
                else
                {
                    this.DisplayArgumentOnlyIfPresent(LimitationTorqueValue);
                }

                // The same rule applies to the distance-error value, keyed on CE. Every path here
                // ends with return, so the hiding code after this block runs only when no axis is
                // defined.
                if (ActiveCheckDistanceError != null)
                {
                    if (IsParameterDefined(ActiveCheckDistanceError))
                    {
                        if (ActiveCheckDistanceError.SelectedValue.CommandValue == IntelliXml.EnumArgument.OUI)
                        {
                            DisplayParameter(DistanceErrorValue);
                            return;
                        }
                        this.DisplayArgumentOnlyIfPresent(DistanceErrorValue);
                        return;
                    }
                }
                this.DisplayArgumentOnlyIfPresent(DistanceErrorValue);
                return;
            }
            // With no axis defined, DC, CE and both value arguments are hidden unless the user has
            // already given them values.
            this.DisplayArgumentOnlyIfPresent(ActiveLimitationTorque);
            this.DisplayArgumentOnlyIfPresent(ActiveCheckDistanceError);
            this.DisplayArgumentOnlyIfPresent(LimitationTorqueValue);
            this.DisplayArgumentOnlyIfPresent(DistanceErrorValue);
        }

        /// <summary>
        /// Set the torque limitation and add the default values
        /// </summary>
        protected void SetActiveLimitationTorque()
        {
            // DC's choices are the blank entry, YES written as 0 and NO written as 1.
            AssistantParameter Parameter = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.DC);
            if (Parameter != null)
            {
                // Set default values of the torque limitation parameters.
                List<AssistantParameterValue> ListOfValues = new List<AssistantParameterValue>();

                AssistantParameterValue Value = new AssistantParameterValue();
                Value.DisplayValue = "";
                Value.CommandValue = "";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.YES);
                Value.CommandValue = "0";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.NO);
                Value.CommandValue = "1";
                ListOfValues.Add(Value);


                Parameter.Values = ListOfValues;
            }
        }

        /// <summary>
        /// Determine the state of axis in the electronic controller when the range error appears.
        /// </summary>
        protected void SetActiveCheckDistanceErrorState()
        {
            // CE uses the same three choices and command texts as DC.
            AssistantParameter Parameter = this.AssistantParameters.FirstOrDefault(c => c.ParameterName == IntelliXml.EnumArgument.CE);
            if (Parameter != null)
            {
                // Set default values of the distance error check parameters.
                List<AssistantParameterValue> ListOfValues = new List<AssistantParameterValue>();

                AssistantParameterValue Value = new AssistantParameterValue();
                Value.DisplayValue = "";
                Value.CommandValue = "";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.YES);
                Value.CommandValue = "0";
                ListOfValues.Add(Value);

                Value = new AssistantParameterValue();
                Value.DisplayValue = TranslationManager.GetInstance().GetString(TranslationManager.EnumTranslation.NO);
                Value.CommandValue = "1";
                ListOfValues.Add(Value);


                Parameter.Values = ListOfValues;
            }
        }

        /// <summary>
        /// No displays the argument if not defined
        /// </summary>
        /// <param name="Argument">Argument</param>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // IsParameterDefined is reached only when Argument is not null; a null argument goes
            // straight to HideParameter.
            if (Argument != null && IsParameterDefined(Argument))
            {
                DisplayParameter(Argument);
                return;
            }
            HideParameter(Argument);
        }
        #endregion                
    }
}
