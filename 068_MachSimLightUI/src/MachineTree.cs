/*
 * Shows the simulator's machine definition as a tree of wrapper items and keeps it in step with
 * the model. MachineTree rebuilds the whole tree when the simulator reports a structure change.
 * Each MachineTreeViewItem wraps one model node, recursively wraps its children, and forwards the
 * node's name and visibility changes as its own property notifications.
 * TreeViewItemTemplateSelector picks a template for each wrapper from resources keyed by the
 * node's TemplateId.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using MachineSimulation.MachineModel;

namespace MachSimLightUI {
	/// <summary>
	/// Interaction logic for MachineTree.xaml
	/// </summary>
	public partial class MachineTree : UserControl {
		private MachineSimulation.MachineModel.Simulator simulator;

		public MachineTree() {
			this.InitializeComponent();
		}

		public void Clear() {
			treeView.Items.Clear();
		}

		public void Initialize(MachineSimulation.MachineModel.Simulator simulator) {
			this.simulator = simulator;
			this.Update();

			simulator.TreeStructureChanged += this.OnMachineTreeStructureChanged;
		}

		private void Update() {
			Clear();
			MachineSimulation.MachineModel.MachineDefinitionNode machineItem = simulator.MachineDefinition;
			if (machineItem != null) {
				treeView.Items.Add(new MachineTreeViewItem(machineItem, treeView));				
			}
		}

		private void OnMachineTreeStructureChanged(object sender, EventArgs e) {
			// Invoke runs Update on the application dispatcher's thread, which owns treeView, and
			// blocks the raising thread until the rebuild finishes.
			Application.Current.Dispatcher.Invoke(new Action(this.Update));
		}
	}

	internal class MachineTreeViewItem : INotifyPropertyChanged {
		public TreeView Container { get; private set; }

		public string Text {
			get {
				// For example, a picked axis named X with id 3 reads "X (id = 3) (picked)".
				string text = string.Format("{0} (id = {1})", MachineItem.Name, MachineItem.UniqueId);

				AxisNode axisItem = MachineItem as AxisNode;
				if(axisItem != null && axisItem.Picked) {
					text += " (picked)";
				}

				GeometryNode geometryItem = MachineItem as GeometryNode;
				if(geometryItem != null && geometryItem.IsInCollision) {
					text += " (in collision)";
				}

				return text;
			}
		}

		public bool? IsVisible {
			get {
				GeometryNode geometryItem = MachineItem as GeometryNode;
				if(geometryItem != null) {
					return geometryItem.IsVisible;
				}
				return null;
			}
			set {
				GeometryNode geometryItem = MachineItem as GeometryNode;
				if(geometryItem != null) {
					// A null value leaves the current visibility unchanged, and non-geometry
					// nodes, which report null, ignore any set.
					geometryItem.IsVisible = value ?? geometryItem.IsVisible;
				}
			}
		}

		public List<MachineTreeViewItem> Children { get; private set; }

		public MachineTreeViewItem(MachineItemNode machineItem, TreeView container) {
			this.Container = container;
			this.MachineItem = machineItem;
			this.Children = new List<MachineTreeViewItem>();

			// Builds the full subtree eagerly, depth first, with one shared container so every
			// item resolves templates from the same TreeView.
			foreach(MachineItemNode childMachineItem in machineItem.Children) {
				Children.Add(new MachineTreeViewItem(childMachineItem, container));
			}

			machineItem.PropertyChanged += this.machineItemPropertyChanged;
		}

		public MachineItemNode MachineItem { get; private set; }

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		private void machineItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
			// Only these two model properties are forwarded, and Text is re-announced when the
			// node reports DisplayName.
			if(e.PropertyName == "DisplayName") {
				RaisePropertyChanged("Text");
			}

			if(e.PropertyName == "IsVisible") {
				RaisePropertyChanged("IsVisible");
			}
		}


		private void RaisePropertyChanged(string prop) {
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if(handler != null) {
				handler(this, new PropertyChangedEventArgs(prop));
			}
		}

		#endregion
	}

	internal class TreeViewItemTemplateSelector : DataTemplateSelector {
		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			MachineTreeViewItem machineTreeViewItem = item as MachineTreeViewItem;
			if(machineTreeViewItem != null) {
				TreeViewItem treeViewItem = container as TreeViewItem;
				if(treeViewItem != null) {
					// Opens each row as its template is chosen, so the tree appears fully
					// expanded.
					treeViewItem.IsExpanded = true;
				}

				// FindResource searches upward from the TreeView and throws if no resource has
				// that key, and a resource that is not a DataTemplate yields null.
				return machineTreeViewItem.Container.FindResource(machineTreeViewItem.MachineItem.TemplateId) as DataTemplate;
			}
			return null;
		}
	}
}
