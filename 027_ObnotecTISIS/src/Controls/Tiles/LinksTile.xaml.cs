/*
 * Opens a web address in an external process when one of the tile's buttons is clicked, picking
 * the address by the clicked button's Name. It also holds a MainViewModel dependency property and
 * raises PropertyChanged through OnPropertyChanged.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Views;

namespace Obnotec.TISIS.Controls.Tiles
{
  public partial class LinksTile : Tile, INotifyPropertyChanged
  {
    public LinksTile()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Defaults to null. NotDataBindable means this property cannot be the target of a data
    /// binding, so it must be set directly.
    /// </summary>
    public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(nameof(MainViewModel), typeof(MainViewModel), typeof(LinksTile), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.NotDataBindable));

    public MainViewModel MainViewModel
    {
      get
      {
        return (MainViewModel)GetValue(MainViewModelProperty);
      }
      set
      {
        SetValue(MainViewModelProperty, value);
      }
    }

    private void ChangeUrlOnClick(object _Sender, RoutedEventArgs _E)
    {
      // A click with no sender opens nothing.
      if (_Sender == null)
        return;
      string ladyBug = "http://helpforum.example/showthread.php?9757";
      string niohelpUrl = "http://helpforum.example/news.php";
      string niowebUrl = "http://www.portal.example/Aktualno/Tematiki/Vse-tematike/Svetovanje";
      string passportUrl = "http://passport.example";
      string vhelpUrl = "http://vhelp.example/";
      string wikiUrl = "http://intranet.example/Strani/121.aspx";

      if (_Sender is Button button)
      {
        // Each known button Name is mapped to one address and passed to Process.Start; a Button
        // whose Name matches no case, or a sender that is not a Button, opens nothing.
        switch (button.Name)
        {
          case "m_LadyBug":
            Process.Start(ladyBug);
            break;
          case "m_EllavexHelp":
            Process.Start(niohelpUrl);
            break;
          case "m_VHelp":
            Process.Start(vhelpUrl);
            break;
          case "m_Wiki":
            Process.Start(wikiUrl);
            break;
          case "m_EllavexWeb":
            Process.Start(niowebUrl);
            break;
          case "m_Passport":
            Process.Start(passportUrl);
            break;
        }
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// With no argument, CallerMemberName fills in the name of the calling property or method.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

  }
}
