/*
 * Builds the polygoning assistant's parameters on top of ISOAssistantBase. The constructor first
 * fills the choice lists of two kinematic parameters, which it finds by name. It then applies
 * default values taken from the function and the program editor, and finally refreshes the flag
 * arguments. SetParameter and RemoveParameter hand the change to the base value handlers and
 * refresh the flags after every call, so the flags follow the current values. DisplayParameters
 * reads the option selected for Height and uses DisplayArgumentOnlyIfPresent to decide whether the
 * matching argument is shown.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.DNCLib;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Machine;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Instructions;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Polygonage 
    /// </summary>
    public class G700_DecenteredMovementPolygoningXYZCAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The order matters. The choice lists exist before SetDefaultValues runs, and the flags
        /// are refreshed only after the defaults are in place, so the first refresh sees the
        /// initial values.
        /// </summary>
        public G700_DecenteredMovementPolygoningXYZCAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : 
            base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // initialize the assistant parameters with the default values
            InitializeParameters();
            InitializeKinematicTypeParameters();

            // set the value of the assistant argument
            SetDefaultValues(_Function, _ProgramEditor);

            // set all useful indicators
            RefreshFlagArguments();
        }

        #region Parameters Manager

        /// <summary>
        /// Passes through whatever SetParameterValue reports. The flag refresh runs whatever that
        /// result is, so a rejected value still triggers a refresh.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool retValue = SetParameterValue(_Parameter, _Value);

            // set all useful indicators
            RefreshFlagArguments();

            return retValue;
        }

        /// <summary>
        /// Follows the same pattern as SetParameter: the result of RemoveParameterValue is returned
        /// unchanged and the flags are refreshed either way.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool retValue = RemoveParameterValue(_Parameter);

            // set all useful indicators
            RefreshFlagArguments();

            return retValue;
        }

        /// <summary>
        /// Create the assistant parameters with the default values
        /// </summary>
        private void InitializeParameters()
        {
            // FirstOrDefault gives null when no parameter has this name, and in that case the
            // choice list is left as it was.
            AssistantParameter Kinematic = this.ParameterList.FirstOrDefault(param => param.Name == DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZC);

            // set the possible values
            if (Kinematic != null)
            {
                // Replaces any existing list with two choices. Each one pairs a KinematicValue
                // name with a string constant from the function class.
                Kinematic.AcceptableValueCollection = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue(KinematicValue.ConcentricPolygon.ToString(), DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZCConcentric),
                    new AssistantParameterValue(KinematicValue.CircumscribedPolygon.ToString(), DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZCCircumscribed)
                };
            }
        }

        /// <summary>
        /// Create the assistant parameters with the default values
        /// </summary>
        private void InitializeKinematicTypeParameters()
        {
            AssistantParameter K = this.ParameterList.FirstOrDefault(param => param.Name == DecenteredMovementPolygoningXYZCFunction.StrKinematicTypeXYZC);

            // set the possible values
            if (K != null)
            {
                // Sets three choices. Unlike the list above, this one begins with an entry whose
                // two strings are both empty.
                K.AcceptableValueCollection = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue("", ""),

                    new AssistantParameterValue(KinematicValue.Outside.ToString(), DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZCOutside),

                    new AssistantParameterValue(KinematicValue.Inside.ToString(), DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZCInside)
                };
            }
        }

        /// <summary>
        /// With Height set to the height-display option, the argument is shown only if it is
        /// specified. With the depth-display option and the argument present, the argument is
        /// flagged for display. If Height is missing, unspecified or set to any other value, the
        /// flag is left unchanged.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter Third = this.ParameterList.FirstOrDefault(param => param.Name == DecenteredMovementPolygoningXYZCFunction.StrHeight);
            AssistantParameter ArgThird = this.ArgumentList.FirstOrDefault(param => param.Name == Constants.I);

            if (Third != null && Third.IsSpecified() && Third.SelectedValue.Value == DecenteredMovementPolygoningXYZCFunction.StrHeightDisplay)
            {
                DisplayArgumentOnlyIfPresent(ArgThird);
            }
            else
            {
                if (ArgThird != null && Third != null && Third.IsSpecified() && Third.SelectedValue.Value == DecenteredMovementPolygoningXYZCFunction.StrDepthDisplay)
                {
                    ArgThird.IsArgumentNecessaryToDisplay = (Third.SelectedValue.Value == DecenteredMovementPolygoningXYZCFunction.StrDepthDisplay);
                }
            }
        }

        #endregion Parameters Manager

        /// <summary>
        /// Display the argument in the UI only if it is exist in the function itself
        /// </summary>
        /// <param name="Argument"></param>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // There are three outcomes: a specified argument is shown, a present but unspecified
            // argument is hidden, and a null argument changes nothing.
            if (Argument != null && Argument.IsSpecified())
            {
                Argument.IsArgumentNecessaryToDisplay = (Argument.IsSpecified());
            }
            else if (Argument != null)
            {
                Argument.IsArgumentNecessaryToDisplay = (false);
            }
        }
    }
}
