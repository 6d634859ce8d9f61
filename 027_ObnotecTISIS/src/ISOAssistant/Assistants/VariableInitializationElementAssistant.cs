/*
 * Abstract, partial base class whose constructor only forwards to ISOAssistantBase. Each virtual
 * helper finds one parameter by its description text and, if one exists, replaces its
 * PossibleValues with a fixed list of resource-string pairs. None of them is called here, so
 * subclasses choose whether and when they run, and may override them.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Machines;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Singletons;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public abstract partial class VariableInitializationElementAssistant : ISOAssistantBase
    {
        protected VariableInitializationElementAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {

        }

        /// <summary>
        /// Gives the parameter whose description is GetT(47) five choices; if no parameter has that
        /// description, nothing changes.
        /// </summary>
        protected virtual void SetGuideBushTypeParameter()
        {
        
            var paramGuideBushType = this.Parameters.FirstOrDefault(c => c.Description == Resources.GetT(47));
            if (paramGuideBushType != null)
            {
                // A new list is assigned, so earlier PossibleValues are replaced rather than
                // extended. The entries keep this insertion order.
                var paramValues = new List<AssistantParameterValue>();
                paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(44), Value2 = Resources.GetT(48) });
                paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(45), Value2 = Resources.GetT(49) });
                paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(127), Value2 = Resources.GetT(128) });
                paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(171), Value2 = Resources.GetT(172) });
                paramValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(75875), Value2 = StringResources.ReadInternedString(74832) });

                paramGuideBushType.PossibleValues = paramValues;
            }
        }


        /// <summary>
        /// Follows the same pattern with three choices, matched on description GetT(358). The first
        /// choice reuses Value2 GetT(48), as the guide bush's first choice does.
        /// </summary>
        protected virtual void SetBarLoaderTypeParameter()
        {

            var paramBarLoader = this.Parameters.FirstOrDefault(c => c.Description == Resources.GetT(358));
            if (paramBarLoader != null)
            {
                var paramValues = new List<AssistantParameterValue>();
                paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(359), Value2 = Resources.GetT(48) }); 
                paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(360), Value2 = Resources.GetT(364) });
                paramValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(76090), Value2 = StringResources.ReadInternedString(71260) });

                paramBarLoader.PossibleValues = paramValues;
            }
        }

        /// <summary>
        /// Empty default, so calling it without an override does nothing.
        /// </summary>
        protected virtual void SetExtratorType()
        {
        }
    }
}
