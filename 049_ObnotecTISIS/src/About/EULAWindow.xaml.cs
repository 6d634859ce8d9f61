/*
 * Modal window that shows the EULA for a language id held in LCID. LCID starts at
 * EULAManager.DefaultLcid and a caller may replace it before showing, with bindings refreshed
 * through PropertyChanged. The close button sets DialogResult to true.
 */
using System.ComponentModel;
using System.Windows;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.EULA;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.About
{
  /// <summary>
  /// Logique d'interaction pour EULAWindow.xaml
  /// </summary>
  public partial class EULAWindow : TISISWindow, INotifyPropertyChanged
  {
    private int mLCID;

    public event PropertyChangedEventHandler PropertyChanged;

    public EULAWindow()
    {
      // Set before DataContext and InitializeComponent, when there are no subscribers yet, so the
      // notification is not raised.
      this.LCID = EULAManager.DefaultLcid;

      this.DataContext = this;

      this.InitializeComponent();
    }

    public int LCID
    {
      get
      {
        return mLCID;
      }

      set
      {
        this.mLCID = value;
        this.OnPropertyChanged("LCID");
      }
    }

    private void CloseButtonOnClick(object _Sender, RoutedEventArgs _E)
    {
      // Setting DialogResult on a window opened with ShowDialog closes it.
      this.DialogResult = true;
    }

    #region PropertyChanged

    /// <summary>
    /// Notify UI when a property changes
    /// </summary>
    /// <param name="_PropertyName"></param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      if (PropertyChanged == null)
      {
        return;
      }

      PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion
  }
}
