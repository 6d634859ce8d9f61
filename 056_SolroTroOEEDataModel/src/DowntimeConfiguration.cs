/*
 * Holds five on/off switches, one for each kind of downtime (off, power-on, warm-up, setup and
 * alarm), as a serializable entity. Each switch is a plain field behind a data-member property.
 * The class adds a space-separated text form and a value comparison over the five switches.
 */
using System.Runtime.Serialization;

namespace SolroTro.OEE.DataModel
{
    /// <summary>
    /// The configuration of downtime for a specific ::TimeSlotSpecification.
    /// </summary>
    [DataContract]
    public class DowntimeConfiguration : IEntity
    {
        #region data members

        /// <summary>
        /// Each flag starts as false, so the parameterless constructor gives a configuration with
        /// every downtime kind disabled.
        /// </summary>
        private bool m_OffTimeEnabled;
        private bool m_PoweronTimeEnabled;
        private bool m_WarmupTimeEnabled;
        private bool m_SetupTimeEnabled;
        private bool m_AlarmTimeEnabled;

        #endregion

        #region public properties

        /// <summary>
        /// Id has no DataMember attribute, so data-contract serialization leaves it out. It also
        /// takes no part in Equals: two configurations with different Ids but the same flags
        /// compare equal.
        /// </summary>
        public int Id { get; set; }

        [DataMember]
        public bool OffTimeEnabled
        {
            get
            {
                return m_OffTimeEnabled;
            }

            set
            {
                m_OffTimeEnabled = value;
            }
        }

        [DataMember]
        public bool PoweronTimeEnabled
        {
            get
            {
                return m_PoweronTimeEnabled;
            }

            set
            {
                m_PoweronTimeEnabled = value;
            }
        }

        [DataMember]
        public bool WarmupTimeEnabled
        {
            get
            {
                return m_WarmupTimeEnabled;
            }

            set
            {
                m_WarmupTimeEnabled = value;
            }
        }

        [DataMember]
        public bool SetupTimeEnabled
        {
            get
            {
                return m_SetupTimeEnabled;
            }

            set
            {
                m_SetupTimeEnabled = value;
            }
        }

        [DataMember]
        public bool AlarmTimeEnabled
        {
            get
            {
                return m_AlarmTimeEnabled;
            }

            set
            {
                m_AlarmTimeEnabled = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// The flags are positional and follow the same order as the properties and ToString, so
        /// callers must keep that order.
        /// </summary>
        public DowntimeConfiguration(bool _OffTimeEnabled, bool _PoweronTimeEnabled, bool _WarmupTimeEnabled, bool _SetupTimeEnabled, bool _AlarmTimeEnabled)
        {
            m_OffTimeEnabled = _OffTimeEnabled;
            m_PoweronTimeEnabled = _PoweronTimeEnabled;
            m_WarmupTimeEnabled = _WarmupTimeEnabled;
            m_SetupTimeEnabled = _SetupTimeEnabled;
            m_AlarmTimeEnabled = _AlarmTimeEnabled;
        }

        /// <summary>
        /// Leaves Id at 0 and all five flags false.
        /// </summary>
        public DowntimeConfiguration()
        {

        }

        #endregion

        #region public methods

        /// <summary>
        /// Prints the flags in declaration order with single spaces and without Id. For example,
        /// only off and setup enabled gives "True False False True False".
        /// </summary>
        public override string ToString()
        {
            return m_OffTimeEnabled.ToString()
                + " " + m_PoweronTimeEnabled.ToString()
                + " " + m_WarmupTimeEnabled.ToString()
                + " " + m_SetupTimeEnabled.ToString()
                + " " + m_AlarmTimeEnabled.ToString();
        }

        /// <summary>
        /// Returns false for null or for anything the as-cast cannot turn into a
        /// DowntimeConfiguration. Otherwise it compares only the five flags, pairwise.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            DowntimeConfiguration downtimeConfig = obj as DowntimeConfiguration;

            if (downtimeConfig == null)
            {
                return false;
            }

            return m_OffTimeEnabled == downtimeConfig.m_OffTimeEnabled
                && m_PoweronTimeEnabled == downtimeConfig.m_PoweronTimeEnabled
                && m_WarmupTimeEnabled == downtimeConfig.m_WarmupTimeEnabled
                && m_SetupTimeEnabled == downtimeConfig.m_SetupTimeEnabled
                && m_AlarmTimeEnabled == downtimeConfig.m_AlarmTimeEnabled;
        }

        #endregion
    }
}
