namespace Obnotec.TISIS.Controls.Tools {
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Windows;
  using Obnotec.TISIS.Common.Controls;

  /// <summary>
  /// Control which shows more information about the tool.
  /// </summary>
  /// <seealso cref="Obnotec.TISIS.Common.Controls.TISISWindow" />
  /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
  public partial class MoreToolInformation : TISISWindow, INotifyPropertyChanged {
    private string comment;
    private string moreInformation;

    /// <summary>
    /// Gets or sets the additional comment.
    /// </summary>
    /// <value>
    /// The additional comment.
    /// </value>
    public string Comment {
      get {
        return this.comment;
      }
      set {
        this.comment = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets the more information.
    /// </summary>
    /// <value>
    /// The more information.
    /// </value>
    public string MoreInformation {
      get {
        return this.moreInformation;
      }
      set {
        this.moreInformation = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="MoreToolInformation"/> class.
    /// </summary>
    public MoreToolInformation() {
      this.InitializeComponent();
      // Starts the comment as an empty string rather than null, so bindings and callers reading it
      // see text from the start; MoreInformation keeps null until it is set.
      this.Comment = string.Empty;
    }

    /// <summary>
    /// Called when a property changed.
    /// </summary>
    /// <param name="_PropertyName">Name of the property.</param>
    protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) {
      PropertyChangedEventHandler tmpHandlers = this.PropertyChanged;
      // Returns quietly when nothing is subscribed; the local copy keeps the null check and the
      // call working on the same handler list.
      if (tmpHandlers == null) return;

      tmpHandlers(this, new PropertyChangedEventArgs(_PropertyName));
    }

    private void Cancel_OnClick(object _Sender, RoutedEventArgs _E) {
      this.DialogResult = false;
      this.Close();
    }

    private void Ok_OnClick(object _Sender, RoutedEventArgs _E) {
      // The caller reads Comment and MoreInformation back only when the dialog returns true;
      // cancelling leaves them unused.
      this.DialogResult = true;
      this.Close();
    }
  }
}
