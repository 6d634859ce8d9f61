using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Baml2006;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ISOAnalyzer.V2.Parser;
using Microsoft.Win32;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.Part.ISO.Writer;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
	/// <summary>
	/// Interaction logic for ImportCatalogChooseFileView.xaml
	/// </summary>
	public partial class ImportCatalogChooseFileView : UserControl, INotifyPropertyChanged
	{
		#region ::Private Members::

		/// <summary>
		/// Mainwindow reference.
		/// </summary>
		private ImportCatalogWindow mMainWindow;

		/// <summary>
		/// Chosen part Name.
		/// </summary>
		private string mPartName;

		/// <summary>
		/// Actual part.
		/// </summary>
		private PartInfos mPartInfos;

		/// <summary>
		/// Indicates if the selected program is of the right type.
		/// </summary>
		private Visibility mProgramSelected;

		/// <summary>
		/// Indicates if part is valid.
		/// </summary>
		private bool mValidPart;

		/// <summary>
		/// Selected document.
		/// </summary>
		private ProgramDocumentBase mDocument;

		#endregion

		#region ::Constructors::

		/// <summary>
		/// Constructor.
		/// </summary>
		public ImportCatalogChooseFileView(ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document)
		{
			this.InitializeComponent();
			// The view binds to its own properties, so it is its own data context.
			this.DataContext = this;

			mMainWindow = _MainWindow;
			this.Document = _Document;
			this.PartName = string.Empty;
			// Starts hidden and invalid until a file has been chosen and checked.
			this.ProgramSelected = Visibility.Hidden;
			this.ValidPart = false;
		}

		#endregion

		#region ::Properties::

		/// <summary>
		/// Selected Document.
		/// </summary>
		public ProgramDocumentBase Document
		{
			get
			{
				return this.mDocument;
			}

			set
			{
				mDocument = value;
				this.OnPropertyChanged("Document");
			}
		}

		/// <summary>
		/// Chosen part Name.
		/// </summary>
		public string PartName
		{
			get
			{
				return this.mPartName;
			}

			set
			{
				mPartName = value;
				this.OnPropertyChanged("PartName");
			}
		}

		/// <summary>
		/// Actual part.
		/// </summary>
		public PartInfos PartInfos
		{
			get
			{
				return this.mPartInfos;
			}

			set
			{
				mPartInfos = value;
				this.OnPropertyChanged("PartInfos");
			}
		}

		/// <summary>
		/// Indicates if part is valid.
		/// </summary>
		public bool ValidPart
		{
			get
			{
				return this.mValidPart;
			}

			set
			{
				mValidPart = value;
				this.OnPropertyChanged("ValidPart");
			}
		}

		/// <summary>
		/// Indicates if program selected is correct.
		/// </summary>
		public Visibility ProgramSelected
		{
			get
			{
				return this.mProgramSelected;
			}

			set
			{
				mProgramSelected = value;
				this.OnPropertyChanged("ProgramSelected");
			}
		}

		#endregion

		/// <summary>
		/// Check if the machine type is compatible with the program.
		/// </summary>
		/// <param name="_FileName">Selected filename.</param>
		/// <returns>True if it is compatible.</returns>
		public bool IsMachineTypeCompatible(string _FileName)
		{
			string fileExtension = Path.GetExtension(_FileName);
			if (null != fileExtension)
			{
				fileExtension = fileExtension.ToUpper();
				// The extension is upper-cased first, so the comparison only matches if the PTO
				// constant is also upper case; ".pto" and ".PTO" are treated alike.
				if (fileExtension.Equals(PTODocument.PTO_FILE_EXTENSION))
				{
					try
					{
						// A PTO file is loaded as a part; any load failure clears PartInfos and
						// falls through to return false.
						var partFile = PartFileManager.LoadPartFile(DNCDataManager.GetLocalPartsDirectoryPath(), _FileName);

						PartInfos = partFile.PartInfos;
						// Compatible only when the file's machine type equals the current
						// document's; PartInfos stays set even when they differ.
						return PartInfos.MachineType == mDocument.File.PartInfos.MachineType;
					}
					catch (Exception)
					{
						PartInfos = null;
					}
				}
				else if (fileExtension.Equals(".PIM")
				         || fileExtension.Equals(".PGM")
				         || fileExtension.Equals(".PRM")
				         || fileExtension.Equals(".PMO"))
				{
					// ISO programs have no stored part infos, so the content is parsed into a
					// fresh part file to obtain its machine type. An unknown extension or no
					// parser returns false with PartInfos unchanged.
					var parser = DNCParserManager.Instance.GetParser(_FileName);
					if (null != parser)
					{
						var content = string.Empty;
						var sr = new StreamReader(_FileName);
						content = sr.ReadToEnd();
						sr.Close();

						var partFile = PartFileManager.CreatePartFile();
						var program = parser.CreateProgramFromContent(partFile, content);

						// Writing the program into the new part file happens before PartInfos is
						// read, so the machine type comes from the parsed program.
						ISOFileWriter.WriteProgram(partFile.File, program);

						PartInfos = partFile.PartInfos;
						return PartInfos.MachineType == mDocument.File.PartInfos.MachineType;
					}
				}
			}

			return false;
		}

		#region ::Event Handlers::

		#region ::Buttons::

		/// <summary>
		/// Back button event.
		/// </summary>
		/// <param name="_Sender">Sender object.</param>
		/// <param name="_E">Event args.</param>
		private void ButtonBack_OnClick(object _Sender, RoutedEventArgs _E)
		{
			mMainWindow.GoToChooseMethod();
		}

		/// <summary>
		/// Import all catalogs button event.
		/// </summary>
		/// <param name="_Sender">Sender object.</param>
		/// <param name="_E">Event args.</param>
		private void ButtonImportAllCatalog_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if (MessageBox.Show(Obnotec.TISIS.Localization.Upload.Catalog, "", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
			{
				// Remove effects because it could be the layer selected.
				mDocument.CleanTransformationsAndCache();

				var articlesSynchronizers = new ObservableCollection<ToolArticleSynchronizer>();
				var toolSystems = new ObservableCollection<ToolSystemDisplay>(mDocument.Machine.ToolSystems);
				// The synchronizers and tool systems collections start empty or copied and are
				// handed to the manager in Merge mode; the loop below reads whatever the manager
				// leaves in articlesSynchronizers, so they must be passed by this reference.
				var catalogImportManager = new ToolCatalogImportManager(mMainWindow.NavigationWindow.Machine, mDocument.ToolDefinitions, new ToolCatalogTypesCollection(mDocument.Machine.Id, mDocument.Machine.MachineType.Id, mMainWindow), articlesSynchronizers, toolSystems, EnumImportCatalogMode.Merge, Obnotec.TISIS.Settings.Help.OperationTool2DName != null);

				// Try to set the right tool system to the tool catalog.
				foreach (var articleCatalog in mDocument.File.ArticleCatalogs)
				{
					// The null check on the catalog sits inside the filter, so a null entry in the
					// file's catalog list matches no synchronizer and is skipped instead of
					// throwing.
					foreach (ToolArticleSynchronizer articlesSynchronizer in articlesSynchronizers.Where(articlesSynchronizer => null != articleCatalog && articleCatalog.Id == articlesSynchronizer.ToolCatalog.Id))
					{
						// An identical-id match reuses the machine's existing tool system; without
						// a match in that mode the catalog keeps its current system.
						if ((articlesSynchronizer.Mode == ToolArticleSynchronizerType.IdenticalId) && (null != articlesSynchronizer.ToolSystemMatch))
						{
							articleCatalog.SetToolSystem(articlesSynchronizer.ToolSystemMatch);
						}
						else if (articlesSynchronizer.Mode == ToolArticleSynchronizerType.Create)
						{
							if (null != articlesSynchronizer.ToolCatalog.ToolSystem)
							{
								// Clear 2D.
								if (Obnotec.TISIS.Settings.Help.OperationTool2DName != null)
								{
									// When the 2D operation tool setting is present, the
									// geometries of a newly created tool system are dropped before
									// it is attached, matching the flag passed to the import
									// manager.
									foreach (Tool tool in articlesSynchronizer.ToolCatalog.ToolSystem.Tools)
									{
										foreach (var geometry in tool.Geometries)
										{
											geometry.Geometry = null;
										}
									}
								}

								articleCatalog.SetToolSystem(articlesSynchronizer.ToolCatalog.ToolSystem);
							}
						}
					}
				}

				// Must follow the loop so the document rebuilds the transformations cleared above
				// only after every catalog has its final tool system.
				mDocument.InformTransformationsCacheChanged();

				mMainWindow.Close();
			}
		}

		/// <summary>
		/// Import catalog button event.
		/// </summary>
		/// <param name="_Sender">Sender object.</param>
		/// <param name="_E">Event args.</param>
		private void ButtonImportCatalog_OnClick(object _Sender, RoutedEventArgs _E)
		{
			mMainWindow.GoToImportCatalog(this);
		}

		/// <summary>
		/// Close button event.
		/// </summary>
		/// <param name="_Sender">Sender object.</param>
		/// <param name="_E">Event args.</param>
		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			mMainWindow.Close();
		}

		#endregion

		#region ::Property changed event::

		/// <summary>
		/// Property changed event handler.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Call this method when a property has been changed for Data Binding.
		/// </summary>
		/// <param name="_PropertyName">Name of the changed property</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		#endregion

		/// <summary>
		/// Choose file button event.
		/// </summary>
		/// <param name="_Sender">Sender object.</param>
		/// <param name="_E">Event args.</param>
		private void ButtonChooseFile_OnClick(object _Sender, RoutedEventArgs _E)
		{
			var openFileDialog = new OpenFileDialog();
			// When the legacy option equals 1 only PTO files are offered; otherwise the ISO
			// patterns come from the program request manager and are joined with ';'.
			openFileDialog.Filter = "PTO files (*.pto)| *.pto" + (Obnotec.TISIS.Settings.Options.OptopolishLegacy == 1 ? "" : $"|ISO Files (*.iso;*.nc)| {string.Join(";", TISISCommunicationManagement.Instance.ProgramRequestManager.GetPartProgramsFileFilter())}");
			if (openFileDialog.ShowDialog() == true)
			{
				// Reset before checking so a previous file's state does not linger while the new
				// one is evaluated.
				ProgramSelected = Visibility.Hidden;
				PartName = openFileDialog.FileName;
				// ValidPart is false for a cancelled dialog only by keeping its previous value; it
				// is recomputed for every chosen file.
				ValidPart = IsMachineTypeCompatible(openFileDialog.FileName);
			}
		}

		#endregion
	}
}
