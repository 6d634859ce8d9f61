/*
 * Code-behind for a WPF menu-bar control that exposes a MainViewModel and a host SDFMainView as
 * dependency properties and makes itself its own DataContext. Each button handler passes a fixed
 * string to the host's ChangedRessourceString and then calls its Un_do, in that order. The Help
 * handler sends the same string as the Help button of SDFInputControls. MainViewModel is stored
 * here, but none of the handlers read it.
 */
namespace Obnotec.TISIS.Views.Pilot.SDFView
{
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for SDFMenuBar.xaml
  /// </summary>
  public partial class SDFMenuBar : UserControl
  {
    /// <summary>
    /// Dependency property definition for the <see cref="MainViewModel"/>.
    /// </summary>
    public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
      "MainViewModel",
      typeof(MainViewModel),
      typeof(SDFMenuBar),
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Dependency property definition for SDFMainView
    /// </summary>
    public static readonly DependencyProperty SDFMainViewProperty = DependencyProperty.Register(
      "SDFMainView",
      typeof(SDFMainView),
      typeof(SDFMenuBar),
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Initializes a new instance of the <see cref="SDFMenuBar"/> class.
    /// </summary>    
    public SDFMenuBar()
    {      
      this.InitializeComponent();
      // Bindings in the markup that name no explicit source resolve against this control's own
      // properties, such as MainViewModel and SDFMainView, rather than against a DataContext
      // inherited from the parent.
      this.DataContext = this;
    }

    /// <summary>
    /// Gets or sets the <see cref="MainViewModel"/>.
    /// </summary>
    /// <value>The <see cref="MainViewModel"/>.</value>
    public MainViewModel MainViewModel
    {
      get
      {
        // Both properties default to null, and because they are registered with AffectsRender,
        // setting a new value triggers a re-render of the control.
        return (MainViewModel)GetValue(MainViewModelProperty);
      }

      set
      {
        SetValue(MainViewModelProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="SDFMainView"/> DependencyProperty
    /// </summary>
    public SDFMainView SDFMainView
    {
      get
      {
        return (SDFMainView)GetValue(SDFMainViewProperty);
      }
      set
      {
        SetValue(SDFMainViewProperty, value);
      }
    }

    private void ButtonPos_Click(object sender, RoutedEventArgs e)
    {
      // Throws NullReferenceException if no SDFMainView has been assigned, and every other button
      // handler here has the same precondition.
      this.SDFMainView.ChangedRessourceString("P4");
      this.SDFMainView.Un_do();
    }

    private void ButtonProg_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString("P68");
      this.SDFMainView.Un_do();
    }

    private void ButtonOffset_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString("P5");
      this.SDFMainView.Un_do();
    }

    private void ButtonSystem_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString("P5A");
      this.SDFMainView.Un_do();
    }

    private void ButtonMessage_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString("P66");
      this.SDFMainView.Un_do();
    }

    private void ButtonGrphCstm_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString("P73");
      this.SDFMainView.Un_do();
    }

    private void ButtonHelp_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString(" H0,H0");
      this.SDFMainView.Un_do();
    }
  }
}
