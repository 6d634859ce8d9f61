namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Pomocný objekt, který na svùj ¾ivot v aplikaci doèasnì zastaví sledování pøíkazù Undo a Redo v objektu <see cref="Obnotec.TISIS.CommandManager.CommandManager"/>.
  /// </summary>
  public class TemporarySuspendHelper : System.IDisposable
  {
    #region Private Attributes

    private readonly bool _WasSuspended;
    private CommandManager _CommandManager;

    #endregion Private Attributes

    #region Constructor

    /// <summary>
    /// Inicializuje novou instanci pøíslušné tøídy pro zadaný objekt <see cref="Obnotec.TISIS.CommandManager.CommandManager"/>.
    /// </summary>
    /// <param name="_CommandManager">Objekt pro práci s pøíkazy Undo a Redo, kterì bude v době existence tohoto objektu a po zavolání pøíkazu <see cref="System.IDisposable.Dispose"/> pozastaven.</param>
    public TemporarySuspendHelper(CommandManager _CommandManager)
    {
      if (_CommandManager == null)
      {
        throw new System.ArgumentNullException(nameof(_CommandManager));
      }
      this._CommandManager = _CommandManager;
      // The prior state is kept so that a nested helper does not end an outer suspension. If the
      // outer helper sees false and the inner one sees true, only the outer Dispose finishes the
      // suspension.
      this._WasSuspended = this._CommandManager.IsTemporarySuspended;
      this._CommandManager.StartTemporarySuspend();
    }

    #endregion Constructor

    #region Public Methods

    /// <summary>
    /// Obnovení předchozího stavu.
    /// </summary>
    public void Dispose()
    {
      if (!_WasSuspended)
      {
        this._CommandManager.FinishTemporarySuspend();
      }
    }

    #endregion Public Methods
  }
}
