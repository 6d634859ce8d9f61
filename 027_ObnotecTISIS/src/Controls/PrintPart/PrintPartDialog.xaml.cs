using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Obnotec.KeyboardService.Helper;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Messages;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Printing;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Settings;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using Obnotec.TISIS.Business;
using System.Runtime.InteropServices;
using Obnotec.TISIS.Monitoring;
using System.Drawing.Printing;

namespace Obnotec.TISIS.Controls.PrintPart
{
    using Package = System.IO.Packaging.Package;
    /// <summary>
    /// Interaction logic for PrintPartDialog.xaml.
    /// </summary>
    public partial class PrintPartDialog : TISISWindow, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        ///     The configuration
        /// </summary>
        private PrintConfiguration m_Configuration;

        /// <summary>
        ///     The main view model
        /// </summary>
        private MainViewModel m_MainViewModel;

        /// <summary>
        ///     The document
        /// </summary>
        private ProgramDocumentBase m_Document;

        /// <summary>
        ///     The preview document
        /// </summary>
        private IDocumentPaginatorSource m_PreviewDocument;

        /// <summary>
        ///     The document pagination uri
        ///     Creates an URI for storing the document.
        ///     The trick is to have the URI remains valid during scope of the document viewing.
        /// </summary>
        private Uri m_DocumentPaginationUri;

        /// <summary>
        ///     The document pagination uri in deletion
        /// </summary>
        private Uri m_DocumentPaginationUriInDeletion;

        /// <summary>
        ///     The is closing
        /// </summary>
        private bool m_IsClosing;

        /// <summary>
        ///     The update request
        /// </summary>
        private readonly AutoResetEvent m_UpdateRequest;

        /// <summary>
        ///     The synchronize root
        /// </summary>
        private readonly object m_SyncRoot;

        /// <summary>
        ///     The is refreshing
        /// </summary>
        private bool m_IsRefreshing;

        /// <summary>
        /// Imports the Win32 DocumentProperties call from the print spooler, which reads or edits a
        /// printer's DEVMODE. Here fMode 0 asks for the buffer size, and 14 (DM_IN_BUFFER 8 |
        /// DM_IN_PROMPT 4 | DM_OUT_BUFFER 2) shows the driver's own properties dialog, seeded from
        /// the input DEVMODE, and writes the result to the output buffer.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true,
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 DocumentProperties(
            IntPtr hwnd,
            IntPtr hPrinter,
            [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName,
            IntPtr pDevModeOutput,
            IntPtr pDevModeInput,
            Int32 fMode);

        /// <summary>
        ///     Initializes a new instance of the <see cref="PrintPartDialog" /> class.
        /// </summary>
        /// <param name="_Document">The document.</param>
        public PrintPartDialog(ProgramDocumentBase _Document)
        {
            //
            this.m_UpdateRequest = new AutoResetEvent(false);

            //
            this.m_SyncRoot = new object();

            //
            this.Document = _Document;

            // DataContext is set after InitializeComponent, so the XAML bindings (orientation,
            // copies, colour, IsRefreshing) resolve against this dialog.
            this.InitializeComponent();
            this.DataContext = this;

            //
            this.PropertyChanged += this.PrintPartDialog_PropertyChanged;

            //
            this.Closing += this.PrintPartDialog_Closing;

            //
            Thread thread = new Thread(this.Run);
            // The worker builds FlowDocuments and writes XPS, and WPF document objects need an STA
            // thread. The thread is not a background thread, so it keeps the process alive until
            // Run returns.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        ///     Handles the Closing event of the PrintPartDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void PrintPartDialog_Closing(object sender, CancelEventArgs e)
        {
            // The flag is set before the event is signalled, so Run wakes up, sees the flag and
            // leaves its loop. Otherwise the worker would stay blocked in WaitOne after the window
            // is gone.
            this.m_IsClosing = true;
            this.m_UpdateRequest.Set();
        }

        /// <summary>
        ///     Handles the PropertyChanged event of the PrintPartDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void PrintPartDialog_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This handles only replacement of the whole Configuration. Changes inside the current
            // configuration arrive through m_Configuration_PropertyChanged.
            if (e.PropertyName == "Configuration")
            {
                this.RefreshPreview();
            }
        }

        /// <summary>
        ///     Gets or sets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public PrintConfiguration Configuration
        {
            get
            {
                return this.m_Configuration;
            }

            set
            {
                // The previous configuration is unsubscribed, so it no longer triggers refreshes
                // or keeps this dialog referenced.
                if (this.m_Configuration != null)
                {
                    this.m_Configuration.PropertyChanged -= this.m_Configuration_PropertyChanged;
                }

                this.m_Configuration = value;

                if (this.m_Configuration != null)
                {
                    this.m_Configuration.PropertyChanged += this.m_Configuration_PropertyChanged;
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the copies number.
        /// </summary>
        /// <value>The copies number.</value>
        public short CopiesNumber
        {
            get
            {
                // This requires Configuration to be set before the binding reads it, or it throws.
                return this.Configuration.PrintPartSettings.Copies;
            }

            set
            {
                // Negative counts are ignored and zero is accepted. PropertyChanged is raised
                // either way, so the bound TextBox shows the stored value again after a rejected
                // entry.
                if (value >= 0)
                {
                    this.Configuration.PrintPartSettings.Copies = value;
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the main view model.
        /// </summary>
        /// <value>The main view model.</value>
        public MainViewModel MainViewModel
        {
            get { return this.m_MainViewModel; }
            set
            {
                this.m_MainViewModel = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the document.
        /// </summary>
        /// <value>The document.</value>
        public ProgramDocumentBase Document
        {
            get
            {
                return this.m_Document;
            }

            set
            {
                this.m_Document = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the preview document.
        /// </summary>
        /// <value>The preview document.</value>
        public IDocumentPaginatorSource PreviewDocument
        {
            get
            {
                return this.m_PreviewDocument;
            }

            set
            {
                this.m_PreviewDocument = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Handles the PropertyChanged event of the m_Configuration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void m_Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RefreshPreview();
        }

        /// <summary>
        ///     Handles the OnClosed event of the PrintPartDialog control.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The _ e.</param>
        private void PrintPartDialog_OnClosed(object _Sender, EventArgs _E) 
        {
            if (this.m_DocumentPaginationUri != null)
            {
                // The last preview package is unregistered when the window closes, so its
                // in-memory store is not kept in PackageStore.
                PackageStore.RemovePackage(this.m_DocumentPaginationUri);
            }
        }

        /// <summary>
        ///     Handles the Click event of the ButtonPrint control.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ButtonPrint_OnClick(object _Sender, RoutedEventArgs _E) 
        {
            try
            {
                PrintDialog dialog = new PrintDialog();

                PrintServer printServer = null;

                //network printer: use its print server
                string printerName = this.Configuration.PrintPartSettings.PrinterName;

                // A UNC printer name such as \\srv\queue is served by a remote print server. The
                // substring up to the backslash searched from index 2 gives \\srv. Local names use
                // the local print server.
                if (printerName.StartsWith(@"\\"))
                {
                    printServer = new PrintServer(printerName.Substring(0, printerName.IndexOf(@"\", 2)));
                }
                else
                {
                    printServer = new PrintServer();
                }

                //
                dialog.PrintQueue = printServer.GetPrintQueue(this.Configuration.PrintPartSettings.PrinterName);

                //
                dialog.MinPage = (uint)this.Configuration.PrintPartSettings.MinimumPage;
                // Page limits come from the saved settings as ints and are converted to uint for
                // the dialog.
                dialog.MaxPage = (uint)this.Configuration.PrintPartSettings.MaximumPage;

                if (this.Configuration.PrintPartSettings.DefaultPageSettings.Landscape)
                {
                    dialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
                }
                else
                {
                    dialog.PrintTicket.PageOrientation = PageOrientation.Portrait;
                }

                //
                if (!this.Configuration.PrintPartSettings.DefaultPageSettings.Color)
                {
                    dialog.PrintTicket.OutputColor = OutputColor.Monochrome;
                }

                //
                dialog.PrintTicket.CopyCount = Configuration.PrintPartSettings.Copies;

                //
                if (this.Configuration.PrintPartSettings.Duplex == Duplex.Simplex)
                {
                    dialog.PrintTicket.Duplexing = Duplexing.OneSided;
                }
                else if (this.Configuration.PrintPartSettings.DefaultPageSettings.Landscape)
                {
                    dialog.PrintTicket.Duplexing = Duplexing.TwoSidedShortEdge;
                }
                else
                {
                    dialog.PrintTicket.Duplexing = Duplexing.TwoSidedLongEdge;
                }

                //
                dialog.UserPageRangeEnabled = true;

                //
                bool? userSelection = dialog.ShowDialog();

                // Both false and null (dialog dismissed) abort without printing.
                if (userSelection != true)
                {
                    return;
                }

                //
                DocumentPaginator paginator = this.PreviewDocument.DocumentPaginator;

                // The preview paginator is wrapped only when the user typed a page range.
                // Otherwise every preview page is printed.
                if (dialog.PageRangeSelection == PageRangeSelection.UserPages)
                {
                    // This prints the already rendered preview, so the output matches what is
                    // shown, including paper size, margins and footer.
                    paginator = new PageRangeDocumentPaginator(this.PreviewDocument.DocumentPaginator, dialog.PageRange);
                }

                //
                dialog.PrintDocument(
                    paginator,
                    this.Document.Name);

                // The dialog closes only after a successful print. An exception leaves it open and
                // shows the message.
                this.Close();
            }
            catch (Exception exception)
            {
                ImageMessageBox.ShowError(exception.Message);
            }
        }

        /// <summary>
        ///     Gets the pages.
        /// </summary>
        /// <param name="_PageNumbers">The page numbers.</param>
        /// <returns></returns>
        private IEnumerable<int> GetPages(string _PageNumbers) 
        {
            // This parses a list such as "1,3-5" into 1, 3, 4, 5. A range whose upper bound is
            // below its lower bound, or a group that does not parse, yields nothing. Duplicates
            // are yielded as often as they appear. For a group with several dashes, only the first
            // two parts are used.
            var groups = _PageNumbers.Split(',');

            foreach (var group in groups)
            {
                int pagenumber;
                if (int.TryParse(group, out pagenumber))
                {
                    yield return pagenumber;
                }
                else
                {
                    string[] numbers = group.Split('-');
                    if (numbers.Length > 1)
                    {
                        int lower, upper;
                        if (int.TryParse(numbers[0], out lower) && int.TryParse(numbers[1], out upper))
                        {
                            if (upper >= lower)
                            {
                                // For example, 3-5 gives count 5 - 3 + 1 = 3, so Range yields 3,
                                // 4, 5.
                                int count = upper - lower + 1;

                                foreach (int i in Enumerable.Range(lower, count))
                                {
                                    yield return i;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Handles the OnChecked event of the RadioButtonOrientation control.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void RadioButtonOrientation_OnChecked(object _Sender, RoutedEventArgs _E) 
        {
            this.RefreshPreview();
        }

        /// <summary>
        ///     Handles the OnLoaded event of the PrintPartDialog control.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void PrintPartDialog_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            this.RefreshPreview();
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is refreshing.
        /// </summary>
        /// <value><c>true</c> if this instance is refreshing; otherwise, <c>false</c>.</value>
        public bool IsRefreshing
        {
            get
            {
                return this.m_IsRefreshing;
            }
            set
            {
                this.m_IsRefreshing = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Refreshes the preview.
        /// </summary>
        private void RefreshPreview()
        {
            // Refreshes asked for before load are dropped. OnLoaded triggers the first render once
            // the viewer exists.
            if (this.IsLoaded)
            {
                if (this.Configuration != null)
                {
                    // AutoResetEvent coalesces bursts of changes. Several Set calls made while a
                    // render runs lead to just one more render.
                    this.m_UpdateRequest.Set();
                }
            }
        }

        /// <summary>
        ///     Sets the copies.
        /// </summary>
        /// <param name="_PrinterSettings">The printer settings.</param>
        private void SetCopies(System.Drawing.Printing.PrinterSettings _PrinterSettings)
        {
            // The driver dialog needs a native owner handle. Without a host window there is none,
            // so nothing is changed.
            Window window = Window.GetWindow(this);

            if (window == null)
            {
                return;
            }

            IntPtr pDEVMODE = IntPtr.Zero;
            IntPtr retPtr = IntPtr.Zero;

            try
            {
                //
                IntPtr hOwner = new System.Windows.Interop.WindowInteropHelper(window).Handle;

                // GetHdevmode returns a movable global handle. It must be locked to get a usable
                // pointer before it is passed to native code.
                pDEVMODE = _PrinterSettings.GetHdevmode(_PrinterSettings.DefaultPageSettings);

                IntPtr pDevMode = NativeMethods.GlobalLock(pDEVMODE);

                // With a null output buffer and fMode 0, the call returns the byte size of the
                // full DEVMODE, driver-private data included. The next allocation must be at least
                // this size, or the second call writes past it.
                int sizeNeeded = PrintPartDialog.DocumentProperties(hOwner, IntPtr.Zero, _PrinterSettings.PrinterName, IntPtr.Zero, pDevMode, 0);

                retPtr = Marshal.AllocHGlobal(sizeNeeded);

                // The driver dialog is modal to hOwner. Whatever the user picks there (copies,
                // paper and so on) lands in retPtr.
                int returnValue = PrintPartDialog.DocumentProperties(hOwner, IntPtr.Zero, _PrinterSettings.PrinterName, retPtr, pDevMode, 14);

                //
                bool lokReturn = NativeMethods.GlobalUnlock(pDEVMODE);

                //
                _PrinterSettings.SetHdevmode(retPtr);
                // Both the printer settings and its default page settings take the edited DEVMODE,
                // so they keep describing the same job.
                _PrinterSettings.DefaultPageSettings.SetHdevmode(retPtr);
            }
            finally
            {
                // The finally block releases both native buffers whether or not the native calls
                // succeeded.
                if (IntPtr.Zero != pDEVMODE)
                {
                    Marshal.FreeHGlobal(pDEVMODE);
                }

                if (IntPtr.Zero != retPtr)
                {
                    Marshal.FreeHGlobal(retPtr);
                }
            }
        }

        #region INotifyPropertyChanged Implementation

        /// <summary>
        ///     Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Called when [property changed].
        /// </summary>
        /// <param name="_PropertyName">Name of the _ property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        /// <summary>
        ///     Handles the Click event of the ButtonCancel control.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">Instance containing the event data.</param>
        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Close();
        }

        /// <summary>
        ///     Handles the Click event of the ButtonSavePDF control.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ButtonSavePDF_OnClick(object _Sender, RoutedEventArgs _E) 
        {
        }

        /// <summary>
        ///     Handles the KeyDown event of the Window control.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void PrintPartDialog_OnKeyDown(object _Sender, KeyEventArgs _E) 
        {
            if (_E.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        ///     Browses the logo on click.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void BrowseLogoOnClick(object _Sender, RoutedEventArgs _E) 
        {
            //
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // GetValueOrDefault treats a null result the same as cancel.
            if (openFileDialog.ShowDialog().GetValueOrDefault())
            {
                Uri uri = new Uri(openFileDialog.FileName);

                System.Drawing.Image image = null;

                try
                {
                    // An unreadable or non-image file lands in the catch and clears the image, but
                    // its URI is still stored below.
                    image = System.Drawing.Image.FromFile(uri.LocalPath);

                    this.Configuration.LogoImage = image;
                }
                catch (Exception)
                {
                    this.Configuration.LogoImage = null;
                }

                this.Configuration.LogoUri = uri;
            }            
        }

        /// <summary>
        ///     Reset the logo by default.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The _ e.</param>
        private void ResetLogoButtonOnClick(object _Sender, RoutedEventArgs _E) 
        {
            // Without a configuration there is no logo setting to reset.
            if (this.Configuration == null)
            {
                //exit
                return;
            }

            //
            PrintConfigurationSettings.ResetLogoSetting(this.Configuration);
        }

        #region Background

        /// <summary>
        /// This is the background render loop. It waits for a request, builds the paged preview off
        /// the UI thread and hands the result to the viewer on the dispatcher. It ends when the
        /// dialog is closing.
        /// </summary>
        private void Run()
        {
            //exit requested?
            while (!this.m_IsClosing)
            {
                //
                bool signalled = this.m_UpdateRequest.WaitOne();

                //exit requested?
                if (this.m_IsClosing)
                {
                    //exit
                    break;
                }

                //
                Dispatcher.Invoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    () =>
                    {
                        this.IsRefreshing = true;
                    });

                //
                try
                {
                    //
                    if (this.m_DocumentPaginationUri != null)
                    {
                        // The current package is still displayed by the viewer. Its URI is parked,
                        // and the package is closed only after the new preview has replaced it.
                        this.m_DocumentPaginationUriInDeletion = this.m_DocumentPaginationUri;
                        this.m_DocumentPaginationUri = null;
                    }

                    //page definition from the printer settings
                    CustomPaginator.Definition scopedDocument = new CustomPaginator.Definition();
                    {
                        //
                        System.Drawing.Printing.PaperSize paperSize = this.Configuration.PrintPartSettings.DefaultPageSettings.PaperSize;

                        // Landscape swaps the paper's width and height. The paper size itself is
                        // always stored in portrait terms.
                        if (this.Configuration.PrintPartSettings.DefaultPageSettings.Landscape)
                        {
                            scopedDocument.PageSize = new System.Windows.Size(
                                paperSize.Height * 0.96,
                                paperSize.Width * 0.96);
                        }
                        else
                        {
                            scopedDocument.PageSize = new System.Windows.Size(
                                paperSize.Width * 0.96,
                                paperSize.Height * 0.96);
                        }

                        System.Drawing.Printing.Margins margins = this.Configuration.PrintPartSettings.DefaultPageSettings.Margins;

                        // The printer margins, in hundredths of an inch, are converted to 1/96
                        // inch units and map onto the page margin as left, top, right, bottom.
                        scopedDocument.PageMargin = new System.Windows.Thickness(
                            margins.Left * 0.96,
                            margins.Top * 0.96,
                            margins.Right * 0.96,
                            margins.Bottom * 0.96);

                        scopedDocument.ColumnWidth = 
                            CustomPaginator.Definition.c_DefaultColumnWidthLandscape;

                        scopedDocument.ColumnGap = 
                            CustomPaginator.Definition.c_DefaultColumnGap;

                        // Every page gets its page-number footer through DrawHeaderFooter.
                        scopedDocument.Footer = this.DrawHeaderFooter;
                    }

                    FlowDocument flowDocument = null;

                    // The document option selects whether the theoretic or the real program
                    // content is rendered.
                    if (this.Document.IsOptionEnabled(EnumApplicationOption.TheoreticDocument))
                    {
                        flowDocument = this.Document.GetTheoreticFlowDocument(this.Configuration);
                    }
                    else
                    {
                        flowDocument = this.Document.GetRealFlowDocument(this.Configuration);
                    }

                    CustomPaginator paginator = new CustomPaginator(flowDocument, scopedDocument);

                    //
                    System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(new MemoryStream(), FileMode.Create, FileAccess.ReadWrite);

                    // A fresh GUID per render keeps the new URI distinct from the package still
                    // registered for the current preview.
                    this.m_DocumentPaginationUri = new Uri("memorystream://document" + Guid.NewGuid() + ".xps");

                    // The package is registered in PackageStore, so the XpsDocument and the viewer
                    // can resolve its parts by URI for as long as the preview is shown.
                    PackageStore.AddPackage(this.m_DocumentPaginationUri, package);

                    XpsDocument previewDocument = new XpsDocument(package, CompressionOption.NotCompressed, this.m_DocumentPaginationUri.AbsoluteUri);

                    XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(previewDocument);

                    writer.Write(paginator);

                    //show the preview
                    Dispatcher.Invoke(
                        System.Windows.Threading.DispatcherPriority.Normal,
                        () =>
                    {
                        //refresh the preview
                        this.PreviewDocument = previewDocument.GetFixedDocumentSequence();

                        this.previewViewer.Document = this.PreviewDocument;

                        this.IsRefreshing = false;

                        //release the previous preview package
                        if (this.m_DocumentPaginationUriInDeletion != null)
                        {
                            // The old package is released only now, when nothing displays it any
                            // more. Doing this earlier would pull the pages out from under the
                            // viewer.
                            Package oldPackage = PackageStore.GetPackage(this.m_DocumentPaginationUriInDeletion);
                            oldPackage.Flush();
                            oldPackage.Close();
                            PackageStore.RemovePackage(this.m_DocumentPaginationUriInDeletion);
                            this.m_DocumentPaginationUriInDeletion = null;
                        }
                    });
                }
                catch (Exception exception)
                {
                    // A failed render is reported on the UI thread and the loop keeps waiting, so
                    // a later change can retry.
                    Dispatcher.Invoke(
                        System.Windows.Threading.DispatcherPriority.Normal,
                        () => ImageMessageBox.ShowError(exception.Message));
                }
            } 
        }

        /// <summary>
        ///     Draws the footer.
        /// </summary>
        /// <param name="_DrawingContext">The _ drawing context.</param>
        /// <param name="_PageArea">The _ page area.</param>
        /// <param name="_PageNumber">The _ page number.</param>
        /// <param name="_PageCount">The _ page count.</param>
        private void DrawHeaderFooter(
            System.Windows.Media.DrawingContext _DrawingContext,
            System.Windows.Rect _PageArea,
            int _PageNumber,
            int _PageCount)
        {
            // The footer text reads "page N on M" through the translation table.
            String text = Languages.Translate("page {0} on {1}",
                _PageNumber,
                _PageCount);

            FormattedText formattedText = new FormattedText(
                                    text,
                                    System.Globalization.CultureInfo.InvariantCulture,
                                    System.Windows.FlowDirection.LeftToRight,
                                    new System.Windows.Media.Typeface(
                                        new System.Windows.Media.FontFamily(TextBlock.FontFamilyProperty.DefaultMetadata.DefaultValue.ToString()),
                                        FontStyles.Normal,
                                        FontWeights.Normal,
                                        FontStretches.Normal),
                                    (double)(TextBlock.FontSizeProperty.DefaultMetadata.DefaultValue),
                                    System.Windows.Media.Brushes.Black);

            // The rule is drawn 2 units above the footer area, so it separates the footer from the
            // body text.
            _DrawingContext.DrawLine(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1),
                                     new System.Windows.Point(_PageArea.Right, _PageArea.Top - 2),
                                     new System.Windows.Point(_PageArea.Left, _PageArea.Top - 2));

            _DrawingContext.DrawText(formattedText,
                                     new System.Windows.Point(_PageArea.Left, _PageArea.Top));

            //
            if (this.Configuration.IsConfidential)
            {
                FormattedText confidentialFormattedText = new FormattedText(
                                    String.Format("Level {0}",
                                        this.Document.Name),
                                    System.Globalization.CultureInfo.InvariantCulture,
                                    System.Windows.FlowDirection.LeftToRight,
                                    new System.Windows.Media.Typeface(
                                        new System.Windows.Media.FontFamily(TextBlock.FontFamilyProperty.DefaultMetadata.DefaultValue.ToString()),
                                        FontStyles.Normal,
                                        FontWeights.Normal,
                                        FontStretches.Normal),
                                    (double)(TextBlock.FontSizeProperty.DefaultMetadata.DefaultValue),
                                    System.Windows.Media.Brushes.Black);

                // The confidential text is placed at the right edge of the footer area, on the
                // same line as the page number.
                _DrawingContext.DrawText(confidentialFormattedText,
                     new System.Windows.Point(_PageArea.Right, _PageArea.Top));
            }
        }
        #endregion
    }
}
