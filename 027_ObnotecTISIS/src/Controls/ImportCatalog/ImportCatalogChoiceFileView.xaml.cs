/*
 * Lets the user pick a part file inside the import-catalog window, checks whether its machine type
 * matches the open document, and then either passes the file on to a comparison view or overwrites
 * every program's tool articles at once. The chosen path, the parsed part information and a
 * validity flag are bindable properties, with the control acting as its own data context. Choosing
 * a file sets PartName and ValidPart, and both import buttons rely on them. The bulk import wraps
 * all its edits in one command-manager group and then closes the window.
 */
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Parser;
using System.ComponentModel;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using System.IO;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
   public partial class ImportCatalogChoiceFileView : UserControl, INotifyPropertyChanged
   {
      private ImportCatalogWindow m_MainWindow;

      private string m_PartName;

      private PartInfos m_PartInfos;

      private Visibility m_ProgramSelected;

      private bool m_ValidPart;
      private ProgramDocumentBase m_Document;

      /// <summary>
      /// Creates a new <see cref="ImportCatalogChoiceFileView"/> instance.
      /// </summary>
      /// <param name="_MainWindow">Reference to the main window.</param>
      public ImportCatalogChoiceFileView(ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document)
      {
         // The data context is the control itself, set before InitializeComponent, so the XAML
         // bindings resolve against the properties below.
         DataContext = this;
         m_MainWindow = _MainWindow;
         Document = _Document;
         PartName = string.Empty;
         // Stays hidden until a file has been chosen in the open-file dialog.
         ProgramSelected = Visibility.Hidden;
         ValidPart = false;
         InitializeComponent();
      }

      public ProgramDocumentBase Document
      {
         get { return m_Document; }
         set
         {
            m_Document = value;
            OnPropertyChanged();
         }
      }

      /// <summary>
      /// Gets or set the name of the Part.
      /// </summary>
      public string PartName
      {
         get { return m_PartName; }
         set
         {
            m_PartName = value;
            OnPropertyChanged(); //Caller info active
         }
      }

      /// <summary>
      /// Gets or set the Part information.
      /// </summary>
      public PartInfos PartInfos
      {
         get { return m_PartInfos; }
         set
         {
            m_PartInfos = value;
            OnPropertyChanged(); //Caller info active
         }
      }

      /// <summary>
      /// Gets or set if the Part is valid.
      /// </summary>
      public bool ValidPart
      {
         get { return m_ValidPart; }
         set
         {
            m_ValidPart = value;
            OnPropertyChanged(); //Caller info active
         }
      }

      /// <summary>
      /// Gets or set if a program is selected.
      /// </summary>
      public Visibility ProgramSelected
      {
         get { return m_ProgramSelected; }
         set
         {
            m_ProgramSelected = value;
            OnPropertyChanged(); //Caller info active
         }
      }

      /// <summary>
      /// Returns true only when a parser exists for the file and the parsed machine type equals the
      /// document file's machine type. PartInfos is replaced whenever the file is parsed, even if
      /// the types differ. When no parser is found, PartInfos keeps its previous value and the
      /// result is false.
      /// </summary>
      public bool CompatibleMachineType(string _PartName)
      {
         DNCParserBase parser = null;
         parser = DNCParserFactory.GetParserForFile(_PartName);
         if (parser != null)
         {
            string content = null;
            // The whole file is read as text because the parser works on a string, not a stream.
            StreamReader file = new StreamReader(_PartName);
            content = file.ReadToEnd();
            file.Close();
            DNCFile dncFile = parser.ParseString(content);
            PartInfos = dncFile.Informations;
            if (PartInfos.MachineType == m_Document.File.Informations.MachineType)
            {
               return true;
            }
         }
         return false;
      }

      private void ButtonBack_OnClick(object _Sender, RoutedEventArgs _E)
      {
         m_MainWindow.ShowSelectPartView();
      }

      /// <summary>
      /// Replaces the tool articles of every program with those of the selected part.
      /// </summary>
      /// <param name="_E">The event data.</param>
      private void ButtonImportAllCatalog_OnClick(object _Sender, RoutedEventArgs _E)
      {
         if (MessageBox.Show(LocalizationManager.GetLocalizedString("ImportCatalogOverwriteToolCatalog"), "", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
         {
            // Everything up to EndGroup is recorded by the command manager as one group.
            m_Document.File.CommandManager.BeginGroup();
            ObservableCollection<ToolArticleSynchronizer> toolList = new ObservableCollection<ToolArticleSynchronizer>();
            ObservableCollection<ToolSystemDisplay> generalToolSystemList = new ObservableCollection<ToolSystemDisplay>(m_Document.Machine.GetToolSystems());
            // Fills toolList with synchronizer entries that pair the document's current articles
            // with those read from the part file for the document's machine type.
            ToolArticleSynchronizerUtilities.ToolArticleSynchronize(m_Document, ToolArticleSynchronizerUtilities.GetToolList(m_Document, m_Document.File.Informations.MachineType, PartName), toolList, generalToolSystemList);
            foreach (var program in m_Document.File.Programs)
            {
               // Each program gets a fresh collection, so any article not re-added from toolList
               // below is dropped from that program. Only entries whose PathNumber equals the
               // program's Path are considered.
               program.ToolArticles = new ObservableTrackableCollection<ToolArticle>();
               foreach(ToolArticleSynchronizer toolSync in toolList.Where(_ToolSync => program != null && _ToolSync.PathNumber == program.Path))
               {
                  // The Left state keeps the existing article and the Right state takes the
                  // imported one. Any other state, or a null article on the chosen side, adds
                  // nothing.
                  if (toolSync.ModifyingActual == EnumToolSynchronizerState.Left && toolSync.ActualToolArticle != null)
                  {
                     program.ToolArticles.Add(toolSync.ActualToolArticle);
                  }
                  else if (toolSync.ModifyingActual == EnumToolSynchronizerState.Right && toolSync.NewToolArticle != null)
                  {
                     // When wear is not to be imported, Wear is cleared on every geometry of the
                     // imported article before it is added.
                     if (!m_MainWindow.WithWear)
                     {
                        foreach (Tool tool in toolSync.NewToolArticle.Tools)
                        {
                           foreach (Geometry geo in tool.Geometries)
                           {
                              geo.Wear = null;
                           }
                        }

                     }
                     program.ToolArticles.Add(toolSync.NewToolArticle);
                  }
               }
            }
            // Sorts the rebuilt collections by article position.
            m_Document.SortByArticlePosition();
            m_Document.File.CommandManager.EndGroup();
            m_MainWindow.Close();
         }
      }

      private void ButtonImportCatalog_OnClick(object _Sender, RoutedEventArgs _E)
      {
         // Hands the chosen file to the comparison view, where articles are chosen one by one
         // instead of all being overwritten.
         m_MainWindow.ShowCompareView(PartName);
      }

      private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
      {
         m_MainWindow.Close();
      }

      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// CallerMemberName fills in the calling property's name. The handler is copied to a local so
      /// that the null check and the call use the same delegate.
      /// </summary>
      protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
      {
         PropertyChangedEventHandler handler = PropertyChanged;
         handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
      }

      private void ButtonChoicePart_OnClick(object _Sender, RoutedEventArgs _E)
      {
         var openFileDialog = new OpenFileDialog();
         // Offers two filter groups with localized labels: .tip/.tim files and .dnc/.nc files.
         openFileDialog.Filter = string.Format("{0}|*.tip;*.tim|{1}|*.dnc;*.nc",
             LocalizationManager.GetLocalizedString("FileMenuOpenFileDialogISOProgramFile"),
             LocalizationManager.GetLocalizedString("FileMenuOpenFileDialogDNCFile"));
         if (openFileDialog.ShowDialog() == true)
         {
            // Nothing changes if the dialog is cancelled. Otherwise the path is stored first, then
            // the compatibility check parses that path and sets ValidPart.
            ProgramSelected = Visibility.Visible;
            PartName = openFileDialog.FileName;
            ValidPart = CompatibleMachineType(openFileDialog.FileName);
         }
      }
   }
}
