/*
 * Holds one axis's diagnostic readings as a data contract: name, motor and coder temperatures,
 * load, channel and travelled distance. Every property setter stores the value and then raises
 * PropertyChanged so bound views update. Each property is tagged for OPC UA publication. Equals
 * compares all six values, and ToString shows the name.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.Attributes;

namespace SolroTro.ServiceInterface.DataModel.Diagnostic
{
    [DataContract]
    public class AxisDiagnostic : IEquatable<AxisDiagnostic>,
        INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Equals reads these backing fields directly on this instance and reads the matching
        /// properties on the other instance.
        /// </summary>
        private string _Name;
        private int _MotorTemp;
        private int _CoderTemp;
        private int _LoadMeter;
        private short _Channel;
        private int _DistanceTravel;

        #endregion

        #region Constructor

        public AxisDiagnostic()
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Only [DataMember] properties are serialized because the class carries [DataContract].
        /// NodeName is null here, so DisplayName comes out as "Name".
        /// </summary>
        [OPCUANode(NotInServerConfiguration = true)]
        [DataMember]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                // PropertyChanged is raised on every assignment, even when the new value equals
                // the old one.
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// The OPC UA node is named "MotorTemperature", while its DisplayName stays "MotorTemp"
        /// because the constructor computes it before NodeName is set.
        /// </summary>
        [OPCUANode(NodeName = "MotorTemperature", NotInServerConfiguration = true)]
        [DataMember]
        public int MotorTemp
        {
            get
            {
                return _MotorTemp;
            }
            set
            {
                _MotorTemp = value;
                OnPropertyChanged(nameof(MotorTemp));
            }
        }

        [OPCUANode(NodeName = "CoderTemperature", NotInServerConfiguration = true)]
        [DataMember]
        public int CoderTemp
        {
            get
            {
                return _CoderTemp;
            }
            set
            {
                _CoderTemp = value;
                OnPropertyChanged(nameof(CoderTemp));
            }
        }

        [OPCUANode(NotInServerConfiguration = true)]
        [DataMember]
        public int LoadMeter
        {
            get
            {
                return _LoadMeter;
            }
            set
            {
                _LoadMeter = value;
                OnPropertyChanged(nameof(LoadMeter));
            }
        }

        [OPCUANode(NotInServerConfiguration = true)]
        [DataMember]
        public Int16 Channel
        {
            get
            {
                return _Channel;
            }
            set
            {
                _Channel = value;
                OnPropertyChanged(nameof(Channel));
            }
        }

        [OPCUANode(NotInServerConfiguration = true)]
        [DataMember]
        public int DistanceTravel
        {
            get
            {
                return _DistanceTravel;
            }
            set
            {
                _DistanceTravel = value;
                OnPropertyChanged(nameof(DistanceTravel));
            }
        }

        #endregion
        #region IEquatable Methods implementation

        /// <summary>
        /// Returns true only when all six values match. Names compare by string value, so two null
        /// names count as equal. _Other must not be null.
        /// </summary>
        public bool Equals(AxisDiagnostic _Other)
        {
            return _Name == _Other.Name &&
                _MotorTemp == _Other.MotorTemp &&
                _CoderTemp == _Other.CoderTemp &&
                _LoadMeter == _Other.LoadMeter &&
                _Channel == _Other.Channel &&
                _DistanceTravel == _Other.DistanceTravel;
        }

        /// <summary>
        /// May return null when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return _Name;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call skips raising the event when nothing is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
