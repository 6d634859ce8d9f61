/*
 * Builds the choice lists for a variable initialization order on the DT26_SII variant. After the
 * base constructor runs, the constructor calls the inherited setup methods for the channel, axis
 * and variable parameters. The two overrides set the selectable values for the guide bush and
 * extractor parameters. Each override finds a parameter in the inherited AssistantParameters
 * collection by a substring of its name. It then builds a new list of display name and value
 * pairs, in the order they are listed, and hands that list to the parameter. If no parameter
 * matches, the override changes nothing.
 */
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDT26_SII
{
    /// <summary>
    /// Has the same structure as the DT32 assistant, except that its guide bush list has no entry
    /// with value 4.
    /// </summary>
    public class VariableInitializationElementAssistantDT26_SII : VariableInitializationElementAssistant
    {

        /// <summary>
        /// Constructor de la clase donde se inicializan los parámetros adicionales de la orden
        /// seleccionada por el usuario.
        /// </summary>
        /// <param name="_Function">Instancia de la orden que genera la información de los parámetros.</param>
        /// <param name="_ProgramEditor">Instancia del programa que contiene la orden</param>
        /// <param name="_Unit">Unidad de trabajo del editor de programas.</param>
        /// <param name="_FeedMode">Modo de velocidad de avance</param>
        public VariableInitializationElementAssistantDT26_SII(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // C# runs the base constructor first, so these calls work on whatever the base has
            // already built.
            this.SetChannelTypeParameter();
            this.SetAxisTypeParameter();
            this.SetAxisTypeParameter();
            // Unlike the calls above, this one receives the order and the program editor that were
            // passed to this constructor.
            this.SetVariableTypeParameter(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Permite definir los valores disponibles para utilizar en el tipo de orden.
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // Contains matches any parameter whose name includes the text, so a longer name such
            // as one with a prefix also qualifies; FirstOrDefault returns the first match in
            // collection order, or null when there is none.
            var guideBushTypeInputParameter = this.AssistantParameters.FirstOrDefault(_Item => _Item.ParameterName.Contains("Guide_bush_type"));
            // When the order has no guide bush parameter, the method returns without touching any
            // parameter.
            if (guideBushTypeInputParameter != null)
            {
                // Each entry pairs the text shown to the user with the value string stored for
                // that choice, and the order of Add calls is the order of the list.
                var assistantParameterValues = new List<AssistantParameterValue>();
                var guideBushTypeIAssistantParameterValue = new AssistantParameterValue();
                guideBushTypeIAssistantParameterValue.SetDisplayName("0-Collectu");
                guideBushTypeIAssistantParameterValue.SetValue("0");
                assistantParameterValues.Add(guideBushTypeIAssistantParameterValue);
                var guideBushTypeIDAssistantParameterValue = new AssistantParameterValue();
                guideBushTypeIDAssistantParameterValue.SetDisplayName("1-Conventional");
                guideBushTypeIDAssistantParameterValue.SetValue("1");
                assistantParameterValues.Add(guideBushTypeIDAssistantParameterValue);
                var guideBushTypeIIAssistantParameterValue = new AssistantParameterValue();
                guideBushTypeIIAssistantParameterValue.SetDisplayName("2-GSA Mono");
                guideBushTypeIIAssistantParameterValue.SetValue("2");
                assistantParameterValues.Add(guideBushTypeIIAssistantParameterValue);
                var guideBushTypeIIIAssistantParameterValue = new AssistantParameterValue();
                guideBushTypeIIIAssistantParameterValue.SetDisplayName("3-GSA Nylon");
                guideBushTypeIIIAssistantParameterValue.SetValue("3");
                assistantParameterValues.Add(guideBushTypeIIIAssistantParameterValue);
                var guideBushTypeIIIAAssistantParameterValue = new AssistantParameterValue();
                // The values go from 3 straight to 5, because this variant lists no entry with
                // value 4; the stored value comes from SetValue, not from the entry's position in
                // the list.
                guideBushTypeIIIAAssistantParameterValue.SetDisplayName("5-Universal");
                guideBushTypeIIIAAssistantParameterValue.SetValue("5");
                assistantParameterValues.Add(guideBushTypeIIIAAssistantParameterValue);
                // Hands all five entries to the parameter found above as a single list.
                guideBushTypeInputParameter.SetAssistantParameterValues(assistantParameterValues);
            }
        }

        /// <summary>
        /// Permite definir los valores disponibles para utilizar en el tipo de orden.
        /// Tipo de extractor
        /// 0 Sin extractor
        /// 1 Extractor superior
        /// 2 Extractor inferior
        /// </summary>
        protected override void SetExtratorType()
        {
            // Although the variable is named for the guide bush, it holds the first parameter
            // whose name contains "Extractor", or null if there is none.
            var guideBushTypeInputParameter = this.AssistantParameters.FirstOrDefault(_Item => _Item.ParameterName.Contains("Extractor"));
            if (guideBushTypeInputParameter != null)
            {
                var assistantParameterValues = new List<AssistantParameterValue>();
                var guideBushTypeIAssistantParameterValue = new AssistantParameterValue();
                // The first entry sets both its display name and its value to empty strings, which
                // keeps it separate from the "None" entry, whose value is "0".
                guideBushTypeIAssistantParameterValue.SetDisplayName("");
                guideBushTypeIAssistantParameterValue.SetValue("");
                assistantParameterValues.Add(guideBushTypeIAssistantParameterValue);
                var guideBushTypeIDAssistantParameterValue = new AssistantParameterValue();
                guideBushTypeIDAssistantParameterValue.SetDisplayName("Superior");
                guideBushTypeIDAssistantParameterValue.SetValue("1");
                assistantParameterValues.Add(guideBushTypeIDAssistantParameterValue);
                var guideBushTypeIIAssistantParameterValue = new AssistantParameterValue();
                guideBushTypeIIAssistantParameterValue.SetDisplayName("Inferior");
                guideBushTypeIIAssistantParameterValue.SetValue("2");
                assistantParameterValues.Add(guideBushTypeIIAssistantParameterValue);
                var guideBushTypeIIIAssistantParameterValue = new AssistantParameterValue();
                // "None" is added last even though its value is the lowest, so in list order the
                // values are "", "1", "2", "0".
                guideBushTypeIIIAssistantParameterValue.SetDisplayName("None");
                guideBushTypeIIIAssistantParameterValue.SetValue("0");
                assistantParameterValues.Add(guideBushTypeIIIAssistantParameterValue);
                guideBushTypeInputParameter.SetAssistantParameterValues(assistantParameterValues);
            }
        }
    }
}
