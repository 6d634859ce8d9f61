/*
 * A WPF step that saves the transfer window's open document to a file the user chooses. The browse
 * button opens a save dialog whose filter and suggested name depend on the document kind, and it
 * stores the choice in OutputFilePath. Setting that property raises change notification and then
 * checks that the target directory exists, which updates IsOutputFilePathValid. The transfer
 * button does nothing until that flag is true. It then picks a save helper by document type,
 * reports success and closes the owning window; an exception shows an error box and leaves the
 * window open.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using TISIS.Localization;
using Obnotec.TISIS.Document;

#endregion

namespace Obnotec.TISIS.Controls.Transfer
{
    /// <summary>
    /// Logique d'interaction pour TransferOnFileStep.xaml
    /// </summary>
    public partial class TransferOnFileStep : UserControl, INotifyPropertyChanged
    {
        #region HANDLE-CONTROL-EVENT

        /// <summary>
        /// Owning window: it supplies the document to save and is closed after a successful save or
        /// by the close button.
        /// </summary>
        private TransferProgramWindow mWindow;
        private string mOutputFilePath;

        public TransferOnFileStep(TransferProgramWindow _Window)
        {
            mWindow = _Window;
            InitializeComponent();
        }

        /// <summary>
        /// Sauvegarde les données dans un fichier.
        /// Programme / PTO / Catalogue
        /// </summary>
        private void ButtonTransfer_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // When the path is invalid the click is silently ignored, and that includes the case
            // where no path has been chosen yet.
            if (IsOutputFilePathValid)
            {
                try
                {
                    // Programme
                    if (mWindow.Document is ProgramDocument || mWindow.Document is CAMProjectDocument)
                    {
                        // ProgramDocument and CAMProjectDocument share this branch through their
                        // common ProgramDocumentBase.
                        ProgramDocumentBase program = mWindow.Document as ProgramDocumentBase;
                        string filePath = OutputFilePath;
                        // True only for an ISO program; the null-conditional comparison yields
                        // false when program is null or not ISO.
                        bool ignoreBlocComment = program?.IsISOProgram == true;

                        Helper.SaveProgramDocumentToStandardISOFile(program?.TISISDocument, filePath, CommandFilter.Default, ignoreBlocComment);

                        MessageBoxResult messageBoxResult = MessageBox.Show(Strings.TransferProgram_Detail_MessageTransfertSuccessful, "", MessageBoxButton.OK, MessageBoxImage.Information);

                        // MessageBox.Show is modal, so the window closes only after the user
                        // dismisses the success message.
                        mWindow.Close();
                    }
                    // PTO
                    else if (mWindow.Document is PTODocument)
                    {
                        PTODocument pTODocument = mWindow.Document as PTODocument;
                        string filePath = OutputFilePath;

                        EditorHelper.SavePTODocumentToStandardISOFile(pTODocument, filePath);

                        MessageBox.Show(Strings.TransferProgram_Detail_MessageTransfertSuccessful, "", MessageBoxButton.OK, MessageBoxImage.Information);

                        mWindow.Close();
                    }
                    // Catalogue
                    else if (mWindow.Document is ArticleCatalogDocument)
                    {
                        ArticleCatalogDocument catalogDocument = mWindow.Document as ArticleCatalogDocument;
                        string filePath = OutputFilePath;

                        EditorHelper.SaveCatalogDocumentToISOFile(catalogDocument, filePath);

                        MessageBoxResult messageBoxResult = MessageBox.Show(Strings.TransferProgram_Detail_MessageTransfertSuccessful, "", MessageBoxButton.OK, MessageBoxImage.Information);

                        mWindow.Close();
                    }
                    // Sous-Programme
                    else if (mWindow.Document is SubProgramEditorDocument)
                    {
                        SubProgramEditorDocument subProgramEditorDocument = mWindow.Document as SubProgramEditorDocument;
                        string filePath = OutputFilePath;

                        // Success is reported only when the save call returns true without throwing.
                        bool ret = EditorHelper.SaveSubProgramEditorDocumentToISOFile(subProgramEditorDocument, filePath);
                        if (!ret)
                        {
                            MessageBox.Show(Strings.Translate_DocumentAvecErreur, "", MessageBoxButton.OK, MessageBoxImage.Error);
                            // Returning here skips Close, so the window stays open and the user
                            // can retry.
                            return;
                        }

                        MessageBoxResult messageBoxResult = MessageBox.Show(Strings.TransferProgram_Detail_MessageTransfertSuccessful, "", MessageBoxButton.OK, MessageBoxImage.Information);

                        mWindow.Close();
                    }
                }
                catch (Exception)
                {
                    // Any exception thrown by a save helper ends up here with the same message as
                    // a failed sub-program save, and the window stays open.
                    MessageBoxResult messageBoxResult = MessageBox.Show(Strings.Translate_DocumentAvecErreur, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            mWindow.Close();
        }

        #endregion

        #region NOTIFY-PROPERTY

        /// <summary>
        /// Accès aux événements de notification de changement de la valeur d'une propriété
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Levé l'événement de notification de changement de la valeur d'une propriété
        /// </summary>
        /// <param name="_PropertyName">Nom de la propriété</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        #region FILE-PATH

        /// <summary>
        /// Choisir le fichier pour l'enregistrement.
        /// </summary>
        private void ButtonBrowse_OnClick(object _Sender, RoutedEventArgs _E)
        {
            SaveFileDialog dlgSave = new SaveFileDialog();

            // Only an exact ProgramDocument gets this filter; for other document kinds the dialog
            // opens with no filter and no suggested name.
            if (mWindow.Document is ProgramDocument)
            {
                dlgSave.Filter = string.Format(
                    "{0} (*.cnc, *.data)|*.cnc;*.data", 
                    Strings.File_Filter_AllObnotecProgram);
                // The suggested name is the document's file name without its extension, for
                // example "C:\\jobs\\part.cnc" gives "part".
                dlgSave.FileName = Path.GetFileNameWithoutExtension((mWindow.Document as ProgramDocument).FilePath);
            }
            else if (mWindow.Document is PTODocument)
            {
                dlgSave.Filter = string.Format(
                    "{0} (*.{1})|*.{1}", 
                    Strings.File_Filter_AllObnotecProgram, 
                    ProgramFileHelper.FILE_EXTENSION_PGMO);
                dlgSave.FileName = Path.GetFileNameWithoutExtension((mWindow.Document as PTODocument).FilePath);
            }
            else if (mWindow.Document is ArticleCatalogDocument)
            {
                dlgSave.Filter = string.Format(
                    "{0} (*.{1})|*.{1}|{2} (*.{3})|*.{3}",
                    Strings.File_SmoothieCatalog_Filter, 
                    ProgramFileHelper.FILE_EXTENSION_CATALOG, 
                    Strings.File_AquariusCatalog_Filter, 
                    ProgramFileHelper.FILE_EXTENSION_ISO_CATALOG);
                dlgSave.FileName = Path.GetFileNameWithoutExtension(
                    (mWindow.Document as ArticleCatalogDocument).FilePath);
            }

            bool? result = dlgSave.ShowDialog();
            // Returns when the dialog yields false or null (cancelled or closed), leaving
            // OutputFilePath unchanged.
            if ((result == true) != true) return;

            // Assigning through the property, not the field, is what triggers validation.
            OutputFilePath = dlgSave.FileName;
        }

        private void ValidateOutputFilePath()
        {
            // Only the folder is checked, and the file itself need not exist. A bare name such as
            // "part.cnc" has an empty directory part, which Directory.Exists reports as missing,
            // so the path is invalid.
            string path = Path.GetDirectoryName(OutputFilePath);
            try
            {
                IsOutputFilePathValid = Directory.Exists(path);
            }
            catch (Exception)
            {
                IsOutputFilePathValid = false;
            }
        }

        public string OutputFilePath
        {
            get { return mOutputFilePath; }
            set
            {
                mOutputFilePath = value;
                OnPropertyChanged(nameof(OutputFilePath));
                // The path notification is raised before validation runs, so listeners briefly see
                // the new path with the previous validity until IsOutputFilePathValid raises its
                // own notification.
                ValidateOutputFilePath();
            }
        }

        /// <summary>
        /// Starts false, so the transfer handler ignores clicks until a path with an existing
        /// directory is set.
        /// </summary>
        private bool mIsOutputFilePathValid = false;
        public bool IsOutputFilePathValid
        {
            get { return mIsOutputFilePathValid; }
            set
            {
                // The setter raises notification on every assignment, even when the value does not
                // change.
                mIsOutputFilePathValid = value;
                OnPropertyChanged(nameof(IsOutputFilePathValid));
            }
        }

        #endregion
    }
}
