/*
 * Holds two boolean tool-management settings and raises PropertyChanged with the property name
 * each time either one is assigned, so a bound view or other listener can react to the change.
 */
namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public partial class Configuration : INotifyPropertyChanged
    {
        private bool noDisplayUnusedTools;
        private bool resetWearIfGeometryChange;

        public Configuration()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool NoDisplayUnusedTools
        {
            get
            {
                return this.noDisplayUnusedTools;
            }

            set
            {
                // The event fires on every assignment, even when the new value equals the old one.
                this.noDisplayUnusedTools = value;
                this.OnPropertyChanged(nameof(this.NoDisplayUnusedTools));
            }
        }

        public bool ResetWearIfGeometryChange
        {
            get
            {
                return this.resetWearIfGeometryChange;
            }

            set
            {
                this.resetWearIfGeometryChange = value;
                this.OnPropertyChanged(nameof(this.ResetWearIfGeometryChange));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local first means an unsubscribe from another thread
            // between the null check and the call cannot leave it null.
            var handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(_PropertyName));                   
        }
    }
}
