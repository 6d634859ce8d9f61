/*
 * Lays out one slider control per simulator axis in equal-width grid columns and can rebuild or
 * resync them. Initialize builds the sliders, RefreshSliders copies current axis values back into
 * them, and Clear empties the grid and its columns so a later Initialize does not stack new
 * columns beside old ones.
 */
using System.Windows;
using System.Windows.Controls;

namespace MachSimLightUI {
	/// <summary>
	/// Interaction logic for MachineSliderPanel.xaml
	/// </summary>
	public partial class MachineSliderPanel : UserControl {
		SliderWithLabels potentialSpindleSlider;

		public MachineSliderPanel() {
			this.InitializeComponent();		
		}

		public void Initialize(MachineSimulation.MachineModel.Simulator simulator) {
			CreateSliders(simulator);
		}

		public void RefreshSliders(){
			foreach(object obj in grid.Children) {
				SliderWithLabels slider = obj as SliderWithLabels;
				if(slider != null) {
					// The flag keeps the slider's change handler from writing the value straight
					// back to the simulator, while its value label still updates.
					slider.IgnoreValueChangedEvent = true;
					slider.Slider.Value = slider.axis.Value;
					slider.IgnoreValueChangedEvent = false;
				}
			}
		}

		public void Clear() {
			grid.Children.Clear();
			grid.ColumnDefinitions.Clear();
		}

		private void CreateSliders(MachineSimulation.MachineModel.Simulator simulator) {
			int column = 0;

			MachineSimulation.MachineModel.MachineDefinitionNode node = simulator.MachineDefinition;
			if(node != null) {
				foreach(MachineSimulation.MachineModel.AxisNode axis in simulator.Axes) {				
					SliderWithLabels control = new SliderWithLabels(axis);

					// Every column gets star width 1, so with four axes each slider takes a
					// quarter of the panel.
					grid.ColumnDefinitions.Add(new ColumnDefinition(){ Width = new GridLength(1, GridUnitType.Star)});
					Grid.SetColumn(control, column++);
					grid.Children.Add(control);
				}
			}
		}
	}
}
