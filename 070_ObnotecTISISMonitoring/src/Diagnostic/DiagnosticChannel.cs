/*
 * Holds the diagnostic data of one channel as a bindable model: a channel number plus observable
 * collections of axis and spindle diagnostics. Each property setter stores its value and then
 * raises PropertyChanged with the property's name.
 */
using System.ComponentModel;

using System.Collections.ObjectModel;

using SolroTro.ServiceInterface.DataModel.Diagnostic;

namespace Obnotec.TISIS.Monitoring.Diagnostic
{
    public class DiagnosticChannel : INotifyPropertyChanged
    {
        #region Construction
        /// <summary>
        /// Both collections start empty, so readers get non-null lists until a setter replaces
        /// them.
        /// </summary>
        public DiagnosticChannel()
        {
            Axes = new System.Collections.ObjectModel.ObservableCollection<SolroTro.ServiceInterface.DataModel.Diagnostic.AxisDiagnostic>();
            Spindles = new System.Collections.ObjectModel.ObservableCollection<SolroTro.ServiceInterface.DataModel.Diagnostic.SpindleDiagnostic>();
        }
        #endregion

        #region Public properties
        public int ChannelNumber
        {
            get { return channelNumber; }
            // Raises the event on every assignment, even when the number is unchanged.
            set
            { 
                channelNumber = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<AxisDiagnostic> Axes
        {
            get { return axes; }
            // Assigning a new collection notifies listeners, while adding or removing items is
            // reported only by the collection's own events.
            set
            {
                axes = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<SpindleDiagnostic> Spindles
        {
            get { return spindles; }
            set
            {
                spindles = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters pass no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // The local copy keeps the null check and the call on the same delegate if a
            // subscriber detaches in between.
            var handler = PropertyChanged;
            if (handler != null) { handler(this, new PropertyChangedEventArgs(_PropertyName)); }
        }
        #endregion

        #region Private members
        ObservableCollection<AxisDiagnostic> axes;
        ObservableCollection<SpindleDiagnostic> spindles;

        int channelNumber;
        #endregion
    }
}
