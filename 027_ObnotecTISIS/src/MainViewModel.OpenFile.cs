/*
 * Opens documents in the main view model and offers two helpers for running work elsewhere.
 * OpenFile picks an opener from the upper-cased file extension and then brings the main window
 * forward. The catalog openers work out a machine type from the file and ask the user through a
 * selection dialog when detection yields Undefined. If a view of the same file is already open,
 * they select it; otherwise they build a document, load it with NewFile, add it to Documents, add
 * its new view to Views and select that view. OpenRecoveryFile rebuilds a document of a given type
 * from a recovery file and points it back at the original name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Controls.AddNewArticlePackages;
using Obnotec.TISIS.Controls.MachineTypeSelection;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Views.DocumentView.Article;
using Obnotec.TISIS.Views.DocumentView.Zone;

namespace Obnotec.TISIS
{
    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, IThreadingManager
    {
        #region IMainViewModel Members

        /// <summary>
        /// Returns the loaded document only on success. It returns null when the dialog is
        /// cancelled, the chosen type is still Undefined, the file is already open, or NewFile
        /// returns false.
        /// </summary>
        public DocumentBase OpenArticleCatalog(string _FileName)
        {
            EnumMachineType? _MachineType = DetectFileMachineType(_FileName);

            // A null detection result skips the dialog. It then reaches the duplicate check, and a
            // catalog document is constructed but never loaded, so the method returns null.
            if (_MachineType == EnumMachineType.Undefined)
            {
                var _SelectionWindow = new MachineTypeSelectionWindow(this);

                bool? _Result = _SelectionWindow.ShowDialog();

                if (_Result == true)
                {
                    _MachineType = _SelectionWindow.SelectedType;
                }
                else return null;

                // The dialog can report success while the selected type is still Undefined, so the
                // choice is checked again before any document is created.
                if (_MachineType == EnumMachineType.Undefined)
                {
                    return null;
                }
            }

            // File names are compared with ordinary string equality, so the same file written with
            // different case or path form is not treated as already open.
            foreach (CatalogDocumentView _CatalogView in Views.OfType<CatalogDocumentView>())
            {
                if (_CatalogView.Document.FileName == _FileName)
                {
                    SelectedView = _CatalogView;
                    // Returns null even though the file is open and now selected, so callers
                    // cannot tell reuse from failure by the return value alone.
                    return null;
                }
            }

            var _CatalogDoc = new ArticleCatalogDocument(this);

            if (_MachineType != null)
            {
                if (_CatalogDoc.NewFile(_FileName, (EnumMachineType) _MachineType, true, true))
                {
                    // The document is registered before its view is built. The view gets the
                    // document first and then SelectDocument with this view model, and it becomes
                    // SelectedView only after it is in Views.
                    Documents.Add(_CatalogDoc);

                    var _NewView = new CatalogDocumentView();
                    // Member codes are shown only in the article catalog view; the zone catalog
                    // view gets scanning enabled instead.
                    _NewView.DisplayMemberCode(true);
                    _NewView.SetDocument(_CatalogDoc);
                    _NewView.SelectDocument(this);
                    Views.Add(_NewView);

                    SelectedView = _NewView;
                    return _CatalogDoc;
                }
            }

            return null;
        }

        /// <summary>
        /// Follows the same path as OpenArticleCatalog, but with the zone catalog view and document
        /// types and a third NewFile argument of false.
        /// </summary>
        public DocumentBase OpenZoneCatalog(string _FileName)
        {
            EnumMachineType? _MachineType = DetectFileMachineType(_FileName);
            
            if (_MachineType == EnumMachineType.Undefined)
            {
                var _SelectionWindow = new MachineTypeSelectionWindow(this);

                bool? _Result = _SelectionWindow.ShowDialog();

                if (_Result == true)
                {
                    _MachineType = _SelectionWindow.SelectedType;
                }
                else return null;

                // The null test wraps the Undefined test, which gives the same outcome as the
                // unconditional check in the article version: a cancelled or undefined choice
                // returns null.
                if (_MachineType != null)
                {
                    if (_MachineType == EnumMachineType.Undefined)
                    {
                        return null;
                    }
                }
            }

            foreach (ZoneCatalogView _CatalogView in Views.OfType<ZoneCatalogView>())
            {
                if (_CatalogView.Document.FileName == _FileName)
                {
                    SelectedView = _CatalogView;
                    return null;
                }
            }

            var _CatalogDoc = new ZoneCatalogDocument(this);

            if (_MachineType != null)
            {
                if (_CatalogDoc.NewFile(_FileName, (EnumMachineType)_MachineType, false, true))
                {
                    Documents.Add(_CatalogDoc);

                    var _NewView = new ZoneCatalogView();
                    _NewView.IsScanEnabled = true;
                    _NewView.SetDocument(_CatalogDoc);
                    _NewView.SelectDocument(this);
                    Views.Add(_NewView);

                    SelectedView = _NewView;
                    return _CatalogDoc;
                }
            }

            return null;
        }

        /// <summary>
        /// Only the six listed document types are handled. Any other type leaves the document null,
        /// and the method returns without doing anything or reporting it.
        /// </summary>
        public void OpenRecoveryFile(string _RecoveryFileName, string _OriginalFileName, Type _DocumentType)
        {
            DocumentBase _NewDoc = null;

            if (_DocumentType == typeof(ProgramDocument))
            {
                _NewDoc = new ProgramDocument(this, _RecoveryFileName, new System.IO.FileInfo(_OriginalFileName), false, true, true);
            }
            else if (_DocumentType == typeof(ArticleCatalogDocument))
            {
                _NewDoc = new ArticleCatalogDocument(this, _RecoveryFileName);
            }
            else if (_DocumentType == typeof(CAMProjectDocument))
            {
                _NewDoc = new CAMProjectDocument(this, _RecoveryFileName, new System.IO.FileInfo(_OriginalFileName), true, true, true);
            }
            else if (_DocumentType == typeof(ZoneCatalogDocument))
            {
                _NewDoc = new ZoneCatalogDocument(this, _RecoveryFileName);
            }
            else if (_DocumentType == typeof(RawISOEditorDocument))
            {
                _NewDoc = new RawISOEditorDocument(this, _RecoveryFileName, true);
            }
            else if (_DocumentType == typeof(PTODocument))
            {
                _NewDoc = new PTODocument(this, _RecoveryFileName, true, true, true, true);
            }

            if (_NewDoc != null)
            {
                // The order matters. The content is restored from the recovery file first, and the
                // name is then switched to the original file. The snapshot is taken under that
                // name before the reference is loaded.
                _NewDoc.Recover();
                _NewDoc.FileName = _OriginalFileName;
                _NewDoc.TakeSnapshot();
                _NewDoc.LoadReference();
            }
        }

        public void OpenFile(string _FileName)
        {
            // Any exception from an opener is logged with FailOpenFile and not rethrown, so a
            // failed open never reaches the caller.
            try
            {
                // FileInfo.Extension includes the leading dot. Upper-casing it lets a name such as
                // part.mpf match ".MPF" and the extension constants compared below.
                string _FileExtension = new System.IO.FileInfo(_FileName).Extension.ToUpper();

                if (_FileExtension == ProgramDocument.NCProgram_File_Extension || _FileExtension == ProgramDocument.ProgramFileExtensionDataGate)
                {
                    OpenProgram(_FileName);
                }
                else if (_FileExtension == ProgramDocument.ArticleCatalog_File_Extension || _FileExtension == ProgramDocument.ArticleCatalog_File_Extension_Old)
                {
                    OpenArticleCatalog(_FileName);
                }
                else if (_FileExtension == ProgramDocument.ZoneCatalog_File_Extension || _FileExtension == ProgramDocument.ZoneCatalog_File_Extension_Old)
                {
                    OpenZoneCatalog(_FileName);
                }
                else if (_FileExtension == ProgramDocument.RawISOEditor_File_Extension || _FileExtension == ProgramDocument.DTI_File_Extension || _FileExtension == RawISOEditorDocument.INC_FILE_EXTENSION)
                {
                    OpenRawIsoEditor(_FileName);
                }
                else if (_FileExtension == CAMProjectManager.PROJECT_FILE_EXTENSION || _FileExtension == PTODocument.PTO_FILE_EXTENSION)
                {
                    OpenPTO(_FileName);
                }
                else if(_FileExtension == ".MPF")
                {
                    //numbered macro program
                    OpenProgram(_FileName);
                }
                else if (_FileExtension == AddNewArticlePackage.PKG_FILE_EXTENSION)
                {
                    // The package window gets a one-element import list holding this file and
                    // opens centred on its owner.
                    AddNewArticlePackage addNewArticlePackage = new AddNewArticlePackage
                    {
                        MainViewModel = this,
                        FilesToImport = new System.Collections.ObjectModel.ObservableCollection<string> { _FileName },
                        ShowInTaskbar = false,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };

                    // This inner catch shows the import failure and logs it, so the window is
                    // still brought forward afterwards and the outer handler never sees this
                    // exception.
                    try
                    {
                        if (addNewArticlePackage.ShowInTaskbar == false)
                        {
                            addNewArticlePackage.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show(addNewArticlePackage, Localization.TranslationController.Instance.Translator.UI.Content.MessageBox_AskToUpdatePackages, "", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, MessageBoxResult.Yes);
                        }
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(addNewArticlePackage, Localization.TranslationController.Instance.Translator.UI.Content.MessageBox_ArticlePackageImportFailed, "", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, MessageBoxResult.Yes);

                        EventLogger.EventLogger.Log(Monitoring.Monitor.EVENT_SOURCE, ex, 2000, System.Diagnostics.EventLogEntryType.Error, Events.FailToSave);
                    }
                }
                else if(_FileExtension == CAMProjectManager.CSUMMARY_FILE_EXTENSION)
                {
                    OpenCamDocument(_FileName);
                }

                // Setting Topmost and then clearing it lifts the main window above other windows
                // without pinning it there. This runs after every branch, including extensions
                // that match no opener.
                Application.Current.MainWindow.Topmost = true;
                Application.Current.MainWindow.Activate();
                Application.Current.MainWindow.Focus();
                Application.Current.MainWindow.Topmost = false;
            }
            catch (Exception _Exception) { EventLogger.EventLogger.Log(Monitoring.Monitor.EVENT_SOURCE, _Exception, 2000, System.Diagnostics.EventLogEntryType.Error, Events.FailOpenFile); }
        }

        #endregion IMainViewModel Members

        #region IMachineManager Members

        /// <summary>
        /// Dispatcher.Invoke runs the action synchronously at Render priority and blocks the caller
        /// until it finishes. When Application.Current is null, the action is dropped without
        /// notice.
        /// </summary>
        public void RunOnUIThread(Action _Action)
        {
            if (Application.Current != null)
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, _Action);
        }

        #endregion IMachineManager Members

        #region IExecutableActionManager

        /// <summary>
        /// Hands the delegate to CommandThread.ExecuteCommand and passes its result back unchanged.
        /// </summary>
        public object ExecuteNetworkAction(Func<object> _Action)
        {
            return CommandThread.ExecuteCommand(_Action);
        }
        #endregion
    }
}
