/*
 * Builds the assistant for B-axis function settings on the SwissDeco machine and offers fixed
 * choice lists for four parameters. The constructor runs a fixed sequence of setup calls after the
 * base constructor, then MoveXCoordinates, then raises OnPropertyChanged once so observers see the
 * prepared state. Each protected Set method looks up one parameter in the inherited Parameters
 * collection by ValueContextName. If that parameter is found, the method replaces its
 * ParameterValues with a new list whose first entry has neither Text nor AssignText set.
 * SetParameter routes later edits through SetInternalParameter and raises the change notification
 * afterward.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant.Assistants.Base;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDeco36_9
{
    public class BAxisFunctionSettingsSwissDecoAssistant : ISOAssistantBase
    {
        #region Constructor

        /// <summary>
        /// The four mode setters run after the inherited setters, and each only touches a parameter
        /// already present in Parameters. The final OnPropertyChanged call comes after
        /// MoveXCoordinates, so the notification follows the moved coordinates and the completed
        /// value lists.
        /// </summary>
        public BAxisFunctionSettingsSwissDecoAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            this.SetDestinationWorkChanelType();
            this.SetMachineTypes();
            this.SetVariableType();
            this.SetDestinationPlaceType();
            this.SetDeactivationMode();
            this.SetInvertingMode();
            this.SetToolAngle();
            this.SetCenterPoint();
            this.MoveXCoordinates(_Function, _ProgramEditor);
            this.OnPropertyChanged();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets selected paramter to specified value,
        /// creates new parameter text and assign text,
        /// refreshes formatted text
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The change notification is raised whether SetInternalParameter reports success or
            // not. Its boolean result is passed back to the caller unchanged.
            bool vReturn = this.SetInternalParameter(_Parameter, _Value);
            this.OnPropertyChanged();
            return vReturn;
        }

        #endregion

        #region Protected Methods
       

        /// <summary>
        /// Sets parameter in a valid range for Deactivation mode for the machine
        /// </summary>
        protected void SetDeactivationMode()
        {
            // Keyed on FunctionControlInversed; a missing parameter leaves the assistant
            // unchanged, and if several match only the first is updated.
            AssistantParameter vABParameter =
                this.Parameters.FirstOrDefault(a => a.ValueContextName == "FunctionControlInversed");
            if (vABParameter != null)
            {
                AssistantParameter vParameter = vABParameter;
                List<ISOAssistant.AssistantParameterValue> vParameterValues = new List<ISOAssistant.AssistantParameterValue>();

                // This first entry is added with neither Text nor AssignText set, unlike every
                // labelled choice that follows it.
                AssistantParameterValue vDeactivationOffParameterValue = new AssistantParameterValue();
                vParameterValues.Add(vDeactivationOffParameterValue);

                AssistantParameterValue vInversedParameterValue = new AssistantParameterValue();
                vInversedParameterValue.Text = "INVERSED"; vInversedParameterValue.AssignText = "INVERSED";
                vParameterValues.Add(vInversedParameterValue);

                AssistantParameterValue vDeactivationOnParameterValue = new AssistantParameterValue();
                vDeactivationOnParameterValue.Text = "ON"; vDeactivationOnParameterValue.AssignText = "ON";
                vParameterValues.Add(vDeactivationOnParameterValue);

                // Here the label and assigned text differ: selecting OFF writes 1, while INVERSED
                // and ON write their own labels.
                AssistantParameterValue vDeactivationValueParameterValue = new AssistantParameterValue();
                vDeactivationValueParameterValue.Text = "OFF"; vDeactivationValueParameterValue.AssignText = "1";
                vParameterValues.Add(vDeactivationValueParameterValue);

                vParameter.ParameterValues = vParameterValues;
            }
        }

        /// <summary>
        /// Sets invert mode of the specified AssistantParameter
        /// </summary>
        protected void SetInvertingMode()
        {
            // Keyed on InvertingMode. The offered choices are the unset entry plus WORK C1 and
            // WORK C2, each with label and assigned text equal.
            AssistantParameter vABParameter =
                this.Parameters.FirstOrDefault(a => a.ValueContextName == "InvertingMode");
            if (vABParameter != null)
            {
                AssistantParameter vParameter = vABParameter;
                List<ISOAssistant.AssistantParameterValue> vParameterValues = new List<ISOAssistant.AssistantParameterValue>();

                AssistantParameterValue vMinusXParameterValue = new AssistantParameterValue();
                vParameterValues.Add(vMinusXParameterValue);

                AssistantParameterValue vCalibrationValueParameterValue = new AssistantParameterValue();
                vCalibrationValueParameterValue.Text = "WORK C1"; vCalibrationValueParameterValue.AssignText = "WORK C1";
                vParameterValues.Add(vCalibrationValueParameterValue);

                AssistantParameterValue vPlusYZParameterValue = new AssistantParameterValue();
                vPlusYZParameterValue.Text = "WORK C2"; vPlusYZParameterValue.AssignText = "WORK C2";
                vParameterValues.Add(vPlusYZParameterValue);

                vParameter.ParameterValues = vParameterValues;
            }
        }

        /// <summary>
        /// Sets toolangle mode of the specified AssistantParameter
        /// </summary>
        protected void SetToolAngle()
        {
            // Keyed on ToolAngle. The unset entry is added inline and is followed by two direction
            // choices whose assigned text equals their label.
            AssistantParameter vABParameter =
                this.Parameters.FirstOrDefault(a => a.ValueContextName == "ToolAngle");
            if (vABParameter != null)
            {
                AssistantParameter vParameter = vABParameter;
                List<ISOAssistant.AssistantParameterValue> vParameterValues = new List<ISOAssistant.AssistantParameterValue>();

                vParameterValues.Add(new AssistantParameterValue());

                AssistantParameterValue vClockWiseParameterValue = new AssistantParameterValue();
                vClockWiseParameterValue.Text = "ALWAYS CLOCKWISE"; vClockWiseParameterValue.AssignText = "ALWAYS CLOCKWISE";
                vParameterValues.Add(vClockWiseParameterValue);

                AssistantParameterValue vCounterClockWiseParameterValue = new AssistantParameterValue();
                vCounterClockWiseParameterValue.Text = "COUNTERCLOCKWISE"; vCounterClockWiseParameterValue.AssignText = "COUNTERCLOCKWISE";
                vParameterValues.Add(vCounterClockWiseParameterValue);

                vParameter.ParameterValues = vParameterValues;
            }
        }

        /// <summary>
        /// Sets center point mode of the specified AssistantParameter
        /// </summary>
        protected void SetCenterPoint()
        {
            // Despite the method name, this targets the parameter whose ValueContextName is
            // ReferencedWorkChannel. It offers the same WORK C1 and WORK C2 texts as
            // SetInvertingMode.
            AssistantParameter vABParameter =
                this.Parameters.FirstOrDefault(a => a.ValueContextName == "ReferencedWorkChannel");
            if (vABParameter != null)
            {
                AssistantParameter vParameter = vABParameter;
                List<ISOAssistant.AssistantParameterValue> vParameterValues = new List<ISOAssistant.AssistantParameterValue>();

                AssistantParameterValue vNoInvertingParameterValue = new AssistantParameterValue();
                vParameterValues.Add(vNoInvertingParameterValue);

                AssistantParameterValue vCorrectionValueWorkC1ParameterValue = new AssistantParameterValue();
                vCorrectionValueWorkC1ParameterValue.Text = "WORK C1"; vCorrectionValueWorkC1ParameterValue.AssignText = "WORK C1";
                vParameterValues.Add(vCorrectionValueWorkC1ParameterValue);

                AssistantParameterValue vCorrectionValueWorkC2ParameterValue = new AssistantParameterValue();
                vCorrectionValueWorkC2ParameterValue.Text = "WORK C2"; vCorrectionValueWorkC2ParameterValue.AssignText = "WORK C2";
                vParameterValues.Add(vCorrectionValueWorkC2ParameterValue);

                // This list and the InvertingMode list are built as separate instances, so
                // replacing or editing one parameter's values leaves the other untouched.
                vParameter.ParameterValues = vParameterValues;
            }
        }
        
        #endregion
    }
}
