/*
 * Checks the program nodes of the succession diagram for possible problems and handles the
 * deletion of nodes. Three builders each return a dictionary that holds a message list for every
 * entry in programNodes, and a list stays empty when nothing was found. One builder walks
 * eventLinks from a root node to find unreached programs. One flags start programs that event
 * links point to. One checks the analysis of each node's GoldenProgram. OnNodeDeleted updates
 * programNodes, the view model and the history while the collection-changed handlers are detached,
 * then refreshes the diagram.
 */
namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using MindFusion.Diagramming.Wpf;
    using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
    using Obnotec.TISIS.ISOAnalyzer;

    /// <summary>
    ///     Interaction logic for SuccessionGraphControl.xaml
    /// </summary>
    public partial class SuccessionGraphControl : UserControl, IDisposable
    {
        #region Auxiliary

        /// <summary>
        ///     Follows the event links starting from the first linked node in the diagram
        ///     and collects a message for every program node that is not reached.
        /// </summary>
        /// <returns>
        ///     The messages for each program node.
        /// </returns>
        private Dictionary<ProgramNodeView, List<string>> BuildNodeDependencies()
        {
            // Holds the nodes already visited, and the walk adds each node only once, so cycles in
            // the event links cannot loop forever.
            List<DiagramNode> reachedNodes = new List<DiagramNode>();

            // The root is the Destination of the first diagram link that has both ends set, not
            // its Origin. With no such link the root is null, and every program node is reported
            // as unreached.
            DiagramNode rootNode = Enumerable.Select(Enumerable.Where(this.diagram.Links.Cast<DiagramLink>(), link => link.Origin != null && link.Destination != null), link => link.Destination).FirstOrDefault();

            Dictionary<ProgramNodeView, List<string>> dict = new Dictionary<ProgramNodeView, List<string>>();

            if (rootNode != null)
            {
                // This is the queue of links still to follow, seeded with the event links that
                // leave the root.
                List<DiagramLink> links = new List<DiagramLink>();

                links.AddRange(this.eventLinks.Where(link => link.Origin == rootNode).Select(link => link.Link));

                reachedNodes.Add(rootNode);

                while (links.Count > 0)
                {
                    // Links are taken in queue order, so the walk is breadth-first. A link to a
                    // node that was already reached is dropped without following that node's
                    // outgoing links.
                    DiagramNode check = links.First().Destination;

                    links.Remove(links.First());

                    if (!reachedNodes.Contains(check))
                    {
                        links.AddRange(this.eventLinks.Where(link => link.Origin == check).Select(link => link.Link));

                        reachedNodes.Add(check);
                    }
                }
            }

            foreach (var programNodeView in programNodes)
            {
                dict.Add(programNodeView, new List<string>());

                // For example, links A->B and B->C with root A reach A, B and C, so a program node
                // D gets the message.
                if (!reachedNodes.Any(node => node == programNodeView))
                {
                    dict[programNodeView].Add("Possible Problem: Program is not reached by any link");
                }
            }

            return dict;
        }

        private Dictionary<ProgramNodeView, List<string>> FindNodesWithEventLinks()
        {
            Dictionary<ProgramNodeView, List<string>> dict = new Dictionary<ProgramNodeView, List<string>>();

            foreach (var programNodeView in programNodes)
            {
                dict.Add(programNodeView, new List<string>());

                // Only start programs are checked, and any number of incoming event links yields a
                // single message.
                if (programNodeView.Program.IsStartProgram)
                {
                    if (eventLinks.Any(link => link.Destination == programNodeView))
                    {
                        dict[programNodeView].Add("Possible Problem: There can be incoming links from events");
                    }
                }
            }

            return dict;
        }

        private Dictionary<ProgramNodeView, List<string>> CollectNodeMessages()
        {
            Dictionary<ProgramNodeView, List<string>> dict = new Dictionary<ProgramNodeView, List<string>>();

            foreach (var programNodeView in programNodes)
            {
                dict.Add(programNodeView, new List<string>());

                // Skipped when GoldenProgram or its Analysis is null.
                if (programNodeView.GoldenProgram?.ISOFile.Analysis != null)
                {
                    if (programNodeView.GoldenProgram.ISOFile.Analysis.Count > 3)
                    {
                        dict[programNodeView].Add("Possible Problem: More than 3 NCK instances");
                    }
                }

                if (programNodeView.GoldenProgram?.ISOFile.Analysis != null)
                {
                    // One message is added for each analysis entry with more than five Decoders,
                    // so a node can receive the same text several times.
                    foreach (ISOAnalyzerChannelResult analysis in programNodeView.GoldenProgram.ISOFile.Analysis)
                    {
                        if (analysis.Decoders.Count > 5)
                        {
                            dict[programNodeView].Add("Possible Problem: More than 5 Decoders");
                        }
                    }
                }
            }

            return dict;
        }

        private void OnNodeDeleted(object _Sender, NodeEventArgs _E)
        {
            // The handlers are detached so the removals below do not run them, and both exits of
            // the method attach them again.
            programNodes.CollectionChanged -= ProgramNodeViewsOnCollectionChanged;

            eventLinks.CollectionChanged -= SuccessionEventLinksOnCollectionChanged;

            // If items are still selected when a node is deleted, several nodes are going
            // together, so a history transaction is opened once and hasItems records that.
            if (!hasItems)
            {
                if (diagram.Items.Any(item => item.Selected))
                {
                    hasItems = true;
                    SuccessionEditorViewModel.FromControl(this).History.BeginTransaction();
                }
            }

            // For a node that is not a ProgramNodeView, the flags are reset and the transaction is
            // committed at once.
            if (!(_E.Node is ProgramNodeView node))
            {
                hasItems = false;
                isDeleting = false;
                SuccessionEditorViewModel.FromControl(this).History.CommitTransaction();
                programNodes.CollectionChanged += ProgramNodeViewsOnCollectionChanged;
                eventLinks.CollectionChanged += SuccessionEventLinksOnCollectionChanged;
                return;
            }

            // The Contains check keeps a node that was already removed from being recorded in the
            // history again.
            if (programNodes.Contains(node))
            {
                programNodes.Remove(node);

                SuccessionEditorViewModel.FromControl(this).History.Add(new DeleteProgramCommand(node.Program, null, diagram, programNodes, hasItems));
                SuccessionEditorViewModel.FromControl(this).Programs.Remove(node.Program);
            }

            // Once no selected item remains, a LayoutCommand for the remaining nodes is added and
            // the transaction is closed. Deleting three selected programs thus gives one
            // transaction with three DeleteProgramCommand entries and one LayoutCommand.
            if (hasItems)
            {
                if (!diagram.Items.Any(item => item.Selected))
                {
                    hasItems = false;
                    SuccessionEditorViewModel.FromControl(this).History.Add(new LayoutCommand(diagram.Nodes));
                    SuccessionEditorViewModel.FromControl(this).History.CommitTransaction();
                }
            }

            // isDeleting is set before RefreshDiagram, which runs while the handlers are still
            // detached.
            isDeleting = true;
            RefreshDiagram();
            programNodes.CollectionChanged += ProgramNodeViewsOnCollectionChanged;
            eventLinks.CollectionChanged += SuccessionEventLinksOnCollectionChanged;
        }
        #endregion

    }
}
