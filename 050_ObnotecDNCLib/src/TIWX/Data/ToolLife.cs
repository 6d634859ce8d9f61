/*
 * Tracks a tool's life state: the current phase, a part counter, and the two part-count limits for
 * warning and alarm, each serialized as an XML element. Every setter stores the value and then
 * raises PropertyChanged with its own name, supplied by CallerMemberName. No equality check is
 * made, so assigning the same value still fires the event. A Geometry reference can be attached
 * through a constructor but is left out of XML.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TIWX.Data.Enum;


namespace Obnotec.DNCLib.TIWX.Data
{
    public class ToolLife
      : INotifyPropertyChanged,
        ICloneable
    {
        #region Private Members

        private EnumToolLifePhase m_CurrentToolLifePhase;
        private int m_PartCounter;
        private int m_PartNumberBeforeAlarm;
        private int m_PartNumberForWarning;

        #endregion Private Members

        /// <summary>
        /// A call with no argument resolves to the parameterless constructor below, which
        /// XmlSerializer also uses. This constructor is chosen only when an argument is actually
        /// passed.
        /// </summary>
        public ToolLife(Geometry _Geometry = null)
        {
            Geometry = _Geometry;
        }

        public ToolLife()
        {
        }

        #region Properties

        [XmlElement]
        public EnumToolLifePhase CurrentToolLifePhase
        {
            get => m_CurrentToolLifePhase;
            set
            {
                m_CurrentToolLifePhase = value;
                OnPropertyChanged();
            }
        }

        [XmlElement]
        public int PartCounter
        {
            get => m_PartCounter;
            set
            {
                m_PartCounter = value;
                OnPropertyChanged();
            }
        }

        [XmlElement]
        public int PartNumberBeforeAlarm
        {
            get => m_PartNumberBeforeAlarm;
            set
            {
                m_PartNumberBeforeAlarm = value;
                OnPropertyChanged();
            }
        }

        [XmlElement]
        public int PartNumberForWarning
        {
            get => m_PartNumberForWarning;
            set
            {
                m_PartNumberForWarning = value;
                OnPropertyChanged();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Default means Off phase and all three counters zero.
        /// </summary>
        public bool IsDefault() => (CurrentToolLifePhase == EnumToolLifePhase.Off) 
                                   && (PartCounter == 0) 
                                   && (PartNumberBeforeAlarm == 0) 
                                   && (PartNumberForWarning == 0) ? true : false;

        /// <summary>
        /// XmlSerializer skips this property, so a deserialized instance has a null Geometry until
        /// code assigns one.
        /// </summary>
        [XmlIgnore]
        public Geometry Geometry { get; set; }

        /// <summary>
        /// Shallow copy: Geometry stays shared with the source; the PropertyChanged delegate is
        /// cleared, so the clone does not raise events to the original's subscribers.
        /// </summary>
        public object Clone()
        {
            ToolLife clone = (ToolLife) MemberwiseClone();
            clone.PropertyChanged = null;
            return clone;
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate into a local first means that a subscriber removed between the
            // null check and the call cannot cause a NullReferenceException.
            var Handler = PropertyChanged;
            Handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion Events
    }
}
