/*
 * Holds a removable drive's label and root path as a bindable item, raising PropertyChanged on
 * every assignment, even when the value is unchanged. Both setters pass an explicit property name
 * taken from a localization class, so listeners receive that constant rather than the
 * CallerMemberName default.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Controls.Transfer
{
  public partial class RemovableDrive : INotifyPropertyChanged
  {
    #region Events

    #region Events INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) =>
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    #endregion Events INotifyPropertyChanged

    #endregion Events

    #region Constructor
    public RemovableDrive()
    {
    }
    #endregion Constructor

    #region Properties

    public string Label
    {
      get => m_Label;
      set
      {
        m_Label = value;
        OnPropertyChanged(Localization.TransferOnRemovableDriveLocalization.PROPERTYLABELNAME);
      }
    }

    /// <summary>
    /// RootPath is the directory the transfer step combines with the file name to build each
    /// destination path.
    /// </summary>
    public string RootPath
    {
      get => m_RootPath;
      set
      {
        m_RootPath = value;
        OnPropertyChanged(Localization.TransferOnRemovableDriveLocalization.PROPERTYPATHNAME);
      }
    }
    #endregion Properties

    #region field
    private string m_Label;
    private string m_RootPath;    
    #endregion field
  }
}
