/*
 * Rewrites the value lists of two parameters, ReturnedValue and InputOrOutput, for an assistant
 * that reads the state of inputs and outputs. Both lists are set in the constructor after the base
 * constructor has run and before InitializeWizard, so the wizard is initialized with them in
 * place. The two lists use the same Text and Value pairs in the same order. They differ only in
 * that the InputOrOutput list starts with a default-constructed entry.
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
    /// Assistant para la lectura de estado de entradas/salidas.
    /// </summary>
    public class InputOutputStateReadingAssistant : ISOAssistantBase
    {
        #region Constructor(es)

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function">Función</param>
        /// <param name="_ProgramEditor">Editor de programas</param>
        /// <param name="_Unit">Unidad de traabajo</param>
        /// <param name="_FeedMode">Modo de avance</param>
        public InputOutputStateReadingAssistant(IFunction _Function, ProgramEditor _ProgramEditor,
            EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetStateReaded();

            SetBoxSelected();

            this.InitializeWizard(_Function, _ProgramEditor);
        }

        #endregion

        #region Métodos privados

        private void SetStateReaded()
        {
            // If no parameter has this ID the method leaves everything unchanged; when several
            // match, only the first is rewritten.
            var parameter = this.Parameters.FirstOrDefault(c => c.IDParameter == ParametersID.ReturnedValue);
            if (parameter != null)
            {
                // Unlike the list in SetBoxSelected, this list has no leading default entry, so it
                // holds exactly two entries.
                var list = new List<AssistantParameterValue>();
                var item = new AssistantParameterValue();
                item.Text = "74000";
                item.Value = "68743";
                list.Add(item);
                item = new AssistantParameterValue();
                item.Text = "74025";
                item.Value = "68746";
                list.Add(item);
                parameter.Values = list;
            }
        }

        private void SetBoxSelected()
        {
            // As in SetStateReaded, a missing parameter leaves everything untouched, and only the
            // first match is changed.
            var parameter = this.Parameters.FirstOrDefault(c => (c.IDParameter == ParametersID.InputOrOutput));
            if (parameter != null)
            {
                var list = new List<AssistantParameterValue>();
                // A leading default-constructed entry, with no Text or Value set here, makes three
                // entries in all.
                list.Add(new AssistantParameterValue());
                var item = new AssistantParameterValue();
                item.Text = "74000";
                item.Value = "68743";
                list.Add(item);
                item = new AssistantParameterValue();
                item.Text = "74025";
                item.Value = "68746";
                list.Add(item);
                parameter.Values = list;
            }
        }
        #endregion
    }
}
