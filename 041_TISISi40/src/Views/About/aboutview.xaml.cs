/*
 * Hosts the About view and exposes, as VersionNumber, the version of the assembly containing this
 * code, read afresh on each access.
 */
using System.Reflection;
using System.Windows.Controls;

namespace TISIS.i40.Views.About {
  /// <summary>
  /// Interaction logic for AboutView.xaml
  /// </summary>
  public partial class AboutView : UserControl {
    public AboutView() {
      InitializeComponent();
    }

    public string VersionNumber {
      get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
    }
  }
}
