/*
 * Defines what a tool-system item exposes for selection: a settable Selected flag, a read-only
 * HasErrors flag and change notification.
 */
namespace ArticleEditor.Model.ToolSystem
{
    #region Using

    using System.ComponentModel;

    #endregion Using

    /// <summary>
    /// Declares PropertyChanged itself instead of extending INotifyPropertyChanged, so an
    /// implementer must supply a public event with that name and type.
    /// </summary>
    public interface IToolSystemSelectable
    {
        #region Public Events, Delegates

        /* ------------------------------------------------------------------------------------ *\
                Public Events, Delegates
        \* ------------------------------------------------------------------------------------ */

        event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events, Delegates

        #region Public Methods. Properties and Indexers

        /* ------------------------------------------------------------------------------------ *\
                Public Methods, Properties and Indexers
        \* ------------------------------------------------------------------------------------ */

        bool Selected { get; set; }

        /// <summary>
        /// Get-only, so code holding this interface can read the error state but not set it.
        /// </summary>
        bool HasErrors { get; }

        #endregion Public Methods. Properties and Indexers
    }
}
