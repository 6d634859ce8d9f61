/*
 * Narrows the value list of the ReadNumber parameter for a sensor-check assistant built on
 * ISOAssistantBase. The constructor lets the base constructor run, then rewrites that list, then
 * initializes the wizard. Because of this order, the wizard is initialized with the rewritten list
 * already in place.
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
    /// Assistant para comprobar sensores.
    /// </summary>
    public class CheckSensorAssistant : ISOAssistantBase
    {
        #region Constructor(es)

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function">Función</param>
        /// <param name="_ProgramEditor">Editor de programas</param>
        /// <param name="_Unit">Unidad de traabajo</param>
        /// <param name="_FeedMode">Modo de avance</param>
        public CheckSensorAssistant(IFunction _Function, ProgramEditor _ProgramEditor,
            EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetReadNumber();

            this.InitializeWizard(_Function, _ProgramEditor);
        }
        #endregion

        #region Métodos privados

        private void SetReadNumber()
        {
            // Only the first parameter with this ID is changed; when no parameter matches, the
            // method does nothing.
            var parameter = this.Parameters.FirstOrDefault(c => (c.IDParameter == ParametersID.ReadNumber));
            if (parameter != null)
            {
                var list = new List<AssistantParameterValue>();
                // A default-constructed entry, with no Text or Value set here, goes first, giving
                // three entries in all.
                list.Add(new AssistantParameterValue());
                var item = new AssistantParameterValue();
                item.Text = "74050";
                item.Value = "68743";
                list.Add(item);
                item = new AssistantParameterValue();
                item.Text = "74117";
                item.Value = "68746";
                list.Add(item);
                // The new list is assigned to Values as a whole; no earlier entries are copied
                // into it.
                parameter.Values = list;
            }
        }
        #endregion
    }
}
