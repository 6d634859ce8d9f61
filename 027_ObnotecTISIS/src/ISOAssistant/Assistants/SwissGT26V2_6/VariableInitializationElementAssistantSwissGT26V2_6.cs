/*
 * A GT26 V2.6 variant of the variable initialization assistant that adds nothing of its own. It
 * passes the function, editor, unit and feed mode straight to the shared SwissGT26 base.
 */
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissGT26V2_6
{
    public class VariableInitializationElementAssistantSwissGT26V2_6 : VariableInitializationElementAssistantSwissGT26_6Base
    {
        public VariableInitializationElementAssistantSwissGT26V2_6(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
        }
    }
}
