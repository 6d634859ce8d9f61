/*
 * The step after a machine is chosen: it lists that machine's programs and imports their tool
 * catalog into the open document. The control binds to itself and exposes the chosen machine, the
 * selected program names and the allowed file extensions. "Import" hands the first selected name
 * to the window's compare step. "Import all" asks for confirmation, synchronizes the machine's
 * tool list with the document, and replaces every program's tool articles inside one
 * command-manager group. If any step of that fails, the old collections are put back and the user
 * is returned to machine selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;

using System.Windows.Input;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Controls.SaveFile;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
	#region Class ImportCatalogProgramListView
	/// <summary>
	/// Interaction logic for ImportCatalogProgramListView.xaml
	/// </summary>
	public partial class ImportCatalogProgramListView : UserControl, INotifyPropertyChanged
	{
		#region Attribute(s)

		private TRIMachine                      m_SelectedMachine;
		/// <summary>
		/// Starts empty. The import handlers read only its first entry.
		/// </summary>
		private ObservableCollection<string>    m_SelectedProgramNames;
		private ImportCatalogWindow             m_MainWindow;
		private Document.ProgramDocumentBase    m_Document;
		private ObservableCollection<string>    m_FileExtensions;

		#endregion

		#region Constructor(s)
		/// <summary>
		/// Constructor of the ImportCatalogProgramListView
		/// </summary>
		/// <param name="_MainWindow">received main window</param>
		/// <param name="_Document">received document</param>
		/// <param name="_SelectedMachine">received selected machine</param>
		/// <param name="_FileExtensions">received extensions</param>
		public ImportCatalogProgramListView(ImportCatalogWindow _MainWindow, Document.ProgramDocumentBase _Document, TRIMachine _SelectedMachine, IEnumerable<string> _FileExtensions)
		{
			this.DataContext       = this;
			m_MainWindow           = _MainWindow;
			SelectedMachine        = _SelectedMachine;
			SelectedProgramNames   = new ObservableCollection<string>();
			// The given extensions are copied into a new observable collection; a null argument
			// makes this constructor throw.
			FileExtensions         = new ObservableCollection<string>(_FileExtensions);
			m_Document             = _Document;
			InitializeComponent();
		}
		#endregion

		#region Event(s)

		#region Property bind

		/// <summary>
		/// SelectedMachine property
		/// </summary>
		public TRIMachine SelectedMachine
		{
			get
			{
				return m_SelectedMachine;
			}
			set
			{
				m_SelectedMachine = value;
				this.OnPropertyChanged("SelectedMachine");
			}
		}

		/// <summary>
		/// SelectedProgramNames property
		/// </summary>
		public ObservableCollection<string> SelectedProgramNames
		{
			get
			{
				return m_SelectedProgramNames;
			}
			set
			{
				m_SelectedProgramNames = value;
				this.OnPropertyChanged("SelectedProgramNames");
			}
		}

		/// <summary>
		/// FileExtensions property
		/// </summary>
		public ObservableCollection<string> FileExtensions
		{
			get
			{
				return m_FileExtensions;
			}
			set
			{
				m_FileExtensions = value;
				this.OnPropertyChanged("FileExtensions");
			}
		}

		#endregion

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			m_MainWindow.Close();
		}

		/// <summary>
		/// Before returning to machine selection, the window's selected machine is cleared, so the
		/// earlier choice is dropped.
		/// </summary>
		private void ButtonBack_OnClick(object _Sender, RoutedEventArgs _E)
		{
			m_MainWindow.SelectedMachine = null;
			m_MainWindow.ShowMachineSelectionView();
		}
		#region INotifyPropertyChanged Event
		/// <summary>
		/// Raised when property changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raise PropertyChanged event for the asked property
		/// </summary>
		/// <param name="_PropertyName">Property name</param>
		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			PropertyChangedEventHandler lHandler = this.PropertyChanged;
			if (lHandler != null)
				lHandler(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion

		private void ButtonImportCatalog_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// Only the first selected name is passed on. The collection must hold at least one
			// entry, or the indexer throws.
			m_MainWindow.ShowCompareView(SelectedProgramNames[0]);
		}

		private void ButtonImportAllCatalog_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// This outer try catches everything below, including rethrown failures from the
			// replacement, and turns each one into the not-connected message.
			try
			{
			// Only a Yes answer continues; No leaves the view open with nothing changed.
			if (MessageBox.Show(LocalizationManager.GetLocalizedString("ImportCatalogOverwriteToolCatalog"), "", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
			{
			// Every replacement is grouped as one command-manager unit. EndGroup sits in finally,
			// so the group is closed on success and on failure alike.
			m_Document.File.CommandManager.BeginGroup();
			// Each entry restores one program's previous article collection, so a failure part way
			// through can put back all programs already emptied.
			List<Action> restoreArticles = new List<Action>();
			try
			{
			ObservableCollection<ToolArticleSynchronizer> toolSyncList = new ObservableCollection<ToolArticleSynchronizer>();
			ObservableCollection<Database.Model.ToolSystemDisplay> environmentToolSystemDisplays = new ObservableCollection<Database.Model.ToolSystemDisplay>(m_Document.Machine.GetToolSystems());

			// The machine's tool list for the first selected program is compared with the
			// document. Each result lands in toolSyncList with a path number and a Left or Right
			// choice.
			ToolArticleSynchronizerUtilities.ToolArticleSynchronize(m_Document, ToolArticleSynchronizerUtilities.GetToolList(m_Document, m_MainWindow.SelectedMachine, SelectedProgramNames[0]), toolSyncList, environmentToolSystemDisplays);

			//On vide la liste des articles machine de chaque programme.
			foreach (var prog in m_Document.File.Programs)
			{
				// The loop variable and its old collection are copied into locals, so each restore
				// closure captures its own program.
				var lProg = prog;
				var lOldArticles = prog.ToolArticles;
				restoreArticles.Add(() => lProg.ToolArticles = lOldArticles);
				// The program gets a fresh empty collection. It is then filled only from sync
				// entries whose PathNumber equals this program's Path.
				prog.ToolArticles = new CommandManager.ObservableTrackableCollection<DNCLib.Part.Data.ToolArticle>();
				foreach (var toolSync in toolSyncList.Where(_ToolSync => (prog != null && _ToolSync.PathNumber == prog.Path)))
				{
					// Left keeps the document's current article, and Right takes the machine's new
					// one. Entries in any other state add nothing, so those articles are not kept.
					if (toolSync.ModifyingActual == EnumToolSynchronizerState.Left)
					{
						if (toolSync.ActualToolArticle != null)
							prog.ToolArticles.Add(toolSync.ActualToolArticle);
					}
					else if (toolSync.ModifyingActual == EnumToolSynchronizerState.Right)
					{
						if (toolSync.NewToolArticle != null)
						{
							//si on ne souhaite pas importer l'usure.
							if (!m_MainWindow.WithWear)
							{
								foreach (DNCLib.Part.Data.Tool tool in toolSync.NewToolArticle.Tools)
								{
									foreach (DNCLib.Part.Data.Geometry geo in tool.Geometries)
									{
										geo.Wear = null;
									}
								}
							}
							prog.ToolArticles.Add(toolSync.NewToolArticle);
						}
					}
				}
			}

			// Articles are re-sorted by position once all programs have been refilled.
			m_Document.SortByArticlePosition();
			}
			catch
			{
				// Old collections are restored in the order they were replaced, and the exception
				// is then rethrown to the outer handler.
				foreach (Action lRestore in restoreArticles)
					lRestore();
				throw;
			}
			finally
			{
				m_Document.File.CommandManager.EndGroup();
			}
			// The window closes only after the group has ended without an exception.
			m_MainWindow.Close();
			}
			}
		catch (Exception)
			{
			// Whatever the failure was (for example, the machine becoming unreachable while its
			// tool list is read), the same message is shown and the user goes back to machine
			// selection.
			MessageBox.Show(LocalizationManager.GetLocalizedString("ImportCatalogNotConnectedMachine"),"", MessageBoxButton.OK,MessageBoxImage.Information);
			m_MainWindow.ShowMachineSelectionView();
			}
        }

		/// <summary>
		/// Handles the routed machine-off event by going back to machine selection.
		/// </summary>
		private void ProgramListView_OnMachineOffException(object _Sender, RoutedEventArgs _E)
		{
			m_MainWindow.ShowMachineSelectionView();
		}
		#endregion
	}
	#endregion
}
