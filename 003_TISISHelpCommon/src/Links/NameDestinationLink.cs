using TISIS.Help.Common.Help;

namespace TISIS.Help.Common.Links
{
    /// <summary>
    /// Describes a document link linked to a document page.
    /// </summary>
    public class NameDestinationLink : LinkBase
    {
        /// <summary>
        /// Gets or sets the name of the destination of the name destination link.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Returns link parameters in a the format of the specified <see cref="EnumHelpFormat"/> enumeration.
        /// </summary>
        /// <param name="_HelpFormat">Format to be used while getting link parameters</param>
        /// <returns>Returns link parameters in a the format of the specified <see cref="EnumHelpFormat"/> enumeration.</returns>
        public override string GetParameters(EnumHelpFormat _HelpFormat)
        {
            // Each format gets its own fragment form; a value outside the enum returns the bare
            // name.
            switch (_HelpFormat)
            {
                case EnumHelpFormat.Pdf:
                    // Example: Name "intro" gives "#nameddest=intro" for PDF and "#intro" for
                    // HTML.
                    return "#nameddest=" + Name;
                case EnumHelpFormat.Html:
                    return "#" + Name;
                default:
                    return Name;
            }
        }
    }
}
