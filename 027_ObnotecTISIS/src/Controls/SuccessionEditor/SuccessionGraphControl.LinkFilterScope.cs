/*
 * Predicate helpers that SuccessionGraphControl uses to test diagram links, program nodes and
 * event links against one stored link, plus a helper that merges per-program error lists.
 * LinkFilterScope compares against its Link and Owner members. EventLinkMatcherScope compares
 * against its public link field. ErrorsByProgramScope writes into its errorsByProgram dictionary.
 * Each of these must be assigned before the methods that read it are called.
 */
namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    #region USING REGION

    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using MindFusion.Diagramming;
    using MindFusion.Diagramming.Layout;
    using MindFusion.Diagramming.Wpf;

    using Obnotec.DNCLib.Part.Data;
    using Obnotec.DNCLib.Part.Data.Enumerations;
    using Obnotec.DNCLib.Part.Data.Succession;
    using Obnotec.DNCLib.Part.Manager;
    using Obnotec.DNCLib.Part.Manager.Succession;
    using Obnotec.DNCLib.Service.Enumerations;
    using Obnotec.TemplateTranslationDataLib.Services;
    using Obnotec.TISIS.Common;
    using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
    using Obnotec.TISIS.Document.ViewModel;
    using Obnotec.ToolPresetter;

    #endregion

    /// <summary>
    /// Interaction logic for SuccessionGraph.xaml
    /// </summary>
    public partial class SuccessionGraphControl : UserControl, IDisposable
    {
        #region Nested type: PrivateClass

        private sealed partial class LinkFilterScope
        {
            /// <summary>
            /// For a link leaving Owner.rootNode, the result is whether the 1-or-0 identity test
            /// against Link equals the integer read under key 57412. For any other origin, the
            /// result is whether the integer read under key 57416 is non-zero. Neither value is
            /// fixed in this code, so the answer for a given link depends on what the resource
            /// reader returns.
            /// </summary>
            internal bool MatchesLink(DiagramLink _Item)
            {
                // Static Equals tolerates a null Origin: it is true for two nulls, or when
                // Origin.Equals(rootNode) holds.
                if (Equals(_Item.Origin, Owner.rootNode))
                {
                    return ((_Item == Link ? 1 : 0) == Singletons.ResourceReader.ReadInt32(57412));
                }
                return Singletons.ResourceReader.ReadInt32(57416) != 0;
            }

            /// <summary>
            /// True only when _Node is the node that Link points to, as decided by the == operator.
            /// </summary>
            internal bool MatchesProgramNode(ProgramNodeView _Node)
            {
                return (_Node == Link.Destination);
            }

            /// <summary>
            /// Matches an event link that wraps the same DiagramLink as Link, compared with ==.
            /// </summary>
            internal bool MatchesEventLink(SuccessionEventLink _EventLink)
            {
                return (_EventLink.DiagramLink == Link);
            }
        }

        /// <summary>
        /// Holds the link for MatchesEventLinkPair. It must be assigned before that method runs, or
        /// reading link.Origin throws NullReferenceException.
        /// </summary>
        private sealed class EventLinkMatcherScope
        {
            public DiagramLink link;

            public EventLinkMatcherScope()
            {
            }

            /// <summary>
            /// Compares endpoints, not identity, so two distinct DiagramLink objects between the
            /// same origin and destination match. When the origins differ, the result is whether
            /// the integer read under key 57420 is non-zero.
            /// </summary>
            internal bool MatchesEventLinkPair(SuccessionEventLink _EventLink)
            {
                if (Equals(_EventLink.DiagramLink.Origin, link.Origin))
                {
                    return Equals(_EventLink.DiagramLink.Destination, link.Destination);
                }
                return Singletons.ResourceReader.ReadInt32(57420) != 0;
            }
        }

        /// <summary>
        /// errorsByProgram must be assigned before any method here is called.
        /// </summary>
        private sealed class ErrorsByProgramScope
        {
            public Dictionary<ProgramNodeView, List<string>> errorsByProgram;

            public ErrorsByProgramScope()
            {
            }

            /// <summary>
            /// All three methods do the same thing: they append the entry's messages to the list
            /// already stored for its key. The indexer throws KeyNotFoundException when the key is
            /// absent, so the dictionary must already hold a list for every program passed in. An
            /// entry with an empty list leaves the stored list unchanged.
            /// </summary>
            internal void AddErrorEntry(KeyValuePair<ProgramNodeView, List<string>> _Entry)
            {
                errorsByProgram[_Entry.Key].AddRange(_Entry.Value);
            }

            internal void AppendErrorEntry(KeyValuePair<ProgramNodeView, List<string>> _Entry)
            {
                errorsByProgram[_Entry.Key].AddRange(_Entry.Value);
            }

            internal void StoreErrorEntry(KeyValuePair<ProgramNodeView, List<string>> _Entry)
            {
                errorsByProgram[_Entry.Key].AddRange(_Entry.Value);
            }
        }

        #endregion
    }
}
