/*
 * Each nested type holds a few fields set by its creator, such as a node, link, program or owning
 * control, and exposes bool or lookup methods with a one-argument shape that can be passed as a
 * predicate over diagram items, event links, program views or graph links. Every method gets its
 * result by sending the argument and the stored fields through helpers on Singletons and comparing
 * what they return. Several types run the same chain of calls: LinkNodeGetter takes the diagram
 * link from an event link, InstanceHolder612 takes a value from that, and SingletonHolder07812
 * compares it with a stored node. Where a condition fails, some methods return ReadInt32(n) != 0
 * from ResourceReader instead of a literal, so their fallback answer depends on the value read at
 * that offset.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MindFusion.Diagramming.Wpf;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
	public partial class SuccessionGraphControl
	{
		internal sealed partial class DelegateCache
		{
			/// <summary>
			/// Passes the item straight to SingletonHolder252.Instance; IsItemMovable and
			/// IsItemHighlighted call the same holder, so all three return the same answer for a
			/// given item.
			/// </summary>
			internal bool IsItemSelectable(DiagramItem item)
			{
				return Singletons.SingletonHolder252.Instance(item);
			}

			internal bool IsItemMovable(DiagramItem item)
			{
				return Singletons.SingletonHolder252.Instance(item);
			}

			internal bool IsProgramIncluded(Obnotec.DNCLib.Part.Data.Program program)
			{
				return Singletons.SingletonHolder03818.Instance(program);
			}

			internal bool IsNodeIncluded(DiagramNode node)
			{
				return Singletons.SingletonHolder11719.Instance(node);
			}

			internal bool IsItemHighlighted(DiagramItem item)
			{
				return Singletons.SingletonHolder252.Instance(item);
			}

			/// <summary>
			/// Both this method and GetEventSuccessionLink return
			/// SingletonHolder1038.Instance(eventLink), the same call the matchers below use to
			/// reach an event link's ProgramSuccessionLink.
			/// </summary>
			internal Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink GetSuccessionLink(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				return Singletons.SingletonHolder1038.Instance(eventLink);
			}

			internal Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink GetEventSuccessionLink(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				return Singletons.SingletonHolder1038.Instance(eventLink);
			}
		}

		/// <summary>
		/// Owner must be set before either method runs, because both read members of Owner and a
		/// null Owner would throw NullReferenceException.
		/// </summary>
		private sealed class LayoutContext
		{
			public SuccessionGraphControl Owner;

			public DiagramNode Node;

			/// <summary>
			/// Tests the link against Owner.rootNode, not against Node; Node is read only by
			/// IsEventLinkMatch.
			/// </summary>
			internal bool IsLinkOfOwner(DiagramLink link)
			{
				return Singletons.SingletonHolder07812.Instance(Singletons.InstanceHolder612.Instance(link), Owner.rootNode);
			}

			/// <summary>
			/// If the event link's node fails the SingletonHolder07812 test against Node, the
			/// result is ReadInt32(57368) != 0. Otherwise the slot value from SlotHolder118 is
			/// compared with ReadInt32(57360): when they differ, SingletonHolder869 decides from
			/// Owner.AvailableEvents and that slot; when they are equal, ReadInt32(57364) != 0
			/// decides.
			/// </summary>
			internal bool IsEventLinkMatch(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink link)
			{
				if (Singletons.SingletonHolder07812.Instance(Singletons.InstanceHolder612.Instance(Singletons.LinkNodeGetter.Instance(link)), Node))
				{
					if ((int)Singletons.SlotHolder118.Instance(Singletons.SingletonHolder1038.Instance(link)) != Singletons.ResourceReader.ReadInt32(57360))
					{
						// The slot value is computed again here, so SlotHolder118 and
						// SingletonHolder1038 each run twice on this path.
						return Singletons.SingletonHolder869.Instance(Owner.AvailableEvents, Singletons.SlotHolder118.Instance(Singletons.SingletonHolder1038.Instance(link)));
					}
					return Singletons.ResourceReader.ReadInt32(57364) != 0;
				}
				return Singletons.ResourceReader.ReadInt32(57368) != 0;
			}
		}

		private sealed class LinkTraversalContext
		{
			public DiagramNode TargetNode;

			public SuccessionGraphControl.LayoutContext Context;

			/// <summary>
			/// Follows the same steps as LayoutContext.IsEventLinkMatch, but tests against
			/// TargetNode and reads AvailableEvents through Context.Owner, so Context and its Owner
			/// must be non-null whenever the slot value differs from ReadInt32(57372).
			/// </summary>
			internal bool IsEventNodeMatch(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink link)
			{
				if (Singletons.SingletonHolder07812.Instance(Singletons.InstanceHolder612.Instance(Singletons.LinkNodeGetter.Instance(link)), TargetNode))
				{
					if ((int)Singletons.SlotHolder118.Instance(Singletons.SingletonHolder1038.Instance(link)) != Singletons.ResourceReader.ReadInt32(57372))
					{
						return Singletons.SingletonHolder869.Instance(Context.Owner.AvailableEvents, Singletons.SlotHolder118.Instance(Singletons.SingletonHolder1038.Instance(link)));
					}
					return Singletons.ResourceReader.ReadInt32(57376) != 0;
				}
				return Singletons.ResourceReader.ReadInt32(57380) != 0;
			}
		}

		private sealed class NodeLinkContext
		{
			public Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView ProgramView;

			/// <summary>
			/// When the node test against ProgramView passes, the result is whether the slot value
			/// equals ReadInt32(57384). SingletonHolder869 and AvailableEvents are not used here.
			/// </summary>
			internal bool IsProgramViewEventMatch(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				if (Singletons.SingletonHolder07812.Instance(Singletons.InstanceHolder612.Instance(Singletons.LinkNodeGetter.Instance(eventLink)), ProgramView))
				{
					return (int)Singletons.SlotHolder118.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.ResourceReader.ReadInt32(57384);
				}
				return Singletons.ResourceReader.ReadInt32(57388) != 0;
			}
		}

		private sealed class GraphBuildContext
		{
			public SuccessionGraphControl Owner;

			public DiagramNode Node;

			/// <summary>
			/// Gives the same comparison against Owner.rootNode as LayoutContext.IsLinkOfOwner.
			/// </summary>
			internal bool IsLinkNodeMatch(DiagramLink link)
			{
				return Singletons.SingletonHolder07812.Instance(Singletons.InstanceHolder612.Instance(link), Owner.rootNode);
			}

			/// <summary>
			/// Runs only the node test against Node and applies no slot check.
			/// </summary>
			internal bool IsEventNodeLinked(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink link)
			{
				return Singletons.SingletonHolder07812.Instance(Singletons.InstanceHolder612.Instance(Singletons.LinkNodeGetter.Instance(link)), Node);
			}
		}

		private sealed class LinkScanState
		{
			public DiagramNode TargetNode;

			internal bool IsEventTargetNode(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink link)
			{
				return Singletons.SingletonHolder07812.Instance(Singletons.InstanceHolder612.Instance(Singletons.LinkNodeGetter.Instance(link)), TargetNode);
			}
		}

		private sealed class NodeScanState
		{
			public Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView ProgramView;

			internal bool IsSameNodeView(DiagramNode node)
			{
				// Compares the node with the stored ProgramView using ==.
				return node == ProgramView;
			}
		}

		private sealed class NodeEntryState
		{
			public Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView ProgramView;

			internal bool IsEventProgramView(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				// The program check runs only when the slot value equals ReadInt32(57392). It
				// compares SingletonHolder0082 of the succession link with DefaultHolder342 of the
				// value SingletonHolder04410 takes from ProgramView.
				if ((int)Singletons.SlotHolder118.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.ResourceReader.ReadInt32(57392))
				{
					return Singletons.SingletonHolder0082.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.DefaultHolder342.Instance(Singletons.SingletonHolder04410.Instance(ProgramView));
				}
				return Singletons.ResourceReader.ReadInt32(57396) != 0;
			}
		}

		private sealed class LinkEventClosure
		{
			public LinkEventArgs EventArgs;

			internal bool IsLinkEventMatch(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				// Unlike the other matchers, this passes the LinkNodeGetter result to
				// SingletonHolder07812 without the InstanceHolder612 step. It compares that result
				// with InstanceHolder692 of the stored event args.
				return Singletons.SingletonHolder07812.Instance(Singletons.LinkNodeGetter.Instance(eventLink), Singletons.InstanceHolder692.Instance(EventArgs));
			}
		}

		private sealed class EditState
		{
			public Obnotec.DNCLib.Part.Data.Program Program;

			/// <summary>
			/// Matches on the SingletonHolder9bf side of the succession link, while
			/// IsEventProgramSuccession matches on the SingletonHolder0082 side. Both compare with
			/// DefaultHolder342 of Program.
			/// </summary>
			internal bool IsEventProgramMatch(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				return Singletons.SingletonHolder9bf.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.DefaultHolder342.Instance(Program);
			}

			internal bool IsEventProgramSuccession(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				return Singletons.SingletonHolder0082.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.DefaultHolder342.Instance(Program);
			}
		}

		private sealed class ProgramMatch
		{
			public Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView ProgramView;

			internal bool IsProgramViewModelMatch(Obnotec.TISIS.Document.ViewModel.ProgramViewModel viewModel)
			{
				// Compares Orchard of the view model with SingletonHolder04410 of the stored view
				// using ==.
				return Singletons.Orchard.Instance(viewModel) == Singletons.SingletonHolder04410.Instance(ProgramView);
			}
		}

		private sealed class LinkErrorFilter
		{
			public Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionLinkError LinkError;

			internal bool IsLinkErrorMatch(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				// Both sides must match: SingletonHolder0082 against SingletonHolder01519 of the
				// error, then SingletonHolder9bf against Singleton047 of the error. If the first
				// comparison fails, ReadInt32(57400) != 0 decides.
				if (Singletons.SingletonHolder0082.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.SingletonHolder01519.Instance(LinkError))
				{
					return Singletons.SingletonHolder9bf.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.Singleton047.Instance(LinkError);
				}
				return Singletons.ResourceReader.ReadInt32(57400) != 0;
			}
		}

		private sealed class LinkContext
		{
			public DiagramLink Link;

			internal bool IsEventLinkReference(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				// Uses == to compare the diagram link taken from the event link with the stored
				// Link; LinkListMatcher and LinkDoubleClickContext compare in the same way.
				return Singletons.LinkNodeGetter.Instance(eventLink) == Link;
			}
		}

		private sealed class GraphContext
		{
			/// <summary>
			/// Holds the list that LinkBinding reaches through LinkContext.Context.Links, so
			/// several matchers share one list.
			/// </summary>
			public List<Obnotec.DNCLib.Part.Data.SuccessionGraph.Link> Links;
		}

		private sealed class GraphNodeMatcher
		{
			public Obnotec.DNCLib.Part.Data.SuccessionGraph.Node GraphNode;

			internal bool IsGraphNodeMatch(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView node)
			{
				// Compares DefaultHolder342 of the node's SingletonHolder04410 value with
				// InstanceHolder1107 of the stored graph node.
				return Singletons.DefaultHolder342.Instance(Singletons.SingletonHolder04410.Instance(node)) == Singletons.InstanceHolder1107.Instance(GraphNode);
			}
		}

		private sealed class LinkListMatcher
		{
			public DiagramLink Link;

			public SuccessionGraphControl.GraphContext Context;

			internal bool IsEventLinkRef(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				return Singletons.LinkNodeGetter.Instance(eventLink) == Link;
			}
		}

		private sealed class LinkBinding
		{
			public int SourceId;

			public int TargetId;

			public Obnotec.DNCLib.Part.Data.EnumSuccessionEvent EventType;

			public SuccessionGraphControl.LinkListMatcher LinkContext;

			/// <summary>
			/// Any graph link for which SingletonHolder1023 returns true with Links is sent to the
			/// fallback. The other checks run in order: InstanceHolder802 against SourceId,
			/// SingletonHolder07417 against TargetId, then SingletonHolder06522 against EventType.
			/// For example, with SourceId 3 and TargetId 7, a link that reports 3 and 7 returns
			/// whether its event type equals EventType, while one that reports 3 and 8 returns
			/// ReadInt32(57404) != 0.
			/// </summary>
			internal bool IsSelectedLink(Obnotec.DNCLib.Part.Data.SuccessionGraph.Link link)
			{
				if (!Singletons.SingletonHolder1023.Instance(LinkContext.Context.Links, link))
				{
					if (Singletons.InstanceHolder802.Instance(link) == SourceId && Singletons.SingletonHolder07417.Instance(link) == TargetId)
					{
						return Singletons.SingletonHolder06522.Instance(link) == EventType;
					}
				}
				return Singletons.ResourceReader.ReadInt32(57404) != 0;
			}
		}

		private sealed class LinkEndpointFilter
		{
			public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink SuccessionLink;

			internal bool IsProgramViewSource(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView programView)
			{
				// Matches the view's program against the SingletonHolder0082 side of
				// SuccessionLink; IsProgramViewTarget matches against the SingletonHolder9bf side,
				// the same pairing ProgramPairMatcher uses for its source and target.
				return Singletons.DefaultHolder342.Instance(Singletons.SingletonHolder04410.Instance(programView)) == Singletons.SingletonHolder0082.Instance(SuccessionLink);
			}

			internal bool IsProgramViewTarget(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView programView)
			{
				return Singletons.DefaultHolder342.Instance(Singletons.SingletonHolder04410.Instance(programView)) == Singletons.SingletonHolder9bf.Instance(SuccessionLink);
			}
		}

		private sealed class ProgramPairMatcher
		{
			public Obnotec.DNCLib.Part.Data.Program SourceProgram;

			public Obnotec.DNCLib.Part.Data.Program TargetProgram;

			internal bool IsPairEventMatch(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				// The target comparison runs only after the source matches. When the source fails
				// to match, ReadInt32(57408) != 0 decides.
				if (Singletons.SingletonHolder0082.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.DefaultHolder342.Instance(SourceProgram))
				{
					return Singletons.SingletonHolder9bf.Instance(Singletons.SingletonHolder1038.Instance(eventLink)) == Singletons.DefaultHolder342.Instance(TargetProgram);
				}
				return Singletons.ResourceReader.ReadInt32(57408) != 0;
			}
		}

		private sealed class LinkDoubleClickContext
		{
			public DiagramLink Link;

			internal bool IsEventLinkOwner(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				return Singletons.LinkNodeGetter.Instance(eventLink) == Link;
			}

			internal bool IsEventLinkBinding(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink eventLink)
			{
				return Singletons.LinkNodeGetter.Instance(eventLink) == Link;
			}
		}

		private sealed partial class LinkFilterScope
		{
			public DiagramLink Link;

			public SuccessionGraphControl Owner;

			/// <summary>
			/// Compares the view with SingletonHolder1314 of Link using ==; Owner is not read here.
			/// </summary>
			internal bool IsProgramViewLinked(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView programView)
			{
				return programView == Singletons.SingletonHolder1314.Instance(Link);
			}
		}
	}
}
