using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.MRU
{
  /// <summary>
  /// Data container class containing a reference path to a .ist file, and
  /// may contain the IST representation as well.
  /// </summary>
  public partial class MRUFile : INotifyPropertyChanged
  {
    #region Private data members

    /// <summary>
    /// Reference path to a .ist file.
    /// </summary>
    private string FilePath_;

    /// <summary>
    /// <see cref="Obnotec.DNCLib.Part.Data.PartFile"/>.
    /// </summary>
    private PartFile PartFile_;

    #endregion

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MRUFile"/> class.
    /// </summary>
    public MRUFile()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// String representing a reference path to a .ist file.
    /// </summary>
    [XmlElement] public string FilePath
    {
      // FilePath is the serialized element, while PartFile carries no XmlElement attribute; both
      // raise PropertyChanged on every assignment, even when the value is unchanged.
      get => FilePath_; set { FilePath_ = value; OnPropertyChanged(); }
    }

    /// <summary>
    /// The file by <see cref="FilePath"/> encoded as <see cref="Obnotec.DNCLib.Part.Data.PartFile"/>.
    /// </summary>
    [XmlIgnore] public PartFile PartFile
    {
      // PartFile may stay null when only the path is known, so readers must check it before use.
      get => PartFile_; set { PartFile_ = value; OnPropertyChanged(); }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Handles the <see cref="PropertyChanged"/> event.
    /// </summary>
    /// <param name="_PropertyName">
    /// The name of the <see cref="PropertyChanged"/> caller.
    /// </param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // Copying the handler to a local means a subscriber removed concurrently cannot make the
      // invocation hit null.
      var pPropertyChanged = PropertyChanged;
      pPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion
  }
}
