/*
 * Stores one boolean setting and raises PropertyChanged whenever its setter runs, so bound
 * listeners can react to each assignment.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public class ConfigurationIso : INotifyPropertyChanged
    {
        #region Members

        bool _ResetWearIfGeometryChange;

        #endregion //Members

        #region Properties

        public bool ResetWearIfGeometryChange
        {
            get { return _ResetWearIfGeometryChange; }
            set
            {
                _ResetWearIfGeometryChange = value;
                // This fires on every assignment, even when the new value equals the old one.
                OnPropertyChanged();
            }
        }
        #endregion //Properties

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // delegate if a handler unsubscribes in between.
            var Handler = PropertyChanged;
            if (Handler == null)
                return;
            Handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion //INotifyPropertyChanged
    }
}
