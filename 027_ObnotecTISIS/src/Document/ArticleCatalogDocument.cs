/*
 * Wraps a tool article catalog as an application document, loaded and saved by a parser chosen
 * from the machine type. On open, the parser builds the catalog and the setter of ArticleCatalog
 * moves the history-handler subscriptions to it. The tools are then enriched with position IDs,
 * external-processing flags and descriptions taken from support packages, before
 * InitArticleCatalogProperties runs. Modification state lives in the catalog's history handler:
 * IsModified reads it, saving resets it, and its command-group events refresh the command and
 * activate the article view. Every save path goes through SaveCatalog, which sets FileName and
 * then writes through the parser.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;

using System.IO;

using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Win32;
using Obnotec.TISIS;
using Obnotec.TISIS.Views;
using Obnotec.TISIS.Views.DocumentView.Article;
using System.Windows.Threading;
using Obnotec.TISIS.Package.ViewModel;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.PrintSupport;
using Obnotec.TISIS.Controls.Transfer;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.CompareDocument;
using Obnotec.DNCLib;
using Obnotec.DNCLib.ArticleCatalog.Parser;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Compare;

namespace Obnotec.TISIS.Document
{
    public partial class ArticleCatalogDocument : DocumentBase
    {
        private ObservableCollection<GenericToolArticle> m_IsoLines;
        /// <summary>
        /// Backing field of ArticleCatalog; assign through the property so the history-handler
        /// subscriptions follow the catalog.
        /// </summary>
        private ToolArticleCatalog m_ArticleCatalog;
        private string m_FileName;

        /// <summary>
        /// Starting with an empty name means the first Save() opens the file dialog, because Save
        /// treats an empty name as unknown.
        /// </summary>
        public ArticleCatalogDocument()
        {
            FileName = "";
        }

        /// <summary>
        /// After ReloadFile, looks for the catalog view showing this document; without one, nothing
        /// else happens. With one, the view is activated and a yes/no warning is shown, whose text
        /// depends on HasPackageErrors.
        /// </summary>
        protected override void OnFileChange()
        {
            ReloadFile();
            TISISApplication lApplication = TISISApplication.CurrentApplication;
            if (lApplication != null)
            {
                CatalogDocumentView lCatalogDocumentView = lApplication.Views.OfType<CatalogDocumentView>().Where(x => x.Document == this).FirstOrDefault();
                if (lCatalogDocumentView != null)
                {
                    lApplication.ActiveDocumentView = lCatalogDocumentView;

                    string lMessageText;
                    if (!ArticleCatalog.HasPackageErrors)
                    {
                        lMessageText = Obnotec.TISIS.Localization.ResourceExtension.GetResource(932, FileName, WindowsHelper.Version >= 5);
                    }
                    else
                    {
                        lMessageText = Obnotec.TISIS.Localization.ResourceExtension.GetResource(937, FileName, WindowsHelper.Version >= 5, WindowsHelper.Version >= 6);
                    }
                    // Only Yes refreshes the other viewings and reloads the package tools for this
                    // file; No leaves them as they were.
                    if (MessageBox.Show(TISISApplication.MainWindow, lMessageText, "", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        lApplication.UpdateViewings(this);
                        Package.ViewModel.SupportPackageViewModel.CurrentPackageViewModel.ReloadTools(FileName);
                    }
                }
            }
        }

        #region Public Properties        

        /// <summary>
        /// The setter unsubscribes from the old catalog's history handler before subscribing to the
        /// new one, so a replaced catalog stops driving this document's view. A null catalog or
        /// handler skips that step. IsModified is raised because its value is read through the new
        /// catalog.
        /// </summary>
        public ToolArticleCatalog ArticleCatalog
        {
            get { return m_ArticleCatalog; }
            set
            {
                if (m_ArticleCatalog != null)
                    if (m_ArticleCatalog.HistoryHandler != null)
                    {
                        m_ArticleCatalog.HistoryHandler.CommandGroupAdded -= new EventHandler<CommandManagerEventArgs>(HistoryHandler_CommandGroupAdded);
                        m_ArticleCatalog.HistoryHandler.CommandGroupRemoved -= new EventHandler<CommandManagerEventArgs>(HistoryHandler_CommandGroupRemoved);
                    }

                m_ArticleCatalog = value;

                if (m_ArticleCatalog != null)
                    if (m_ArticleCatalog.HistoryHandler != null)
                    {
                        m_ArticleCatalog.HistoryHandler.CommandGroupAdded += new EventHandler<CommandManagerEventArgs>(HistoryHandler_CommandGroupAdded);
                        m_ArticleCatalog.HistoryHandler.CommandGroupRemoved += new EventHandler<CommandManagerEventArgs>(HistoryHandler_CommandGroupRemoved);
                    }
                RaisePropertyChanged("IsModified");
            }
        }

        protected override string FileNameInternal 
        {
            get { return m_FileName; }
            set { m_FileName = value; }   
        }

        /// <summary>
        /// Added and removed command groups both lead to the same view refresh.
        /// </summary>
        void HistoryHandler_CommandGroupRemoved(object sender, CommandManagerEventArgs e)
        {
            UpdateArticleCatalogView(e.CommandGroup);
        }

        void HistoryHandler_CommandGroupAdded(object sender, CommandManagerEventArgs e)
        {
            UpdateArticleCatalogView(e.CommandGroup);
        }

        /// <summary>
        /// Only the first command of the group is refreshed; an empty group or a missing catalog
        /// view does nothing. The active view becomes the first ArticleCatalogView child, or null
        /// if there is none.
        /// </summary>
        private void UpdateArticleCatalogView(CommandGroup _CommandGroup)
        {
            CatalogDocumentView lCatalogDocumentView = GetCatalogDocumentView();
            if (lCatalogDocumentView != null)
            {
                CommandBase lCommand = _CommandGroup.Commands.FirstOrDefault();
                if (lCommand != null)
                {
                    lCommand.Refresh();
                    TISISApplication.CurrentApplication.ActiveDocumentView = lCatalogDocumentView.Views.FirstOrDefault(x => x is Obnotec.TISIS.Views.CatalogView.ArticleCatalogView);
                }
            }
        }

        /// <summary>
        /// Linear search returning the first view whose Document is this instance, or null;
        /// OnFileChange does the same lookup inline.
        /// </summary>
        private CatalogDocumentView GetCatalogDocumentView()
        {
            CatalogDocumentView lCatalogDocumentView = null;
            foreach (CatalogDocumentView lCurrentCatalogDocumentView in TISISApplication.CurrentApplication.Views.OfType<CatalogDocumentView>())
            {
                if (lCurrentCatalogDocumentView.Document == this)
                {
                    lCatalogDocumentView = lCurrentCatalogDocumentView;
                    break;
                }
            }
            return lCatalogDocumentView;
        }
        #endregion

        /// <summary>
        /// Walks every tool of every position, physical article and case article. A tool gets data
        /// from a support package only when the package has a tool support whose Case equals the
        /// case article number. Positions are then read from that package's first tool support,
        /// matched by position number, and the tool is matched by article number. Tools with no
        /// match keep their current values.
        /// </summary>
        public void SearchToolsPosition()
        {
            foreach (GenericToolArticle lCase in ArticleCatalog.CaseArticles)
                foreach (PhysicalToolArticle lCurrentPhysicalArticle in lCase.PhysicalArticles)
                    foreach (Position lPosition in lCurrentPhysicalArticle.Positions)
                        foreach (Obnotec.DNCLib.ArticleCatalog.Data.Tool lTool in lPosition.Tools)
                        {
                            // Support packages are keyed by the catalog type as a string, so Type
                            // must be set first. With no matching key, FirstOrDefault yields a
                            // default pair whose Value is null.
                            KeyValuePair<string, ObservableCollection<SupportPackage>> lPackages = TISISApplication.CurrentApplication.SupportPackages.FirstOrDefault(pPackages => pPackages.Key == ArticleCatalog.Type.ToString());
                            if (lPackages.Value != null)
                            {
                                SupportPackage lSupportPackage = lPackages.Value.FirstOrDefault(pPackage => pPackage.ToolSupports.Any(pSupport => pSupport.Case == lCase.ArticleNumber));
                                if (lSupportPackage != null)
                                {
                                    ObservableTrackableCollection<ToolSupportPosition> lPositions = lSupportPackage.ToolSupports.First().ToolSupportPositions;
                                    // Several support positions can carry the same number; each is
                                    // checked, and a later match overwrites ToolPositionIdent.
                                    using (IEnumerator<ToolSupportPosition> pSupportPositions = lPositions.Where(pSupportPosition => pSupportPosition.Position == lPosition.PositionNumber).GetEnumerator())
                                    {
                                        while (pSupportPositions.MoveNext())
                                        {
                                            Obnotec.TISIS.Package.Model.Tool lGLTool = pSupportPositions.Current.Tools.FirstOrDefault(pSupportTool => pSupportTool.ArticleNumber == lTool.ArticleNumber);
                                            if (lGLTool != null)
                                            {
                                                lTool.ToolPositionIdent = lGLTool.ID;
                                                // Example: position 1000 copies ExternalProcessing;
                                                // 999 copies it only when the magazine layout is
                                                // GrinderMagazine; 998 never does, though it still
                                                // gets the ID.
                                                if ((lPosition.PositionNumber > 999) || ((lPosition.PositionNumber == 999) && (ArticleCatalogViewModel.CurrentPackageViewModel.LayoutMagazine == ID.GrinderMagazine)))
                                                {
                                                    lTool.ExternalProcessing = lGLTool.ExternalProcessing;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
        }

        /// <summary>
        /// SearchArticlesDescription pour migration d'un fichier machine 
        /// </summary>
        public void SearchArticlesDescription()
        {
            // Unlike SearchToolsPosition, this looks in the current package view model's packages
            // without filtering by catalog type. The first package whose support Case equals the
            // article number wins, and its first tool support supplies the text.
            foreach (GenericToolArticle lTool in from pTool in ArticleCatalog.GenericToolArticles
                                                 select pTool)
            {
                SupportPackage lPackage = ArticleCatalogViewModel.CurrentPackageViewModel.SupportPackages.FirstOrDefault(pPackageTool => pPackageTool.ToolSupports.Any(pSupport => (pSupport.Case == lTool.ArticleNumber)));
                if (lPackage != null)
                {
                    ToolSupport lToolSupport = lPackage.ToolSupports.FirstOrDefault();
                    if (lToolSupport != null)
                    {
                        // On remplace la description courte trouvée dans la configuration du modèle
                        if(!string.IsNullOrEmpty(lTool.Description))
                            lTool.Description = lToolSupport.Caption;
                        else
                            lTool.Description = lToolSupport.LongCaption;
                    }
                }
            }
        }

        /// <summary>
        /// Writes to the given path and clears the modified status but leaves FileName unchanged,
        /// unlike SaveCatalog.
        /// </summary>
        public void SaveCopy(string _CatalogName)
        {
            ArticleCatalog.Parser.Save(ArticleCatalog, _CatalogName);
            ArticleCatalog.HistoryHandler.ResetStatusModified();
        }

        /// <summary>
        /// Only the case articles go into the content, encoded as UTF-8 and written at the stream's
        /// current position. The stream is neither flushed nor closed here, and the modified status
        /// is unchanged.
        /// </summary>
        public override void SaveCopy(Stream _Stream)
        {
            string lContent = ArticleCatalog.Parser.GetContent(ArticleCatalog, ArticleCatalog.CaseArticles);
            byte[] lDataBytes = Encoding.UTF8.GetBytes(lContent);
            _Stream.Write(lDataBytes, 0, lDataBytes.Length);
        }

        /// <summary>
        /// FileName is set before writing, so later Save() calls target this path.
        /// </summary>
        public void SaveCatalog(string _CatalogName)
        {
            FileName = _CatalogName;
            SaveCopy(_CatalogName);
            ArticleCatalog.HistoryHandler.ResetStatusModified();
        }

        /// <summary>
        /// With no parser for the machine type, returns false with no message and keeps the
        /// previous catalog and name. A throwing parser or load shows an error box and returns
        /// false, leaving FileName unchanged.
        /// </summary>
        public override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening = false)
        {
            DNCParserBase lParser = null; 
            try
            {
                lParser = DNCParserBase.GetParser(_MachineType);
                if (lParser == null)
                {
                    return false;
                }
                
                ArticleCatalog = lParser.Load(_FileName);
                // Must precede SearchToolsPosition, which looks up packages by Type.ToString().
                ArticleCatalog.Type = _MachineType;
            }
            catch (Exception)
            {
                MessageBox.Show(Obnotec.TISIS.Localization.ResourceExtension.GetResource(1114, WindowsHelper.Version >= 6), Obnotec.TISIS.Localization.ResourceExtension.GetResource(1197, WindowsHelper.Version >= 6), MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }
            FileName = _FileName;
            // These run outside the try, so their exceptions propagate to the caller instead of
            // producing the error box.
            SearchToolsPosition();
            SearchArticlesDescription();

            ArticleCatalog.InitArticleCatalogProperties();
            return true;
        }

        /// <summary>
        /// Same sequence as Open but from in-memory content. Here FileName and both searches run
        /// inside the try, so their exceptions are caught and shown as the load error.
        /// </summary>
        public override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            DNCParserBase lParser = null;            
            try
            {
                lParser = DNCParserBase.GetParser(_MachineType);
                // When no parser is found, the method returns false and the previous catalog
                // stays in place.
                if (lParser == null)
                {
                    return false;
                }
                if (lParser != null)
                {
                    ArticleCatalog = lParser.LoadFromContent(_Content);
                    ArticleCatalog.Type = _MachineType;
                    FileName = _FileName;
                    SearchToolsPosition();
                    SearchArticlesDescription();

                    ArticleCatalog.InitArticleCatalogProperties();
                }
            }
            catch (Exception)
            {
                MessageBoxResult lResult = MessageBox.Show(Obnotec.TISIS.Localization.ResourceExtension.GetResource(1114, WindowsHelper.Version >= 6), Obnotec.TISIS.Localization.ResourceExtension.GetResource(1197, WindowsHelper.Version >= 6), MessageBoxButton.OK, MessageBoxImage.Stop);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Force la modification du document pour mettre à durer le titre de l'onglet (ajout de l'étoile du mot 'Modifié*')
        /// </summary>
        public override void ForceModified()
        {
            // The ModifiedApplication status marks a change made by the application itself, not
            // through a recorded command.
            ArticleCatalog.HistoryHandler.SetStatusModified(EnumModificationStatus.ModifiedApplication);
        }

        #region Public Methods

        public override bool IsModified
        {
            // Needs a loaded catalog, since it reads its history handler directly.
            get { return ArticleCatalog.HistoryHandler.IsModified; }
        }

        /// <summary>
        /// Saves silently only when FileName is non-empty, ends in ".xml" and exists; otherwise the
        /// file dialog appears.
        /// </summary>
        public override bool Save()
        {
            return Save(FileName);
        }

        /// <summary>
        /// Passing null always opens the dialog; on cancel it returns false and restores the name
        /// held before the call.
        /// </summary>
        public override bool SaveAs()
        {
            string lCurrentFileName = FileName;
            bool lFileNameChanged = Save(null);
            if (!lFileNameChanged)
            {
                FileName = lCurrentFileName;
            }
            return lFileNameChanged;
        }

        /// <summary>
        /// Sauvegarde du fichier : si aucun nom de fichier on renvoi la boîte de dialogue de sauvegarde de fichier
        /// </summary>
        /// <param name="_CatalogName">Nom de fichier à sauver</param>
        /// <returns>Vrai le fichier a été sauvé</returns>
        private bool Save(string _CatalogName = null)
        {
            // Notifications are suspended while saving and re-enabled afterwards. When the name is
            // accepted, the write goes to FileName, which matches _CatalogName for the callers
            // here.
            bool lReturn = false;
            TISISApplication.AllowNotificationSave = false;

            // The extension test is case-sensitive: "cat.XML" gives ".XML", which differs from
            // ".xml", so the dialog opens even if the file exists.
            if (string.IsNullOrEmpty(_CatalogName) || (Path.GetExtension(_CatalogName) != ".xml") || !File.Exists(_CatalogName))
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                // Two filter entries: XML files first, then all files, with labels from localized
                // resources.
                saveFile.Filter = String.Format("{0} (*.xml)|*.xml|{1} (*.*)|*.*", Obnotec.TISIS.Localization.ResourceExtension.GetResource(2072, Obnotec.TISIS.Localization.ResourceExtension.GetResource(2103, WindowsHelper.Version >= 6)), Obnotec.TISIS.Localization.ResourceExtension.GetResource(2103, WindowsHelper.Version >= 6));

                if (!string.IsNullOrEmpty(FileName))
                {
                    // Prefills the dialog with the current name without folder or extension.
                    saveFile.FileName = System.IO.Path.GetFileNameWithoutExtension(FileName);
                }
                if (saveFile.ShowDialog() == true)
                {
                    SaveCatalog(saveFile.FileName);
                    lReturn = true;
                }
            }
            else
            {
                SaveCatalog(FileName);
                lReturn = true;
            }
            TISISApplication.AllowNotificationSave = true;

            return lReturn;
        }

        public void ShowPrintDialog()
        {
            PrintSupportDialog lDialog = new PrintSupportDialog();
            lDialog.Owner = TISISApplication.MainWindow;
            lDialog.Document = this;
            lDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The second Owner assignment is the one in effect when the dialog is shown.
            lDialog.Owner = System.Windows.Application.Current.MainWindow;
            bool? Result = lDialog.ShowDialog();
        }

        /// <summary>
        /// Opens the modal transfer window only when ModifiedByUser is true; otherwise nothing
        /// happens.
        /// </summary>
        public void ShowTransferDialog()
        {
            if (ModifiedByUser)
            {
                TransferProgramWindow lWindow = new TransferProgramWindow(TISISApplication.MainWindow, this);
                lWindow.Owner = System.Windows.Application.Current.MainWindow;
                bool? result = lWindow.ShowDialog();
            }

        }

        /// <summary>
        /// Same as Save without the ".xml" test: an existing "cat.XML" is written without a dialog,
        /// and an empty or missing name opens it.
        /// </summary>
        public bool SaveForCompare(string _CatalogName)
        {
            bool lReturn = false;
            TISISApplication.AllowNotificationSave = false;

            if (string.IsNullOrEmpty(_CatalogName) || !File.Exists(_CatalogName))
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = String.Format("{0} (*.xml)|*.xml|{1} (*.*)|*.*", Obnotec.TISIS.Localization.ResourceExtension.GetResource(2072, Obnotec.TISIS.Localization.ResourceExtension.GetResource(2103, WindowsHelper.Version >= 6)), Obnotec.TISIS.Localization.ResourceExtension.GetResource(2103, WindowsHelper.Version >= 6));
                if (!string.IsNullOrEmpty(FileName))
                {
                    saveFile.FileName = System.IO.Path.GetFileNameWithoutExtension(FileName);
                }
                if (saveFile.ShowDialog() == true)
                {
                    SaveCatalog(saveFile.FileName);
                    lReturn = true;
                }
            }
            else
            {
                SaveCatalog(FileName);
                lReturn = true;
            }
            TISISApplication.AllowNotificationSave = true;

            return lReturn;
        }

        public override void CompareFile()
        {
            // Hands this document's path to the shared compare dialog instance.
            CompareFileDialogBase.CurrentCompareDialog.FileToCompare = FileName;
        }

        /// <summary>
        /// Transforme le contenu d'un fichier de bac de transport en outillage d'usinage. Cette procédure doit permettre de migrer teletransmission lorsque le fichier associé est un outillage pur.
        /// </summary>
        public void ConvertArticleCatalog()
        {
            // History is cleared before the modified flag is set, so the converted catalog shows
            // as modified. The empty FileName makes the next Save() ask for a name.
            ArticleCatalog.HistoryHandler.Clear();
            ArticleCatalog.ReInitArticleLength();
            FileName = "";
            ArticleCatalog.HistoryHandler.SetModified();
        }
        #endregion
    }
}
