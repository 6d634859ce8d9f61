/*
 * Sets up an ISO assistant for a G944 function on top of ISOAssistantBase. Its one added step
 * replaces the choices of the SI parameter with two fixed values, M3 and M4. The constructor runs
 * this step after the base constructor and before InitializeAssistant.
 */
using MindFusion.Diagramming;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using TISIS.Base.Machines.Default;
using TISIS.Common.Managers;
using TISIS.Database.Services.Managers;
using Obnotec.TISIS.ISOAssistant.Assistants;
using TISIS.Common.Extension;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G944_EvoDECO2032_SwitchingSpindleToolAssistant : ISOAssistantBase
    {
        /// <summary>
        /// SetSpindleType runs before InitializeAssistant, so the SI choices are already replaced
        /// when initialization is called.
        /// </summary>
        public G944_EvoDECO2032_SwitchingSpindleToolAssistant(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode) { SetSpindleType(); InitializeAssistant(_Function, _ProgramEditor); }
        protected void SetSpindleType()
        {
            // If no parameter is named SI, nothing changes. If several share that name, only the
            // first one found is set.
            var spindleToolParameter = Parameters.FirstOrDefault(c => c.ParameterName == "SI");
            if (spindleToolParameter != null)
            {
                var spindleToolParameterValueList = new List<AssistantParameterValue>();
                var spindleToolParameterValueM3 = new AssistantParameterValue();
                spindleToolParameterValueM3.DisplayName = "M3";
                spindleToolParameterValueM3.ParameterValueName = "Upper spindle";
                spindleToolParameterValueList.Add(spindleToolParameterValueM3);

                var spindleToolParameterValueM4 = new AssistantParameterValue();
                spindleToolParameterValueM4.DisplayName = "M4";
                spindleToolParameterValueM4.ParameterValueName = "Lower spindle";
                spindleToolParameterValueList.Add(spindleToolParameterValueM4);

                // The new two-entry list replaces any earlier list rather than adding to it.
                spindleToolParameter.AssistantParameterList = spindleToolParameterValueList;
            }
        }
    }
}
