/*
 * Adds no behaviour of its own beyond the base class: on construction it passes the edited
 * function and every BlockFunction in the editor's document to ParameterListChanged.
 */
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class GenericAssistant : ISOAssistantBase
    {
        public GenericAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Any exception thrown by that call is caught and discarded, so construction still
            // completes.
            try
            {
                ParameterListChanged(_Function, _ProgramEditor.Document.Blocks.OfType<BlockFunction>().ToList());
            }
            catch (Exception)
            {

            }
        }
    }
}
