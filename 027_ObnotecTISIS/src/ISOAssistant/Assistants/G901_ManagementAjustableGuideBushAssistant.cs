/*
 * Configures the assistant for the G901 function. The constructor localizes the parameters and
 * then sets up the axes from the function and the editor through the base class. SetAdjustableType
 * fills the choice list of the argument V with three fixed options.
 */
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.Language;
using Obnotec.ISIS.Resources.Local;
using Obnotec.TISIS.ISOAssistant.Views;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G901_ManagementAjustableGuideBushAssistant : ISOAssistantBase
    {
        public G901_ManagementAjustableGuideBushAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            LocalizeParameters();
            InitializeAxis(_Function, _ProgramEditor);
        }
        #region Private methodes

        /// <summary>
        /// Looks up the first parameter whose Argument equals V, using a case-sensitive comparison.
        /// When there is none, nothing changes. Otherwise its Values list is replaced rather than
        /// appended to, so calling this again leaves the same three choices.
        /// </summary>
        protected void SetAdjustableType()
        {
            AssistantParameter modeParameter = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "V") == 0);
            if (modeParameter != null)
            {
                AssistantParameter parameter = modeParameter;
                List<AssistantParameterValue> feedModes = new List<AssistantParameterValue>();

                // The choices carry the values 1 to 3 and use fixed display text that is not
                // localized.
                AssistantParameterValue precision = new AssistantParameterValue();
                precision.Display = "Precis";
                precision.Value = "1";
                feedModes.Add(precision);

                AssistantParameterValue grinding = new AssistantParameterValue();
                grinding.Display = "rectif";
                grinding.Value = "2";
                feedModes.Add(grinding);

                AssistantParameterValue knurling = new AssistantParameterValue();
                knurling.Display = "Moletage";
                knurling.Value = "3";
                feedModes.Add(knurling);

                modeParameter.Values = feedModes;
            }
            return;
        }
        #endregion
    }
}
