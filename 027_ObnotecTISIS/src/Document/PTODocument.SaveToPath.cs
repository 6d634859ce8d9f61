/*
 * Saves the part document to a .pto path or copies it elsewhere. SaveWithDialog and SaveForCompare
 * either ask for a path or reuse TemplateName, then hand off to SaveToPath. SaveToPath updates the
 * setup, header, footer and thumbnail, then builds a fresh PartFile from the current part's
 * members, stores the starting-position drawing, writes the file and clears the modified state.
 * The SaveCopy overloads stamp the setup with the current user's name and save through
 * DatabaseSaveManager, or copy the template file's text into a stream. OnProgramsCollectionChanged
 * keeps Programs_VM and the principal program in step when programs are removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
using Obnotec.TISIS.Document.ViewModel;

using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument : ProgramDocumentBase
    {
        #region public Methods

        private bool SaveWithDialog(string _FileName = null, string _treeName = null)
        {
            bool bRet = false;
            this.ConfigData();
            // The dialog opens when the name is blank, has a different extension (compared
            // case-insensitively) or does not exist on disk; otherwise the document is saved
            // straight to TemplateName.
            if (string.IsNullOrWhiteSpace(_FileName) || System.IO.Path.GetExtension(_FileName).ToLower() != PTO_FILE_EXTENSION.ToLower() || !File.Exists(_FileName))
            {
                // Open SaveFileDialog
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.Filter = this.FileFilter;
                // A template name wins over _treeName, so the initial directory is only set when
                // there is no template name and the directory exists.
                if (!string.IsNullOrEmpty(this.TemplateName))
                    dlg.FileName = System.IO.Path.GetFileNameWithoutExtension(this.TemplateName) + PTO_FILE_EXTENSION; // Default file name
                else if (!string.IsNullOrEmpty(_treeName))
                {
                    if (Directory.Exists(_treeName))
                    {
                        dlg.InitialDirectory = _treeName;
                    }
                }
                // ShowDialog returns a nullable bool; only true saves, so a cancelled or closed
                // dialog leaves bRet false.
                bool? result = dlg.ShowDialog();

                // Process save file dialog box results
                if (result == true)
                    // Save Program
                    bRet = SaveToPath(dlg.FileName);
            }
            else
            {
                bRet = SaveToPath(this.TemplateName);
            }
            // UpdateDocument runs whether the save succeeded, failed or was cancelled.
            this.UpdateDocument(this);
            return bRet;
        }

        /// <summary>
        /// Returns true on a full save; _bIsShared only skips storing the starting-position
        /// drawing.
        /// </summary>
        private bool SaveToPath(string _FilePath, bool _bIsShared = false)
        {
            try
            {
                this.SaveTemplate(_FilePath);

                // The setup file name and modification date are set before the write so they are
                // part of the saved data.
                this.PartFile.GetPartSetup().FileName = _FilePath;

                this.PartFile.Header.UpdateModificationDate();

                // save de pied page
                this.Footer.Save();

                // An unnamed principal program takes the template's file name without extension,
                // e.g. "Bracket" for "C:\Parts\Bracket.pto".
                if (string.IsNullOrEmpty(this.PrincipalProgram.Data.Name))
                {
                    this.PrincipalProgram.Data.Name = System.IO.Path.GetFileNameWithoutExtension(this.TemplateName);
                }

                this.RefreshIsModified();

                // Read-only documents keep their existing thumbnail.
                if (!this.IsReadOnly)
                {
                    this.SaveThumbnailFile();
                }

                // The new PartFile is given the same header, drawings, catalogs, tools, settings,
                // attachments and setup objects, and the same program, link and variable objects
                // are added to its own collections.
                Obnotec.DNCLib.Part.Data.PartFile myFile = new Obnotec.DNCLib.Part.Data.PartFile();

                myFile.Header = this.PartFile.Header;
                myFile.StartingPositionDrawing = this.PartFile.StartingPositionDrawing;
                myFile.Drawings = this.PartFile.Drawings;
                myFile.Catalogs = this.PartFile.Catalogs;
                myFile.Tools = this.PartFile.Tools;
                myFile.Succession.Settings = this.PartFile.Succession.Settings;
                myFile.AttachmentFiles = this.PartFile.AttachmentFiles;
                myFile.SetPartSetup(this.PartFile.GetPartSetup());
                foreach (Program myProgram in this.PartFile.Programs)
                {
                    myFile.Programs.Add(myProgram);
                }
                foreach (ProgramSuccessionLink myLink in this.PartFile.Succession.Links)
                {
                    myFile.Succession.Links.Add(myLink);
                }
                foreach (PartVariableValue myVariable in this.PartFile.PartVariableValues)
                {
                    myFile.PartVariableValues.Add(myVariable);
                }
                // Only non-shared saves whose starting-position drawing has a non-empty file name
                // store that drawing.
                if (!_bIsShared && myFile.StartingPositionDrawing.FileName != null)
                {
                    if (!string.IsNullOrEmpty(myFile.StartingPositionDrawing.FileName))
                    {
                        this.Workspace.DrawingManager.StoreStartingPositionDrawing(myFile);
                    }
                }

                // If this write throws, the lines below are skipped, so the header keeps its
                // modified state and the path is not added to the recent files.
                this.SaveDocument(myFile, _FilePath);

                this.PartFile.Header.AcceptChanges();
                this.PartFile.Header.ClearModified();

                this.Workspace.RecentFiles.Add(_FilePath);

                this.Footer.Refresh();
                return true;
            }
            catch (Exception e)
            {
                MessageBoxResult messageBoxresult = MessageBox.Show(String.Format(Localization.GetData().FormatString("Erreur à la sauvegarde du programme : {0}\r\nVoulez-vous reessayer de sauver ?", Obnotec.DNCLib.Localization.LK.MESSAGE_ERROR_SAVE_PROGRAM_TRY_AGAIN_IN_SAVE_MENU), e),
                    String.Empty, MessageBoxButton.YesNo, MessageBoxImage.Error);
                // Logging happens after the user answers, and each failed attempt, retries
                // included, writes one entry.
                PartApp.GetData().GetLogger().LogExceptionEntry(e, (short)Obnotec.DNCLib.Localization.LK.MESSAGE_ERROR_SAVE_PROGRAM_TRY_AGAIN_IN_SAVE_MENU, EventLogEntryType.Error, 1405);
                // A failed save is tried again when the user answers Yes; otherwise it returns
                // false.
                return messageBoxresult == MessageBoxResult.Yes && SaveToPath(_FilePath, _bIsShared);
            }
        }

        /// <summary>
        /// Reacts only to Remove; every other collection action is ignored.
        /// </summary>
        private void OnProgramsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            //1) Supprimer dans la Vm programme dans la kListe Programs_VM
            //2) Mettre le programme PrincipalPrg suivant si le programme supprimé est egal AU programme principal 
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (Program myProgram in e.OldItems.Cast<Program>())
                        {
                            // FirstOrDefault gives null when no view model wraps the program, and
                            // removing null then finds nothing to remove.
                            ProgramViewModel programVM = Programs_VM.FirstOrDefault(pVm => pVm.Data == myProgram);
                            bool Remove = Programs_VM.Remove(programVM);
                        }

                        // If the principal program was among the removed items, the first
                        // remaining view model becomes principal; with none left the old principal
                        // reference stays.
                        if (e.OldItems.Cast<Program>().Contains(this.PrincipalProgram.Data))
                        {
                            if (this.Programs_VM.Count > 0)
                                this.PrincipalProgram = this.Programs_VM.First();
                        }
                    }
                    break;
            }

        }


        public override bool SaveForCompare(string _FileName)
        {
            bool bRet = false;
            this.ConfigData();
            // Unlike SaveWithDialog, there is no extension check and no initial directory from a
            // tree name.
            if (string.IsNullOrWhiteSpace(_FileName) || !File.Exists(_FileName))
            {
                // Open SaveFileDialog
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.Filter = this.FileFilter;
                              
                if (!string.IsNullOrEmpty(this.TemplateName))
                    dlg.FileName = System.IO.Path.GetFileNameWithoutExtension(this.TemplateName) + PTO_FILE_EXTENSION; // Default file name

                bool? result = dlg.ShowDialog();

                // Process save file dialog box results
                if (result == true)
                {
                    // Save Program
                    bRet = SaveToPath(dlg.FileName);
                }
            }
            else
                bRet = SaveToPath(this.TemplateName);
            this.UpdateDocument(this);
            return bRet;
        }

        /// <summary>
        /// Writes through DatabaseSaveManager instead of SaveToPath, so header dates, modified
        /// flags, thumbnail and recent files are left as they are.
        /// </summary>
        public override void SaveCopy(string _FileName)
        {
            this.PartFile.GetPartSetup().RemoveConfigurationInformation(PartApp.GetData());
            // When no user is logged in, the setup is stamped with
            // UserRightService.UNKNOWN_USER_NAME instead of a user name.
            User others = UserRightsManager.GetData().GetCurrentUser();
            if (others != null)
            {
                this.PartFile.GetPartSetup().SetConfigurationInformation(others.GetUserName());
            }
            else
            {
                this.PartFile.GetPartSetup().SetConfigurationInformation(UserRightService.UNKNOWN_USER_NAME);
            }
            DatabaseSaveManager.GetData().SaveDocument(this.PartFile, _FileName);
        }

        /// <summary>
        /// Same stamping and saving as the overload above, applied to the given part file instead
        /// of this document's.
        /// </summary>
        public void SaveCopy(Obnotec.DNCLib.Part.Data.PartFile _File, string _FileName)
        {
            _File.GetPartSetup().RemoveConfigurationInformation(PartApp.GetData());
            User myUser = UserRightsManager.GetData().GetCurrentUser();
            if (myUser != null)
            {
                _File.GetPartSetup().SetConfigurationInformation(myUser.GetUserName());
            }
            else
            {
                _File.GetPartSetup().SetConfigurationInformation(UserRightService.UNKNOWN_USER_NAME);
            }
            DatabaseSaveManager.GetData().SaveDocument(_File, _FileName);
        }

        /// <summary>
        /// Copies the text of the file at TemplateName into the stream as UTF-8 bytes; any
        /// exception is swallowed, so a missing or unreadable file leaves the caller with no error.
        /// </summary>
        public override void SaveCopy(Stream _Stream)
        {
            try
            {
                string message = File.ReadAllText(this.TemplateName);
                var bReturn = new UTF8Encoding().GetBytes(message);
                _Stream.Write(bReturn, 0, bReturn.Length);
            }
            catch (Exception) { }
        }
        #endregion
    }
}
