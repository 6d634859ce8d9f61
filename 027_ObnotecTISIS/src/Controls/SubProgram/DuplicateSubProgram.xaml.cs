/*
 * Dialog that collects a number, path, comment and ISO code for duplicating a subprogram, with
 * each property raising PropertyChanged so bound controls refresh. Cancel closes with a false
 * dialog result. Duplicate closes with true only when Number is valid; otherwise it shows a
 * translated warning and stays open.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.SubProgramManagement;

namespace Obnotec.TISIS.Controls.SubProgram
{
  /// <summary>
  /// Logique d'interaction pour DuplicateSubProgram.xaml
  /// </summary>
  public partial class DuplicateSubProgram : TISISWindow, INotifyPropertyChanged
  {
    #region Variables
    private int _Number;
    private int _Path;
    private string _Comment;
    private string _IsoCode;

    public string Comment
    {
      get => _Comment;
      set
      {
        _Comment = value;
        OnPropertyChanged("Comment");
      }
    }
    public int Path
    {
      get => _Path;
      set
      {
        _Path = value;
        OnPropertyChanged("Path");
      }
    }
    public int Number
    {
      get => _Number;
      set
      {
        _Number = value;
        OnPropertyChanged("Number");
      }
    }
    public string IsoCode
    {
      get => _IsoCode;
      set
      {
        _IsoCode = value;
        OnPropertyChanged("IsoCode");
      }
    }
    #endregion

    #region Constructeur
    public DuplicateSubProgram()
    {
      InitializeComponent();
      Title = "Duplicate";
      // Default Number 300 passes the range check in ButtonDuplicate_OnClick, so the dialog can be
      // accepted unchanged.
      Number = 300;
      Path = 999;
      Comment = "";
    }
    #endregion

    private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
    {
      DialogResult = false;
      Close();
    }

    private void ButtonDuplicate_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Valid range is 1 through 999 inclusive; for example, 0 or 1000 shows the warning and
      // leaves the window open for correction.
      if (Number < 1 || Number > 999)
      {
        var _Result = MessageBox.Show(Localization.LocalizationManager.Translate("TISIS_MSG_ERROR9999_CHECKVALUE", false), Localization.LocalizationManager.Translate("TISIS_MSG_ERROR9999_TITLE", false), MessageBoxButton.OK, MessageBoxImage.Warning);
      }
      else
      {
        // A true result tells the caller of ShowDialog that the entered values were accepted.
        DialogResult = true;
        Close();
      }
    }

    #region INotifyProperty
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // Copying to a local first stops the last subscriber detaching between the null check and
      // the invoke.
      var _Handler = PropertyChanged;
      _Handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
    #endregion
  }
}
