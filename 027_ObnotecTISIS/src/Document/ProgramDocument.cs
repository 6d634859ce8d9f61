/*
 * Loads, creates and saves NC programs for a given machine type. Open, OpenWithContent and
 * CreateFromTemplate each pick the parser for the machine type and parse text into a Program. That
 * Program goes into a new PartFile, and a ProgramViewModel wrapping it becomes both the current
 * view model and machine view model slot 0. Save and SaveAs both run through SaveInternal, which
 * sets the force-modified flag, stops auto-save timers, may refuse the save or ask for a file
 * name, and then hands off to SaveToFile. SaveToFile opens cycle persistence, which SaveInternal
 * and SaveForCompare close again afterwards. The SaveCopy variants write a generated script and
 * re-activate the working channels that were active beforehand.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.ISO;
using Obnotec.DNCLib.Part.ISO.Parser;
using Microsoft.Win32;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Help.Client;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Service.Menu;
using SolroTro.Windows;
using Obnotec.TISIS.Installation;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Remote;
using Obnotec.TISIS.Common.Editor;
using Obnotec.TISIS.Localization;
using Obnotec.DNCLib.Part.ISO.Parser.Pilot;
using Obnotec.TISIS.Controls.Transfer;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.Tools.DefineTool;
using Obnotec.TISIS.CAM;
using Obnotec.TISIS.CAM.Project;
#endregion

namespace Obnotec.TISIS.Document
{
    public partial class ProgramDocument : ProgramDocumentBase
    {
        #region Fields
        /// <summary>
        /// Storage for the part file; FileInternal reads and replaces it directly.
        /// </summary>
        protected PartFile                  m_File;
        protected string                    m_FileNameInternal;
        #endregion
        #region Constructors
        public ProgramDocument() : base()
        {
            // Registers this document's post-processing feature; the post-processing note at the
            // end of Open refers to it.
            PostProcessingFeatures.Add(new DocumentPostProcessing(this));
        }
        #endregion
        #region Overrides
        public override string DefaultDocumentExtension
        {
            // Returned without a leading dot; SaveForCompare trims the dot from the path's
            // extension before comparing with this value.
            get { return "nc"; }
        }

        /// <summary>
        /// Builds program text from a template, parses it, then runs SaveAs and Save. Returns false
        /// only when the template has neither general data nor a file name; a cancelled SaveAs
        /// still returns true.
        /// </summary>
        public override bool CreateFromTemplate( PartTemplate _Template )
        {
            string ContentString = "";

            // A template with no general data and an empty file name has nothing to build from.
            if( !_Template.HasGeneralData() &&
                 string.IsNullOrEmpty( _Template.TemplateFile.File.FullName ) )
                 return false;

            // An existing template file is read as-is. If the name is set but the file is missing,
            // the name is treated as a CAM project path instead. If general data exists but no
            // name, ContentString stays empty and an empty program is parsed.
            if( _Template.TemplateFile.File.Exists )
            {
                if( !string.IsNullOrEmpty( _Template.TemplateFile.File.FullName ) )
                {
                    ContentString = System.IO.File.ReadAllText( _Template.TemplateFile.File.FullName );
                }
            }
            else if( !string.IsNullOrEmpty( _Template.TemplateFile.File.FullName ) )
            {
                // Find the directory of the template
                CAMProject CamProject = TISISEnvironment.Instance().CAMProjectManager.LoadProject( _Template.TemplateFile.File.FullName );

                // The script path comes from formatting PathToScriptFiles with three values: the
                // template path combined with the project path, the generator file name, and the
                // current file name without extension. Path.Combine returns the second part
                // unchanged when it is rooted.
                ContentString = System.IO.File.ReadAllText( string.Format( TISISEnvironment.Instance().ProgramTemplateScriptDB.PathToScriptFiles, 
                                                                 new DirectoryInfo( Path.Combine( CamProject.FileSystemProject.Path, 
                                                                                                  _Template.TemplateFile.File.FullName ) ).FullName, 
                                                                 CamProject.FileSystemProject.CAMJobCentral.GeneratorFileName, 
                                                                 Path.GetFileNameWithoutExtension( this.CurrentFileName ) ) );
            }

            // Rewrites CR LF endings as Environment.NewLine; lone LF endings are left as they are.
            ContentString = ContentString.Replace( "\r\n", Environment.NewLine );

            // A null XTemplateGenerator means both options are false; otherwise each option is on
            // only when its setting equals exactly 1.
            ContentString = ProgramDocumentBase.ReplaceWildcardsWithParameters( ContentString,
                                                                                _Template.Name,
                                                                                _Template.Parameters,
                                                                                _Template.TemplateFile.XTemplateGenerator != null && _Template.TemplateFile.XTemplateGenerator.GenerateFullBlocks == 1,
                                                                                _Template.TemplateFile.XTemplateGenerator != null && _Template.TemplateFile.XTemplateGenerator.RemoveDoubledLines == 1 );

            // The parser is chosen by the template's machine type, so the text is read with that
            // machine's dialect.
            DNCParserBase Parser = DNCParserManager.GetParser( _Template.Machine.MachineType );

            PartFile PartFile = new PartFile();
            PartFile.Data = new PartData();

            Program Program = DNCParserManager.GetProgramFromString( Parser, PartFile, ContentString );
            ProgramViewModel progViewModel = new ProgramViewModel();
            progViewModel.Program = Program;
            this.CurrentProgramViewModel = progViewModel;
            // Slot 0 must point at the same view model as CurrentProgramViewModel, so both views
            // show the new program.
            this.CurrentMachineViewModels[0] = this.CurrentProgramViewModel;

            // The machine type is written into the header after parsing, overriding whatever the
            // parser put there.
            PartFile.Data.Header.MachineType     = _Template.Machine.MachineType;

            PartFile.Data.Programs.Add( Program );

            // A master template gives the new part its own PartID, so it is not confused with the
            // template's part.
            if( _Template.IsMasterProgram )
            {
                // Create new guid for this new created master part
                PartFile.Data.Header.PartID = PartGuid.NewGuid();
            }

            // SaveAs lets the user choose the target. Everything below runs only when that save
            // succeeds.
            if( this.SaveAs() )
            {
                PartFile.Data.Header.LastModified = DateTime.Now;

                // force overwrite the existing file
                if( ( TISISEnvironment.Instance().Document_TransferFileAfterSave == TransferOptions.Overwrite ) ||
                    ( TISISEnvironment.Instance().Document_TransferFileAfterSave == TransferOptions.Ask ) ||
                    ( ( TISISEnvironment.Instance().Document_TransferFileAfterSave == TransferOptions.Create ) && ( this.CurrentPersistenceInfo.Revision != -1 ) ) )
                {
                    // The revision is reset under Overwrite or Ask, and under Create only when the
                    // revision is not -1; any other option keeps the revision.
                    this.CurrentRevision = 0;
                }

                // Generate a new part id if the part will be saved at another place than the original master part. Then we have a new master part!
                if( _Template.IsMasterProgram )
                {
                    this.CurrentPersistenceFlags.TransferAsMaster = true;
                    // Must follow setting TransferAsMaster, so the PartID change handles the
                    // document as a master being saved at a new location.
                    this.ChangePartIDOnBasementLocationChange();
                }

                // SaveToFile writes only when the view model is modified, so this flag forces the
                // following Save to write.
                this.CurrentProgramViewModel.IsModified = true;

                // Save passes the current name to SaveInternal, which then skips the file dialog.
                this.Save();
                this.SetupFileWatcher();
            }

            return true;
        }
        public override bool Save()
        {
            // A non-null name means SaveInternal never shows a dialog and writes straight to the
            // current file.
            return this.SaveInternal( this.CurrentFileName );
        }

        public override bool SaveAs()
        {
            string oldFile = CurrentFileName;
            // Calling without a name lets SaveInternal decide whether to show the dialog.
            var result = SaveInternal();

            if( !result )
            {
                // SaveToFile assigns CurrentFileName before writing, so a failed write would leave
                // the new name in place; restoring it keeps the document pointing at its last good
                // file.
                CurrentFileName = oldFile;
            }

            return result;
        }

        public override void SaveCopy( Stream _Stream )
        {
            // The active working channels are captured before the script is generated and
            // re-activated after it is written.
            Dictionary<int, string> programChannels = this.ProgramChannelsListener.ActiveWorkingChannels();

            string scriptfile = TISISEnvironment.Instance().ProgramScriptDB.GetScriptFile( this.ProgramFile.Data.Header, this.ProgramFile, this.CurrentProgramViewModel.Program );

            // ASCII encoding writes characters outside 0–127 as '?' bytes.
            byte[] bytearray = System.Text.ASCIIEncoding.ASCII.GetBytes(scriptfile);

            _Stream.Write( bytearray, 0, bytearray.Length );

            this.ProgramChannelsListener.ReActiveWorkingChannels( programChannels );
        }

        /// <summary>
        /// Returns false when no parser exists for the machine type, when the PartID or
        /// master-version check fails, or after showing a message for incompatible articles or any
        /// other error. Parser exceptions are passed on to the caller.
        /// </summary>
        public override bool Open( string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening=false )
        {
            DNCParserBase Parser = null;

            try
            {
                Parser = DNCParserManager.GetParser( _MachineType );
                if( Parser == null )
                {
                    return false;
                }

                PartFile PartFile = new PartFile();
                PartFile.Data = new PartData();

                // Parsing fills PartFile as well as returning the Program, which is then added to
                // PartFile's program list.
                Program Program = DNCParserManager.GetProgramFromFile( Parser, PartFile, _FileName );

                PartFile.Data.Programs.Add( Program );

                ProgramViewModel progViewModel = new ProgramViewModel();
                progViewModel.Program = Program;
                this.CurrentProgramViewModel = progViewModel;
                this.CurrentMachineViewModels[0] = this.CurrentProgramViewModel;

                //
                // check part id
                //
                if (!CheckPartIDofDocument( this, PartFile, _MachineType ) )
                {
                    // Stops before the file name, MRU entry or file watcher are set.
                    return false;
                }

                //
                // normalize addresses and channels
                //
                if( _NormalizeAfterOpening )
                {
                    // Reads channels through ProgramFile's first program. Each channel is
                    // normalized separately, and a failure in one channel is swallowed so the
                    // remaining channels are still normalized. The warning count is discarded.
                    foreach( ProgramChannel Channel in this.ProgramFile.Data.Programs[0].ProgramChannels )
                    {
                        try
                        {
                            int WarningCounter = 0;
                            Channel.NormalizeLines( Channel.Lines, ref WarningCounter );
                        }
                        catch( Exception )
                        {
                        }
                    }
                }

                // Set before CheckMasterVersion, so that check sees the new file name.
                this.CurrentFileName = _FileName;

                if (this.CheckMasterVersion( _PartFile: PartFile, _MachineType: _MachineType ) != true)
                {
                    return false;
                }
            }
            catch( IncompatibleArticlesException _ArticleException )
            {
                string msg = Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.MsgThisArticleIsNotCompatibleWithTheSelectedMachined );

                // message_strings[0] is used as the message text and message_strings[1] as the
                // caption.
                List<string> message_strings = ProgramDocumentBase.AddParametersToMessage(msg, Localizer.GetInstance(), 
                                                                                          Localizer.GetLocalizedString(LocalizationKeys.IncompatibleArticlesException_Key),     ProgramDocument.LanguageID_Key, _ArticleException.MissingKeyCodeFunction.Key,
                                                                                          Localizer.GetLocalizedString(LocalizationKeys.IncompatibleArticlesException_Code),    ProgramDocument.LanguageID_Key, _ArticleException.MissingKeyCodeFunction.Code,
                                                                                          Localizer.GetLocalizedString(LocalizationKeys.IncompatibleArticlesException_Function),ProgramDocument.LanguageID_Key, _ArticleException.MissingKeyCodeFunction.Function);


                MessageBox.Show( message_strings[0], message_strings[1], MessageBoxButton.OK, MessageBoxImage.Error );

                return false;
            }
            catch( DNCParserException )
            {
                // This handler sits above the general one, so parser errors reach the caller
                // instead of turning into the generic "could not be opened" message.
                throw;
            }
            catch( Exception )
            {
                string msg = Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.MsgFilecouldNotBeOpened );
                MessageBox.Show( msg, Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.LtxtError ), MessageBoxButton.OK, MessageBoxImage.Error );

                return false;
            }

            this.CurrentFileName = _FileName;

            //
            // Set this machine type for own modifications
            //
            this.CurrentPersistenceInfo.MachineTypesChanged.Add( this.ProgramFile.Data.Header.MachineType );

            if( _AddToMRU )
            {
                // The recent-files list is updated only when the caller asks for it.
                this.MainWindow.FileHistory.Add( _FileName );
            }

            this.SetupFileWatcher();
            // A freshly loaded program counts as unmodified. Listeners are then told that both the
            // modified state and the header changed.
            this.CurrentProgramViewModel.IsModified = false;
            this.CurrentProgramViewModel.InformationChanged( this.CurrentProgramViewModel,
                                                             Document.ViewModel.InformationChanged.IsModified,
                                                             Document.ViewModel.InformationChanged.Header );

            // Send an event followed by document post processing&thumbnail
            Task.Factory.StartNew( () => this.ExecuteFileOpenEvent(), CancellationToken.None );

            return true;
        }

        /// <summary>
        /// Parses the given text instead of reading the file, but uses the file name for its name,
        /// XtrasPath and extension check. Every exception, parser errors included, ends in a
        /// message box and false. There is no null check on the parser as Open has.
        /// </summary>
        public override bool OpenWithContent( string _FileName, string _Content, EnumMachineType _MachineType )
        {
            try
            {
                DNCParserBase Parser = DNCParserManager.GetParser( _MachineType );

                PartFile PartFile = new PartFile();
                PartFile.Data = new PartData();

                Program Program = DNCParserManager.GetProgramFromString( Parser, PartFile, _Content );
                ProgramViewModel progViewModel = new ProgramViewModel();
                progViewModel.Program = Program;
                this.CurrentProgramViewModel = progViewModel;
                this.CurrentMachineViewModels[0] = this.CurrentProgramViewModel;

                // The name is set before any check, so it stays set even when a later check
                // returns false.
                this.CurrentFileName = _FileName;

                PartFile.Data.Programs.Add( Program );

                if( !CheckPartIDofDocument( this, PartFile, _MachineType ) )
                {
                    return false;
                }

                // When the flag is false the user is asked whether to convert. Yes sets XtrasPath,
                // resets the flag to false and continues. No leaves the flag true and returns
                // false, so later calls skip the question.
                if( !ShowErrorInvalidFileVersion )
                {
                    ShowErrorInvalidFileVersion = true;

                    MessageBoxResult result = MessageBox.Show( Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.MsgFileWillBeConverted ),
                                                               Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.LtxtQuestion ), MessageBoxButton.YesNo,
                                                               MessageBoxImage.Question );

                    if( result == MessageBoxResult.Yes )
                    {
                        this.ApplicationContext().XtrasPath = Path.GetDirectoryName( _FileName );
                        ShowErrorInvalidFileVersion = false;
                    }
                    else
                    {
                        return false;
                    }
                }

                if( PartFile.Data.Header.MachineType != _MachineType )
                {
                    // The requested machine type wins over whatever the content declared.
                    PartFile.Data.Header.MachineType = _MachineType;
                }

                // Check old versions and set to new
                if (this.CheckMasterVersion( _PartFile: PartFile, _MachineType: _MachineType ) != true)
                {
                    return false;
                }

                // XtrasPath becomes the folder holding the file.
                this.ApplicationContext().XtrasPath = Path.GetDirectoryName( _FileName );

                //
                // Set this machine type for own modifications
                //
                this.CurrentPersistenceInfo.MachineTypesChanged.Add( PartFile.Data.Header.MachineType );

                // Equals here is an ordinal, case-sensitive comparison of the extension, dot
                // included.
                if( Path.GetExtension( _FileName ).Equals( PTODocument.PTO_FILE_EXTENSION ) )
                {
                    // Runs only for files with the PTO extension.
                    ProgramDocument.CheckXTGeneratorPortebleMachineAttribute( PartFile );
                }
            }
            catch( Exception )
            {
                MessageBoxResult result = 
                    MessageBox.Show(
                        Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.MsgFilecouldNotBeOpened ),
                        Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.LtxtError ),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error );

                return false;
            }

            // Send an event followed by document post processing&thumbnail
            Task.Factory.StartNew( () => this.ExecuteFileOpenEvent(), CancellationToken.None );

            return true;
        }
        public override void ForceModified()
        {
            // Stamps the flag with the current time. IsModified reads this flag, not the view
            // model's IsModified.
            this.ProgramFile.PersistenceFlags.SetForceModified( DateTime.Now );
        }

        public override bool IsModified
        {
            get
            {
                // ShowTransferDialog relies on this to refuse transfers while the flag is set.
                return this.ProgramFile.PersistenceFlags.IsForceModified();
            }
        }
        /// <summary>
        /// A null name means a SaveAs-style call that may show the dialog; a non-null name always
        /// saves to CurrentFileName. The name's value is otherwise unused.
        /// </summary>
        private bool SaveInternal(string _SaveAsFileNameParam = null)
        {
            bool result = false;

            //
            // Set force modified flag - true definitive
            //
            this.CurrentPersistenceFlags.SetForceModified( this.ApplicationContext().XtrasPath );

            // The trailing false is passed to InformationChanged together with the header notice.
            this.InformationChanged( this.CurrentProgramViewModel,
                                     Document.ViewModel.InformationChanged.Header, false );
            //
            // Stop all auto save timer
            //
            this.MainWindow.KillAllAutoSaveTimers();

            // In file mode a change to the working channel can block the save. Both refusals
            // return false before the force-modified flag is cleared and before
            // CloseCyclePersistence runs.
            if( this.CurrentPersistenceInfo.PersistenceMode == EnumPersistence.ModeFile )
            {
                if( this.ProgramChannelsListener.WorkingChannelChanged( this.CurrentProgramViewModel ) )
                {
                    // When DisableTemplateSaveQuestion is true the user is told the change must be
                    // made from the first IFA. Otherwise, a PTOBehaviour setting of 1 gives the
                    // message about the locked first-time machine.
                    if( this.DisableTemplateSaveQuestion( this.ProgramFile ) )
                    {
                        MessageBoxResult result_message_box = MessageBox.Show( Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.ChangesInProgramChannelsAreNotSavedYouMustPerformFromFirstIFA ),
                                                                               Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.LtxtSave ), MessageBoxButton.OK,
                                                                               MessageBoxImage.Information );
                        return result;
                    }
                    else if( this.ProgramFile.Data.Header.PTOBehaviour.SaveTemplateOnIFAFirstStart == 1 )
                    {
                        MessageBoxResult result_message_box = MessageBox.Show( Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.ChangesInProgramChannelsAreNotSavedYouMustInvalidateTheFirstTimeLockedMachine ),
                                                                               Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.LtxtSave ), MessageBoxButton.OK,
                                                                               MessageBoxImage.Information );

                        return result;
                    }
                }
            }

            // With no name given, the dialog appears for a new document or when the current file
            // does not exist on disk; in those cases the third clause in the condition is not
            // reached. Otherwise the current name is reused.
            if( _SaveAsFileNameParam == null && ( this.CurrentPersistenceInfo.NewFileCreated || !System.IO.File.Exists( this.CurrentFileName ) ||
                 ( ( !this.CurrentPersistenceInfo.NewFileCreated == false ) && !Path.GetExtension( this.CurrentFileName ).Equals( this.DefaultDocumentExtension ) ) ) )
            {
                SaveFileDialog SaveFileDialog = new SaveFileDialog();
                SaveFileDialog.Filter = this.SaveFileDialogFilter;

                if( !string.IsNullOrEmpty( this.CurrentFileName ) )
                {
                    // Proposes the current name with the default extension.
                    SaveFileDialog.FileName = Path.ChangeExtension( this.CurrentFileName, this.DefaultDocumentExtension );
                }

                bool? bResult = SaveFileDialog.ShowDialog();

                // A cancelled dialog leaves result false but still clears the flag and closes
                // cycle persistence below.
                if( bResult == true )
                {
                    if (!this.CurrentPersistenceInfo.NewFileCreated)
                    {
                        // For an existing document, the current name is compared
                        // case-insensitively with only the file-name part of the chosen path. A
                        // difference marks the file name for the transfer command.
                        if (!(this.CurrentFileName.Equals(Path.GetFileName(SaveFileDialog.FileName), StringComparison.InvariantCultureIgnoreCase)))
                        {
                            this.CurrentPersistenceFlags.Set_FileName_TransferDocumentCommand();
                        }
                    }

                    if( !this.ProgramFile.Data.Header.PartID.IsCustomerDefined )
                    {
                        // Only PartIDs that are not customer-defined are changed when the document
                        // is saved at a new place.
                        this.ChangePartIDOnBasementLocationChange();
                    }

                    result = this.SaveToFile( SaveFileDialog.FileName );
                }
            }
            else
            {
                result = this.SaveToFile( this.CurrentFileName );
            }

            //
            // clear force modified flag
            //
            this.CurrentPersistenceFlags.ClearForceModified( this.ApplicationContext().XtrasPath );

            //
            // Return to script mode
            //
            this.CloseCyclePersistence( this );

            return result;
        }

        public override void SaveCopy( string _FileName )
        {
            // Same channel handling as the stream overload; SaveScriptFile writes the script to
            // the given path.
            Dictionary<int, string> programChannels = this.ProgramChannelsListener.ActiveWorkingChannels();

            TISISEnvironment.Instance().ProgramScriptDB.SaveScriptFile( this.ProgramFile.Data.Header, this.ProgramFile, this.CurrentProgramViewModel.Program, _FileName );

            this.ProgramChannelsListener.ReActiveWorkingChannels( programChannels );
        }

        /// <summary>
        /// Assigns the name, sets the flag and opens cycle persistence; the caller is expected to
        /// close it. The file is written only when the view model is modified. An unmodified
        /// document returns true without writing.
        /// </summary>
        private bool SaveToFile( string _SaveAsFileName )
        {
            try
            {
                this.CurrentFileName = _SaveAsFileName;

                //
                // set force modified flag
                //
                this.CurrentPersistenceFlags.SetForceModified( this.ApplicationContext().XtrasPath );

                //
                // Save always as ISO
                //
                this.OpenCyclePersistence( this );

                // New files and customer-defined PartIDs are always written, even with no edits.
                if( this.CurrentPersistenceInfo.NewFileCreated ||  this.ProgramFile.Data.Header.PartID.IsCustomerDefined )
                {
                    this.CurrentProgramViewModel.IsModified = true;            
                }

                if( this.CurrentProgramViewModel.IsModified )
                {
                    // Cleared so the next SaveInternal no longer treats the document as new and
                    // prompts for a name.
                    this.CurrentPersistenceInfo.NewFileCreated = false;                    

                    this.ProgramFile.Data.Header.LastModified = DateTime.Now;

                    this.WriteFile();
                    // The watcher is set up after writing the file.
                    this.SetupFileWatcher();

                    // force overwrite the existing file
                    if( ( TISISEnvironment.Instance().Document_TransferFileAfterSave == TransferOptions.Overwrite ) ||
                        ( TISISEnvironment.Instance().Document_TransferFileAfterSave == TransferOptions.Ask ) ||
                        ( ( TISISEnvironment.Instance().Document_TransferFileAfterSave == TransferOptions.Create ) && ( this.CurrentPersistenceInfo.Revision != -1 ) ) )
                    {
                        // Same revision rule as in CreateFromTemplate.
                        this.CurrentRevision = 0;
                    }

                    return true;
                }
            }
            catch( Exception ex)
            {
                // The localized text is formatted with the exception message. Afterwards the error
                // is logged and false is returned.
                var result = MessageBox.Show( string.Format( Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.MsgFileCouldNotBeSavedmsg ), ex.Message ),
                                              Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.LtxtError ),
                                              MessageBoxButton.OK, MessageBoxImage.Error );

                EventLogger.RISEventLoggerFactory.Create().Log( EventSource.TISIS_MachineBackend,
                                                                ex,
                                                                System.Diagnostics.EventLogEntryType.Error );


                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows a dialog when the name is empty or its extension, after the dot is trimmed,
        /// differs from "nc". For example, "a.nc" gives "nc" and skips the dialog, while "a.txt"
        /// shows it. On the direct path SaveToFile receives CurrentFileName.
        /// </summary>
        public override bool SaveForCompare(string _FileName)
        {
            var result = false;

            // Set force modified flag - true definitive
            this.CurrentPersistenceFlags.SetForceModified( this.ApplicationContext().XtrasPath );

            // Stop all auto save timer
            MainWindow.KillAllAutoSaveTimers();

            if( string.IsNullOrEmpty( _FileName ) ||
                !Path.GetExtension( _FileName ).TrimStart( '.' ).Equals( DefaultDocumentExtension ) )
            {
                SaveFileDialog file_dailag = new SaveFileDialog();
                file_dailag.Filter = this.SaveFileDialogFilter;
                if( !string.IsNullOrEmpty( this.CurrentFileName ) )
                {
                    file_dailag.FileName = Path.ChangeExtension( this.CurrentFileName, DefaultDocumentExtension );
                }

                bool? bResult = file_dailag.ShowDialog();

                if( bResult == true )
                {
                    result = SaveToFile( file_dailag.FileName );
                }
            }
            else
            {
                result = SaveToFile( this.CurrentFileName );
            }

            //
            // Return to script mode
            //
            CloseCyclePersistence( this );

            return result;
        }

        public override string SaveFileDialogFilter
        {
            get
            {
                return SAVE_FILE_DIALOG_FILTER;
            }
        }

        public static string SAVE_FILE_DIALOG_FILTER
        { 
            get
            {
                // The two localized parts are joined with '|', the separator SaveFileDialog uses
                // between filter entries.
                return Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.SaveFileDialogFilterProgram ) +
                       @"|" +
                       Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.MsgFilterAllFormats );
            }
        }

        protected override PartFile FileInternal
        {
            get
            {
                return this.m_File;
            }
            set
            {
                this.m_File = value;
            }
        }

        /// <summary>
        /// This auto-property has its own storage, separate from m_FileNameInternal.
        /// </summary>
        protected override string FileNameInternal { get; set; }

        /// <summary>
        /// Refuses while the force-modified flag is set. Only a default template goes on to the
        /// session transfer window, and only if its file is no larger than
        /// MaxSessionParameterFileSize. Any other file gets no dialog.
        /// </summary>
        public override void ShowTransferDialog()
        {
            if( this.IsModified )
            {
                MessageBoxResult result = 
                     MessageBox.Show(
                        Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.MsgFileWasModifiedPleaseSaveItPriorTransferingIt), "",
                        MessageBoxButton.OK, MessageBoxImage.Information );
                return;
            }

            if( TISISEnvironment.Instance().TemplateDB.IsDefaultTemplate( this.CurrentFileName ) )
            {
                // The size check reads the file on disk, so CurrentFileName must exist there or
                // FileInfo.Length throws.
                if( new FileInfo( this.CurrentFileName ).Length > TISISEnvironment.Instance().MaxSessionParameterFileSize )
                {
                    MessageBoxResult result =
                            MessageBox.Show(
                            Obnotec.TISIS.Localization.Localizer.GetLocalizedString( LocalizationKeys.MsgFileTooBigToSendSaveAsRealFile),"",
                            MessageBoxButton.OK, MessageBoxImage.Information );
                    return;
                }

                Controls.Transfer.TransferProgramWindow TransferWindow =
                    new Controls.Transfer.TransferProgramWindow( this.MainWindow, this );

                // Marks the transfer as a session transfer before the window is shown modally over
                // the main window.
                TransferWindow.IsSessionTransfer = true;

                TransferWindow.Owner = TISISEnvironment.Instance().ApplicationContext.MainWindowHandle;
                var transferResult = TransferWindow.ShowDialog();
                
            }
        }

        /// <summary>
        /// Like the other SaveCopy overloads, but the program number in the generated script is
        /// replaced before writing.
        /// </summary>
        public override void SaveCopy(string _FileName, int _NewProgramNumber)
        {
            Dictionary<int, string> programChannels = this.ProgramChannelsListener.ActiveWorkingChannels();

            string scriptfile = TISISEnvironment.Instance().ProgramScriptDB.GetScriptFile(
                this.ProgramFile.Data.Header, this.ProgramFile, this.CurrentProgramViewModel.Program);

            scriptfile = ProgramDocumentBase.ReplaceProgramNumber( scriptfile, _NewProgramNumber );

            // WriteAllText creates the file or overwrites an existing one, encoding the text as
            // UTF-8 without a byte order mark.
            System.IO.File.WriteAllText(_FileName, scriptfile);

            this.ProgramChannelsListener.ReActiveWorkingChannels(programChannels);
        }
        #endregion
    }
}
