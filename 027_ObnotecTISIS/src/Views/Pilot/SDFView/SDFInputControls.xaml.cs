/*
 * Code-behind for a WPF user control whose buttons each pass a fixed string to a host SDFMainView,
 * which is set through a dependency property. Each click handler calls ChangedRessourceString with
 * its own string and then Un_do on that view, so the host must be assigned before any button is
 * used.
 */
namespace Obnotec.TISIS.Views.Pilot.SDFView
{
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for SDFInputControls.xaml
  /// </summary>
  public partial class SDFInputControls : UserControl
  {
    /// <summary>
    /// Dependency property definition for SDFMainView
    /// </summary>
    public static readonly DependencyProperty SDFMainViewProperty = DependencyProperty.Register(
      "SDFMainView",
      typeof(SDFMainView),
      typeof(SDFInputControls),
      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Initializes a new instance of the <see cref="SDFInputControls"/> class.
    /// </summary>    
    public SDFInputControls()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Gets or sets the <see cref="SDFMainView"/> DependencyProperty
    /// </summary>
    public SDFMainView SDFMainView
    {
      get
      {
        // Returns null until a host is assigned, because the property is registered with a null
        // default, and every click handler below then throws NullReferenceException.
        return (SDFMainView)GetValue(SDFMainViewProperty);
      }
      set
      {
        SetValue(SDFMainViewProperty, value);
      }
    }

    private void ButtonHelp_Click(object sender, RoutedEventArgs e)
    {
      // The string, leading space included, is passed as it is; the Delete, Input, Insert, Alter
      // and Can handlers use the same two-call order with their own strings.
      this.SDFMainView.ChangedRessourceString(" H0,H0");
      this.SDFMainView.Un_do();
    }

    private void ButtonDelete_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString(" H7,H7");
      this.SDFMainView.Un_do();
    }

    private void ButtonInput_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString(" H19,H19");
      this.SDFMainView.Un_do();
    }

    private void ButtonInsert_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString(" H2A,H2A");
      this.SDFMainView.Un_do();
    }

    private void ButtonAlter_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString(" H37,H37");
      this.SDFMainView.Un_do();
    }

    private void ButtonCan_Click(object sender, RoutedEventArgs e)
    {
      this.SDFMainView.ChangedRessourceString(" H42,H42");
      this.SDFMainView.Un_do();
    }
  }
}
