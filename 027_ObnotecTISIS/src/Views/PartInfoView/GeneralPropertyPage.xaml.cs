/*
 * Backs the general tab of the part info view: it lists the machine subtypes a document can switch
 * to, edits the first program's name and comment, and checks entered values against format rules.
 * The name and comment setters write through to the document's file and record changes in its
 * command manager, so PartInfoMainView must be set before they are assigned. Assigning Document
 * rebuilds the subtype list from it, so a null Document throws there. A new combobox selection
 * runs a chain of confirmations, drops tool articles the target machine lacks, saves, then closes
 * and reopens the file under the new machine.
 */
using Microsoft.Win32;
using MoonPdfLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Package.Model;
using System.Text.RegularExpressions;
using TISIS.TspkManager;
using Tool = Obnotec.DNCLib.Part.Data.Tool;

namespace Obnotec.TISIS.Views.PartInfoView
{
	public partial class GeneralPropertyPage : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Its Document drives the name and comment setters, the name validation and command
		/// recording, while m_Document drives the machine subtype logic.
		/// </summary>
		private PartInfoMainView m_PartInfoMainView;
		private string m_ProgramName;
		private string m_ProgramComment;
		private ObservableCollection<EnumMachineSubtype> m_MachineSubTypes;
		private EnumMachineSubtype m_SelectedMachineSubType;
		private ProgramDocumentBase m_Document;

		public GeneralPropertyPage()
		{
			InitializeComponent();	
		}

		public PartInfoMainView PartInfoMainView
		{
			get { return m_PartInfoMainView; }
			set
			{
				m_PartInfoMainView = value;
				OnPropertyChanged("PartInfoMainView");
			}
		}

		public ProgramDocumentBase Document
		{
			get { return m_Document; }
			set 
			{
				m_Document = value;
				// The list is rebuilt before the change is raised, so bindings on Document see
				// subtypes that already match it.
				InitializeMachineSubType();
				OnPropertyChanged("Document");
			}
		}

		/// <summary>
		/// Gets or sets the available machines for the part
		/// </summary>
		public ObservableCollection<EnumMachineSubtype> MachineSubTypes
		{
			get { return m_MachineSubTypes; }
			set 
			{ 
				m_MachineSubTypes = value;
				OnPropertyChanged("MachineSubTypes");
			}
		}

		private void InitializeMachineSubType()
		{
			MachineSubTypes = new ObservableCollection<EnumMachineSubtype>();
			// Only machines of the document's own family that exist are offered; the selection is
			// then reset to the document's current subtype.
			foreach (IMachine machine in Document.MainViewModel.MachineContainer.Machines.Where(_M => _M.MachineFamily == Document.Machine.MachineFamily && _M.IsExistingMachine)) { MachineSubTypes.Add(machine.MachineSubtype); }			
			SelectedMachineSubType = Document.Machine.MachineSubtype;
		}

		private bool ChangeMachine()
		{
			// Shows the warning only for CAM project documents; the method returns false in every
			// case.
			if (Document is CAMProjectDocument)
			{
				MessageBox.Show(LocalizationManager.GetLocalizedString("ArticlePackagesNoNewPackage"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
				return false;
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the selected machine subtype
		/// </summary>
		public EnumMachineSubtype SelectedMachineSubType
		{
			get { return m_SelectedMachineSubType; }
			set 
			{ 
				m_SelectedMachineSubType = value;
				OnPropertyChanged("SelectedMachineSubType");
			}
		}

		/// <summary>
		/// Gets or sets the selected ProgramName
		/// </summary>
		public string ProgramName
		{
			get { return m_ProgramName; }
			set
			{
				// The grouping bundles the recorded PropertyCommand with whatever
				// SetSameProgramNameAndComment records into one command group.
				PartInfoMainView.Document.File.CommandManager.BeginGroup();

				string oldValue = m_ProgramName;
				m_ProgramName = value;
				PartInfoMainView.Document.File.Programs[0].Name = value;

				// A null old value, as on first assignment, or an unchanged value skips recording
				// and the name and comment sync; the plain notification below is still raised.
				if (oldValue != null && oldValue != value)
				{
					OnPropertyChanged("ProgramName", oldValue, value);
					PartInfoMainView.Document.SetSameProgramNameAndComment();
				}

				OnPropertyChanged("ProgramName");
				PartInfoMainView.Document.File.CommandManager.EndGroup();
			}
		}

		/// <summary>
		/// Gets or sets the selected ProgramComment
		/// </summary>
		public string ProgramComment
		{
			get { return m_ProgramComment; }
			set
			{
				// Same grouping as ProgramName, for the comment.
				PartInfoMainView.Document.File.CommandManager.BeginGroup();

				string oldValue = m_ProgramComment;
				m_ProgramComment = value;
				PartInfoMainView.Document.File.Programs[0].Comment = value;

				// Same rule as ProgramName: first assignment or an unchanged value records nothing
				// and does not sync.
				if (oldValue != null && oldValue != value)
				{
					OnPropertyChanged("ProgramComment", oldValue, value);
					PartInfoMainView.Document.SetSameProgramNameAndComment();
				}

				OnPropertyChanged("ProgramComment");
				PartInfoMainView.Document.File.CommandManager.EndGroup();
			}
		}

		/// <summary>
		/// PropertyChanged event triggered when a value has been changed
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called when a value has been changed
		/// </summary>
		/// <param name="_PropertyName">Property Name</param>
		/// <param name="_OldValue">Old property value</param>
		/// <param name="_NewValue">New property value</param>
		protected virtual void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			// Listeners are notified before the command is recorded; callers reach this only with
			// a non-null old value, which the Equals call depends on.
			if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));

			// Add PropertyCommand to commandManager
			if (PartInfoMainView.Document != null && PartInfoMainView.Document.File != null && PartInfoMainView.Document.File.CommandManager != null && !_OldValue.Equals(_NewValue))
				PartInfoMainView.Document.File.CommandManager.AddCommand(new PropertyCommand(this, _PropertyName, _OldValue, _NewValue));
		}


		/// <summary>
		/// Check the format of the ProgramName
		/// </summary>
		/// <param name="_ProgramName">ProgramName for check</param>
		/// <returns>True if ProgramName match the format</returns>
		public bool ProgramNameValidation(string _ProgramName)
		{
			// The pattern comes from the current machine and is rebuilt on each call; a null name
			// fails.
			Regex regex = new Regex(PartInfoMainView.Document.Machine.GetProgramNameFormat());
			return (_ProgramName != null && (regex.Match(_ProgramName)).Success) ? true : false;
		}

		/// <summary>
		/// Check the format of the ProgramComment
		/// </summary>
		/// <param name="_ProgramComment">ProgramComment for check</param>
		/// <returns>True if ProgramComment match the format</returns>
		public bool ProgramCommentValidation(string _ProgramComment)
		{
			// Null is accepted; a comment of 27 characters passes, one of 28 fails.
			return (_ProgramComment == null || _ProgramComment.Length < 28) ? true : false ;
		}

		/// <summary>
		/// Check the format of the Id
		/// </summary>
		/// <param name="_Id">Id for check</param>
		/// <returns>True if Id match the format</returns>
		public bool WorkOrderIdValidation(string _Id)
		{
			// Up to 30 characters pass; a null Id throws here.
			return _Id.Length < 31;
		}

		/// <summary>
		/// Check the format of the Parts to produce count
		/// </summary>
		/// <param name="_PartsToProduce">Parts to produce count for check</param>
		/// <returns>True if Parts to produce count match the format</returns>
		public bool WorkOrderPartsToProduceValidation(string _PartsToProduce)
		{
			int result;
			// "0" and "15" pass, "-1" fails as negative, and "abc" or null fail because TryParse
			// returns false.
			return int.TryParse(_PartsToProduce, out result) ? result >= 0 : false;
		}

		/// <summary>
		/// Called when a value has been changed
		/// </summary>
		/// <param name="_PropertyName">Property Name</param>
		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			// Notifies without recording a command, so a changed name or comment raises
			// PropertyChanged twice: once from the recording overload and once here.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// Event fired when the machine subtype combobox selection has changed
		/// </summary>
		/// <param name="_Sender">The combobox</param>
		/// <param name="_E">Selection Changed Event Args</param>
		private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
		{
			// Acts only when the new item differs from the document's subtype, so resetting
			// SelectedMachineSubType to that subtype below passes through without prompting if it
			// raises this event again.
			if (Document != null && _E.AddedItems.Count > 0 && Document.Machine.MachineSubtype != (EnumMachineSubtype)_E.AddedItems[0])
			{
				// A CAM project keeps its machine; the selection is put back.
				if (Document is CAMProjectDocument)
				{
					MessageBox.Show(LocalizationManager.GetLocalizedString("ChangingMachineNotPossible"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
					SelectedMachineSubType = Document.Machine.MachineSubtype;
					return;
				}

				if (MessageBox.Show(LocalizationManager.GetLocalizedString("ChangeMachineWarning") + "\n" + LocalizationManager.GetLocalizedString("ContinuousOperation"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
				{
					SelectedMachineSubType = Document.Machine.MachineSubtype;
					return;
				}

				// An unnamed document must be saved first, because it is reopened by FileName at
				// the end.
				if (Document.FileName == "")
				{
					if (MessageBox.Show(LocalizationManager.GetLocalizedString("NoFileNameChangeMachine") + "\n" + LocalizationManager.GetLocalizedString("ContinuousOperation"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
					{
						SelectedMachineSubType = Document.Machine.MachineSubtype;
						return;
					}

					if (!Document.Save())
					{
						SelectedMachineSubType = Document.Machine.MachineSubtype;
						return;
					}
				}

				// Unsaved modifications get their own confirmation; declining restores the
				// selection.
				if (Document.File.CommandManager.IsModified && MessageBox.Show(LocalizationManager.GetLocalizedString("PartModifiedBeforeChangeMachine") + "\n" + LocalizationManager.GetLocalizedString("ContinuousOperation"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
				{
					SelectedMachineSubType = Document.Machine.MachineSubtype;
					return;
				}

				// Avoid an exception if selection does not exists
				MachineBase machine = Document.MainViewModel.MachineContainer.Machines.FirstOrDefault(_M => _M.MachineSubtype == SelectedMachineSubType) as MachineBase;
				if (machine != null)
				{
					// Builds the target machine's articles from its supports; a program article
					// counts as incompatible when its Number is above 0 and no machine article has
					// the same Number and Position. Example: article 12 at position 3 against a
					// machine offering 12 only at position 4 is incompatible.
					ObservableCollection<ToolArticle> machineToolArticles = new ObservableCollection<ToolArticle>(global::TISIS.TspkManager.TspkManager.ConvertSupportToToolArticle(machine.DncLibMachineType, machine, Document.MainViewModel.MachineToolSupports));
					List<ToolArticle> usedMachineToolArticles = new List<ToolArticle>();
					foreach (Program program in Document.File.Programs)
					{
						foreach (ToolArticle article in program.ToolArticles)
						{
							if (article.Number > 0 && machineToolArticles.FirstOrDefault(_A => _A.Number == article.Number && _A.Position == article.Position) == null)
							{
								usedMachineToolArticles.Add(article);
							}
						}
					}

					// The user is asked only when some incompatible article has an active tool;
					// articles with only inactive tools are removed below without a prompt.
					if (usedMachineToolArticles.Any(_A => _A.Tools.Any(_T => _T.IsActive)))
					{
						string message = "";
						string incomptaibleArticles = "";
						// One article yields text like "12 ( T1 T4)\n"; several yield one
						// tab-indented line each. The text fills the localized message's
						// placeholder.
						if (usedMachineToolArticles.Count == 1)
						{
							message = LocalizationManager.GetLocalizedString("ArticleIncompatible");
							incomptaibleArticles = usedMachineToolArticles[0].Number + " (";

							foreach (Tool tool in usedMachineToolArticles[0].Tools.Where(_T => _T.IsActive))
							{
								incomptaibleArticles += " T" + tool.ToolNumber;
							}

							incomptaibleArticles += ")\n";
						}
						else
						{
							message = LocalizationManager.GetLocalizedString("ArticlesIncompatible");
							incomptaibleArticles = "\n";
							foreach (ToolArticle article in usedMachineToolArticles)
							{
								incomptaibleArticles += "\t" + article.Number + " (";
								foreach (Tool tool in article.Tools.Where(_T => _T.IsActive))
								{
									incomptaibleArticles += " T" + tool.ToolNumber;
								}
								incomptaibleArticles += ")\n";
							}
						}
						
						if (MessageBox.Show(string.Format(message, incomptaibleArticles), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
						{
							SelectedMachineSubType = Document.Machine.MachineSubtype;
							return;
						}

					}

					// The machine change is written into the file information, and each
					// incompatible article is removed from the program whose Path equals its
					// PathNumber.
					Document.File.Informations.MachineType = machine.DncLibMachineType;
					Document.File.Informations.MachineSubtype = SelectedMachineSubType;
					foreach (ToolArticle toolArticle in usedMachineToolArticles)
						Document.File.Programs.FirstOrDefault(_C => _C.Path == toolArticle.PathNumber)?.ToolArticles.Remove(toolArticle);

					// A failed save restores the selection and leaves the document open.
					if (!Document.Save())
					{
						SelectedMachineSubType = Document.Machine.MachineSubtype;
						return;
					}
					// Closing and reopening by file name reloads the document under the new
					// machine.
					Document.MainViewModel.CloseDocument(Document);

					Document.MainViewModel.OpenFile(Document.FileName);

					return;
				}

				// Reset
				SelectedMachineSubType = Document.Machine.MachineSubtype;
			}
		}
	}

}
