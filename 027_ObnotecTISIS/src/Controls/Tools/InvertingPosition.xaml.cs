namespace Obnotec.TISIS.Controls.Tools {
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Windows;
  using Obnotec.DNCLib.Part.Data;
  using Obnotec.TISIS.Common.Controls;

  /// <summary>
  /// This control displays the tool inverting position dialog.
  /// </summary>
  public partial class InvertingPosition : TISISWindow, INotifyPropertyChanged {
    private bool invertingPositionX;
    private bool invertingPositionY;
    private bool invertingPositionZ;
    private Geometry geometry;
    private Tool tool;

    /// <summary>
    /// Gets or sets the value for inverting position X.
    /// </summary>
    public bool InvertingPositionX {
      get {
        return this.invertingPositionX;
      }
      // Every setter raises the change notification, even when the value is unchanged, so bound
      // controls refresh each time.
      set {
        this.invertingPositionX = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets the value for inverting position Y.
    /// </summary>
    public bool InvertingPositionY {
      get {
        return this.invertingPositionY;
      }
      set {
        this.invertingPositionY = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets the value for inverting position Z.
    /// </summary>
    public bool InvertingPositionZ {
      get {
        return this.invertingPositionZ;
      }
      set {
        this.invertingPositionZ = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets the tool.
    /// </summary>
    /// <value>
    /// The tool.
    /// </value>
    public Tool Tool {
      get {
        return this.tool;
      }
      set {
        this.tool = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets the geometry.
    /// </summary>
    /// <value>
    /// The geometry.
    /// </value>
    public Geometry Geometry {
      get {
        return this.geometry;
      }
      set {
        this.geometry = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="InvertingPosition"/> class.
    /// </summary>
    public InvertingPosition() {
      this.InitializeComponent();
    }

    /// <summary>
    /// Called when a property changed.
    /// </summary>
    /// <param name="_PropertyName">Name of the property.</param>
    protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) {
      // Copying the event to a local first means a handler removed on another thread between the
      // check and the call cannot cause a null invocation.
      PropertyChangedEventHandler tmpHandlers = this.PropertyChanged;
      tmpHandlers?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    private void Cancel_OnClick(object _Sender, RoutedEventArgs _E) {
      // Setting DialogResult on a window opened with ShowDialog already closes it, so the Close
      // call that follows only matters when the window was opened some other way.
      this.DialogResult = false;
      this.Close();
    }

    private void Ok_OnClick(object _Sender, RoutedEventArgs _E) {
      // The edited flags live only in this window's properties; the caller reads them back and
      // applies them when the dialog returns true.
      this.DialogResult = true;
      this.Close();
    }

    private void SetDefaultValue_OnClick(object _Sender, RoutedEventArgs _E) {
      // Restores only the three axis flags, copying them from the tool, and leaves the tool itself
      // unchanged; the tool must be set before this button is used, or the read throws.
      this.InvertingPositionX = this.Tool.InvertingPositionX;
      this.InvertingPositionY = this.Tool.InvertingPositionY;
      this.InvertingPositionZ = this.Tool.InvertingPositionZ;
    }
  }
}
