using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    #region Using

    using global::TISIS.MachineBackend.Access.Data;

    #endregion

    /// <summary>
    /// Contains the infos for the Vacuum system
    /// </summary>
    public class VacuumSystemInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// The system vacuum activation
        /// </summary>
        private SingleValueData<bool> _SystemVacuumActivation;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="VacuumSystemInfos"/> class.
        /// </summary>
        public VacuumSystemInfos()
        {
            // Unlike the tool geometry entries, this value is built without a process unit or
            // array index.
            this.SystemVacuumActivation = new SingleValueData<bool>(MachineDataBaseValueDescription.SystemVacuumActivation,
                Process.Container);
        }

        /// <summary>
        /// Gets or sets the system vacuum activation.
        /// </summary>
        /// <value>
        /// The system vacuum activation.
        /// </value>
        public SingleValueData<bool> SystemVacuumActivation
        {
            get
            {
                return _SystemVacuumActivation;
            }
            // This setter raises no PropertyChanged event, so bindings are not told when the
            // object is replaced.
            set
            {
                _SystemVacuumActivation = value;
            }
        }

        /// <summary>
        /// Called when a property value changes.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied first so that a listener removed on another thread between the
            // null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler == null)
            { 
                return; 
            }

            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
