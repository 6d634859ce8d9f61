/*
 * Holds one sub-program being edited: its ISO code text, number, channel and comment, plus the raw
 * text it was loaded from. Changes to IsoCode and Comment are recorded as undoable commands on the
 * current command manager, and that manager's state is what IsModified reports. Open,
 * OpenWithContent and CreateFromTemplate fill the document and then install a fresh command
 * manager. Save and SaveAs write through Document.SaveToFile while the file watcher is paused, and
 * Save can then copy the result over sibling files with the same number. Reactions to external
 * edits or deletion, the transfer dialog and printing with numbered lines complete the class.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.SubProgram;
using Obnotec.TISIS.Controls.SubProgramManagement;
using Obnotec.TISIS.Controls.Transfer;
using Obnotec.TISIS.Printing;
using Obnotec.TISIS.Views.DocumentView.SubProgramEditor;

namespace Obnotec.TISIS.Document
{
    public partial class SubProgramEditorDocument : DocumentBase, ITrackable, INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until Open, OpenWithContent, CreateFromTemplate, the CommandManager setter or
        /// InitializeTrackable assigns it; while it is null, OnPropertyChanged records no undo
        /// command.
        /// </summary>
        protected Obnotec.TISIS.CommandManager.CommandManager m_CommandManager;
        private string m_IsoCode;
        private int m_PartNumber;
        private int m_Channel;
        private string m_Comment;
        /// <summary>
        /// When true, a successful Save offers to copy the saved file over other files in the same
        /// folder that carry the same sub-program number.
        /// </summary>
        private bool m_ApplyChangeToAll;
        /// <summary>
        /// Raw text as read from disk, passed in, or built from a template; ShowTransferDialog
        /// measures its byte length rather than that of IsoCode.
        /// </summary>
        private string m_OriginalText;
        /// <summary>
        /// Save-dialog filter of the form "label (*ext)|*ext"; it is built in the static
        /// constructor because it needs a resource lookup.
        /// </summary>
        public static readonly string EXTENSION_FILTER_MACRO;
        private string m_FileName;

        /// <summary>
        /// IsoCode is assigned here while no command manager exists, so these starting values are
        /// never recorded as undoable changes.
        /// </summary>
        public SubProgramEditorDocument()
        {
            OriginalText = string.Empty;
            IsoCode = string.Empty;
            MachineType = DNCLib.EnumMachineType.Milling;
            ApplyChangeToAll = false;
        }

        static SubProgramEditorDocument()
        {
            // The label comes from the resource manager in the current resource culture, and the
            // extension comes from Constants.PART_EXTENSION.
            EXTENSION_FILTER_MACRO = Program.ResMan.GetString("SUBPROGRAMS_MANAGER_GRID_COLUMN_PATH", Program.ResourcesCulture) + " (*" + Constants.PART_EXTENSION + ")|*" + Constants.PART_EXTENSION;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the ISO code.
        /// </summary>
        /// <value>The ISO code.</value>
        public string IsoCode
        {
            get
            {
                return m_IsoCode;
            }
            set
            {
                // The old value is captured before it is overwritten so that the change can be
                // tracked with both values; assigning an equal value still raises the notification
                // but records no command.
                string oldIsoCode = m_IsoCode;
                m_IsoCode = value;
                OnPropertyChanged(nameof(IsoCode), oldIsoCode, value);
            }
        }

        /// <summary>
        /// Gets or sets the part number.
        /// </summary>
        /// <value>The part number.</value>
        public int Number
        {
            get
            {
                return m_PartNumber;
            }
            set
            {
                // Plain field write with no notification or tracking; Save compares parsed file
                // numbers against this value to find sibling files.
                m_PartNumber = value;
            }
        }

        public int Channel
        {
            get
            {
                return m_Channel;
            }
            set
            {
                // Plain field write; changing the channel neither notifies nor marks the document
                // modified.
                m_Channel = value;
            }
        }

        /// <summary>
        /// Gets or sets the part comment.
        /// </summary>
        /// <value>The part comment.</value>
        public string Comment
        {
            get
            {
                return m_Comment;
            }
            set
            {
                // Same pattern as IsoCode: capture the old value, store the new one, then notify
                // and possibly track.
                string oldComment = m_Comment;
                m_Comment = value;
                OnPropertyChanged(nameof(Comment), oldComment, value);
            }
        }

        public bool ApplyChangeToAll
        {
            get
            {
                return m_ApplyChangeToAll;
            }
            set
            {
                // Notifies through PerformPropertyChangeWithoutCommand, so toggling this option
                // never adds to the undo history or affects IsModified.
                m_ApplyChangeToAll = value;
                PerformPropertyChangeWithoutCommand();
            }
        }

        public string OriginalText
        {
            get
            {
                return m_OriginalText;
            }
            set
            {
                // No notification: this text is only a source snapshot and is not bound for
                // editing.
                m_OriginalText = value;
            }
        }

        private SubProgramEditorDocumentView GetDocumentView()
        {
            // Returns the first open editor view whose Document is this instance, or null if none
            // is open.
            IEnumerable<SubProgramEditorDocumentView> documentViews = from x in Program.MainViewModel.DocumentView.Files.OfType<SubProgramEditorDocumentView>()
                                                                      where x.Document == this
                                                                      select x;
            return documentViews.FirstOrDefault();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Runs when the watched file changes on disk. If no view shows this document, nothing
        /// beyond the base handling happens. Otherwise the view is activated and the user is asked
        /// about the external change, with a reload question added when there are unsaved edits.
        /// Yes queues this document in PartManager.SubProgramsToRemove and reopens the same path
        /// through the document view.
        /// </summary>
        protected override void OnFileChange()
        {
            base.OnFileChange();
            SubProgramEditorDocumentView documentView = (from x in Program.MainViewModel.DocumentView.Files.OfType<SubProgramEditorDocumentView>()
                                                         where x.Document == this
                                                         select x).FirstOrDefault();
            if (documentView != null)
            {
                Program.MainViewModel.DocumentView.ActivateFile(documentView);
                string fileText;
                // Only the message text differs here; the Yes/No handling below is the same in
                // both cases.
                if (CommandManager.IsModified)
                {
                    fileText = Path.GetFileName(base.FileName) + Constants.CRLF + Program.ResMan.GetString("COMMAND_BUFFER_HAS_BEEN_MODIFY_EXTERNALLY_SUITE", Program.ResourcesCulture) + Constants.CRLF + Program.ResMan.GetString("RELOAD_IT", Program.ResourcesCulture);
                }
                else
                {
                    fileText = Path.GetFileName(base.FileName) + Constants.CRLF + Program.ResMan.GetString("COMMAND_BUFFER_HAS_BEEN_MODIFY_EXTERNALLY_SUITE", Program.ResourcesCulture);
                }
                if (Program.MessageForm.Show(Application.Current.MainWindow, fileText, "", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                {
                    PartManager.SubProgramsToRemove.Add(this);
                    Program.MainViewModel.DocumentView.Open(base.FileName, false, true, true, false);
                }
            }
        }

        /// <summary>
        /// Runs when the watched file is deleted. If the user does not answer Yes, the document is
        /// queued for removal and the handler returns. On Yes it stays open with an empty FileName,
        /// so the next Save goes through SaveAs.
        /// </summary>
        protected override void OnFileDeleted()
        {
            base.OnFileDeleted();
            SubProgramEditorDocumentView documentView = (from x in Program.MainViewModel.DocumentView.Files.OfType<SubProgramEditorDocumentView>()
                                                         where x.Document == this
                                                         select x).FirstOrDefault();
            if (documentView != null)
            {
                Program.MainViewModel.DocumentView.ActivateFile(documentView);
                string fileText = Path.GetFileName(base.FileName) + Constants.CRLF + Program.ResMan.GetString("COMMAND_BUFFER_HAS_BEEN_OPENED_EXTERNALLY_SUITE", Program.ResourcesCulture);
                if (Program.MessageForm.Show(Application.Current.MainWindow, fileText, "", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    PartManager.SubProgramsToRemove.Add(this);
                    return;
                }
                FileName = "";
            }
        }

        public override void ForceModified()
        {
            // An empty command makes the manager report modified without changing any content, so
            // the close or save prompts treat the document as dirty.
            CommandManager.Track(new EmptyCommand());
        }

        public override bool IsModified
        {
            get
            {
                return CommandManager.IsModified;
            }
        }

        public override bool Save()
        {
            // The watcher is paused so the document's own write is not reported back through
            // OnFileChange; each path below resumes it before continuing or returning.
            SuspendFileWatcher();
            if (!string.IsNullOrEmpty(base.FileName))
            {
                Document.SaveToFile(this, base.FileName, FileEncoding, base.BackupMaxNumber, UseBackupDirectory);
                CommandManager.SetUnModified();
            }
            else if (!SaveAs())
            {
                ResumeFileWatcher();
                return false;
            }
            ResumeFileWatcher();
            if (ApplyChangeToAll)
            {
                ObservableCollection<SubProgram> subProgramsToCopy = new ObservableCollection<SubProgram>();
                // Only the top level of the saved file's folder is scanned, and only files
                // matching *.pgm.
                string[] files = Directory.GetFiles(Path.GetDirectoryName(base.FileName), "*.pgm", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < files.Length; i += 1)
                {
                    string fileName = files[i];
                    int number;
                    string machineNumber;
                    int channel;
                    string comment;

                    // The path is upper-cased before parsing, and only files whose parsed number
                    // equals Number are candidates; any file that fails to parse is ignored.
                    if (Document.ParseSubProgramPath(fileName.ToUpper(), out number, out machineNumber, out channel, out comment) && number == Number)
                    {
                        // This is an ordinal, case-sensitive comparison of the saved path with the
                        // listed path, so the just-saved file is left out when the two strings
                        // match exactly.
                        if (!string.Equals(base.FileName, fileName))
                        {
                            subProgramsToCopy.Add(new SubProgram
                            {
                                FileName = fileName,
                                Number = number,
                                MachineNumber = machineNumber,
                                Path = channel,
                                Comment = comment
                            });
                        }
                    }
                }
                // The dialog appears only when at least one other matching file was found.
                if (subProgramsToCopy.Count > 0)
                {
                    ApplyChangeToSubPrograms window = new ApplyChangeToSubPrograms(subProgramsToCopy);
                    var dialogResult = window.ShowDialog();
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        // Only entries the user left checked are processed; each is overwritten in
                        // full with a copy of the file just saved.
                        var select = window.SubProgramsCheck.Where(all => all.IsChecked);
                        using (var element = select.GetEnumerator())
                        {
                            while (element.MoveNext())
                            {
                                SubProgramCheck ss = element.Current;
                                File.Copy(base.FileName, ss.SubProgram.FileName, true);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the user confirms the dialog. The file is written to the chosen
        /// path before FileName is switched to it, and the modified state is then cleared. If the
        /// user cancels, FileName and the modified state stay as they were.
        /// </summary>
        public override bool SaveAs()
        {
            bool firstSave = false;
            SuspendFileWatcher();
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = EXTENSION_FILTER_MACRO;
            if (!string.IsNullOrEmpty(base.FileName))
            {
                // The dialog is pre-filled with just the current file name, without its folder.
                dlg.FileName = Path.GetFileName(base.FileName);
            }
            bool? result = dlg.ShowDialog();
            if (result.HasValue && result.Value)
            {
                Document.SaveToFile(this, dlg.FileName, FileEncoding, base.BackupMaxNumber, UseBackupDirectory);
                FileName = dlg.FileName;
                firstSave = true;
                CommandManager.SetUnModified();
            }
            ResumeFileWatcher();
            return firstSave;
        }

        public override void SaveCopy(Stream _Stream)
        {
            // Writes IsoCode in Program.DefaultEncoding to the given stream; FileName, the
            // modified state and the stream's lifetime are not touched here.
            byte[] bytes = Program.DefaultEncoding.GetBytes(IsoCode);
            _Stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Starts an unsaved document from a template. FileName is cleared so the first Save goes
        /// through SaveAs, and the text is the template between a "Begin " line and an "END" line,
        /// each ending in Environment.NewLine. The new command manager is installed only after
        /// IsoCode is set, so the document starts out unmodified.
        /// </summary>
        public bool CreateFromTemplate(PartTemplate _Template)
        {
            FileName = "";
            OriginalText = "Begin " + Environment.NewLine + _Template.Text + Environment.NewLine + "END" + Environment.NewLine;
            IsoCode = OriginalText;
            CommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
            return true;
        }

        /// <summary>
        /// FileName is set before reading, so it stays set even if Document.OpenFile rejects the
        /// text and false is returned. The command manager is created only after parsing succeeds,
        /// so the loaded values start with an empty, unmodified history. The path is added to the
        /// recent-files list only when asked and a main view model exists.
        /// </summary>
        public override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening = false)
        {
            FileName = _FileName;
            OriginalText = Document.ReadFile(_FileName);
            if (!Document.OpenFile(OriginalText, this))
            {
                return false;
            }
            CommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
            if (_AddToMRU)
            {
                MainViewModel mainViewModel = Program.MainViewModel;
                if (mainViewModel != null)
                {
                    mainViewModel.DocumentView.AddToMRU(_FileName);
                }
            }
            return true;
        }

        /// <summary>
        /// Nothing happens unless Document.SaveFile succeeds. Text whose Encoding.Default byte
        /// count is above 64000 only shows a warning: 70,000 bytes gets the message, while 64,000
        /// opens the modal transfer window owned by the main window.
        /// </summary>
        public void ShowTransferDialog()
        {
            if (Document.SaveFile(this))
            {
                if (Encoding.Default.GetBytes(OriginalText).Length > 64000)
                {
                    MessageBoxResult result = Program.MessageForm.Show(Application.Current.MainWindow, Program.ResMan.GetString("CONTROL_HANDBOOK_TISIS_FORMAT", Program.ResourcesCulture), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    TransferProgramWindow transferWin = new TransferProgramWindow(Program.MainViewModel, this)
                    {
                        Owner = Application.Current.MainWindow
                    };
                    transferWin.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same as Open, except the content is supplied by the caller instead of read from
        /// _FileName and nothing is added to the recent-files list.
        /// </summary>
        public override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            FileName = _FileName;
            OriginalText = _Content;
            if (!Document.OpenFile(OriginalText, this))
            {
                return false;
            }
            CommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
            return true;
        }

        /// <summary>
        /// Builds a centered paragraph in which each line of IsoCode is prefixed with a line number
        /// of at least four digits. For example, "A" + CRLF + "B" gives "0001 A" and "0002 B". A
        /// final line with no terminator still gets its number, while text that ends in CRLF adds
        /// no empty line. Empty IsoCode yields an empty paragraph.
        /// </summary>
        private Paragraph PrintTitle()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.TextAlignment = TextAlignment.Center;
            paragraph.Margin = new System.Windows.Thickness(0.0, 0.0, 0.0, 0.0);
            // Every literal occurrence of "COMMAND_BUFFER_EDITOR_TITLE" is removed from the
            // printed copy only; IsoCode itself is unchanged.
            string programText = IsoCode.Replace("COMMAND_BUFFER_EDITOR_TITLE", "");
            int lineStart = 0;
            int lineEnd = programText.IndexOf(Constants.CRLF, lineStart);
            int lineNumber = 1;
            while (lineEnd >= 0)
            {
                string cdata = programText.Substring(lineStart, lineEnd - lineStart);
                string outString = string.Format("{0:0000} {1}", lineNumber, cdata);
                paragraph.Inlines.Add(outString);
                lineNumber += 1;
                lineStart = lineEnd + Constants.CRLF.Length;
                // The next search starts just past the terminator that was consumed, and lineStart
                // is moved to the same position.
                lineEnd = programText.IndexOf(Constants.CRLF, lineEnd + Constants.CRLF.Length);
            }
            if (lineStart < programText.Length)
            {
                paragraph.Inlines.Add(string.Format("{0:0000} {1}", lineNumber, programText.Substring(lineStart)));
            }
            return paragraph;
        }

        /// <summary>
        /// Print the current program.
        /// </summary>
        public void ShowPrintDialog()
        {
            // Page geometry comes from a new PrinterSettings, meaning the default printer's
            // default page settings. Its printable area, in hundredths of an inch, is scaled by
            // 0.96 to WPF units: 850 becomes 816. In landscape, width and height are swapped.
            // There is no header and the footer is 25 units tall. The file name is used as the
            // print job description.
            PrintDialog printDialog = new PrintDialog();
            bool? result = printDialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                PrinterSettings settings = new PrinterSettings();
                CustomPaginator.Definition definition = new CustomPaginator.Definition();
                if (!settings.DefaultPageSettings.Landscape)
                {
                    definition.PageSize = new Size(settings.DefaultPageSettings.PrintableArea.Width * 0.96, settings.DefaultPageSettings.PrintableArea.Height * 0.96);
                }
                else
                {
                    definition.PageSize = new Size(settings.DefaultPageSettings.PrintableArea.Height * 0.96, settings.DefaultPageSettings.PrintableArea.Width * 0.96);
                }
                Margins margins = settings.DefaultPageSettings.Margins;
                // Printer margins, in hundredths of an inch, are converted to 1/96 inch units.
                definition.PageBorders = new System.Windows.Thickness(margins.Left * 0.96, margins.Top * 0.96, margins.Right * 0.96, margins.Bottom * 0.96);
                definition.HeaderHeight = 0.0;
                definition.FooterHeight = 25.0;
                definition.Footer = new CustomPaginator.DrawHeaderFooter(PrintFooter);
                System.Windows.Documents.FlowDocument flowDocument = new System.Windows.Documents.FlowDocument();
                flowDocument.FontFamily = new System.Windows.Media.FontFamily("Consolas");
                // A fixed 900-unit width in Consolas sets where lines wrap inside the flow
                // document before the custom paginator splits it into pages.
                flowDocument.PageWidth = 900.0;
                flowDocument.Blocks.Add(PrintTitle());
                CustomPaginator documentPaginator = new CustomPaginator(flowDocument, definition);
                printDialog.PrintDocument(documentPaginator, base.FileName);
            }
        }

        /// <summary>
        /// Draws a thin rule 20 units above the footer area, then the page counter and the file
        /// name on the same baseline. The counter reads like "&lt;page label&gt; 3 &lt;of label&gt;
        /// 7". Because its flow direction is RightToLeft, it is drawn leftward from the footer's
        /// right edge, while the file name starts at the left edge.
        /// </summary>
        private void PrintFooter(DrawingContext _DrawingContext, Rect _Rect, int _PageFrom, int _PageTo)
        {
            string format = "{0} {1} {2} {3}";
            object[] args = new object[4];
            args[0] = Program.ResMan.GetString("EDITOR_PAGE_NO", Program.ResourcesCulture);
            args[1] = _PageFrom;
            args[2] = Program.ResMan.GetString("EDITOR_PAGE_OF", Program.ResourcesCulture);
            args[3] = _PageTo;
            FormattedText pageCounterText = new FormattedText(string.Format(format, args), Program.ResourcesCulture, FlowDirection.RightToLeft, new Typeface(new System.Windows.Media.FontFamily("Consolas"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), 9.0, new SolidColorBrush(Colors.Black));
            _DrawingContext.DrawLine(new Pen(new SolidColorBrush(Colors.Black), 0.5), new System.Windows.Point(_Rect.Left, _Rect.Top - 20.0), new System.Windows.Point(_Rect.Right, _Rect.Top - 20.0));
            _DrawingContext.DrawText(pageCounterText, new System.Windows.Point(_Rect.Right, _Rect.Top));
            FormattedText fileNameText = new FormattedText(string.Format("{0}", base.FileName), Program.ResourcesCulture, FlowDirection.LeftToRight, new Typeface(new System.Windows.Media.FontFamily("Consolas"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), 9.0, new SolidColorBrush(Colors.Black));
            _DrawingContext.DrawText(fileNameText, new System.Windows.Point(_Rect.Left, _Rect.Top));
        }

        /// <summary>
        /// Always raises the plain change notification. A PropertyChangeCommand holding the old and
        /// new values is recorded only when a command manager is present and the values differ by
        /// object.Equals, so undo can restore the previous value.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
        {
            OnPropertyChanged(_PropertyName);
            if (m_CommandManager != null && !object.Equals(_OldValue, _NewValue))
            {
                m_CommandManager.Track(new PropertyChangeCommand(this, _PropertyName, _OldValue, _NewValue));
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, for example "ApplyChangeToAll",
        /// so callers pass no argument.
        /// </summary>
        protected virtual void PerformPropertyChangeWithoutCommand([CallerMemberName] string _PropertyName = null)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>
        /// Initializes the track.
        /// </summary>
        /// <param name="_CommandManager">The command manager.</param>
        public void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            // Has the same effect as the CommandManager setter and is the ITrackable way to attach
            // the manager that later changes are recorded in.
            m_CommandManager = _CommandManager;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the command manager.
        /// </summary>
        /// <value>The command manager.</value>
        public Obnotec.TISIS.CommandManager.CommandManager CommandManager
        {
            get
            {
                return m_CommandManager;
            }
            set
            {
                // Replacing the manager discards the previous undo history and modified state,
                // because IsModified and ForceModified read from whichever manager is current.
                m_CommandManager = value;
            }
        }

        protected override string FileNameInternal
        {
            get
            {
                // Backing store for the file name that base FileName exposes; the document code
                // assigns it through FileName rather than directly.
                return m_FileName;
            }
            set
            {
                m_FileName = value;
            }
        }
        #endregion
    }
}
