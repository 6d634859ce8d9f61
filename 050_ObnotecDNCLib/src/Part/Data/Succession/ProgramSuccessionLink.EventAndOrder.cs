namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>
    /// The names the PTO template manager compares links by: the kind of link
    /// (its succession event) and its order (its priority).
    /// </summary>
    public partial class ProgramSuccessionLink
    {
        [System.Xml.Serialization.XmlIgnore]
        public EnumSuccessionEvent Type
        {
            get { return SuccessionEvent; }
            set { SuccessionEvent = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int Order
        {
            get { return Priority; }
            set { Priority = value; }
        }
    }
}
