/*
 * Adapts the generic assistant to an activation-mode spindle PTO function by controlling whether
 * the "Function" parameter is shown. The constructor and every SetParameter call go through base
 * behaviour first and then recompute that visibility, so the UI state follows the latest parameter
 * change.
 */
using ISOTextEditor;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class ActivationModeSpindlePtoAssistant : ISOAssistantBase
    {
        #region Constructor

        public ActivationModeSpindlePtoAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            Initialize(_Function, _ProgramEditor);

            DisplayParameter();
        }

        #endregion Constructor

        #region Set value

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            var lbUpdate = base.SetParameter(_Parameter, _Value);

            // Visibility is recomputed after every change, whether or not the base call reported
            // an update.
            DisplayParameter();

            return lbUpdate;
        }

        #endregion Set value

        #region UI

        protected void DisplayParameter()
        {
            var lAssistantParameter = this.Parameters.FirstOrDefault(_Item => _Item.Name.Equals("Function"));

            if (lAssistantParameter != null)
            {
                // The `as` cast yields null both when Function is null and when it is another
                // type, so the parameter is shown in those two cases and hidden only for an
                // ActivationModeSpindlePto.
                lAssistantParameter.IsVisible = (this.Function as ActivationModeSpindlePto) == null;
            }
        }

        #endregion UI
    }
}
