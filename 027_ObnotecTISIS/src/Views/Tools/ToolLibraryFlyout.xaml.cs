using MahApps.Metro.Controls;
using System.ComponentModel;
using System.Windows;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library;
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Views.Tools
{
  /// <summary>
  /// Interaction logic for ToolLibraryFlyout.xaml
  /// </summary>
  public partial class ToolLibraryFlyout : Flyout, INotifyPropertyChanged
  {
    private Library<LibraryTool> library;
    private ProgramDocumentBase document;
    private ToolsMainView toolsMainView;

    /// <summary>
    /// Initializes a new instance of the <see cref="ToolLibraryFlyout"/> class.
    /// </summary>
    public ToolLibraryFlyout()
    {
      // The properties below start as null until the host assigns them after construction.
      this.InitializeComponent();
    }

    /// <summary>
    /// Gets or sets the library.
    /// </summary>
    /// <value>The library.</value>
    public Library<LibraryTool> Library
    {
      get
      {
        return library;
      }

      set
      {
        // The setter raises a notification even when the same instance is assigned again, so
        // bindings re-read it on every set.
        library = value;
        OnPropertyChanged("Library");
      }
    }

    /// <summary>
    /// Gets or sets the document.
    /// </summary>
    /// <value>The document.</value>
    public ProgramDocumentBase Document
    {
      get
      {
        return document;
      }

      set
      {
        // The document is stored as given; changing it here does not update the library or the
        // tools main view.
        document = value;
        OnPropertyChanged("Document");
      }
    }

    /// <summary>
    /// Gets or sets the tools main view.
    /// </summary>
    /// <value>The tools main view.</value>
    public ToolsMainView ToolsMainView
    {
      get
      {
        return toolsMainView;
      }

      set
      {
        // Assigning the view raises PropertyChanged so XAML bindings against the flyout pick up
        // the new view.
        toolsMainView = value;
        OnPropertyChanged("ToolsMainView");
      }
    }

    #region INotifyPropertyChanged Impl

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Performs the notify property changed logic.
    /// </summary>
    /// <param name="_PropertyName">Name of the _ property.</param>
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
    {
      // The handler is copied first, so a subscriber that unsubscribes concurrently cannot null it
      // between the check and the call.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(_PropertyName));
      }
    }
    #endregion
  }
}
