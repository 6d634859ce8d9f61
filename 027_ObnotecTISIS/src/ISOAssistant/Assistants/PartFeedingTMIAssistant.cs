/*
 * Sets up PartFeedingTMIAssistant. After the base constructor, the PositionSpindleYac parameter,
 * if present, receives a three-entry value list, and only then are the parameters loaded from the
 * function and program editor.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Assistants;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant part feeding TMI
    /// </summary>
    public class PartFeedingTMIAssistant : ISOAssistantBase
    {
        /// <summary>
        /// ctor
        /// </summary>
        public PartFeedingTMIAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetPositionSpindleYac();

            LoadParameters(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Set spindle position
        /// </summary>
        private void SetPositionSpindleYac()
        {
            // Only the first matching parameter is changed; with none, FirstOrDefault returns null
            // and nothing is set.
            AssistantParameter s_Parameter = Parameters.FirstOrDefault(p => p.Type == FunctionEnumTypeAssistant.PositionSpindleYac);

            if (s_Parameter != null)
            {
                // The first entry is default-constructed with no properties assigned. The other
                // two pair Value "M380" with Signe "-" and Value "M381" with Signe "+", the same
                // sign order used by the setters in OutsideWhirlingAssistant.
                List<AssistantParameterValue> s_Values = new List<AssistantParameterValue>();
                s_Values.Add(new AssistantParameterValue());
                s_Values.Add(new AssistantParameterValue() { Value = "M380", Signe = "-" });
                s_Values.Add(new AssistantParameterValue() { Value = "M381", Signe = "+" });

                s_Parameter.AssociatedValue = s_Values;
            }
        }
    }
}
