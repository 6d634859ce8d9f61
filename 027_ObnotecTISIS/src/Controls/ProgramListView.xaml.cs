/*
 * A WPF control that lists program file names, hides names whose extension is not allowed, and
 * tracks which ones the user has selected. Each selection change updates SelectedProgramNames and
 * the selection flags. When exactly one name is selected, GetSelectedFile checks its extension and
 * may rebuild PartInfos from the first part file, parsing it with the parser of the selected
 * machine. Any failure is shown in a message box and reported as one of two bubbling routed
 * events. Machines, SelectedMachine, PartInfos and FileExtensions must be supplied through
 * bindings before a selection happens.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls
{
	/// <summary>
	/// Interaction logic for ProgramListView.xaml
	/// </summary>
	public partial class ProgramListView : 
		UserControl, 
		INotifyPropertyChanged
	{
		#region [Dependency key and properties]

		/// <summary>
		/// Searched by ID in GetSelectedFile to find the machine matching SelectedMachine; when
		/// this is null, no machine is found and the parsing error path is taken.
		/// </summary>
		public static readonly DependencyProperty MachinesProperty = DependencyProperty.Register(
			nameof(Machines),
			typeof(System.Collections.Generic.IEnumerable<IMachine>),
			typeof(ProgramListView),
			new PropertyMetadata(default(System.Collections.Generic.IEnumerable<IMachine>)));

		public System.Collections.Generic.IEnumerable<IMachine> Machines
		{
			get
			{
				return (System.Collections.Generic.IEnumerable<IMachine>)GetValue(MachinesProperty);
			}
			set
			{
				SetValue(MachinesProperty, value);
			}
		}

		public static readonly DependencyProperty SelectedMachineProperty = DependencyProperty.Register(
			nameof(SelectedMachine),
			typeof(TRIMachine),
			typeof(ProgramListView),
			new FrameworkPropertyMetadata(default(TRIMachine), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public TRIMachine SelectedMachine
		{
			get
			{
				return (TRIMachine)GetValue(SelectedMachineProperty);
			}
			set
			{
				SetValue(SelectedMachineProperty, value);
			}
		}

		/// <summary>
		/// True while at least one name is selected, false once the last one is deselected.
		/// </summary>
		public static readonly DependencyProperty IsProgramSelectedProperty = DependencyProperty.Register(
			nameof(IsProgramSelected),
			typeof(bool),
			typeof(ProgramListView),
			new PropertyMetadata(default(bool)));

		public bool IsProgramSelected
		{
			get
			{
				return (bool)GetValue(IsProgramSelectedProperty);
			}
			set
			{
				SetValue(IsProgramSelectedProperty, value);
			}
		}

		public static readonly DependencyProperty OneProgramSelectedNameProperty = DependencyProperty.Register(
			nameof(OneProgramSelectedName),
			typeof(string),
			typeof(ProgramListView),
			new PropertyMetadata(string.Empty));

		public string OneProgramSelectedName
		{
			get
			{
				return (string)GetValue(OneProgramSelectedNameProperty);
			}
			set
			{
				SetValue(OneProgramSelectedNameProperty, value);
			}
		}

		public static readonly DependencyProperty OneProgramSelectedProperty = DependencyProperty.Register(
			nameof(OneProgramSelected),
			typeof(bool),
			typeof(ProgramListView),
			new PropertyMetadata(default(bool)));

		public bool OneProgramSelected
		{
			get
			{
				return (bool)GetValue(OneProgramSelectedProperty);
			}
			set
			{
				SetValue(OneProgramSelectedProperty, value);
			}
		}

		/// <summary>
		/// Hidden when exactly one name is selected; Visible for zero or several selections, and
		/// also when PartInfos has no files.
		/// </summary>
		public static readonly DependencyProperty OnlyOneProgramSelectedProperty = DependencyProperty.Register(
			nameof(OnlyOneProgramSelected),
			typeof(Visibility),
			typeof(ProgramListView),
			new FrameworkPropertyMetadata(Visibility.Hidden, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public Visibility OnlyOneProgramSelected
		{
			get
			{
				return (Visibility)GetValue(OnlyOneProgramSelectedProperty);
			}
			set
			{
				SetValue(OnlyOneProgramSelectedProperty, value);
			}
		}

		/// <summary>
		/// GetSelectedFile assigns a new PartInfos instead of changing the current one, so the
		/// two-way binding receives a new object.
		/// </summary>
		public static readonly DependencyProperty PartInfosProperty = DependencyProperty.Register(
			nameof(PartInfos),
			typeof(PartInfos),
			typeof(ProgramListView),
			new FrameworkPropertyMetadata(default(PartInfos), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public PartInfos PartInfos
		{
			get
			{
				return (PartInfos)GetValue(PartInfosProperty);
			}
			set
			{
				SetValue(PartInfosProperty, value);
			}
		}

		/// <summary>
		/// The default collection is created once at registration; the constructor gives each
		/// control its own collection.
		/// </summary>
		public static readonly DependencyProperty SelectedProgramNamesProperty = DependencyProperty.Register(
			nameof(SelectedProgramNames),
			typeof(ObservableCollection<string>),
			typeof(ProgramListView),
			new FrameworkPropertyMetadata(new ObservableCollection<string>(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public ObservableCollection<string> SelectedProgramNames
		{
			get
			{
				return (ObservableCollection<string>)GetValue(SelectedProgramNamesProperty);
			}
			set
			{
				SetValue(SelectedProgramNamesProperty, value);
			}
		}

		/// <summary>
		/// Entries are matched against upper-cased extensions with the leading dot, such as ".PTO";
		/// an entry "*" makes the filter accept every extension.
		/// </summary>
		public static readonly DependencyProperty FileExtensionsProperty = DependencyProperty.Register(
			nameof(FileExtensions),
			typeof(ObservableCollection<string>),
			typeof(ProgramListView),
			new FrameworkPropertyMetadata(new ObservableCollection<string>(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public ObservableCollection<string> FileExtensions
		{
			get
			{
				return (ObservableCollection<string>)GetValue(FileExtensionsProperty);
			}
			set
			{
				SetValue(FileExtensionsProperty, value);
			}
		}

		#endregion

		/// <summary>
		/// Notifies property changed
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Notifies property changed
		/// </summary>
		/// <param name="_PropertyName"></param>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		public ProgramListView()
		{
			// SetCurrentValue replaces the shared default collection without removing a binding
			// set on the property.
			SetCurrentValue(SelectedProgramNamesProperty, new ObservableCollection<string>());
			this.InitializeComponent();
		}

		/// <summary>
		/// Bubbles so that an enclosing element can react when a non-parser exception occurs while
		/// reading the selected file.
		/// </summary>
		public static readonly RoutedEvent MachineOffExceptionEvent = EventManager.RegisterRoutedEvent(
			nameof(MachineOffException), 
			RoutingStrategy.Bubble, 
			typeof(RoutedEventHandler), 
			typeof(ProgramListView));

		public event RoutedEventHandler MachineOffException
		{
			add
			{
				AddHandler(MachineOffExceptionEvent, value);
			}

			remove
			{
				RemoveHandler(MachineOffExceptionEvent, value);
			}
		}

		public static readonly RoutedEvent MachineParsingErrorExceptionEvent = EventManager.RegisterRoutedEvent(
			nameof(MachineParsingErrorException),
			RoutingStrategy.Bubble,
			typeof(RoutedEventHandler),
			typeof(ProgramListView));

		public event RoutedEventHandler MachineParsingErrorException
		{
			add
			{
				AddHandler(MachineParsingErrorExceptionEvent, value);
			}

			remove
			{
				RemoveHandler(MachineParsingErrorExceptionEvent, value);
			}
		}

		/// <summary>
		/// Gets the selected file and puts information, such as if a PTO file is selected or not, in the editor
		/// </summary>
		private void GetSelectedFile()
		{
			try
			{
				// checking if no part is present in the part list
				if (PartInfos.Files.Count() < 1)
				{
					OnlyOneProgramSelected = Visibility.Visible;
					return;
				}
				// Only the first name is read, since this method is called only when exactly one
				// name is selected; "part.pto" gives ".PTO".
				string str = System.IO.Path.GetExtension(SelectedProgramNames[0]).ToUpperInvariant();
				if (FileExtensions.Contains(str))
				{
					if (str == ".PTO" || str == ".PTO_")
					{
						DNCParserBase programParser = null;
						// A null Machines or a missing ID match leaves machine null, which leads
						// to the parsing error message and event.
						IMachine machine = Machines?.FirstOrDefault((IMachine _M) => _M.ID == SelectedMachine.ID);
						if (machine != null)
						{
							programParser = SelectedMachine.GetParserFor(machine);

							// The program name comes from the first file in PartInfos, not from
							// the selected name.
							string programName = PartInfos.Files.ElementAt(0).Program.Name;
							if (!string.IsNullOrEmpty(programName))
							{
								PartFile partFile = PartInfos.Files.ElementAt(0);
								Program program = programParser.ParsedProgram(partFile, programName);
								// The parsed program is added only when no sub-program with the
								// same name exists, so selecting the same file again adds no
								// duplicate; then PartInfos is replaced to wrap the updated file.
								if (!partFile.Program.SubPgms.Any(_P => _P.Name == program.Name))
								{
									partFile.Program.SubPgms.Add(program);
								}

								// Update PartInfos object for binding
								PartInfos = new PartInfos(partFile);
							}
						}
						else
						{
							var result = MessageBox.Show(TISIS.Localization.Text.Resolve("$A:PH1409", false),
														 "",
														 MessageBoxButton.OK,
														 MessageBoxImage.Error);

							RaiseEvent(new RoutedEventArgs(MachineParsingErrorExceptionEvent));
						}
					}
					else if (str == PTODocument.PTO_FILE_EXTENSION)
					{
						// For this extension nothing is parsed; a new PartFile is built from
						// CreateEditPTO.Instance under the first file's program name and wrapped
						// in a new PartInfos.
						string programName = PartInfos.Files.ElementAt(0).Program.Name;
						if (!string.IsNullOrEmpty(programName))
						{
							PartFile partFile = new PartFile(CreateEditPTO.Instance, programName);

							// Update PartInfos object for binding
							PartInfos = new PartInfos(partFile);
						}
					}
					else if (FileExtensions.Contains("PTO_"))
					{
						// Reached for any other allowed extension, and only when FileExtensions
						// holds the literal "PTO_" without a dot.
						OnlyOneProgramSelected = Visibility.Hidden;
					}
				}
			}
			catch (Exception ex)
			{
				// Parser failures show the PH1409 text and raise MachineParsingErrorException; any
				// other exception shows PH1410 and raises MachineOffException instead.
				if (ex is DNCParserException)
				{
					MessageBoxResult messageBoxResult = MessageBox.Show(TISIS.Localization.Text.Resolve("$A:PH1409", false), "", MessageBoxButton.OK, MessageBoxImage.Hand);

					RaiseEvent(new RoutedEventArgs(MachineParsingErrorExceptionEvent));
					return;
				}
				MessageBoxResult messageBoxResult2 = MessageBox.Show(
					TISIS.Localization.Text.Resolve("$A:PH1410", false), 
					"", 
					MessageBoxButton.OK, 
					MessageBoxImage.Hand);

				RaiseEvent(new RoutedEventArgs(MachineOffExceptionEvent));
			}
		}
		/// <summary>
		/// Keeps SelectedProgramNames in step with the list by the string form of each item,
		/// removing deselected names before adding new ones so the count reflects the current
		/// selection. Selecting "A.PTO" alone gives a count of 1: the flags are set, the name is
		/// stored and GetSelectedFile runs. Adding "B.PTO" gives a count of 2: the message becomes
		/// Visible and the name is cleared. A null collection leaves every flag untouched.
		/// </summary>
		private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
		{
			if (SelectedProgramNames != null)
			{
				foreach (object removedItem in _E.RemovedItems)
				{
					SelectedProgramNames.Remove(removedItem.ToString());
				}
				foreach (object addedItem in _E.AddedItems)
				{
					SelectedProgramNames.Add(addedItem.ToString());
				}
				// Set before the single-selection check, so it is correct on both branches below.
				IsProgramSelected = (SelectedProgramNames.Count > 0);
				if (SelectedProgramNames.Count == 1)
				{
					OnlyOneProgramSelected = Visibility.Hidden;
					OneProgramSelected = true;
					OneProgramSelectedName = SelectedProgramNames[0];
					GetSelectedFile();
					return;
				}
				OnlyOneProgramSelected = Visibility.Visible;
				OneProgramSelected = false;
				OneProgramSelectedName = "";
			}
		}
		/// <summary>
		/// Rejects a name only when it is a non-empty string, FileExtensions has entries, its
		/// upper-cased extension is not listed and "*" is absent. With FileExtensions {".PTO"},
		/// "job.nc" gives ".NC" and is hidden, while "job.pto" is shown. Names that fail the first
		/// test keep Accepted at its default of true.
		/// </summary>
		private void ProgramNames_OnFilter(object _Sender, FilterEventArgs _E)
		{
			string text = _E.Item as string;
			if (!string.IsNullOrEmpty(text) && FileExtensions != null && FileExtensions.Count > 0)
			{
				string text2 = System.IO.Path.GetExtension(text).ToUpperInvariant();
				if (!FileExtensions.Contains(text2))
				{
					if (!FileExtensions.Contains("*"))
					{
						_E.Accepted = false;
					}
				}
			}
		}
	}
}
