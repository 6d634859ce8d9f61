/*
 * Tool-correction assistant that narrows the ToolComment parameter's value list and calls
 * UpdateParameters at fixed points. The constructor sets the list, initializes the wizard, and
 * then calls UpdateParameters. After that, every change made through SetParameter calls
 * UpdateParameters again.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.ISOAssistant.Wizard;

namespace Singletons
{
    /// <summary>
    /// Assistant para cambio de correcciones de herramientas.
    /// </summary>
    internal partial class ParameterSettingAssistant : ISOAssistantBase
    {
        #region Constructor(es)

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function">Función</param>
        /// <param name="_ProgramEditor">Editor de programas</param>
        /// <param name="_Unit">Unidad de traabajo</param>
        /// <param name="_FeedMode">Modo de avance</param>
        public ParameterSettingAssistant(IFunction _Function, ProgramEditor _ProgramEditor,
            EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetComment();
            this.InitializeWizard(_Function, _ProgramEditor);
            // This call comes last, so it runs with the wizard already initialized and the
            // ToolComment list already rewritten.
            UpdateParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base handles the new value first, so UpdateParameters runs after it.
            var bResult = base.SetParameter(_Parameter, _Value);

            // This runs even when the base returns false. The base result is kept and returned
            // unchanged.
            UpdateParameters();

            return bResult;
        }

        #endregion

        #region Métodos privados

        private void SetComment()
        {
            // When no parameter has the ToolComment ID, nothing is rewritten.
            var parameter = this.Parameters.FirstOrDefault(c => c.IDParameter == ParametersID.ToolComment);
            if (parameter != null)
            {
                // This list has no leading default entry, so it holds exactly two entries.
                var list = new List<AssistantParameterValue>();
                var item = new AssistantParameterValue();
                item.Text = "68749";
                item.Value = "68743";
                list.Add(item);
                item = new AssistantParameterValue();
                item.Text = "70321";
                item.Value = "68746";
                list.Add(item);
                parameter.Values = list;
            }
        }

        #endregion
    }
}
