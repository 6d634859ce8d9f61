// The PTO document (027) re-raises a machine's structure change after it read
// the machine's channel and axis counts, so listeners of the machine refresh.
using System.ComponentModel;

namespace Obnotec.TISIS.Database
{
    public abstract partial class MachineBase
    {
        /// <summary>Raised when a value of the machine (its structure) changed.</summary>
        public event PropertyChangedEventHandler MachinePropertyChanged;

        /// <summary>Tells the listeners that the named value of the machine changed.</summary>
        public void RaisePropertyChanged(string _PropertyName)
        {
            MachinePropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
