using TISIS.Help.Common.Help;

namespace TISIS.Help.Common.Links
{
    /// <summary>
    /// Describes a document link linked to a document page.
    /// </summary>
    public class PageLink : LinkBase
    {
        /// <summary>
        /// Returns link parameters in a the format of the specified <see cref="EnumHelpFormat"/> enumeration.
        /// </summary>
        /// <param name="_HelpFormat">Format to be used while getting link parameters</param>
        /// <returns>Returns link parameters in a the format of the specified <see cref="EnumHelpFormat"/> enumeration.</returns>
        public override string GetParameters(EnumHelpFormat _HelpFormat)
        {
            // Only PDF supports a page fragment; HTML and any other format get an empty string, so
            // the page number is ignored there.
            if (_HelpFormat == EnumHelpFormat.Pdf)
            {
                // Example: page 12 gives "#page=12".
                return string.Format("#page={0}", PageNumber);
            }
            else
            {
                return "";
            }
        }
    }
}
