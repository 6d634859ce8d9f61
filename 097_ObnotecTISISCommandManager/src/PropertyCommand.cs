using System.Reflection;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Objekt pro nastavení hodnoty vlastnosti se zaznamenáním tohoto požadavku do objektu <see cref="Obnotec.TISIS.CommandManager.CommandManager"/> příkazù Undo a Redo.
  /// </summary>
  public class PropertyCommand : CommandBase
  {
    #region Private Attributes

    private string _PropertyName;
    private object _Source;
    private object _OldValue = null;
    private object _NewValue = null;
    private PropertyInfo _PropertyInfo;

    #endregion Private Attributes

    #region Constructor

    /// <summary>
    /// Inicializuje novou instanci tøídy pro zadané parametry vlastnosti.
    /// </summary>
    /// <param name="_Source">Objekt, jehož vlastnost je zadaná parametrem <paramref name="_PropertyName"/>.</param>
    /// <param name="_PropertyName">Název vlastnosti.</param>
    /// <param name="_OldValue">Pùvodní hodnota vlastnosti.</param>
    /// <param name="_NewValue">Nová hodnota vlastnosti.</param>
    public PropertyCommand(object _Source, string _PropertyName, object _OldValue, object _NewValue)
    {
      this._Source = _Source;
      this._PropertyName = _PropertyName;
      this._OldValue = _OldValue;
      this._NewValue = _NewValue;

      // The edited object is registered as a related source of this command.
      this.AddRelatedSource(_Source);
    }

    #endregion Constructor

    #region Private Methodes

    /// <summary>
    /// Metoda pro získání informací o typu vlastnosti.
    /// </summary>
    private PropertyInfo PropertyInfo()
    {
      // The lookup uses the runtime type of the source and is cached on the first Undo or Redo. A
      // name that is not found there yields null, and the SetValue call then fails.
      if (this._PropertyInfo == null)
      {
        this._PropertyInfo = this._Source.GetType().GetProperty(this._PropertyName);
      }

      return this._PropertyInfo;
    }

    #endregion Private Methodes

    #region Public Methods

    /// <summary>
    /// Operace Undo.
    /// </summary>
    public override void Undo()
    {
      // The null index argument means the property is treated as non-indexed.
      this.PropertyInfo().SetValue(this._Source, this._OldValue, null);
    }

    /// <summary>
    /// Operace Redo.
    /// </summary>
    public override void Redo()
    {
      this.PropertyInfo().SetValue(this._Source, this._NewValue, null);
    }

    #endregion Public Methods

    #region Public Virtual Properties
    /// <summary>
    /// Je tato akce proveditelná?
    /// </summary>
    public override bool IsUndoable
    {
      get
      {
        // Property changes are always reported as undoable.
        return true;
      }
    }

    #endregion Public Virtual Properties
  }
}
