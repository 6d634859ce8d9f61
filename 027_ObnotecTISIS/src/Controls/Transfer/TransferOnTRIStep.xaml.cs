/*
 * Provides the final step of a program-transfer wizard, hosted in a TransferProgramWindow that it
 * keeps for its whole lifetime. The transfer button reads the window's active document, picks a
 * branch by its runtime type, and may ask the user to confirm before calling that document's
 * TransferProgram with the window's program, the document's file name and the view model's
 * override flag. A successful transfer shows a finished message and closes the window, while any
 * exception shows a warning and leaves the window open so the user can retry or close it.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Wizard;
using Path = System.IO.Path;

namespace Obnotec.TISIS.Controls.Transfer
{
    public partial class TransferOnTRIStep : UserControl
    {
        #region Constructors

        /// <summary>
        /// Needs the owning window, because every handler here reads its UploadAdjust and
        /// WindowTransferViewModel or closes it.
        /// </summary>
        public TransferOnTRIStep(TransferProgramWindow _Window)
        {
            // Stored before InitializeComponent, so the field is already set while the XAML
            // content is being loaded.
            mWindow = _Window;

            InitializeComponent();
        }

        #endregion

        #region Controls

        /// <summary>
        /// Does nothing when no document is active, or when the document matches none of the four
        /// checked types; the checks run in order and only the first match is used.
        /// </summary>
        private void ButtonTransfer_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (mWindow.UploadAdjust.ActiveProgramDocument != null)
            {
                // One catch covers all four branches, so a failure in TransferProgram or in a
                // message box shows the error warning instead of closing the window.
                try
                {
                    if (mWindow.UploadAdjust.ActiveProgramDocument is ProgramDocumentBase)
                    {
                        // Program 

                        ProgramDocumentBase _ProgramDocument = mWindow.UploadAdjust.ActiveProgramDocument as ProgramDocumentBase;
                        // Strips the folder and the extension: a FilePath ending in "Part12.nc"
                        // gives "Part12", which is both compared with the program name and passed
                        // on as the transfer name.
                        string _FilePathWithoutExtension = Path.GetFileNameWithoutExtension(_ProgramDocument.FilePath);
                        bool _Save = true;
                        // Asks for confirmation when the program has no name or its name differs
                        // from the file name; with a name of "Part12" and the file above, no
                        // question is shown and the transfer runs at once.
                        if (string.IsNullOrEmpty(mWindow.UploadAdjust.Program.Name) || (mWindow.UploadAdjust.Program.Name != _FilePathWithoutExtension))
                        {
                            if (MessageBox.Show(Global.GetString("SuggestToSaveTransfer"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                            {
                                // Any answer other than Yes skips the transfer, and the window
                                // stays open.
                                _Save = false;
                            }
                        }

                        if (_Save)
                        {
                            // The override flag comes straight from the window's view model, so
                            // whatever the user set on earlier steps applies here.
                            _ProgramDocument.TransferProgram(mWindow.UploadAdjust.Program, _FilePathWithoutExtension, mWindow.WindowTransferViewModel.OverrideNcProgram);
                            bool isTransferred = _ProgramDocument.IsTransferredToTRI;
                            MessageBox.Show(Global.GetString("TransferFinished"), "", MessageBoxButton.OK, MessageBoxImage.Information);

                            // Runs only after the OK message box returns, because MessageBox.Show
                            // blocks until it is dismissed.
                            mWindow.Close();
                        }
                    }
                    else if (mWindow.UploadAdjust.ActiveProgramDocument is ArticleCatalogDocument)
                    {
                        // Article catalog program

                        ArticleCatalogDocument _ArticleCatalogDocument = mWindow.UploadAdjust.ActiveProgramDocument as ArticleCatalogDocument;
                        // Same rule as the program branch: the name check and the transfer use the
                        // catalog document's file name without its extension.
                        string _FilePathWithoutExtension = Path.GetFileNameWithoutExtension(_ArticleCatalogDocument.FilePath);
                        bool _Save = true;
                        if (string.IsNullOrEmpty(mWindow.UploadAdjust.Program.Name) || (mWindow.UploadAdjust.Program.Name != _FilePathWithoutExtension))
                        {
                            if (MessageBox.Show(Global.GetString("SuggestToSaveTransfer"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                            {
                                _Save = false;
                            }
                        }

                        if (_Save)
                        {
                            _ArticleCatalogDocument.TransferProgram(mWindow.UploadAdjust.Program, _FilePathWithoutExtension, mWindow.WindowTransferViewModel.OverrideNcProgram);
                            MessageBoxResult _Result = MessageBox.Show(Global.GetString("TransferFinished"), "", MessageBoxButton.OK, MessageBoxImage.Information);

                            mWindow.Close();
                        }
                    }
                    else if (mWindow.UploadAdjust.ActiveProgramDocument is RawISOEditorDocument)
                    {
                        // Additional program (A, K, W)

                        RawISOEditorDocument _RawISOEditorDocument = mWindow.UploadAdjust.ActiveProgramDocument as RawISOEditorDocument;
                        // Same flow as the other branches; only the document type differs.
                        string _FilePathWithoutExtension = Path.GetFileNameWithoutExtension(_RawISOEditorDocument.FilePath);
                        bool _Save = true;
                        if (string.IsNullOrEmpty(mWindow.UploadAdjust.Program.Name) || (mWindow.UploadAdjust.Program.Name != _FilePathWithoutExtension))
                        {
                            if (MessageBox.Show(Global.GetString("SuggestToSaveTransfer"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                            {
                                _Save = false;
                            }
                        }

                        if (_Save)
                        {
                            _RawISOEditorDocument.TransferProgram(mWindow.UploadAdjust.Program, _FilePathWithoutExtension, mWindow.WindowTransferViewModel.OverrideNcProgram);
                            bool _Transferred = _RawISOEditorDocument.IsTransferredToTRI;
                            MessageBoxResult _Result = MessageBox.Show(Global.GetString("TransferFinished"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                            mWindow.Close();
                        }
                    }
                    else if (mWindow.UploadAdjust.ActiveProgramDocument is SubProgramEditorDocument)
                    {
                        // Subpogram 

                        SubProgramEditorDocument _SubProgramEditorDocument = mWindow.UploadAdjust.ActiveProgramDocument as SubProgramEditorDocument;
                        // Same flow again, for subprogram documents.
                        string _FilePathWithoutExtension = Path.GetFileNameWithoutExtension(_SubProgramEditorDocument.FilePath);
                        bool _Save = true;
                        if (string.IsNullOrEmpty(mWindow.UploadAdjust.Program.Name) || (mWindow.UploadAdjust.Program.Name != _FilePathWithoutExtension))
                        {
                            if (MessageBox.Show(Global.GetString("SuggestToSaveTransfer"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                            {
                                _Save = false;
                            }
                        }

                        if (_Save)
                        {
                            _SubProgramEditorDocument.TransferProgram(mWindow.UploadAdjust.Program, _FilePathWithoutExtension, mWindow.WindowTransferViewModel.OverrideNcProgram);
                            bool _Transferred = _SubProgramEditorDocument.IsTransferredToTRI;
                            MessageBoxResult _Result = MessageBox.Show(Global.GetString("TransferFinished"), "", MessageBoxButton.OK, MessageBoxImage.Information);

                            mWindow.Close();
                        }
                    }
                }
                catch (Exception)
                {
                    // The exception itself is dropped, so only the generic localized warning
                    // reaches the user.
                    MessageBoxResult _Result = MessageBox.Show(Global.GetString("TransferError"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Every read returns a new delegate wrapping FilterMachine, so two reads give handlers
        /// that compare equal but are not the same object.
        /// </summary>
        public FilterEventHandler MachineFilter
        {
            get
            {
                return new FilterEventHandler(FilterMachine);
            }
        }
        #endregion

        /// <summary>
        /// Closes the window without transferring anything, even if a document is active.
        /// </summary>
        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            mWindow.Close();
        }

        #region Member Variables
        
        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        private TransferProgramWindow mWindow = null;

        #endregion
    }
}
