using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

using SolroTro.ServiceInterface.Attributes;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// Groups library versions and a nested SolroTroVersion. Equality compares the nested object by
    /// value, and Clone duplicates it.
    /// </summary>
    public class VersionInfos : INotifyPropertyChanged, IEquatable<VersionInfos>, ICloneable
    {
        #region members
        private string _TMIVersion;
        private string _FanucVersion;
        private SolroTroVersion _SolroTroVersion;
        #endregion members

        #region constructor
        public VersionInfos()
        {
            // Created here so that Clone and Equals find a non-null nested object on a freshly
            // built instance.
            _SolroTroVersion = new SolroTroVersion();
        }
        #endregion constructor
        #region properties
        /// <summary>
        /// TMI library version
        /// </summary>
        [DataMember]
        [OPCUANode("TMIVersion")]
        [UmatiNode(10, 6007, false)]
        public string TMIVersion
        {
            get => _TMIVersion;
            set
            {
                _TMIVersion = value;
                OnPropertyChanged(nameof(TMIVersion));
            }
        }

        /// <summary>
        /// Fanuc dll library version
        /// </summary>
        [DataMember]
        [OPCUANode("FanucVersion", NotInServerConfiguration = true)]
        [UmatiNode(10, 6005, false)]
        public string FanucVersion
        {
            get => _FanucVersion;
            set
            {
                _FanucVersion = value;
                OnPropertyChanged(nameof(FanucVersion));
            }
        }

        [DataMember]
        public SolroTroVersion SolroTroVersion
        {
            get => _SolroTroVersion;
            set {
                _SolroTroVersion = value;
                OnPropertyChanged(nameof(SolroTroVersion));
            }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Throws NullReferenceException when _Other is null. Both version strings are compared
        /// ordinally, and two nulls count as equal.
        /// </summary>
        public bool Equals(VersionInfos _Other)
        {
            if (string.CompareOrdinal(this.TMIVersion, _Other.TMIVersion) != 0)
                return (false);

            if (string.CompareOrdinal(this.FanucVersion, _Other.FanucVersion) != 0)
                return false;

            // When either nested version is null, the pair is equal only if both are null.
            // Otherwise the nested objects are compared by value.
            if (this.SolroTroVersion == null || _Other.SolroTroVersion == null
                ? this.SolroTroVersion != _Other.SolroTroVersion
                : !this.SolroTroVersion.Equals(_Other.SolroTroVersion))
                return false;

            return (true);
        }

    public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion methods

        #region ICloneable Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // MemberwiseClone alone would share the nested SolroTroVersion, so a later edit
            // through one copy would show in the other.
            VersionInfos _Copy = (VersionInfos)this.MemberwiseClone();
            _Copy.PropertyChanged = null;
            // Throws NullReferenceException if SolroTroVersion was set to null. Assigning through
            // the property raises PropertyChanged on the copy, whose subscribers were cleared
            // above, so the source's subscribers are not told.
            _Copy.SolroTroVersion = (SolroTroVersion)this.SolroTroVersion.Clone();

            return _Copy;
        }
        #endregion
    }
}
