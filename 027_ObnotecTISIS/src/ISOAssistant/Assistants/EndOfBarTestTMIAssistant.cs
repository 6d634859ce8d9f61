/*
 * Fills the choice lists of the spindle-stop parameters used by the end-of-bar test assistants. It
 * also ties the visibility of "Travel bar forward" to that of "Spindle stop side". The constructor
 * gives "Spindle stop side" and "Way of stop" a default-constructed entry followed by two
 * captioned choices with values "1" and "2", and it skips any parameter that is missing. Each
 * SetParameter or RemoveParameter call runs the base behaviour first and then re-applies the
 * visibility link, so the copy reflects the state after the change. The abstract constructor does
 * not apply that link itself; the derived assistant shown calls DisplayParameter after applying
 * its defaults.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public abstract class EndOfBarTestTMIAssistant : ISOAssistantBase
    {
        protected EndOfBarTestTMIAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            AssistantParameter _SpindleStopSide = this.AssistantParameters.FirstOrDefault(param => param.ParameterCaption == "Spindle stop side");
            if (_SpindleStopSide != null)
            {
                _SpindleStopSide.ParameterPossibleValues = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue(),
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_SPINDLE_STOP_SIDE_MASTER, ValueValue = "1"},
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_SPINDLE_STOP_SIDE_COUNTER, ValueValue = "2"}
                };
            }

            AssistantParameter _WayOfStop = this.AssistantParameters.FirstOrDefault(param => param.ParameterCaption == "Way of stop");
            if (_WayOfStop != null)
            {
                _WayOfStop.ParameterPossibleValues = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue(),
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_WAY_OF_STOP_C_AXIS, ValueValue = "1"},
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_WAY_OF_STOP_ORIENTATION, ValueValue = "2"}
                };
            }
        }

        /// <summary>
        /// The base result is returned unchanged, and the visibility refresh runs whether the base
        /// call succeeded or not.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            var _ParamResult = base.SetParameter(_Parameter, _Value);
            this.DisplayParameter();
            return _ParamResult;
        }
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            var _ParamResult = base.RemoveParameter(_Parameter);
            this.DisplayParameter();
            return _ParamResult;
        }

        protected void DisplayParameter()
        {
            AssistantParameter _SpindleStopSide = this.AssistantParameters.FirstOrDefault(param => param.ParameterCaption == "Spindle stop side");

            AssistantParameter _TravelBarForward = this.AssistantParameters.FirstOrDefault(param => param.ParameterCaption == "Travel bar forward");

            // Nothing changes when either parameter is absent; otherwise Travel bar forward
            // mirrors Spindle stop side, so a hidden stop side also hides Travel bar forward.
            if (_SpindleStopSide != null && _TravelBarForward != null)
            {
                _TravelBarForward.ParameterIsVisible = _SpindleStopSide.ParameterIsVisible;
            }
        }
    }
}
