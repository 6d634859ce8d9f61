using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Base of the data objects whose property changes are recorded for Undo and Redo: a setter
  /// reports the property name with its old and new value, the change is recorded as a
  /// <see cref="PropertyCommand"/> in the object's <see cref="Obnotec.TISIS.CommandManager.CommandManager"/>
  /// (once one is set) and PropertyChanged is raised.
  /// </summary>
  public partial class TrackableBase : ITrackable
  {
    #region Public Attributes

    /// <summary>
    /// Manager the changes are recorded in; null until InitializeTrackable runs. Public because
    /// callers read it on other objects (e.g. a tool catalog on one of its tools).
    /// </summary>
    [XmlIgnore]
    public CommandManager _CommandManager;

    #endregion Public Attributes

    #region Events

    public virtual event PropertyChangedEventHandler PropertyChanged;

    #endregion Events

    #region Public Properties

    [XmlIgnore]
    public CommandManager CommandManager
    {
      get
      {
        return this._CommandManager;
      }
      set
      {
        this._CommandManager = value;
      }
    }

    #endregion Public Properties

    #region Protected Properties

    protected CommandManager m_CommandManager
    {
      get { return this._CommandManager; }
      set { this._CommandManager = value; }
    }

    protected CommandManager ParentCommandManager
    {
      get { return this._CommandManager; }
    }

    #endregion Protected Properties

    #region Public Methods

    /// <summary>
    /// Sets the manager the changes of this object are recorded in. Derived classes pass it on to
    /// their trackable children.
    /// </summary>
    public virtual void InitializeTrackable(CommandManager _CommandManager)
    {
      this._CommandManager = _CommandManager;
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Sets the manager without calling the (overridden) InitializeTrackable.
    /// </summary>
    protected void TrackHandler(CommandManager _CommandManager)
    {
      this._CommandManager = _CommandManager;
    }

    protected CommandManager GetCurrentCommandManager()
    {
      return this._CommandManager;
    }

    /// <summary>
    /// Raises PropertyChanged only; nothing is recorded.
    /// </summary>
    protected virtual void OnPropertyChanged(string _PropertyName)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    /// <summary>
    /// Records the change of a property of this object and raises PropertyChanged.
    /// </summary>
    protected virtual void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(this, _PropertyName, _OldValue, _NewValue);
    }

    /// <summary>
    /// Records the change of property <paramref name="_PropertyName"/> of <paramref name="_Source"/>
    /// (the value is already set) and raises PropertyChanged for it. Without a manager only the
    /// notification is raised. Equal old and new values are recorded too.
    /// </summary>
    protected void OnPropertyChanged(object _Source, string _PropertyName, object _OldValue, object _NewValue)
    {
      if (this._CommandManager != null)
      {
        this._CommandManager.ExecuteCommand(new PropertyCommand(_Source, _PropertyName, _OldValue, _NewValue));
      }
      this.OnPropertyChanged(_PropertyName);
    }

    /// <summary>
    /// Marks the manager modified without an undoable record (Undo cannot restore the value) and
    /// raises PropertyChanged.
    /// </summary>
    protected void MarkAsModified(string _PropertyName)
    {
      if (this._CommandManager != null)
      {
        this._CommandManager.ExecuteCommand(new DummyCommand());
      }
      this.OnPropertyChanged(_PropertyName);
    }

    #endregion Protected Methods

    #region Other Spellings Used By Derived Classes

    protected void NotifyPropertyChanged(string _PropertyName)
    {
      this.OnPropertyChanged(_PropertyName);
    }

    protected void NotifyChanged(string _PropertyName)
    {
      this.OnPropertyChanged(_PropertyName);
    }

    protected void OnSimplePropertyChanged(string _PropertyName)
    {
      this.OnPropertyChanged(_PropertyName);
    }

    protected void PerformPropertyChangeWithoutCommand(string _PropertyName)
    {
      this.OnPropertyChanged(_PropertyName);
    }

    protected void NotifyPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
    }

    protected void UpdateProperty(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
    }

    protected void AssignProperty(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
    }

    protected void PropertyHasChanged(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
    }

    protected void LogPropertyChange(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
    }

    protected void SetProperty(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
    }

    protected void NotifyAnyPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
    }

    protected void FirePropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
    }

    protected void OnPropertyHasChanged(object _Source, string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_Source, _PropertyName, _OldValue, _NewValue);
    }

    protected void RaisePropertyChanged(object _Source, string _PropertyName, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(_Source, _PropertyName, _OldValue, _NewValue);
    }

    /// <summary>
    /// The property is given as an expression such as <c>() => Author</c>.
    /// </summary>
    protected void NotifyChanged<T>(Expression<Func<T>> _Property, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(PropertyNameOf(_Property), _OldValue, _NewValue);
    }

    protected void RaisePropertyChanged<T>(Expression<Func<T>> _Property, object _OldValue, object _NewValue)
    {
      this.OnPropertyChanged(PropertyNameOf(_Property), _OldValue, _NewValue);
    }

    private static string PropertyNameOf<T>(Expression<Func<T>> _Property)
    {
      return ((MemberExpression)_Property.Body).Member.Name;
    }

    #endregion Other Spellings Used By Derived Classes

    #region Nested Types

    /// <summary>
    /// Passes a manager to trackable children and records changes on behalf of an object.
    /// </summary>
    public static class TrackableHelper
    {
      public static void Initialize(ITrackable _Trackable, CommandManager _CommandManager)
      {
        _Trackable.InitializeTrackable(_CommandManager);
      }

      public static void Initialize<T>(ObservableTrackableCollection<T> _Collection, CommandManager _CommandManager)
      {
        _Collection.InitializeTrackable(_CommandManager);
      }

      public static void SetValue(TrackableBase _Owner, string _PropertyName, object _OldValue, object _NewValue)
      {
        _Owner.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
      }
    }

    #endregion Nested Types
  }
}
