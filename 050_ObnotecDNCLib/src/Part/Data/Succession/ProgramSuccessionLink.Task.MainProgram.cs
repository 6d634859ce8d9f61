// The task of a succession link, as the main program's succession checker reads it
// (a link of the main task or of a subprogram task).
namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>The task a succession link belongs to.</summary>
    public enum ProgramOrigin
    {
        MAIN,
        SUB
    }

    public partial class ProgramSuccessionLink
    {
        /// <summary>The task the link belongs to.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ProgramOrigin Task { get; set; }

        /// <summary>The link's place among the links of its origin (<see cref="Order"/>).</summary>
        public int DestinationOrder => Order;
    }
}
