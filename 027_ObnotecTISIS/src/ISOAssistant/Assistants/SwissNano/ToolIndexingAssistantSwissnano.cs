/*
 * Specialises the tool-indexing assistant: after the base constructor runs, it calls
 * SetToolindexingTypeParameter and then ParameterListChanged with the function and the document's
 * function blocks.
 */
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Machines;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissNano
{
    public class ToolIndexingAssistantSwissnano : ToolIndexingAssistant
    {
        public ToolIndexingAssistantSwissnano(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Runs before the parameter-list update. There is no exception handling here, so
            // errors leave the constructor.
            SetToolindexingTypeParameter();
            // The list holds every document block that is a BlockFunction, in enumeration order.
            ParameterListChanged(_Function, _ProgramEditor.Document.Blocks.OfType<BlockFunction>().ToList());
        }
    }
}
