using System.ComponentModel;
using System.Runtime.CompilerServices;
using Singletons;

namespace Obnotec.TISIS.Controls.ResourceGraph.data
{
    /// <summary>
    /// Data handler for TISIS Resource Graph
    /// </summary>
    public class ResourceGraphData : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Resource name selected in the TISIS ResourceGraph
        /// </summary>
        private string selectedResourceName;

        /// <summary>
        /// Resource name selected in the TISIS ResourceGraph
        /// </summary>
        public string SelectedResourceName
        {
            get { return selectedResourceName; }
            // The event is raised on every assignment, even when the new name equals the current
            // one.
            set
            {
                selectedResourceName = value;
                // The property name comes from the string table rather than from CallerMemberName,
                // so the stored entry has to match "SelectedResourceName" or bindings to this
                // property are not refreshed.
                this.OnPropertyChanged(StringResources.ReadInternedString(110004));
            }
        } // SelectedResourceName

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Default ResourceGraphData constructor
        /// </summary>
        public ResourceGraphData()
        { }

        #endregion Constructors

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler PropertyChanged = this.PropertyChanged;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        } // OnPropertyChanged

        #endregion INotifyPropertyChanged Members
    }
}
