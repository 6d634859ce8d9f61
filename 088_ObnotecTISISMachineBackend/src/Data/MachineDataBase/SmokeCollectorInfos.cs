/*
 * Wraps the machine setting ConstantSmokeEvacuation as a SingleValueData<bool>, named from a
 * resource string and built in the constructor, alongside standard INotifyPropertyChanged support.
 */
using System.ComponentModel;
using Holders;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Pooling;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class SmokeCollectorInfos : INotifyPropertyChanged
    {
        public SmokeCollectorInfos()
        {
            ConstantSmokeEvacuation = new SingleValueData<bool>(ResourceStringReader.ReadString(21075), MachineConstants.GetAlways);
        }

        #region Properties

        public SingleValueData<bool> ConstantSmokeEvacuation { get; set; }

        #endregion Properties

        #region Property Changed

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            // Reading the event into a local first keeps a concurrent unsubscribe between the null
            // check and the call from causing a null invocation.
            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion Property Changed
    }
}
