using System;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The name under which the tools view and helper (027 ToolsHelper) read and set the corrector
    /// number (CorrectorNumber).
    /// </summary>
    public partial class CorrectorValue
    {
        [XmlIgnore]
        public Int32 Number
        {
            get { return CorrectorNumber; }
            set { CorrectorNumber = value; }
        }

        private Boolean m_IsZFromPartZero;

        /// <summary>
        /// Gets or sets whether the corrector's Z is measured from the part zero (set by the tools
        /// helper on the correctors it creates).
        /// </summary>
        [XmlIgnore]
        public Boolean IsZFromPartZero
        {
            get { return m_IsZFromPartZero; }
            set
            {
                Boolean oldValue = m_IsZFromPartZero;
                m_IsZFromPartZero = value;
                NotifyAnyPropertyChanged(nameof(IsZFromPartZero), oldValue, value);
            }
        }
    }
}
