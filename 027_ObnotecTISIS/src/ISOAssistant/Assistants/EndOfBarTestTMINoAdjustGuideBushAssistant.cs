/*
 * Creates the end-of-bar test assistant variant that also presets "Do not adjust the guide bush
 * position" from the boolean setting "Assistant.DefaultParameterValue.NoAdjustGuideBush" when that
 * parameter exists.
 */
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using WindowsHelper;
using Obnotec.TISIS.ISOAssistant;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class EndOfBarTestTMINoAdjustGuideBushAssistant : EndOfBarTestTMIAssistant
    {
        public EndOfBarTestTMINoAdjustGuideBushAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            AssistantParameter _NoAdjustGuideBush = this.AssistantParameters.FirstOrDefault(param => param.ParameterCaption == "Do not adjust the guide bush position");

            if (_NoAdjustGuideBush != null)
                _NoAdjustGuideBush.SetParameterValue(ObnotecSettings.GetSettingValueBoolean("Assistant.DefaultParameterValue.NoAdjustGuideBush"));

            // Generic defaults are applied after the guide-bush preset. The visibility link runs
            // last, so Travel bar forward matches Spindle stop side once all defaults are in
            // place.
            base.SetGenericParameterDefaultValue(_Function, _ProgramEditor);
            base.DisplayParameter();

        }
    }
}
