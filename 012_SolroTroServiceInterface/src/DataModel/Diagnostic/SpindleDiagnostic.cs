/*
 * Holds one spindle's diagnostic readings as a data contract: channel, name, motor temperature,
 * load, speed and a revolution number. It also holds a flag that is neither serialized nor
 * published. Every setter except the flag's raises PropertyChanged. Equals compares the six
 * serialized values, and ToString shows the name.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.Attributes;

namespace SolroTro.ServiceInterface.DataModel.Diagnostic
{
    [DataContract]
    public class SpindleDiagnostic : IEquatable<SpindleDiagnostic>,
        INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Equals reads these fields on this instance and reads the matching properties on the
        /// other instance.
        /// </summary>
        private short _Channel;
        private string _Name;
        private int _MotorTemp;
        private int _Load;
        private int _Speed;
        private int _RevolutionNumber;        
        private bool _IsRevolutionNumberActivated;
        #endregion

        #region Constructor

        public SpindleDiagnostic()
        { }

        #endregion

        #region Public Properties

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public Int16 Channel
        {
            get
            {
                return this._Channel;
            }
            set
            {
                this._Channel = value;
                // nameof(this.Channel) yields "Channel", which matches the form of string the
                // other setters pass for their own properties.
                OnPropertyChanged(nameof(this.Channel));
            }
        }

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// As on axes, the node is named "MotorTemperature" and the display name stays "MotorTemp".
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

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public int Load
        {
            get
            {
                return _Load;
            }
            set
            {
                _Load = value;
                OnPropertyChanged(nameof(Load));
            }
        }

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public int Speed
        {
            get
            {
                return _Speed;
            }
            set
            {
                _Speed = value;
                OnPropertyChanged(nameof(Speed));
            }
        }

        /// <summary>
        /// This flag is excluded from serialization, carries no OPC UA attribute, raises no
        /// PropertyChanged and is ignored by Equals. After deserialization it is false.
        /// </summary>
        [IgnoreDataMember]
        public bool IsRevolutionNumberActivated
        {
            get { return _IsRevolutionNumberActivated; }
            set { _IsRevolutionNumberActivated = value; }
        }

        /// <summary>
        /// Serialized, but unlike the other data members it has no OPCUANode attribute.
        /// </summary>
        [DataMember]
        public int RevolutionNumber
        {
            get
            {
                return _RevolutionNumber;
            }
            set
            {
                _RevolutionNumber = value;
                OnPropertyChanged(nameof(RevolutionNumber));
            }
        }
        #endregion

        #region IEquatable Methods implementation

        /// <summary>
        /// Two spindles that differ only in IsRevolutionNumberActivated compare equal. _Other must
        /// not be null, and names compare by string value.
        /// </summary>
        public bool Equals(SpindleDiagnostic _Other)
        {
            return _Name == _Other.Name &&
                   _MotorTemp == _Other.MotorTemp &&
                   _Channel == _Other.Channel &&
                   _Load == _Other.Load &&
                   _Speed == _Other.Speed &&
                   _RevolutionNumber == _Other.RevolutionNumber;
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
        /// Skips raising the event when no handler is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
