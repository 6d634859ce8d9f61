/*
 * Builds a print preview of an article catalog document and prints it, using the printer settings
 * held in Configuration. Each change (a new Configuration, a change inside it, a printer
 * selection, orientation, the printer properties dialog, or loading) calls RefreshPreview. That
 * starts an STA thread which paginates a clone of Document into an in-memory XPS package
 * registered in PackageStore, then hands the resulting fixed document to the viewer on the UI
 * thread. Printing sends that same preview paginator to the chosen print queue, and closing the
 * window unregisters the last package.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Printing;
using static Obnotec.TISIS.Printing.CustomPaginator;
using MessageBox = System.Windows.MessageBox;

namespace Obnotec.TISIS.Controls.PrintSupport
{
  using Package = System.IO.Packaging.Package;
  public partial class PrintSupportDialog : TISISWindow, INotifyPropertyChanged
  {
    /// <summary>
    /// Set to null at the start of every rebuild and to the finished document afterwards; printing
    /// reads it, so it is null while a preview is being built or after a failed build.
    /// </summary>
    private IDocumentPaginatorSource m_PreviewDocument;
    private PrintSupportConfiguration m_Configuration;
    /// <summary>
    /// Pack URI of the XPS package this dialog last put into PackageStore; the previous one is
    /// removed before a new one is added, and again when the window closes.
    /// </summary>
    private Uri m_PrintedDialogXpsDocumentUri;
    private ArticleCatalogDocument m_Document;
    private MainViewModel m_MainViewModel;

    /// <summary>
    /// DataContext is this window so the XAML binds straight to these properties; listening to its
    /// own event lets a replaced Configuration trigger a new preview.
    /// </summary>
    public PrintSupportDialog()
    {
      InitializeComponent();
      PropertyChanged += PrintSupportDialog_PropertyChanged;
      DataContext = this;
    }

    /// <summary>
    /// Only replacing Configuration rebuilds here; setting Document, MainViewModel or
    /// PreviewDocument does not.
    /// </summary>
    private void PrintSupportDialog_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(Configuration))
      {
        RefreshPreview();
      }
    }

    /// <summary>
    /// The setter moves the subscription from the old object to the new one, so edits inside the
    /// current configuration refresh the preview and edits to a discarded one no longer do. Null is
    /// accepted; RefreshPreview then does nothing.
    /// </summary>
    public PrintSupportConfiguration Configuration
    {
      get
      {
        return m_Configuration;
      }
      set
      {
        if (m_Configuration != null)
        {
          m_Configuration.PropertyChanged -= m_Configuration_PropertyChanged;
        }
        m_Configuration = value;
        if (m_Configuration != null)
        {
          m_Configuration.PropertyChanged += m_Configuration_PropertyChanged;
        }
        OnPropertyChanged();
      }
    }

    private void m_Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      RefreshPreview();
    }

    public IDocumentPaginatorSource PreviewDocument
    {
      get
      {
        return m_PreviewDocument;
      }
      set
      {
        m_PreviewDocument = value;
        OnPropertyChanged();
      }
    }

    public MainViewModel MainViewModel
    {
      get
      {
        return m_MainViewModel;
      }
      set
      {
        m_MainViewModel = value;
        OnPropertyChanged();
      }
    }

    public ArticleCatalogDocument Document
    {
      get
      {
        return m_Document;
      }
      set
      {
        m_Document = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Reads and writes the configuration's copy count directly, so Configuration must be set.
    /// Values below 1 are ignored but the change is still announced, so a bound control re-reads
    /// the kept value: at 1 copy, minus tries 0 and the count stays 1.
    /// </summary>
    public short CopiesNumber
    {
      get
      {
        return m_Configuration.PrinterSettings.Copies;
      }
      set
      {
        if (value >= 1)
        {
          m_Configuration.PrinterSettings.Copies = value;
        }

        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Because the class lists INotifyPropertyChanged itself, the interface maps to this event,
    /// which hides any inherited event of the same name.
    /// </summary>
    public new event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// The handler is copied to a local before the null check so a handler removed between check
    /// and call cannot cause a null invoke.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      var eventLocal = PropertyChanged;
      eventLocal?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #region Win32 API printer properties dialog

    /// <summary>
    /// Win32 DocumentPropertiesW: fMode 0 returns the DEVMODE buffer size, and 14 combines
    /// DM_IN_BUFFER, DM_IN_PROMPT and DM_OUT_BUFFER to show the driver dialog, returning IDOK (1)
    /// when confirmed.
    /// </summary>
    [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true,
      ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    private static extern int DocumentProperties(
      IntPtr hwnd,
      IntPtr hPrinter,
      [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName,
      IntPtr pDevModeOutput,
      IntPtr pDevModeInput,
      int fMode
    );

    /// <summary>
    /// Shows the printer driver's own properties dialog and copies the result back into the
    /// settings only when the user confirms; it returns at once if this control is not hosted in a
    /// window.
    /// </summary>
    private void ShowPrinterPropertiesDialog(PrinterSettings _PrinterSettings)
    {
      var window = Window.GetWindow(this);
      if (window == null)
      {
        return;
      }
      IntPtr hdev = IntPtr.Zero;
      IntPtr mode = IntPtr.Zero;
      try
      {
        IntPtr longPtr = new WindowInteropHelper(window).Handle;
        // The settings are exported as a global DEVMODE handle and locked to get a pointer the
        // driver can read as input.
        hdev = _PrinterSettings.GetHdevmode(_PrinterSettings.DefaultPageSettings);
        IntPtr pDevmode = Win32.GlobalLock(hdev);
        // First call only asks for the size of the output buffer allocated next.
        int num = DocumentProperties(longPtr, IntPtr.Zero, _PrinterSettings.PrinterName, IntPtr.Zero, pDevmode, 0);
        mode = Marshal.AllocHGlobal(num);

        int result = DocumentProperties(longPtr, IntPtr.Zero, _PrinterSettings.PrinterName, mode, pDevmode, 14);
        Win32.GlobalUnlock(hdev);
        if (result == 1)
        {
          // Both the printer settings and the default page settings take the new DEVMODE, so
          // orientation and paper read later in RunPreview reflect the dialog.
          _PrinterSettings.SetHdevmode(mode);
          _PrinterSettings.DefaultPageSettings.SetHdevmode(mode);
        }
      }
      finally
      {
        // Both buffers are released whether the user confirmed, cancelled or an exception
        // occurred.
        if (hdev != IntPtr.Zero)
        {
          Win32.GlobalFree(hdev);
        }
        if (mode != IntPtr.Zero)
        {
          Win32.GlobalFree(mode);
        }
      }
    }
    #endregion //Win32 API printer properties dialog

    #region Preview
    /// <summary>
    /// Does nothing while the window is hidden or Configuration is null; otherwise each call starts
    /// its own STA thread, which XPS writing and WPF drawing need.
    /// </summary>
    private void RefreshPreview()
    {
      if (IsVisible == false)
      {
        return;
      }

      if (Configuration == null)
      {
        return;
      }

      var _Thread = new Thread(RunPreview);
      _Thread.SetApartmentState(ApartmentState.STA);
      _Thread.Start();
    }

    private readonly object mLockPreview = new object();
    /// <summary>
    /// Builds run one at a time under mLockPreview. The preview is cleared synchronously on the UI
    /// thread first, so the viewer has released the old document before its package is removed from
    /// PackageStore.
    /// </summary>
    private void RunPreview()
    {
      object lockThreadPreview = mLockPreview;
      bool lockWasTakenPreview = false;
      try
      {
        Monitor.Enter(lockThreadPreview, ref lockWasTakenPreview);
        Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => PreviewDocument = null));

        if (m_PrintedDialogXpsDocumentUri != null)
        {
          PackageStore.RemovePackage(m_PrintedDialogXpsDocumentUri);
        }

        var _Definition = new Definition();
        // PaperSize always reports portrait width and height, so landscape swaps them. For
        // example, 827 x 1169 becomes 1169 x 827. Sizes and margins, in hundredths of an inch,
        // are converted to 1/96 inch units.
        if (!Configuration.PrinterSettings.DefaultPageSettings.Landscape)
        {
          _Definition.PageSize = new Size(Configuration.PrinterSettings.DefaultPageSettings.PaperSize.Width * 0.96, Configuration.PrinterSettings.DefaultPageSettings.PaperSize.Height * 0.96);
        }
        else
        {
          _Definition.PageSize = new Size(Configuration.PrinterSettings.DefaultPageSettings.PaperSize.Height * 0.96, Configuration.PrinterSettings.DefaultPageSettings.PaperSize.Width * 0.96);
        }
        Margins _Margins = Configuration.PrinterSettings.DefaultPageSettings.Margins;
        // Margins follow the same conversion, for example 100 hundredths of an inch become 96
        // units.
        _Definition.Margin = new Thickness(_Margins.Left * 0.96, _Margins.Top * 0.96, _Margins.Right * 0.96,
          _Margins.Bottom * 0.96);
        // Header and footer height are both taken from the top margin.
        _Definition.HeaderHeight = _Definition.Margin.Top;
        _Definition.FooterHeight = _Definition.Margin.Top;
        _Definition.Header = DrawHeader;
        _Definition.Footer = DrawFooter;
        // Pagination runs on the object returned by ArticleCatalogPrinting.Clone for this
        // configuration, not on Document itself.
        var _ClonedDocument = ArticleCatalogPrinting.Clone(Document, Configuration);
        var _Paginator = new CustomPaginator(_ClonedDocument, _Definition);

        // A new GUID gives every rebuild a distinct pack URI, under which the package must be
        // registered before the XPS document can resolve its parts.
        var _Package = Package.Open(new MemoryStream(), FileMode.Create, FileAccess.ReadWrite);
        m_PrintedDialogXpsDocumentUri = new Uri(string.Format("pack://{0}.xps", Guid.NewGuid()));
        PackageStore.AddPackage(m_PrintedDialogXpsDocumentUri, _Package);
        XpsDocument _XpsDocument = new XpsDocument(_Package, CompressionOption.Normal, m_PrintedDialogXpsDocumentUri.ToString());
        // Writing renders all pages synchronously on this background thread.
        XpsDocument.CreateXpsDocumentWriter(_XpsDocument).Write(_Paginator);

        // The fixed document sequence is read and assigned on the UI thread, where the viewer
        // lives.
        Dispatcher.Invoke(DispatcherPriority.Background, (Action)delegate
        {
          var _Document = _XpsDocument.GetFixedDocumentSequence();
          PreviewDocument = _Document;
          documentViewer.FitToHeight();
        });
      }
      catch (Exception _E)
      {
        // Any failure is shown as raw exception text; the finally block still releases the lock so
        // later rebuilds can run.
        var messageBoxResult = MessageBox.Show(_E.ToString());
      }
      finally
      {
        if (lockWasTakenPreview)
        {
          Monitor.Exit(lockThreadPreview);
        }
      }
    }

    /// <summary>
    /// Draws the file name text with its baseline box resting on the band's bottom edge, a rule
    /// along that edge, and the logo aligned to the bottom right corner; Document must be set.
    /// </summary>
    private void DrawHeader(DrawingContext _DrawingContext, Rect _Rect, int _FirstPage, int _LastPage)
    {
      string _Text = string.Format("Preview Test PageHeader {0}", Path.GetFileName(Document.FilePath));
      FormattedText _FormattedText = new FormattedText(_Text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), SystemFonts.MessageFontSize, new SolidColorBrush(Colors.Black));
      _DrawingContext.DrawText(_FormattedText, new Point(_Rect.Left, _Rect.Bottom - _FormattedText.Height));
      _DrawingContext.DrawLine(new Pen(Brushes.Black, 1.0), new Point(_Rect.Left, _Rect.Bottom), new Point(_Rect.Right, _Rect.Bottom));
      BitmapImage _BitmapImage = new BitmapImage(new Uri("/Resources/ObnotecLogoPrinting.png", UriKind.Relative));
      _DrawingContext.DrawImage(_BitmapImage, new Rect(new Point(_Rect.Right - _BitmapImage.Width, _Rect.Bottom - _BitmapImage.Height), new Point(_Rect.Right, _Rect.Bottom)));
    }

    /// <summary>
    /// Prints the two page numbers plus one, so values 0 and 4 show "1/5", left-aligned just below
    /// a rule on the band's bottom edge.
    /// </summary>
    private void DrawFooter(DrawingContext _DrawingContext, Rect _Rect, int _FirstPage, int _LastPage)
    {
      string _Format = "{0}/{1}";
      object[] _Args = { (_FirstPage + 1), (_LastPage + 1) };
      string _Text = string.Format(_Format, _Args);
      FormattedText _FormattedText = new FormattedText(_Text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), SystemFonts.MessageFontSize, new SolidColorBrush(Colors.Black));
      _DrawingContext.DrawLine(new Pen(Brushes.Black, 1.0), new Point(_Rect.Left, _Rect.Bottom), new Point(_Rect.Right, _Rect.Bottom));
      _DrawingContext.DrawText(_FormattedText, new Point(_Rect.Left, _Rect.Bottom));

      // The report date is right-aligned on the same line and appears only when Document and its
      // ReportDateTime are both non-null.
      if ((Document?.ReportDateTime) != null)
      {
        _FormattedText = new FormattedText(((DateTime)Document.ReportDateTime).ToString(GlobalText.DateFormat), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), SystemFonts.MessageFontSize, new SolidColorBrush(Colors.Black));
        _DrawingContext.DrawText(_FormattedText, new Point(_Rect.Right - _FormattedText.Width, _Rect.Bottom));
      }
    }
    #endregion //Preview

    /// <summary>
    /// Builds a print ticket from the configuration and prints the preview's paginator, so the
    /// output matches what is shown; the job is named after the document's file path.
    /// </summary>
    private void ButtonPrint_OnClick(object _Sender, RoutedEventArgs _E)
    {
      try
      {
        var _PrintDialog = new PrintDialog();
        PrintServer _PrintServer;
        // A name starting with two backslashes is a network printer; the server is the text before
        // the next backslash, so a queue name shaped like "\\s\q" gives the server "\\s".
        if (Configuration.PrinterSettings.PrinterName.StartsWith(@"\\"))
        {
          _PrintServer = new PrintServer(Configuration.PrinterSettings.PrinterName.Substring(0, Configuration.PrinterSettings.PrinterName.IndexOf(@"\", 2)));
        }
        else
        {
          _PrintServer = new LocalPrintServer();
        }

        _PrintDialog.PrintQueue = _PrintServer.GetPrintQueue(Configuration.PrinterSettings.PrinterName);
        _PrintDialog.MinPage = (uint)Configuration.PrinterSettings.MinimumPage;
        _PrintDialog.MaxPage = (uint)Configuration.PrinterSettings.MaximumPage;

        if (Configuration.PrinterSettings.DefaultPageSettings.Landscape)
        {
          _PrintDialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
        }
        else
        {
          _PrintDialog.PrintTicket.PageOrientation = PageOrientation.Portrait;
        }

        if (!Configuration.PrinterSettings.DefaultPageSettings.Color)
        {
          _PrintDialog.PrintTicket.OutputColor = OutputColor.Grayscale;
        }

        _PrintDialog.PrintTicket.CopyCount = Configuration.PrinterSettings.Copies;

        // With no finished preview, nothing is printed and the dialog stays open; it closes only
        // after PrintDocument returns.
        if (PreviewDocument == null)
        {
          return;
        }
        _PrintDialog.PrintDocument(PreviewDocument.DocumentPaginator, Document.FilePath);

        Close();
      }
      catch (Exception _Exception)
      {
        MessageBoxResult messageBoxResult = MessageBox.Show(_Exception.ToString());
      }
    }

    private void ButtonSavePDF_OnClick(object _Sender, RoutedEventArgs _E)
    {
    }

    private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
    {
      Close();
    }

    private void PrinterCombobox_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
    {
      // The first newly selected item is taken as the printer name and must be a string.
      string _SelectedKeyPrinter = (string)_E.AddedItems[0];
      Configuration.PrinterSettings.PrinterName = _SelectedKeyPrinter;
      RefreshPreview();
    }

    private void ButtonPrinterProperties_OnClick(object _Sender, RoutedEventArgs _E)
    {
      ShowPrinterPropertiesDialog(Configuration.PrinterSettings);
      // The preview is rebuilt even when the properties dialog was cancelled.
      RefreshPreview();
    }

    private void ButtonCopiesPlus_OnClick(object _Sender, RoutedEventArgs _RoutedEventArgs)
    {
      var _Copies = CopiesNumber;
      CopiesNumber = (short)(_Copies + 1);
    }

    private void ButtonCopiesMinus_OnClick(object _Sender, RoutedEventArgs _RoutedEventArgs)
    {
      var _Copies = CopiesNumber;
      // Going below one copy is prevented by the CopiesNumber setter, not here.
      CopiesNumber = (short)(_Copies - 1);
    }

    private void RadioButtonOrientation_OnChecked(object _Sender, RoutedEventArgs _E)
    {
      RefreshPreview();
    }

    private void PrintSupportDialog_OnLoaded(object _Sender, RoutedEventArgs _E)
    {
      // The first preview is built on load, because RefreshPreview returns early while the window
      // is still hidden.
      RefreshPreview();
    }

    private void PrintSupportDialog_OnClosed(object _Sender, EventArgs _E)
    {
      // Unregisters the package of the last preview so it is not left in PackageStore after the
      // dialog is gone.
      if (m_PrintedDialogXpsDocumentUri != null)
      {
        PackageStore.RemovePackage(m_PrintedDialogXpsDocumentUri);
      }
    }
  } // End Class
} // End Namespace
