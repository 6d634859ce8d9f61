namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    using System;
    using System.Linq;
    using ISOTextEditor;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

    /// <summary>
    /// Class which handle the parameters of the G975 2nd type cycle
    /// </summary>
    public partial class G975_ExternalHelicoidalMillingCycleAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="G975_ExternalHelicoidalMillingCycleAssistant"/> class.
        /// </summary>
        /// <param name="_Function"> The function to be handled </param>
        /// <param name="_ProgramEditor"> The program editor where it appears </param>
        /// <param name="_Unit"> Unit (International or Imperial) </param>
        /// <param name="_FeedMode"> Feed Mode (StraigthLine or arc) </param>
        public G975_ExternalHelicoidalMillingCycleAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The value lists are filled before InitializeParameters so the loaded function can be
            // matched against these choices.
            this.SetMachiningMode();
            this.SetSensOfWork();
            this.InitializeParameters(_Function, _ProgramEditor);
            // UpdateParametersStatus runs last so it sees the value lists and the initialized
            // parameters set above.
            this.UpdateParametersStatus(); // Must appear at the end
        }

        /// <summary>
        /// Sets the value of the parameter taking account the effect of the other parameters
        /// </summary>
        /// <param name="_Parameter">Parameter to set</param>
        /// <param name="_Value">Value to set</param>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            var ret = base.SetParameter(_Parameter, _Value);
            // States are refreshed after every change, so showing or hiding one parameter always
            // follows the values of the others.
            this.UpdateParametersStatus();
            return ret;
        }

        /// <summary>
        /// Remove a parameter taking account the effect of the other parameters
        /// </summary>
        /// <param name="_Parameter">Parameter to set</param>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            var ret = base.RemoveParameter(_Parameter);
            // A removed value can make a hidden parameter visible again, so the states are
            // refreshed here as well.
            this.UpdateParametersStatus();
            return ret;
        }

        /// <summary>
        /// Set the MachiningMode parameter values
        /// </summary>
        protected void SetMachiningMode()
        {
            var xParameter = this.Parameters.FirstOrDefault(parameter => parameter.Name.Equals(Obnotec.Localization.HID_STR_ASSISTANT_MACHINING_MODE));
            // When the machining mode parameter is absent, its value list is left unchanged.
            if(xParameter != null)
            {
                var _Parameter = xParameter;
                System.Collections.Generic.List<AssistantParameterValue> source = new System.Collections.Generic.List<AssistantParameterValue>();
                // The first entry has no name or argument, so the user can leave the machining
                // mode unset.
                source.Add(new AssistantParameterValue());
                AssistantParameterValue item = new AssistantParameterValue();
                item.Name = Obnotec.Localization.HID_STR_ASSISTANT_EXTERNAL_HELICOIDAL_MILLING;
                item.Argument = G975_MachiningModes.ExternalHelicoidalMilling;
                source.Add(item);
                AssistantParameterValue item2 = new AssistantParameterValue();
                item2.Name = Obnotec.Localization.HID_STR_PRINT;
                item2.Argument = G975_MachiningModes.Print;
                source.Add(item2);
                _Parameter.Values = source;
            }
        }

        /// <summary>
        /// Set the SensOfWork parameter values
        /// </summary>
        protected void SetSensOfWork()
        {
            var xParameter = this.Parameters.FirstOrDefault(parameter => parameter.Name.Equals(Obnotec.Localization.HID_STR_SENSE_OF_WORK));
            // When the direction of work parameter is absent, its value list is left unchanged.
            if(xParameter != null)
            {
                var _Parameter = xParameter;
                System.Collections.Generic.List<AssistantParameterValue> source = new System.Collections.Generic.List<AssistantParameterValue>();
                // The first entry has no name or argument, so the user can leave the direction of
                // work unset.
                source.Add(new AssistantParameterValue());
                AssistantParameterValue item = new AssistantParameterValue();
                item.Name = Obnotec.Localization.HID_STR_ASSISTANT_POSITIVE_SENSE;
                item.Argument = G975_SensOfWorks.PositiveSense;
                source.Add(item);
                AssistantParameterValue item2 = new AssistantParameterValue();
                item2.Name = Obnotec.Localization.HID_STR_ASSISTANT_NEGATIVE_SENSE;
                item2.Argument = G975_SensOfWorks.NegativeSense;
                source.Add(item2);
                _Parameter.Values = source;
            }
        }

        /// <summary>
        /// Hide or show some parameters
        /// </summary>
        protected void DisplayParameters()
        {
            // The print-comment parameter is shown only while the bottom-value parameter holds a
            // value, and the face and bottom values are never shown together.
            AssistantParameter _Parameter = this.Parameters.FirstOrDefault(parameter => parameter.Name.Equals(Obnotec.Localization.HID_STR_ASSISTANT_PRINT_COMMENT_ONLY));
            var xParameter = this.Parameters.FirstOrDefault(parameter => parameter.Name.Equals(Obnotec.Localization.HID_STR_ASSISTANT_FACE_VALUE_FOR_THREAD));
            var xParameter2 = this.Parameters.FirstOrDefault(parameter => parameter.Name.Equals(Obnotec.Localization.HID_STR_ASSISTANT_BOTTOM_VALUE_FOR_THREAD));
            // When the print-comment parameter has a value, the bottom value may appear and the
            // face value is hidden; otherwise the reverse holds.
            if(this.GetValue(_Parameter) != null && _Parameter != null)
            {
                this.DisplayArgumentOnlyIfPresent(xParameter2);
                xParameter.Visible = false;
            }
            else
            {
                xParameter2.Visible = false;
                this.DisplayArgumentOnlyIfPresent(xParameter);
            }
            // Each of the three parameters is shown only while it holds a value, so an empty one
            // is always hidden.
            if(this.GetValue(xParameter2) != null && xParameter2 != null)
            {
                this.DisplayArgumentOnlyIfPresent(_Parameter);
            }
            else
            {
                _Parameter.Visible = false;
            }
        }

        /// <summary>
        /// Hide or show some parameters according to their existence
        /// </summary>
        /// <param name="Argument">Checked parameter</param>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // A missing parameter is ignored; a present one is visible only while it holds a
            // value.
            if(Argument != null)
            {
                if(this.GetValue(Argument) != null)
                {
                    Argument.Visible = true;
                }
                else
                {
                    Argument.Visible = false;
                }
            }
        }
    }
}
