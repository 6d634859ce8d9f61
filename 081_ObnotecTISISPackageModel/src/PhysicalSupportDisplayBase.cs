using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// Base of the entries that show physical supports (by article or by fixation point): the key
    /// the entries are sorted by, and a refresh of what the entry shows.
    /// </summary>
    public abstract class PhysicalSupportDisplayBase : TrackableBase
    {
        #region Public Properties

        public abstract object SortPropertyValue { get; set; }

        #endregion

        #region Public Methods

        public abstract void Refresh();

        #endregion
    }
}
