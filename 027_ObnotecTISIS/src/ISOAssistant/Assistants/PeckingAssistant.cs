/*
 * Builds a pecking assistant whose FinalHoleType parameter offers a fixed list of values. The
 * constructor rewrites that list after the base constructor has run and before InitializeWizard.
 * Because of this order, the wizard is initialized with the reduced list in place.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant.Wizard;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant para becado.
    /// </summary>
    public class PeckingAssistant : ISOAssistantBase
    {
        #region Constructor(es)

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function">Función</param>
        /// <param name="_ProgramEditor">Editor de programas</param>
        /// <param name="_Unit">Unidad de traabajo</param>
        /// <param name="_FeedMode">Modo de avance</param>
        public PeckingAssistant(IFunction _Function, ProgramEditor _ProgramEditor,
            EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetDirectionWork();
            this.InitializeWizard(_Function, _ProgramEditor);
        }
        #endregion

        #region Métodos protegidos
        /// <summary>
        /// Solo se permitirá visualizar las opciones de Delta o Marca.
        /// </summary>
        protected void SetDirectionWork()
        {
            // The method is protected, so a subclass can call it again. When no parameter has the
            // FinalHoleType ID nothing changes, and only the first match is rewritten.
            var parameter = this.Parameters.FirstOrDefault(c => c.IDParameter == ParametersID.FinalHoleType);
            if (parameter != null)
            {
                var list = new List<AssistantParameterValue>();
                // The first entry is default-constructed, with no Text or Value set here, ahead of
                // the two option entries, so the list holds three entries.
                list.Add(new AssistantParameterValue());
                var item = new AssistantParameterValue();
                item.Text = "21848";
                item.Value = "68743";
                list.Add(item);
                item = new AssistantParameterValue();
                item.Text = "21842";
                item.Value = "68746";
                list.Add(item);
                // The whole list is assigned at once; entries already in Values are not carried
                // over.
                parameter.Values = list;
            }
        }

        #endregion
    }
}
