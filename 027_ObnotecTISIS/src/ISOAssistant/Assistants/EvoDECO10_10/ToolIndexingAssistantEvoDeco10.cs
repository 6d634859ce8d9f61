/*
 * Tool indexing assistant for this machine family that adds nothing to ToolIndexingAssistant
 * except constructor setup. After base construction it subscribes events first and then orders the
 * parameters from the given function and editor.
 */
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO10_10
{
    public class ToolIndexingAssistantEvoDeco10 : ToolIndexingAssistant
    {
        #region Constructors
        public ToolIndexingAssistantEvoDeco10(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            this.SubscribeEvents();
            this.SetOrderedParameters(_Function, _ProgramEditor);
        }
        #endregion
    }
}
