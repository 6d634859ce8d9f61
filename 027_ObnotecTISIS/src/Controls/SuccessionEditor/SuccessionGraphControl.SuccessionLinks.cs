/*
 * Builds and edits the succession graph on a MindFusion diagram. BuildSuccessionLinks turns model
 * succession links into diagram links and records each pair in a list. Later handlers look up the
 * model link from a clicked diagram link through that list. CreateProgramNode adds the ellipse
 * start node. The event handlers select, delete and edit while respecting the delete-button mode,
 * and group edits in the view model's undo manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog;
using Obnotec.DNCLib.Part.Data.Succession;
using MindFusion.Diagramming;
using Obnotec.DNCLib.Part.Data.Algorithm;
using Obnotec.TISIS.Database;
using MindFusion.Diagramming.Layout;
using WinPoint = System.Windows.Point;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Windows.Service.Accessibility;
using Singletons;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;


namespace Obnotec.TISIS.Controls.SuccessionEditor
{
	/// <summary>
	/// Lógica de interacción para SuccessionGraphControl.xaml
	/// </summary>
	public partial class SuccessionGraphControl : UserControl, IDisposable
	{
		/// <summary>
		/// Añadir objetos dados  a la interfaz grafica del editor
		/// </summary>
		static private void BuildSuccessionLinks(Diagram _DiagramInterface, List<ProgramSuccessionLink> _Links, ObservableCollection<ProgramNodeView> _Nodes, ObservableCollection<SuccessionEventLink> _LinkList)
		{
			foreach (ProgramSuccessionLink linkTemp in _Links)
			{
				var link = linkTemp;
				// Each end is matched by comparing a node's ProgramInfo with the link's program.
				// FirstOrDefault gives null when no node matches.
				var node1 = _Nodes.FirstOrDefault(_V => _V.ProgramInfo == link.OriginProgram);
				var node2 = _Nodes.FirstOrDefault(_V => _V.ProgramInfo == link.DestinationProgram);

				DiagramLink linkDia = _DiagramInterface.Factory.CreateDiagramLink(node1, node2);
				linkDia.Text = SuccessionEventHelper.GetDisplayName(link.SuccessionEvent);
				// The event is stored in Tag so it can be read back from the diagram link alone.
				linkDia.Tag = link.SuccessionEvent;
				linkDia.ToolTip = link.SuccessionEvent.ToString();
				// The pair kept here is what SelectSuccesion and OnLinkDoubleClicked search to get
				// from a diagram link back to its model link.
				_LinkList.Add(new SuccessionEventLink(linkDia, link));
			}
		}

		#region StartNode

		/// <summary>
		/// Configurar caracteristicas de la unica nodo de inicio del grafico
		/// </summary>
		static private DiagramNode CreateProgramNode(Diagram _DiagramInterface, EnumSuccessionGraphMode _Mode)
		{
			ShapeNode startNode = new ShapeNode(_DiagramInterface);
			// Position, size and the flags below come from ResourceReader values, not literals.
			startNode.Bounds = new Rect(ResourceReader.ReadDouble(41464), ResourceReader.ReadDouble(41472), ResourceReader.ReadDouble(41480), ResourceReader.ReadDouble(41488));
			startNode.Text = ResourceGetter.GetString2(StringId.GenericStartNode);
			startNode.Shape = Shapes.Ellipse;
			startNode.Stroke = Application.Current.TryFindResource(PredefinedResourceKeys.OUTLINE_MANUAL_CONTROLS) as Brush;
			startNode.Brush = Application.Current.TryFindResource(PredefinedResourceKeys.FILL_MANUAL_CONTROLS) as Brush;
			startNode.AnchorPattern = m_StartNodeAnchorPattern;
			startNode.AllowIncomingLinks = ResourceReader.ReadInt32(41496) != 0;
			// Any mode other than the enum's zero-valued member takes the first handle
			// configuration.
			if (_Mode != default(EnumSuccessionGraphMode))
			{
				startNode.EnabledHandles = (AdjustmentHandles)ResourceReader.ReadInt32(41500);
				startNode.HandlesStyle = (HandlesStyle)ResourceReader.ReadInt32(41504);
			}
			else
			{
				startNode.EnabledHandles = (AdjustmentHandles)ResourceReader.ReadInt32(41508);
				startNode.HandlesStyle = (HandlesStyle)ResourceReader.ReadInt32(41512);
			}
			// The node is added to the diagram before it is returned, so callers receive a node
			// that is already placed.
			_DiagramInterface.Nodes.Add(startNode);
			return startNode;
		}

		#endregion

		#region Add / Delete

		#region Paths

		/// <summary>
		/// Seleccionar path dados 2 programas.
		/// </summary>
		/// <param name="_OriginProgram">Programa de origen.</param>
		/// <param name="_DestinationProgram">Programa de destino.</param>
		public void SelectSuccesion(Program _OriginProgram, Program _DestinationProgram)
		{
			// While delete mode is active, selection requests are ignored.
			if (m_DeleteButtonActivated)
				return;

			//We can select 2 programs in the Succession editor, but only one (or none) Succession Link
			List<SuccessionEventLink> linkList = eventLinks.Where(_V => _V.SuccessionLink.OriginProgram == _OriginProgram.Number
				&& _V.SuccessionLink.DestinationProgram == _DestinationProgram.Number).ToList();

			// Every matching link is marked selected, so if duplicates existed, all of them would
			// be selected.
			foreach (SuccessionEventLink linkTemp in linkList)
			{
				var link = linkTemp;
				link.Link.Selected = true;
			}
		}

		public void RearrangeGraph(bool _IsUndoable)
		{
		}
		#endregion

		#region Node management

		private WinPoint GetPointOnLink(DiagramLink _Link, double _Distance)
		{
			// Obtain the 2 vertices of the link
			WinPoint start = _Link.StartPoint;
			WinPoint end = _Link.EndPoint;
			// The base point lies on the segment from start to end, at the fraction set by the
			// resource divisor.
			WinPoint middle = start + (end - start) / ResourceReader.ReadDouble(41520);

			// Derivative vector
			System.Windows.Vector derivative = end - start;

			// When a component equals the resource value, the components are swapped. Otherwise Y
			// is negated. Either way, the offset direction is derived from the link's own
			// direction.
			if (derivative.X == ResourceReader.ReadDouble(41528) || derivative.Y == ResourceReader.ReadDouble(41536))
			{
				// Switch the axis
				double temp = derivative.X;
				derivative.X = derivative.Y;
				derivative.Y = temp;
			}
			else
				derivative.Y = -derivative.Y;

			// Normalize the vector to keep the distance
			derivative.Normalize();
			return middle + (derivative * _Distance);
		}

		private void NodeCreated(object _Sender, NodeEventArgs _E)
		{
			// Only shape nodes trigger a refresh. Other node types are ignored.
			if (!(_E.Node is ShapeNode))
				return;

			RefreshDiagram();
		}

		#endregion

		#endregion

		#region Event Handlers

		private void OnNodeDeleting(object _Sender, NodeValidationEventArgs _E)
		{
			if (m_DeleteButtonActivated)
			{
				_E.Cancel = true;
				return;
			}

			//Prevent start node to be deleted
			if (!(_E.Node is ProgramNodeView))
			{
				_E.Cancel = true;
				return;
			}

			// When the program node count equals the resource value, a warning is shown and the
			// deletion is cancelled.
			if (programNodes.Count == ResourceReader.ReadInt32(41552))
			{
				var result = MessageBoxCustom.MessageBoxCustom.Show(
					StringManager.Instance.GetString2(Obnotec.TISIS.Localization.StringId.GenericWarningTheTwoMachinesAreAnInternalModel),
					StringManager.Instance.GetString2(Obnotec.TISIS.Localization.StringId.GenericError),
					MessageBoxButton.OK,
					MessageBoxImage.Warning);
				_E.Cancel = true;

				return;
			}

			isDeleting = ResourceReader.ReadInt32(41576) != 0;
			// The hasItems flag ensures only one undo group is opened while any shape node is
			// painted Tomato.
			if (!hasItems && diagram.Items.Any(x => x is ShapeNode && ((ShapeNode)x).Brush != null && ((ShapeNode)x).Brush == Brushes.Tomato))
			{
				hasItems = true;
				ViewModel.UndoManager.StartGroup();
			}
		}

		private void OnLinkDoubleClicked(object _Sender, LinkEventArgs _E)
		{
			if (m_DeleteButtonActivated)
				return;

			DiagramLink link = _E.Link;
			if (link == null)
				return;

			// Links leaving rootNode cannot be edited.
			if (link.Origin == rootNode)
				return;

			// A clone is taken because the dialog may change the stored SuccessionLink in place.
			// Comparing the clone with the same entry after the dialog closes reveals whether
			// anything changed. First throws if the link is not in eventLinks.
			ProgramSuccessionLink oldLink = (ProgramSuccessionLink)eventLinks.First(_V => _V.Link == link).SuccessionLink.Clone();
			ViewModel.UndoManager.StartGroup();

			// If machinePto is null, allowedEvents is null when it is passed to the dialog.
			List<EnumSuccessionEvent> allowedEvents = machinePto?.Capabilities.SuccessionEvents;
			EditLinkWindow editWindow = new EditLinkWindow(link, eventLinks, allowedEvents);
			editWindow.Owner = Application.Current.MainWindow;
			editWindow.ShowDialog();

			ProgramSuccessionLink newLink = eventLinks.First(_V => _V.Link == link).SuccessionLink;
			// An undo action is recorded only for a real change. The group is closed either way.
			if (!newLink.Equals(oldLink))
			{
				ViewModel.UndoManager.AddAction(new ChangeSuccessionLinkAction(oldLink, newLink, diagram, eventLinks, ResourceReader.ReadInt32(41584) != 0));
			}

			ViewModel.UndoManager.EndGroup();
			// Styles are reapplied before the refresh so the redraw shows the edited link.
			ApplyNodeStyles();
			RefreshDiagram();
		}

		#endregion
	}
}
