namespace TISIS.MachineBackend.Access.Data
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base class for CNC values that track a change flag and can take another value through
    /// Replace.
    /// </summary>
    public abstract partial class CncValueBase : INotifyPropertyChanged
    {
        private bool hasChanged;

        /// <summary>
        /// Declaration for property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// HasChanged is virtual, so this constructor call runs a derived override before the
        /// derived constructor body has run.
        /// </summary>
        protected CncValueBase()
        {
            this.HasChanged = false;
        }

        public virtual bool HasChanged
        {
            get { return this.hasChanged; }
            // Setting this raises no PropertyChanged event; derived classes decide whether to
            // notify.
            set { this.hasChanged = value; }
        }

        /// <summary>
        /// Function to replace a new value
        /// </summary>
        /// <param name="_Value">The new value</param>
        /// <param name="_TakeFromNC">At true, get the new value from NC and not from system's variable</param>
        public abstract void Replace(CncValueBase _Value, bool _TakeFromNC = false);

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="_PropertyName">The name of the property that has changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var h = this.PropertyChanged;
            if (h != null)
            {
                h(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
