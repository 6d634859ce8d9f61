/*
 * Aggregates a machine's diagnostics: a list of axes, a list of spindles and two barrel-axis
 * temperatures. The constructor fills both lists with empty ObservableCollections, and each setter
 * raises PropertyChanged for its own property. Equals compares two snapshots item by item. Changes
 * to items inside the lists are not reported through this class's PropertyChanged; only replacing
 * a whole list is.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.Attributes;
using System.Collections.ObjectModel;

namespace SolroTro.ServiceInterface.DataModel.Diagnostic
{
    [DataContract]
    public class DiagnosticInfos : IEquatable<DiagnosticInfos>,
        INotifyPropertyChanged
    {
        #region Private Fields

        private IList<SpindleDiagnostic> _Spindles;

        private IList<AxisDiagnostic> _Axes;

        private int _BarrelAxisMotorTemperature;

        private int _BarrelAxisDriveTemperature;
        #endregion

        #region Constructor

        /// <summary>
        /// DataContractSerializer does not call this constructor, so after deserialization the
        /// lists are whatever the serialized data supplied.
        /// </summary>
        public DiagnosticInfos()
        {
            Axes = new ObservableCollection<AxisDiagnostic>();
            Spindles = new ObservableCollection<SpindleDiagnostic>();
        }

        #endregion

        #region Public Properties

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public IList<AxisDiagnostic> Axes
        {
            get
            {
                return _Axes;
            }
            set
            {
                _Axes = value;
                OnPropertyChanged(nameof(Axes));
            }
        }

        /// <summary>
        /// The converter receives the ID "spindle" and the two strings as its Parameters, in this
        /// order.
        /// </summary>
        [UmatiConverter("spindle", "$context=[this]", "$datatype=[ns=6;i=1024]")]
        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        [UmatiNode(13, 5002, true)]
        public IList<SpindleDiagnostic> Spindles
        {
            get
            {
                return _Spindles;
            }
            set
            {
                _Spindles = value;
                OnPropertyChanged(nameof(Spindles));
            }
        }

        /// <summary>
        /// These two setters raise PropertyChanged, so bound views refresh when the
        /// barrel temperatures change.
        /// </summary>
        [OPCUANode]
        [DataMember]
        public int BarrelAxisMotorTemperature
        {
            get { return _BarrelAxisMotorTemperature; }
            set { _BarrelAxisMotorTemperature = value; OnPropertyChanged(nameof(BarrelAxisMotorTemperature)); }
        }

        /// <summary>
        /// With no arguments, the node name is null, the display name is
        /// "BarrelAxisDriveTemperature" and NotInServerConfiguration is true.
        /// </summary>
        [OPCUANode]
        [DataMember]
        public int BarrelAxisDriveTemperature
        {
            get { return _BarrelAxisDriveTemperature; }
            set { _BarrelAxisDriveTemperature = value; OnPropertyChanged(nameof(BarrelAxisDriveTemperature)); }
        }

        #endregion

        #region IEquatable Methods implementation

        /// <summary>
        /// other, both lists on each side and every list item must be non-null, since all of them
        /// are dereferenced.
        /// </summary>
        public bool Equals(DiagnosticInfos other)
        {
            var retVal = true;

            // Lists compare by position, so the same two axes in swapped order make the result
            // false. The loop keeps running after a mismatch, but it cannot turn retVal back to
            // true.
            if (other.Axes.Count == this.Axes.Count)
            {
                for (int i = 0; i < this.Axes.Count; i += 1)
                {
                    retVal &= this.Axes[i].Equals(other.Axes[i]);
                }
            }
            else
            {
                retVal = false;
            }

            if (other.Spindles.Count == this.Spindles.Count)
            {
                for (int i = 0; i < this.Spindles.Count; i += 1)
                {
                    retVal &= this.Spindles[i].Equals(other.Spindles[i]);
                }
            }
            else
            {
                retVal = false;
            }
            
            // Barrel temperatures are checked only once both lists have matched; for example,
            // equal lists with drive temperatures of 40 and 41 return false.
            if (retVal)
            {
                if (other.BarrelAxisDriveTemperature != this.BarrelAxisDriveTemperature)
                {
                    return false;
                }
                if (other.BarrelAxisMotorTemperature != this.BarrelAxisMotorTemperature)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            // Reached only when every list item and both temperatures matched.
            return retVal;
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
