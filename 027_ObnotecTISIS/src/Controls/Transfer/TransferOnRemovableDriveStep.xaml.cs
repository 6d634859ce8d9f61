/*
 * Handles the last step of sending the host window's current document to a removable drive chosen
 * in that window's disk combo box. When the transfer button is clicked, it picks a branch by the
 * document's runtime type and builds a destination path under the drive's root. It asks before
 * replacing an existing file, then writes the file, reports success and closes the window. The
 * branches write differently: one copies the source after applying modifications, and the others
 * call the document's own export or save method. Any exception during the work is caught and shown
 * as a warning, and the window stays open.
 */
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Locale;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Controls.Transfer
{
  public partial class TransferOnRemovableDriveStep : UserControl, INotifyPropertyChanged
  {
    /// <summary>
    /// The window is kept so both buttons can read its drive selection and document and close it;
    /// no handler checks it for null.
    /// </summary>
    public TransferOnRemovableDriveStep(TransferProgramWindow _Window)
    {
      m_Window = _Window;
      InitializeComponent();
    }

    private void ButtonTransfer_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // With no selection, or a selection of another type, the click does nothing and shows no
      // message.
      if (m_Window.ComboBoxDisks.SelectedItem is RemovableDrive)
      {
        try
        {
          // Both document types share this branch through ProgramDocumentBase, which supplies the
          // path, the extension and ApplyAllModifications used below.
          if (m_Window.DocumentTransfer is ProgramDocument ||
              m_Window.DocumentTransfer is CAMProjectDocument)
          {
            ProgramDocumentBase _Document = m_Window.DocumentTransfer as ProgramDocumentBase;
            // The base name comes from the source path and the extension from FileExtension, so a
            // source ending in part.tmp with extension .prg is written as part.prg.
            string _FileName = Path.GetFileNameWithoutExtension(_Document.FilenamePath) + _Document.FileExtension;
            bool _OverWrite = true;
            string _DestinationFilename = Path.Combine((m_Window.ComboBoxDisks.SelectedItem as RemovableDrive).RootPath, _FileName);
            if (File.Exists(_DestinationFilename))
            {
              // Any answer but OK, including closing the dialog, keeps the existing file; the
              // method then ends without a message and the window stays open.
              if (MessageBox.Show(LocaleHelper.Translate("File_Exist_OverWritten_Backup", false), "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
              {
                _OverWrite = false;
              }
            }
            // Write the file in the removable drive
            if (_OverWrite)
            {
              // Modifications are applied before File.Copy reads FilenamePath from disk, and
              // passing true lets the copy replace a file the user has agreed to replace.
              _Document.ApplyAllModifications();
              File.Copy(_Document.FilenamePath, _DestinationFilename, true);
              MessageBox.Show(LocaleHelper.Translate("File_Has_Written", false), "", MessageBoxButton.OK, MessageBoxImage.Information);
              m_Window.CloseWindow();
            }
          }
          else if (m_Window.DocumentTransfer is PTODocument)
          {
            PTODocument _Document = m_Window.DocumentTransfer as PTODocument;
            string _FileName = Path.GetFileNameWithoutExtension(_Document.FilenamePath) + _Document.FileExtension;
            bool _OverWrite = true;
            string _DestinationFilename = Path.Combine((m_Window.ComboBoxDisks.SelectedItem as RemovableDrive).RootPath, _FileName);
            if (File.Exists(_DestinationFilename))
            {
              if (MessageBox.Show(LocaleHelper.Translate("File_Exist_OverWritten_Backup", false), "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
              {
                _OverWrite = false;
              }
            }
            //Scrivo il file nel Disco.
            if (_OverWrite)
            {
              // Unlike the program branch, this document writes its output straight to the
              // destination instead of copying its source file.
              _Document.ExportPTO(_DestinationFilename);
              MessageBox.Show(LocaleHelper.Translate("File_Has_Written", false), "", MessageBoxButton.OK, MessageBoxImage.Information);
              m_Window.CloseWindow();
            }
          }
          else if(m_Window.DocumentTransfer is ArticleCatalogDocument)
          {
            var _articleCatalogDocument = m_Window.DocumentTransfer as ArticleCatalogDocument;
            // This branch keeps the source file's own extension, unlike the program and PTO
            // branches.
            string _FileName            = Path.GetFileName(_articleCatalogDocument.FilenamePath);
            bool _OverWrite             = true;
            string _DestinationFilename = Path.Combine((m_Window.ComboBoxDisks.SelectedItem as RemovableDrive).RootPath, _FileName);
            if (File.Exists(_DestinationFilename))
            {
              if (MessageBox.Show(LocaleHelper.Translate("File_Exist_OverWritten_Backup", false), "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
              {
                _OverWrite = false;
              }
            }
            // Write the file in the removable drive
            if (_OverWrite)
            {
              _articleCatalogDocument.ExportArticleCatalog(_DestinationFilename);
              MessageBox.Show(LocaleHelper.Translate("File_Has_Written", false), "", MessageBoxButton.OK, MessageBoxImage.Information);
              m_Window.CloseWindow();
            }
          }
          else if (m_Window.DocumentTransfer is SubProgramEditorDocument)
          {
            var _subProgramEditorDocument = m_Window.DocumentTransfer as SubProgramEditorDocument;
            string _FileName            = Path.GetFileName(_subProgramEditorDocument.FilenamePath);
            bool _OverWrite             = true;
            string _DestinationFilename = Path.Combine((m_Window.ComboBoxDisks.SelectedItem as RemovableDrive).RootPath, _FileName);
            if (File.Exists(_DestinationFilename))
            {
              if (MessageBox.Show(LocaleHelper.Translate("File_Exist_OverWritten_Backup", false), "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
              {
                _OverWrite = false;
              }
            }
            // Write the file in the removable drive
            if (_OverWrite)
            {
              _subProgramEditorDocument.SaveSubProgram(_DestinationFilename);
              MessageBox.Show(LocaleHelper.Translate("File_Has_Written", false), "", MessageBoxButton.OK, MessageBoxImage.Information);
              m_Window.CloseWindow();
            }
          }
        }
        catch(Exception)
        {
          // Any failure lands here, for example a null root path or an I/O error on the drive, and
          // the window stays open so the user can retry.
          MessageBox.Show(LocaleHelper.Translate("Cannot_Write_File", false), "", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
      }
    }

    private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
    {
      m_Window.CloseWindow();
    }

    #region Events

    #region Events INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
    #endregion Events INotifyPropertyChanged
    #endregion Events

    #region Field
    TransferProgramWindow m_Window;
    #endregion Field

  }
}
