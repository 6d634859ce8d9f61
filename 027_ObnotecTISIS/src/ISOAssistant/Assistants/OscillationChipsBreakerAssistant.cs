/*
 * Fills the option lists of the VavOn and TimeOn parameters, runs the shared setup step and then
 * calls LoadAssistantParameters, in that order. Each Init method finds its parameter by key and,
 * if one is found, replaces its Values with a fixed list of G-code strings paired with localized
 * descriptions. DisplayParameters turns the State parameter's value into the
 * ComplementaryParameter flag of vm_EApp.
 */
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class OscillationChipsBreakerAssistant : ISOAssistantBase
    {
        public OscillationChipsBreakerAssistant(ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            InitFirstFeed();
            InitMinMaxTime();
            SetupAssistant.SetupAssistant.SetupASistant(this, _Function, _ProgramEditor);
            // LoadAssistantParameters runs last, after the option lists and setup are in place.
            global::Obnotec.TISIS.ISOAssistant.LoadParameters.LoadParameters.LoadAssistantParameters(this);
        }
        // Construct 1er paramêtre vitesse d'avance.
        private void InitFirstFeed()
        {
            var parameterFirstMove = AssistantParameters.FirstOrDefault(a => a.Key == "VavOn");
            if (parameterFirstMove != null)
            {
                var param = parameterFirstMove;
                var values = new System.Collections.Generic.List<AssistantParameterValue>();
                var value = new AssistantParameterValue();
                // Here the literal option comes first and the blank entry second, the reverse of
                // TimeOn, so the feed option sits at index 0.
                value.Value = "F0.3";
                value.Description = Obnotec.TISIS.Localization.LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT96");
                values.Add(value);
                var value2 = new AssistantParameterValue();
                value2.Value = "";
                value2.Description = "";
                values.Add(value2);
                param.Values = values;

            }
        }
        // Construct 2eme paramêtre.
        private void InitMinMaxTime()
        {
            var parameterFirstMove = AssistantParameters.FirstOrDefault(a => a.Key == "TimeOn");
            if (parameterFirstMove != null)
            {
                var param = parameterFirstMove;
                var values = new System.Collections.Generic.List<AssistantParameterValue>();
                var valueEmpty = new AssistantParameterValue();
                valueEmpty.Value = "";
                valueEmpty.Description = "";
                values.Add(valueEmpty);
                var value = new AssistantParameterValue();
                // G04 is the ISO dwell command; the two entries differ only in the X value given
                // to it, and the blank entry sits at index 0.
                value.Value = "G04 X0.3";
                value.Description = Obnotec.TISIS.Localization.LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT60");
                values.Add(value);
                var value2 = new AssistantParameterValue();
                value2.Value = "G04 X0.1";
                value2.Description = Obnotec.TISIS.Localization.LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT62");
                values.Add(value2);
                param.Values = values;
            }
        }

        protected void DisplayParameters()
        {
            // State must exist, because FirstOrDefault returns null without it and reading Value
            // would then throw; only a Value equal to "1" makes ComplementaryParameter true.
            var oState = AssistantParameters.FirstOrDefault(a => a.Key == "State");
            vm_EApp.ComplementaryParameter = oState.Value == "1" ? true : false;
        }
    }
}
