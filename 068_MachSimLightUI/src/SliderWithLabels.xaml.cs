/*
 * Binds one simulator axis to a slider with min, max and current-value labels, a typed target box
 * and a spindle toggle. Slider moves, wheel scrolls and accepted target text all reach the
 * simulator's SetSingleAxis, while IgnoreValueChangedEvent lets code set the slider without
 * sending the value back. Making the axis a rotating spindle disables the manual inputs until the
 * toggle is unchecked.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MachineSimulation.MachineModel;

namespace MachSimLightUI {
	/// <summary>
	/// Interaction logic for SliderWithLabels.xaml
	/// </summary>
	public partial class SliderWithLabels : UserControl {

		private static Brush wrongValueFormat = Brushes.Red;
		private static Brush normalValueFormat = SystemColors.ControlTextBrush;

		internal AxisNode axis;
		private Simulator simulator;

		public bool IgnoreValueChangedEvent { get; set; }

		public SliderWithLabels() {
			this.InitializeComponent();

			slider.ValueChanged += this.OnValueChanged;
		}
		
		public SliderWithLabels(AxisNode axis) : this() {
			this.axis = axis;
			this.simulator = axis.Simulator;
			bool ignoreValueChanged = IgnoreValueChangedEvent;
			// Assigning the range and value can raise ValueChanged, so suppression stays on here
			// to keep construction from moving the axis, and the earlier flag is restored
			// afterwards.
			IgnoreValueChangedEvent = true;
			slider.Minimum = axis.MinValue;
			slider.Maximum = axis.MaxValue;
			slider.Value = axis.Value;
			IgnoreValueChangedEvent = ignoreValueChanged;
			// "0.##" keeps at most two decimals, so 12.345 shows as 12.35 and 5 shows as 5.
			maxVTB.Text = string.Format(CultureInfo.InvariantCulture, "{0:0.##}", slider.Maximum);
			minVTB.Text = string.Format(CultureInfo.InvariantCulture, "{0:0.##}", slider.Minimum);
			actualVTB.Text = string.Format(CultureInfo.InvariantCulture, "{0:0.##}", slider.Value);
			axisNameTB.Text = axis.Id;
			spindleCB.Visibility = axis.CanBeTurningSpindle ? Visibility.Visible : Visibility.Collapsed;
			slider.DataContext = axis;
		}

		private void OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> args) {
			// The label follows the slider even when the change is suppressed.
			actualVTB.Text = string.Format(CultureInfo.InvariantCulture, "{0:0.##}", args.NewValue);
			if(IgnoreValueChangedEvent) {
				return;
			}

			simulator.SetSingleAxis(axis, (float)args.NewValue);
		}

		public Slider Slider {
			get { return slider; }
		}

		private void SliderMouseWheel(object sender, MouseWheelEventArgs e) {
			float unitFactor = simulator.MachineDefinition.Units == MeldeRix.Unit.Inch ? 0.03937008f : 1f;
			// A wheel notch commonly reports Delta 120, which moves the slider 12 units, or about
			// 0.47 in Inch units. The slider clamps to its range, and its change handler then
			// forwards the value.
			slider.Value += e.Delta * 0.1 * unitFactor; 
		}

		private void SpindleButtonChecked(object sender, RoutedEventArgs e) {
			axis.SetSpindleMode(SpindleState.Rotating);
			slider.IsEnabled = false;
			targetValueTB.IsEnabled = false;
			setButton.IsEnabled = false;
		}

		private void SpindleButtonUnchecked(object sender, RoutedEventArgs e) {
			axis.SetSpindleMode(SpindleState.NotSpindle);
			slider.IsEnabled = true;
			targetValueTB.IsEnabled = true;
			setButton.IsEnabled = true;
		}

		private void TargetValueTextChanged(object sender, TextChangedEventArgs e) {			
			targetValueTB.Foreground = normalValueFormat;
		}

		private void SetButtonClick(object sender, RoutedEventArgs e) {
			SetValueFromTextBox();
		}

		private void SetValueFromTextBox() {
			float target;
			// Parsing uses the current culture, unlike the invariant-culture labels, and text that
			// fails to parse stays red until it is edited.
			if(float.TryParse(targetValueTB.Text, out target)) {
				simulator.SetSingleAxis(axis, target);
			} else {
				targetValueTB.Foreground = wrongValueFormat;
			}
		}

		private void targetValueTB_KeyDown(object sender, KeyEventArgs e) {
			if(e.Key == Key.Return) {
				SetValueFromTextBox();
			}
		}
	}
}
