/*
 * Holds an NC program as one text string that is read from and written to disk as ASCII, with
 * IsoCode set from GetFirstISOCodeFromContent each time content is loaded. Save writes to the
 * current file and falls back to SaveAs when that file is missing, and SaveCopy writes the same
 * bytes to a caller's stream. IsoCode changes go through OnPropertyChanged, which records a
 * PropertyCommand on the command manager once InitializeTrackable has set it, and IsModified reads
 * that manager. When the file changes or is deleted on disk, the open view is closed and the user
 * decides what happens next. Printing builds a line-numbered paragraph and paginates it with a
 * page-count footer.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using TISIS.Common;
using TISIS.TSPKLib;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Machine.Data;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Printing;
using Obnotec.DNCLib.Printing.Data;
using Obnotec.DNCLib.Service.Data;
using Obnotec.DNCLib.Tool.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.CommandManager.CommandPromise;
using Obnotec.TISIS.Commands;
using Obnotec.TISIS.Controls.Transfer;
using Obnotec.TISIS.Document.TemplateProgramming;
using Obnotec.TISIS.GenericDialog;
using Obnotec.TISIS.GenericDialog.GenericDialogs;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;
using Obnotec.TISIS.Mail;
using Obnotec.TISIS.Printing;
using Obnotec.TISIS.TextEditorBehavior;
using Obnotec.TISIS.Views.DocumentView.RawISOEditor;

namespace Obnotec.TISIS.Document
{
    public partial class RawISOEditorDocument : DocumentBase, ITrackable, INotifyPropertyChanged
    {
        /// <summary>
        /// Changes made through IsoCode's setter are raised as notifications and, when a command
        /// manager is set, recorded as commands.
        /// </summary>
        private string m_IsoCode;
        /// <summary>
        /// Unlike IsoCode, writes to OriginalText raise no notification and record no command.
        /// </summary>
        private string m_OriginalText;

        /// <summary>
        /// InitializeTrackable cannot have run yet, so the manager is null and setting IsoCode here
        /// records no command.
        /// </summary>
        public RawISOEditorDocument()
            :
            base()
        {

            Content = string.Empty;
            IsoCode = string.Empty;
        }

        public string IsoCode
        {
            get { return m_IsoCode; }
            set
            {
                // The old value is kept so the command can restore it; the notification is raised
                // even when the value is unchanged.
                var oldIsoCode = m_IsoCode;
                m_IsoCode = value;

                OnPropertyChanged(Properties.Resources.Document_IsoCode, oldIsoCode, value);
            }
        }

        public string OriginalText
        {
            get { return m_OriginalText; }
            set
            {
                m_OriginalText = value;
            }
        }

        /// <summary>
        /// Returns the first open view bound to this instance, or null when none is open.
        /// </summary>
        private RawISOEditorDocumentView _GetView()
        {
            return ParentApplication.DocumentViews.OfType<RawISOEditorDocumentView>().FirstOrDefault(_Document => _Document.Document == this);
        }

        /// <summary>
        /// Only acts while a view of this document is open. The view is closed before the question
        /// is asked, so on No it stays closed; on Yes the file is opened again through
        /// ParentApplication.OpenDocument.
        /// </summary>
        protected override void OnFileChange()
        {
            base.OnFileChange();

            RawISOEditorDocumentView documentView = ParentApplication.DocumentViews.OfType<RawISOEditorDocumentView>().FirstOrDefault(_DocumentView => _DocumentView.Document == this);
            if (documentView != null)
            {
                ParentApplication.CloseViewDialog(documentView);

                string message = TranslationProvider.Translate("DocumentHasBeenChangedAsk").ToString(
                        FileName,
                        Environment.NewLine
                    );

                if (RawMessageBox.Show(MainViewModel.GetInstance().MainWindow, message, "", MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ParentApplication.SetDocumentErrorChecked(this);
                    DocumentBase documentBase = ParentApplication.OpenDocument(FileName, MachineType, false);
                }
            }
        }

        /// <summary>
        /// On No the document is flagged with SetDocumentErrorChecked and keeps its file name.
        /// </summary>
        protected override void OnFileDeleted()
        {
            base.OnFileDeleted();

            RawISOEditorDocumentView documentView = ParentApplication.DocumentViews.OfType<RawISOEditorDocumentView>().FirstOrDefault(_DocumentView => _DocumentView.Document == this);
            if (documentView != null)
            {
                ParentApplication.CloseViewDialog(documentView);

                string message = TranslationProvider.Translate("DocumentHasBeenDeletedAsk").ToString(
                        FileName
                    );

                if (RawMessageBox.Show(MainViewModel.GetInstance().MainWindow, message, "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    ParentApplication.SetDocumentErrorChecked(this);
                    return;
                }

                // With the name cleared, File.Exists fails in Save, so the next save goes through
                // SaveAs.
                FileName = "";
            }
        }

        /// <summary>
        /// A new Guid differs from every earlier value, so each call gives the manager a distinct
        /// change.
        /// </summary>
        public override void ForceModified()
        {
            m_CommandManager.NotifyPropertyChanged(System.Guid.NewGuid());
        }

        public override bool IsModified
        {
            // Needs m_CommandManager to be set first; modified state lives only in the manager.
            get { return m_CommandManager.IsModified; }
        }

        public override bool Save()
        {
            // Save and SaveAs each wrap their work in ReinitializeDocumentData and
            // FinalizeSaveData, so the SaveAs fallback nests one pair inside the other.
            base.ReinitializeDocumentData();

            bool saved = true;

            if (File.Exists(FileName))
            {
                // Encoding.ASCII writes any character above 127 as '?', so such characters do not
                // survive a save.
                File.WriteAllText(FileName, Content, System.Text.Encoding.ASCII);

                MarkAsSaved();
            }
            else
            {
                // A file that is missing on disk, such as a new document or one deleted
                // externally, goes through the save dialog. This method returns false if the user
                // cancels that dialog.
                saved = SaveAs();
            }

            base.FinalizeSaveData();

            return saved;
        }

        /// <summary>
        /// Returns false and leaves FileName unchanged and the document not marked saved when the
        /// user cancels.
        /// </summary>
        public override bool SaveAs()
        {
            bool result = false;

            base.ReinitializeDocumentData();

            var saveFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                Filter = SaveFileDialogFilter
            };

            // An unsaved document has no name, so the dialog opens in its default folder.
            if (!string.IsNullOrEmpty(FileName))
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(FileName);

            var dialogResult = saveFileDialog.ShowDialog();

            if (dialogResult == true)
            {
                // The file is written before FileName is updated, so if the write throws, the
                // document keeps its old name.
                File.WriteAllText(saveFileDialog.FileName, Content, System.Text.Encoding.ASCII);

                FileName = saveFileDialog.FileName;

                result = true;

                MarkAsSaved();
            }

            base.FinalizeSaveData();

            return result;
        }

        /// <summary>
        /// Writes the same ASCII bytes that Save would, but leaves the stream open and does not
        /// change FileName or the saved state.
        /// </summary>
        public override void SaveCopy(Stream _Stream)
        {
            var bytes = System.Text.Encoding.ASCII.GetBytes(Content);

            _Stream.Write(bytes, 0, bytes.Length);
        }

        public static string SaveFileDialogFilter
        {
            // The localized description has the extension for the current save option formatted
            // into it.
            get { return string.Format(Obnotec.TISIS.Language.Properties.Resources.All_ISOFILEDESC, TrackableDocumentSaveOption.SaveCurrentValue.GetMachineTypeFileExtension()); }
        }

        public bool CreateFromTemplate(PartTemplate _Template)
        {
            // An empty name makes the first Save go through SaveAs.
            FileName = string.Empty;

            Content = TranslationProvider.Translate(Obnotec.TISIS.Language.Properties.Resources.NewFile, _Template, Obnotec.TISIS.Language.Properties.Resources.NewFile_Sufix);

            IsoCode = GetFirstISOCodeFromContent(Content);

            ChokInit = DateTime.Now;

            return true;
        }

        /// <summary>
        /// Errors from reading the file propagate to the caller. The file is added to the recent
        /// list only when _AddToMRU is true and ParentApplication is not null.
        /// </summary>
        public override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening = false)
        {
            FileName = _FileName;

            Content = File.ReadAllText(_FileName, System.Text.Encoding.ASCII);

            IsoCode = GetFirstISOCodeFromContent(Content);

            ChokInit = DateTime.Now;

            if (_AddToMRU)
            {
                var mainViewModel = ParentApplication;

                if (mainViewModel != null)
                    mainViewModel.MostRecentFiles.Add(_FileName);
            }

            return true;
        }

        /// <summary>
        /// Does nothing for a document not yet on disk. Files larger than
        /// ProgramConfiguration.ToleranceSizeFiles only get an information message and no transfer
        /// window.
        /// </summary>
        public void ShowTransferDialog()
        {
            if (System.IO.File.Exists(this.FileName))
            {
                if (FileSystem.FileSize(this.FileName) > ProgramConfiguration.ToleranceSizeFiles)
                {
                    var result = RawMessageBox.Show(Properties.Resources.Document_BigFile, "", MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    return;
                }

                TransferProgramWindow _TransferProgramWindow = new TransferProgramWindow(ParentApplication, this);

                _TransferProgramWindow.Owner = MainViewModel.GetInstance().MainWindow;
                var dialogResult = _TransferProgramWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Works like Open, but takes the text from the caller instead of reading the file, and
        /// touches no recent-file list.
        /// </summary>
        public override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            FileName = _FileName;

            Content = _Content;

            IsoCode = GetFirstISOCodeFromContent(Content);

            ChokInit = DateTime.Now;

            return true;
        }

        public override void CompareFile()
        {
        }

        /// <summary>
        /// Text matching the All_NewLine resource is removed first, and the rest is split on
        /// Environment.NewLine. For example, "G0\r\nG1" yields "1\tG0" and "2\tG1".
        /// </summary>
        private Paragraph _GetFileContentParagraph()
        {
            var paragraph = new Paragraph();
            paragraph.TextAlignment = TextAlignment.Left;
            paragraph.Margin = new Thickness(0, 0, 0, 0);

            var fileContent = Content.Replace(Obnotec.TISIS.Localization.Properties.Resources.All_NewLine, "");

            int lastIndex = 0;
            int nextIndex = fileContent.IndexOf(System.Environment.NewLine, 0);
            int lineNumber = 1;
            while (nextIndex >= 0)
            {
                // Empty lines still produce an entry, so numbering matches the file's line count.
                var lineText = fileContent.Substring(lastIndex, nextIndex - lastIndex);

                var line = string.Format("{0}\t{1}", lineNumber, lineText);

                paragraph.Inlines.Add(line);

                lineNumber++;

                // Moves past the separator so the next line starts at its first character.
                lastIndex = nextIndex + System.Environment.NewLine.Length;

                nextIndex = fileContent.IndexOf(System.Environment.NewLine, nextIndex + System.Environment.NewLine.Length);
            }

            if (lastIndex < fileContent.Length)
                paragraph.Inlines.Add(string.Format("{0}\t{1}", lineNumber, fileContent.Substring(lastIndex)));

            return paragraph;
        }

        public void ShowPrintDialog()
        {
            PrintDialog printDialog = new PrintDialog();
            var dialogResult = printDialog.ShowDialog();

            if (dialogResult == true)
            {
                var printerSettings = ProgramConfiguration.GetDefaultPrinter();

                var customPaginator = new CustomPaginator.Definition();

                // The page size is taken from the printer settings' default page, not from the
                // dialog the user just confirmed. In landscape, width and height are swapped so
                // the paginator lays out the rotated page. Sizes and margins, in hundredths of an
                // inch, are converted to 1/96 inch units.
                if (!printerSettings.DefaultPageSettings.Landscape)
                {
                    // PaperSize is in hundredths of an inch. For example, a width of 827 gives 827
                    // × 0.96 = 793.92 units.
                    customPaginator.PageSize = new Size(printerSettings.DefaultPageSettings.PaperSize.Width * 0.96, printerSettings.DefaultPageSettings.PaperSize.Height * 0.96);
                }
                else
                {
                    customPaginator.PageSize = new Size(printerSettings.DefaultPageSettings.PaperSize.Height * 0.96, printerSettings.DefaultPageSettings.PaperSize.Width * 0.96);
                }

                var margins = printerSettings.DefaultPageSettings.Margins;
                customPaginator.PageMargins = new Thickness(margins.Left * 0.96, margins.Top * 0.96, margins.Right * 0.96, margins.Bottom * 0.96);

                // One column, and a ColumnWidth of 1000 further down, keep each program line in a
                // single column.
                customPaginator.ColumnCount = 1;
                customPaginator.ColumnGap = 100;
                customPaginator.Footer = HeaderFooterDefaultFunction;

                FlowDocument myFlowDocument = new FlowDocument();
                myFlowDocument.FontFamily = new FontFamily(Obnotec.TISIS.Localization.Properties.Resources.All_FontFamilyCourier);
                myFlowDocument.ColumnWidth = 1000;
                myFlowDocument.Blocks.Add(_GetFileContentParagraph());
                var paginator = new CustomPaginator(myFlowDocument, customPaginator);

                // FileName is passed as the print job's description.
                printDialog.PrintDocument(paginator, FileName);
            }
        }

        /// <summary>
        /// The page count, such as "3/10", is drawn right-aligned 2 units inside the footer's right
        /// edge and just above its top. A gray rule sits 2 units above the top, and the file path
        /// is drawn on the left at the same height as the count.
        /// </summary>
        private void HeaderFooterDefaultFunction(DrawingContext _DrawingContext, Rect _FooterRect, int _Page, int _TotalPages)
        {
            var formattedString = new FormattedText(string.Format("{0}/{1}", _Page, _TotalPages), CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(Obnotec.TISIS.Localization.Properties.Resources.All_FontFamilyArial), 9, System.Windows.Media.Brushes.Black);

            _DrawingContext.DrawText(formattedString, new System.Windows.Point(_FooterRect.Right - formattedString.Width - 2, _FooterRect.Top - formattedString.Height - 2));
            _DrawingContext.DrawLine(new Pen(System.Windows.Media.Brushes.Gray, 1), new System.Windows.Point(_FooterRect.Left, _FooterRect.Top - 2), new System.Windows.Point(_FooterRect.Right, _FooterRect.Top - 2));

            var formattedPath = new FormattedText(string.Format(Properties.Resources.File_Path, FileName), CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(Obnotec.TISIS.Localization.Properties.Resources.All_FontFamilyArial), 9, System.Windows.Media.Brushes.Black);
            _DrawingContext.DrawText(formattedPath, new System.Windows.Point(_FooterRect.Left, _FooterRect.Top - formattedString.Height - 2));
        }

        /// <summary>
        /// The plain notification is always raised. A PropertyCommand is recorded only when a
        /// manager is set and the values differ; Equals also handles null old or new values.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
        {
            OnPropertyChanged(_PropertyName);

            if (m_CommandManager != null)
            {
                if (!Equals(_OldValue, _NewValue))
                    m_CommandManager.NotifyPropertyChanged(new PropertyCommand(this, _PropertyName, _OldValue, _NewValue));
            }
        }

        /// <summary>
        /// Raises the notification without recording a command. CallerMemberName fills in the
        /// caller's property name when none is given.
        /// </summary>
        protected virtual void PerformPropertyChangeWithoutCommand([CallerMemberName] string _PropertyName = null)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>
        /// Null until InitializeTrackable or the CommandManager setter assigns it; both write this
        /// same field.
        /// </summary>
        protected Obnotec.TISIS.CommandManager.CommandManager m_CommandManager;

        public void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            m_CommandManager = _CommandManager;
        }

        public Obnotec.TISIS.CommandManager.CommandManager CommandManager { get { return m_CommandManager; } set { m_CommandManager = value; } }

        /// <summary>
        /// The file name is kept in this auto-property.
        /// </summary>
        protected override string FileNameInternal { get; set; }
    }
}
