// The flags the PTO template merge (PTOTemplateManager) keeps on a part
// variable: whether the user may change its value, and whether it comes from the template.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartVariableValue
    {
        private bool m_IsReadOnly;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReadOnly
        {
            get { return m_IsReadOnly; }
            set
            {
                bool oldValue = m_IsReadOnly;
                m_IsReadOnly = value;
                OnPropertyChanged("IsReadOnly", oldValue, value);
            }
        }

        /// <summary>Set by the template merge; not part of the undo history.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsFromTemplate { get; set; }
    }
}
