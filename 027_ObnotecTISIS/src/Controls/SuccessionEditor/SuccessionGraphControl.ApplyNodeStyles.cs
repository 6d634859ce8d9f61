/*
 * Computes a list of messages for each program node in the succession graph and uses it to set
 * each node's background, border and tooltip. It also highlights one chain of event links along
 * with the nodes they reach. ApplyNodeStyles starts with the per-node entries from
 * BuildNodeEventMap and merges three more node-to-message maps into an error scope. It then resets
 * and restyles each node, so nodes with messages get a different background and a tooltip.
 * ArrangeGraph dims every node and link, then walks event links from a start node, raising the
 * opacity of each link and node it passes.
 */
using MindFusion.Diagramming.Wpf;
using MeldeRix.Extensions;
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document;


namespace Obnotec.TISIS.Controls.SuccessionEditor
{
	public partial class SuccessionGraphControl
	{
		private void ApplyNodeStyles()
		{
			ErrorsByProgramScope scope = new ErrorsByProgramScope();

			// Styling is skipped entirely while a deletion or automatic layout is running, which
			// leaves the current brushes on every node.
			if (this.isDeleting || this.isAutoLayoutEnabled)
				return;

			// A PTODocument data context with this flag set also leaves node styles untouched.
			if (this.DataContext is PTODocument && (this.DataContext as PTODocument).IsPosteSablesEnabled)
				return;

			// The event map seeds the scope with one entry per program node, so the loop below
			// visits every node, including those with no messages.
			scope.errorsByProgram = BuildNodeEventMap();
			Dictionary<ProgramNodeView, List<String>> UpCalledSubPrograms = FindNodesWithEventLinks();
			Dictionary<ProgramNodeView, List<String>> FixedDownCalledSubPrograms = CollectNodeMessages();
			Dictionary<ProgramNodeView, List<String>> VariableDownCalledSubPrograms = BuildNodeDependencies();


			// Each map is merged into the scope through its own method, and the scope decides how
			// entries for the same node combine.
			UpCalledSubPrograms.ToList().ForEach(scope.AddErrorEntry);

			FixedDownCalledSubPrograms.ToList().ForEach(scope.AppendErrorEntry);

			VariableDownCalledSubPrograms.ToList().ForEach(scope.StoreErrorEntry);


			Dictionary<ProgramNodeView, List<String>> CalledSubProgramsGlobal = new Dictionary<ProgramNodeView, List<String>>();

			foreach (var item in scope.errorsByProgram)
			{
				ProgramNodeView ProgramNodeView = item.Key;
				List<String> CalledSubPrograms = item.Value;

				// Each node is reset first so styling from an earlier run does not linger: main
				// programs get a solid green border, others a dashed one.
				ProgramNodeView.ForegroundForStructure = null;

				if (ProgramNodeView.DocumentElement.IsMainProgram)
				{
					ProgramNodeView.BackgroundForStructure = Application.Current.TryFindResource("BackgroundBrush_green") as Brush;
					ProgramNodeView.BorderColorForStructure = new SolidColorBrush(Color.FromRgb(20, 130, 8));
					ProgramNodeView.BorderThicknessForStructure = 1;
				}
				else
				{
					ProgramNodeView.BackgroundForStructure = Application.Current.TryFindResource("BackgroundBrush_blue") as Brush;
					Double[] DashValues = { 4, 2, 2, 2 };
					DoubleCollection DashPattern = new DoubleCollection();
					// Only the first two dash values are added, giving a pattern of 4 on and 2
					// off.
					DashPattern.Add(DashValues[0]);
					DashPattern.Add(DashValues[1]);
					ProgramNodeView.BorderDashArrayForStructure = DashPattern;
					ProgramNodeView.BorderThicknessForStructure = 1;
				}

				ProgramNodeView.ToolTipForStructure = "";

				// A node with at least one message gets a highlight background and a tooltip. The
				// tooltip joins the messages with a resource separator, so two messages become one
				// string with the separator between them.
				if (!CalledSubPrograms.IsEmpty())
				{
					if (CalledSubProgramsGlobal.ContainsKey(ProgramNodeView) && CalledSubProgramsGlobal[ProgramNodeView].Count == CalledSubPrograms.Count)
					{
						ProgramNodeView.BackgroundForStructure = Application.Current.TryFindResource(StringResources.ReadInternedString(103964)) as Brush;
					}
					else
					{
						ProgramNodeView.BackgroundForStructure = Application.Current.TryFindResource(StringResources.ReadInternedString(103997)) as Brush;
					}

					ProgramNodeView.ToolTipForStructure = String.Join(StringResources.ReadInternedString(17117), CalledSubPrograms);
				}
			}
		}

		private void ArrangeGraph()
		{
			LayoutContext layout = new LayoutContext();
			layout.Owner = this;

			// One opacity from resources applies to all nodes and links, with a different value
			// when no events are available; in that case the method stops after this dimming.
			double NodeOpacity = ResourceReader.ReadDouble(41692);

			if (this.AvailableEvents.IsEmpty())
			{
				NodeOpacity = ResourceReader.ReadDouble(41700);
			}

			foreach (var ProgramNodeView in this.programNodes)
			{
				ProgramNodeView.Opacity = NodeOpacity;
			}

			foreach (var TransitionalLink in this.eventLinks)
			{
				TransitionalLink.DiagramLink.Opacity = NodeOpacity;
			}

			if (this.AvailableEvents.IsEmpty())
				return;

			List<DiagramNode> ProgramNodeAlreadyRepresented = new List<DiagramNode>();

			// The walk starts at the target of the first diagram link that the layout context
			// counts as the owner's.
			layout.Node = this.diagram.Links
				.Where((item) => layout.IsLinkOfOwner(item))
				.Select((item) => DelegateCache.CachedDelegates.GetLinkTarget(item))
				.FirstOrDefault();

			if (layout.Node != null)
			{
				// Among event links matching the start node, the one with the lowest order key is
				// followed first.
				SuccessionEventLink TransitionalLink = this.eventLinks
					.Where((item) => layout.IsEventLinkMatch(item))
					.OrderBy((item) => DelegateCache.CachedDelegates.GetOrderKey(item))
					.FirstOrDefault();

				ProgramNodeAlreadyRepresented.Add(layout.Node);
				layout.Node.Opacity = ResourceReader.ReadDouble(41708);

				// Each pass highlights the current link and its destination, then picks the next
				// link from that destination by lowest next-order key. A destination that was
				// already visited ends the walk, so cycles cannot loop forever.
				while (TransitionalLink != null)
				{
					LinkTraversalContext traversal = new LinkTraversalContext();
					traversal.Context = layout;
					traversal.TargetNode = TransitionalLink.DiagramLink.Destination;

					TransitionalLink.DiagramLink.Opacity = ResourceReader.ReadDouble(41716);
					TransitionalLink = null;

					if (!ProgramNodeAlreadyRepresented.Contains(traversal.TargetNode))
					{
						TransitionalLink = this.eventLinks
							.Where((item) => traversal.IsEventNodeMatch(item))
							.OrderBy((item) => DelegateCache.CachedDelegates.GetNextOrderKey(item))
							.FirstOrDefault();
						ProgramNodeAlreadyRepresented.Add(traversal.TargetNode);
					}

					traversal.TargetNode.Opacity = ResourceReader.ReadDouble(41724);
				}
			}
		}

		private Dictionary<ProgramNodeView, List<String>> BuildNodeEventMap()
		{
			Dictionary<ProgramNodeView, List<String>> CalledSubPrograms = new Dictionary<ProgramNodeView, List<String>>();

			foreach (var ProgramNodeView in this.programNodes)
			{
				NodeLinkContext context = new NodeLinkContext();
				context.ProgramView = ProgramNodeView;

				// Every node gets an entry, possibly empty, so ApplyNodeStyles restyles all nodes.
				CalledSubPrograms.Add(context.ProgramView, new List<String>());

				// A node that no event link matches gets one translated message.
				if (!this.eventLinks.Any((item) => context.IsProgramViewEventMatch(item)))
				{
					CalledSubPrograms[context.ProgramView].Add(Localizer.Translate(StringResources.ReadInternedString(41432), ResourceReader.ReadInt32(41732) != 0));
				}
			}
			return CalledSubPrograms;
		}
	}
}
