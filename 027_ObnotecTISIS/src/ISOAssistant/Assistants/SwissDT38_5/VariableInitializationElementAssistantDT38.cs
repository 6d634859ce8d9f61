/*
 * Configures the assistant for a variable initialization element on the DT38 machine by narrowing
 * the choices offered for two named parameters. After the base constructor, the constructor calls
 * inherited setup methods and then MoveXCoordinates with the same function and editor. Each of the
 * two overrides looks up a parameter in the inherited Parameters collection by its
 * ValueContextName. When that parameter is found, the override replaces its whole ParameterValues
 * list with a fixed set of entries.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant.Assistants.Base;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDT38_5
{
    /// <summary>
    /// Representing variable initialization element assistant of Dt38 machine
    /// </summary>
    public class VariableInitializationElementAssistantDT38 : VariableInitializationElementAssistant
    {
        /// <summary>
        /// The three Set calls and MoveXCoordinates are inherited. They run only after the base
        /// constructor has finished, and MoveXCoordinates receives the same function and editor
        /// that were passed to the base.
        /// </summary>
        public VariableInitializationElementAssistantDT38(IFunction _Function, ProgramEditor _ProgramEditor,
            EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor,_Unit,_FeedMode)
        {
            this.SetDestinationWorkChanelType();
            this.SetDestinationPlaceType();
            this.SetVariableType();
            this.MoveXCoordinates(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Sets guide bush type for Dt38
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // FirstOrDefault takes the first parameter whose ValueContextName is GuideBushType. If
            // several share that name only the first is changed, and if none exists the method
            // does nothing.
            AssistantParameter vABParameter =
                this.Parameters.FirstOrDefault(a => a.ValueContextName == "GuideBushType");
            if (vABParameter != null)
            {
                AssistantParameter vParameter = vABParameter;
                // A new list is built and assigned as a whole, so any values the parameter held
                // before are discarded rather than merged.
                List<ISOAssistant.AssistantParameterValue> vParameterValues = new List<ISOAssistant.AssistantParameterValue>();

                // Five entries, 0 through 4, are added in order, each with identical Text and
                // AssignText, so the label shown is exactly the text that is assigned.
                AssistantParameterValue vNoGuideBushRegular2ParameterValue = new AssistantParameterValue();
                vNoGuideBushRegular2ParameterValue.Text = "0"; vNoGuideBushRegular2ParameterValue.AssignText = "0"; 
                vParameterValues.Add(vNoGuideBushRegular2ParameterValue);

                AssistantParameterValue vGuideBushRegularParameterValue = new AssistantParameterValue();
                vGuideBushRegularParameterValue.Text = "1"; vGuideBushRegularParameterValue.AssignText = "1";
                vParameterValues.Add(vGuideBushRegularParameterValue);

                AssistantParameterValue vGuideBushSD2ParameterValue = new AssistantParameterValue();
                vGuideBushSD2ParameterValue.Text = "2"; vGuideBushSD2ParameterValue.AssignText = "2";
                vParameterValues.Add(vGuideBushSD2ParameterValue);

                AssistantParameterValue vGuideBushSPPSParameterValue = new AssistantParameterValue();
                vGuideBushSPPSParameterValue.Text = "3"; vGuideBushSPPSParameterValue.AssignText = "3";
                vParameterValues.Add(vGuideBushSPPSParameterValue);

                AssistantParameterValue vGuideBushSDRegularParameterValue = new AssistantParameterValue();
                vGuideBushSDRegularParameterValue.Text = "4"; vGuideBushSDRegularParameterValue.AssignText = "4";
                vParameterValues.Add(vGuideBushSDRegularParameterValue);

                vParameter.ParameterValues = vParameterValues;
            }
        }

        /// <summary>
        /// Sets valid Extractor types for the machine
        /// </summary>
        protected override void SetExtratorType()
        {
            // Same lookup pattern, keyed on ManipulatorType; a missing parameter leaves everything
            // unchanged.
            AssistantParameter vABParameter =
                this.Parameters.FirstOrDefault(a => a.ValueContextName == "ManipulatorType");
            if (vABParameter != null)
            {
                AssistantParameter vParameter = vABParameter;
                List<ISOAssistant.AssistantParameterValue> vParameterValues = new List<ISOAssistant.AssistantParameterValue>();

                //Invalid - Empty String
                AssistantParameterValue vEmptyParameterValue = new AssistantParameterValue();
                vEmptyParameterValue.Text = ""; vEmptyParameterValue.AssignText = "";
                vParameterValues.Add(vEmptyParameterValue);

                // Unlike the guide bush list, Text here is a descriptive label while AssignText is
                // a numeric code: choosing Extra Profi, for example, assigns 2.
                AssistantParameterValue vExtraStandartParameterValue = new AssistantParameterValue ();
                vExtraStandartParameterValue.Text = "Extra Standardpart"; vExtraStandartParameterValue.AssignText = "0";
                vParameterValues.Add(vExtraStandartParameterValue);

                AssistantParameterValue vExtraPlusParameterValue = new AssistantParameterValue();
                vExtraPlusParameterValue.Text = "Extra Plusteil"; vExtraPlusParameterValue.AssignText = "1";
                vParameterValues.Add(vExtraPlusParameterValue);

                AssistantParameterValue vExtraProfiParameterValue = new AssistantParameterValue();
                vExtraProfiParameterValue.Text = "Extra Profi"; vExtraProfiParameterValue.AssignText = "2";
                vParameterValues.Add(vExtraProfiParameterValue);

                // The empty entry stays at index 0, ahead of the coded entries 0 to 2, so each
                // list position is one higher than the code it assigns; Extra Plusteil sits at
                // index 2 but assigns 1.
                vParameter.ParameterValues = vParameterValues;
            }
        }
    }
}
