/*
 * Builds a checklist of the succession events that the current part of a machine allows, and
 * exposes the checked ones as a list of enum values. Assigning the Machine dependency property
 * runs MachineChangedCallback. It builds one Event row per allowed enum, sorts the rows by numeric
 * value, and fills SelectedEvents with every row, because each row starts selected.
 * OnCheckedChange later recomputes SelectedEvents from the rows' Selected flags. The control is
 * its own DataContext, and the Events and SelectedEvents setters raise PropertyChanged for its
 * bindings.
 */
#region Usings

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Data = Obnotec.DNCLib.Part.Data;

#endregion Usings

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
	/// <summary>
	/// Interaktionslogik für SelectEventControl.xaml
	/// </summary>
	public partial class SelectEventControl : UserControl, INotifyPropertyChanged
	{

		#region +++ Dependency Properties +++

		public static readonly DependencyProperty MachineProperty =
				DependencyProperty.Register("Machine", typeof(Database.MachinePtoBase), typeof(SelectEventControl),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, MachineChangedCallback));
		/// <summary>
		/// Non-control senders are ignored. A null Machine leaves the previous Events and
		/// SelectedEvents in place.
		/// </summary>
		private static void MachineChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			SelectEventControl lSelectEventControl = _DependencyObject as SelectEventControl;
			if (lSelectEventControl == null)
			{
				return;
			}
			if (lSelectEventControl.Machine != null)
			{
				List<Event> lEvents = new List<Event>();
				foreach (Data.EnumSuccessionEvent lSuccessionEvent in lSelectEventControl.Machine.CurrentMachinePart.GetAllowedEnums())
				{
					// Value is the enum cast to int and Id comes from ToInt(), so the two ints may
					// differ. Every row is created with Selected set to true.
					lEvents.Add(new Event((int)lSuccessionEvent, lSuccessionEvent.ToInt(), lSuccessionEvent.Description(), lSuccessionEvent.ShortText(), true));
				}
				// Sorting by Value turns allowed values 5, 2 into rows 2, 5. Assigning through the
				// property raises PropertyChanged.
				lSelectEventControl.Events = lEvents.OrderBy(_E => _E.Value).ToList();
				// This reads the sorted Events, so it must follow the line above, and
				// SelectedEvents keeps that order.
				lSelectEventControl.SelectedEvents = lSelectEventControl.Events.Where(_E => _E.Selected).Select(_E => (Data.EnumSuccessionEvent)_E.Value).ToList();
			}
		}

		#endregion Dependency Properties

		#region +++ Properties +++

		public Database.MachinePtoBase Machine
		{
			get
			{
				return (Database.MachinePtoBase)GetValue(MachineProperty);
			}
			set
			{
				SetValue(MachineProperty, value);
			}
		}

		List<Event> _Events;
		public List<Event> Events
		{
			get
			{
				return _Events;
			}
			set
			{
				_Events = value;
				OnPropertyChanged(nameof(Events));
			}

		}

		/// <summary>
		/// Filled with every event when the machine is set, and rebuilt on each checkbox toggle.
		/// </summary>
		List<Data.EnumSuccessionEvent> _SelectedEvents;
		public List<Data.EnumSuccessionEvent> SelectedEvents
		{
			get
			{
				return _SelectedEvents;
			}
			set
			{
				_SelectedEvents = value;
				OnPropertyChanged(nameof(SelectedEvents));
			}
		}

		/// <summary>
		/// The setter raises no PropertyChanged, so bindings only pick up a new value when they
		/// next re-read it.
		/// </summary>
		int _MaxPanelHeight;
		public int MaxPanelHeight
		{
			get
			{
				return _MaxPanelHeight;
			}

			set
			{
				_MaxPanelHeight = value;
			}
		}

		#endregion Properties

		#region +++ Konstruktor +++

		public SelectEventControl()
		{
			// The fields are set before DataContext is assigned, so the first binding pass sees
			// empty lists rather than null.
			_MaxPanelHeight = Settings.Default.DialogSelectSuccessionEvents_CheckBox_MaxHeight;
			_Events = new List<Event>();
			_SelectedEvents = new List<Data.EnumSuccessionEvent>();

			InitializeComponent();
			DataContext = this;
		}

		#endregion +++ Konstruktor +++

		#region Events

		private void OnCheckedChange(object _Sender, RoutedEventArgs _E)
		{
			// Each call builds a new list from the current flags and casts each Value back to the
			// enum. Replacing the list raises PropertyChanged for SelectedEvents.
			SelectedEvents = Events.Where(_EventArgument => _EventArgument.Selected).Select(_EventArgument => (Data.EnumSuccessionEvent)_EventArgument.Value).ToList();
		}

		#endregion

		#region Property Changed

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Copying the delegate into a local stops a listener that unsubscribes between the check
		/// and the call from causing a null invocation.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler lHandler = PropertyChanged;
			if (lHandler != null)
			{
				lHandler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		#endregion

	}

	/// <summary>
	/// Plain row data with no change notification. Selected is settable, so whatever changes it
	/// must run OnCheckedChange before SelectedEvents reflects the change.
	/// </summary>
	public class Event
	{
		public Event(int _Value, int _Id, string _Name, string _ShortName, bool _Selected)
		{
			Value = _Value;
			Id = _Id;
			Name = _Name;
			ShortName = _ShortName;
			Selected = _Selected;
		}
		public int Value { get; set; }
		public int Id { get; set; }
		public string Name { get; set; }
		public string ShortName { get; set; }
		public bool Selected { get; set; }
	}
}
