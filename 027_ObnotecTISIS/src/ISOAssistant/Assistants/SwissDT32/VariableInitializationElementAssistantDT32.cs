/*
 * Builds the choice lists for a variable initialization order on the DT32 variant. After the base
 * constructor runs, the constructor calls the inherited setup methods for the channel, axis and
 * variable parameters. Two overrides set the selectable values for the guide bush and extractor
 * parameters. Each override finds its parameter in the inherited AssistantParameters collection by
 * a substring of the name, builds a fresh list of display name and value pairs, and hands that
 * list to the parameter. Apart from the guide bush list, which here includes value 4, the code
 * matches the DT26_SII assistant.
 */
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDT32
{
    /// <summary>
    /// Adds no fields; everything it works on comes from the inherited AssistantParameters
    /// collection.
    /// </summary>
    public class VariableInitializationElementAssistantDT32 : VariableInitializationElementAssistant
    {

        /// <summary>
        /// Constructor de la clase donde se inicializan los parámetros adicionales de la orden
        /// seleccionada por el usuario.
        /// </summary>
        /// <param name="_Function">Instancia de la orden que genera la información de los parámetros.</param>
        /// <param name="_ProgramEditor">Instancia del programa que contiene la orden</param>
        /// <param name="_Unit">Unidad de trabajo del editor de programas.</param>
        /// <param name="_FeedMode">Modo de velocidad de avance</param>
        public VariableInitializationElementAssistantDT32(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // These calls run only after the base constructor has finished, so they see the state
            // the base set up.
            this.SetChannelTypeParameter();
            this.SetAxisTypeParameter();
            this.SetAxisTypeParameter();
            // This is the only setup call that takes arguments: the order and the program editor
            // given to this constructor.
            this.SetVariableTypeParameter(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Permite definir los valores disponibles para utilizar en el tipo de orden.
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // Any parameter whose name contains "Guide_bush_type" qualifies, and only the first
            // one in collection order receives the list; FirstOrDefault gives null when none
            // matches.
            var guideBushTypeInputParameter = this.AssistantParameters.FirstOrDefault(_Item => _Item.ParameterName.Contains("Guide_bush_type"));
            // With no matching parameter, the method ends without building a list.
            if (guideBushTypeInputParameter != null)
            {
                // Entries are added in the order they are listed, and each pairs a display name
                // with the value string stored when it is chosen.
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
                // This variant includes the entry with value 4, so the list holds six entries with
                // consecutive values "0" through "5".
                guideBushTypeIIIAAssistantParameterValue.SetDisplayName("4-2.5 Axes");
                guideBushTypeIIIAAssistantParameterValue.SetValue("4");
                assistantParameterValues.Add(guideBushTypeIIIAAssistantParameterValue);
                var guideBushTypeIIIAAAssistantParameterValue = new AssistantParameterValue();
                guideBushTypeIIIAAAssistantParameterValue.SetDisplayName("5-Universal");
                guideBushTypeIIIAAAssistantParameterValue.SetValue("5");
                assistantParameterValues.Add(guideBushTypeIIIAAAssistantParameterValue);
                // Passes the six entries to the parameter found above as one list.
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
            // The guide bush variable name is reused here, but the lookup matches the first
            // parameter whose name contains "Extractor", or yields null.
            var guideBushTypeInputParameter = this.AssistantParameters.FirstOrDefault(_Item => _Item.ParameterName.Contains("Extractor"));
            if (guideBushTypeInputParameter != null)
            {
                var assistantParameterValues = new List<AssistantParameterValue>();
                var guideBushTypeIAssistantParameterValue = new AssistantParameterValue();
                // The first entry uses empty strings for both display name and value, so it
                // differs from "None", which stores "0".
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
                // The value "0" for "None" comes after "1" and "2", so the list order of values is
                // "", "1", "2", "0".
                guideBushTypeIIIAssistantParameterValue.SetDisplayName("None");
                guideBushTypeIIIAssistantParameterValue.SetValue("0");
                assistantParameterValues.Add(guideBushTypeIIIAssistantParameterValue);
                // Passes the four extractor entries to the matched parameter as one list.
                guideBushTypeInputParameter.SetAssistantParameterValues(assistantParameterValues);
            }
        }
    }
}
