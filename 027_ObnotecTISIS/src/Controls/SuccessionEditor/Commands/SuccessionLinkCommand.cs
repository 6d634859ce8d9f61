/*
 * Keeps a diagram's links and the SuccessionEventLinks collection that wraps them in step, so that
 * adding, deleting or changing a succession link can be undone and redone. Old and New give the
 * link before and after the change, and which of them is null picks the case. Both Redo and Undo
 * may first replay the diagram's own undo manager, and then look up the matching diagram link or
 * wrapper to update the collection. A link is matched by its origin node Id, its destination node
 * Id and the EnumSuccessionEvent held in the diagram link's Tag.
 */
using MindFusion.Diagramming.Wpf;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

namespace Obnotec.TISIS.Controls.SuccessionEditor.Commands
{
    /// <summary>
    /// Command for one edit of a succession link, run through CommandBase.
    /// </summary>
    public class SuccessionLinkCommand : CommandBase
    {
        /// <summary>
        /// State before the edit; null means the edit added a link.
        /// </summary>
        private ProgramSuccessionLink Old;
        /// <summary>
        /// State after the edit; null means the edit deleted a link.
        /// </summary>
        private ProgramSuccessionLink New;
        private Diagram Diagram;
        private ObservableCollection<SuccessionEventLink> SuccessionEventLinks;
        /// <summary>
        /// When true, Redo and Undo also step the diagram's UndoManager, which undoes or redoes the
        /// drawn change itself.
        /// </summary>
        private bool NeedGraphicalUndo;

        public SuccessionLinkCommand(ProgramSuccessionLink _OldSuccessionEnventLink, ProgramSuccessionLink _NewSuccessionEnventLink, Diagram _Diagram, ObservableCollection<SuccessionEventLink> _SuccessionEventLinks, bool _NeedGraphicalUndo)
        {
            Old = _OldSuccessionEnventLink;
            New = _NewSuccessionEnventLink;
            Diagram = _Diagram;
            SuccessionEventLinks = _SuccessionEventLinks;
            NeedGraphicalUndo = _NeedGraphicalUndo;
        }

        /// <summary>
        /// Always true, so the command manager can undo this command.
        /// </summary>
        public override bool IsUndoable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Applies the edit again by moving the collection from the Old state to the New state,
        /// with one branch for each kind of edit.
        /// </summary>
        public override void Redo()
        {
            // Runs before the lookups below, so Diagram.Links already shows the redone drawing
            // when it is searched.
            if(NeedGraphicalUndo)
            {
                Diagram.UndoManager.Redo();
            }

            // Deletion: the wrapper that matches Old is removed, and nothing happens if it is not
            // found.
            if(New == null)
            {
                var _FindResult = SuccessionEventLinks.FirstOrDefault(s => ((ProgramNodeView)s.DiagramLink.Origin).ProgramNode.Id == Old.ProgramNodeStart 
                    && ((ProgramNodeView)s.DiagramLink.Destination).ProgramNode.Id == Old.ProgramNodeEnd 
                    && (EnumSuccessionEvent)s.DiagramLink.Tag == Old.SuccessionEvent);
                if(_FindResult != null)
                {
                    SuccessionEventLinks.Remove(_FindResult);
                }
            }
            else if (Old == null)
            {
                // Addition: the diagram link that matches New must already be in Diagram.Links,
                // and it is wrapped with New. The Origin type check skips links that do not start
                // at a program node.
                var _FindResult = Diagram.Links.FirstOrDefault(x => x.Origin is ProgramNodeView 
                    && ((ProgramNodeView)x.Origin).ProgramNode.Id == New.ProgramNodeStart 
                    && ((ProgramNodeView)x.Destination).ProgramNode.Id == New.ProgramNodeEnd 
                    && (EnumSuccessionEvent)x.Tag == New.SuccessionEvent);

                if (_FindResult != null)
                {
                    SuccessionEventLinks.Add(new SuccessionEventLink(_FindResult, New));
                }
            }
            else if(Old.ProgramNodeStart == New.ProgramNodeStart 
                && Old.ProgramNodeEnd == New.ProgramNodeEnd)
            {
                // Same endpoints, so only the event changed. For example, Old (5, 7, A) and New
                // (5, 7, B): the wrapper for (5, 7, A) is swapped for one holding New on the same
                // diagram link, which is then restyled and tagged as B.
                var _FindResult = SuccessionEventLinks.FirstOrDefault(x => ((ProgramNodeView)x.DiagramLink.Origin).ProgramNode.Id == Old.ProgramNodeStart 
                && ((ProgramNodeView)x.DiagramLink.Destination).ProgramNode.Id == Old.ProgramNodeEnd 
                && (EnumSuccessionEvent)x.DiagramLink.Tag == Old.SuccessionEvent);

                var _FindResultPath_Old = Diagram.Links.FirstOrDefault(x => x.Origin is ProgramNodeView 
                    && ((ProgramNodeView)x.Origin).ProgramNode.Id == Old.ProgramNodeStart 
                    && ((ProgramNodeView)x.Destination).ProgramNode.Id == Old.ProgramNodeEnd 
                    && (EnumSuccessionEvent)x.Tag == Old.SuccessionEvent);

                // The collection and the diagram are both left untouched unless the wrapper and
                // the diagram link are both found.
                if(_FindResult == null || _FindResultPath_Old == null)
                {
                    return;
                }

                SuccessionEventLinks.Remove(_FindResult);
                SuccessionEventLinks.Add(new SuccessionEventLink(_FindResultPath_Old, New));
                // Stroke and Tag must change together, because later lookups match on the Tag.
                _FindResultPath_Old.Stroke = new SuccessionEventBrush(New.SuccessionEvent);
                _FindResultPath_Old.Tag = New.SuccessionEvent;
            }
            else
            {
                // Endpoints changed: the wrapper is found by New's endpoints and event, and only
                // the start and end Ids of its data are rewritten.
                var _FindResult = SuccessionEventLinks.FirstOrDefault(x => ((ProgramNodeView)x.DiagramLink.Origin).ProgramNode.Id == New.ProgramNodeStart 
                    && ((ProgramNodeView)x.DiagramLink.Destination).ProgramNode.Id == New.ProgramNodeEnd 
                    && (EnumSuccessionEvent)x.DiagramLink.Tag == New.SuccessionEvent);
                if (_FindResult != null)
                {
                    _FindResult.ProgramSuccessionLink.ProgramNodeStart = New.ProgramNodeStart;
                    _FindResult.ProgramSuccessionLink.ProgramNodeEnd = New.ProgramNodeEnd;
                }
            }
        }

        /// <summary>
        /// Reverses Redo: each branch swaps the roles of Old and New.
        /// </summary>
        public override void Undo()
        {
            // Done first so that, when a link was deleted, the diagram link is back before it is
            // looked up.
            if (NeedGraphicalUndo)
            {
                Diagram.UndoManager.Undo();
            }

            if (New == null)
            {
                // Undoing a deletion: the restored diagram link that matches Old is wrapped again
                // with Old.
                var _FindResult = Diagram.Links.FirstOrDefault(x => x.Origin is ProgramNodeView 
                    && ((ProgramNodeView)x.Origin).ProgramNode.Id == Old.ProgramNodeStart 
                    && ((ProgramNodeView)x.Destination).ProgramNode.Id == Old.ProgramNodeEnd 
                    && (EnumSuccessionEvent)x.Tag == Old.SuccessionEvent);

                if (_FindResult != null)
                {
                    SuccessionEventLinks.Add(new SuccessionEventLink(_FindResult, Old));
                }
            }
            else if (Old == null)
            {
                // Undoing an addition: the wrapper that matches New is removed.
                var _FindResult = SuccessionEventLinks.FirstOrDefault(s => ((ProgramNodeView)s.DiagramLink.Origin).ProgramNode.Id == New.ProgramNodeStart 
                && ((ProgramNodeView)s.DiagramLink.Destination).ProgramNode.Id == New.ProgramNodeEnd 
                && (EnumSuccessionEvent)s.DiagramLink.Tag == New.SuccessionEvent);
                if (_FindResult != null)
                {
                    bool _Result = SuccessionEventLinks.Remove(_FindResult);
                }
            }
            else if (Old.ProgramNodeStart == New.ProgramNodeStart 
                && Old.ProgramNodeEnd == New.ProgramNodeEnd)
            {
                // Undoing an event change: the wrapper and diagram link that match New go back to
                // Old's event, in both the collection and the link's Stroke and Tag.
                var _FindResult = SuccessionEventLinks.FirstOrDefault(x => ((ProgramNodeView)x.DiagramLink.Origin).ProgramNode.Id == New.ProgramNodeStart 
                && ((ProgramNodeView)x.DiagramLink.Destination).ProgramNode.Id == New.ProgramNodeEnd 
                && (EnumSuccessionEvent)x.DiagramLink.Tag == New.SuccessionEvent);

                var _FindResultPath_New = Diagram.Links.FirstOrDefault(x => x.Origin is ProgramNodeView 
                    && ((ProgramNodeView)x.Origin).ProgramNode.Id == New.ProgramNodeStart 
                    && ((ProgramNodeView)x.Destination).ProgramNode.Id == New.ProgramNodeEnd 
                    && (EnumSuccessionEvent)x.Tag == New.SuccessionEvent);

                if (_FindResult == null || _FindResultPath_New == null)
                {
                    return;
                }

                var _Remove = SuccessionEventLinks.Remove(_FindResult);
                SuccessionEventLinks.Add(new SuccessionEventLink(_FindResultPath_New, Old));
                _FindResultPath_New.Stroke = new SuccessionEventBrush(Old.SuccessionEvent);
                _FindResultPath_New.Tag = Old.SuccessionEvent;
            }
            else
            {
                // Looks for Old's endpoints together with New's event, then writes back Old's
                // start and end Ids.
                var _FindResult = SuccessionEventLinks.FirstOrDefault(x => ((ProgramNodeView)x.DiagramLink.Origin).ProgramNode.Id == Old.ProgramNodeStart 
                && ((ProgramNodeView)x.DiagramLink.Destination).ProgramNode.Id == Old.ProgramNodeEnd 
                && (EnumSuccessionEvent)x.DiagramLink.Tag == New.SuccessionEvent);
                if (_FindResult != null)
                {
                    _FindResult.ProgramSuccessionLink.ProgramNodeStart = Old.ProgramNodeStart;
                    _FindResult.ProgramSuccessionLink.ProgramNodeEnd = Old.ProgramNodeEnd;
                }
            }
        }
    }
}
