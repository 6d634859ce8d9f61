using TISIS.Help.Common.Help;

namespace TISIS.Help.Common.Links
{
    /// <summary>
    /// Describes a document link linked to a document page.
    /// </summary>
    public class CoordinateLink : LinkBase
    {
        /// <summary>
        /// Gets or sets the x coordinate of the destination page in the document.
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// Gets or sets the y coordinate of the destination page in the document.
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// Gets or sets the zoom level of the page of the destination page in the document.
        /// </summary>
        public int Zoom { get; set; }

        /// <summary>
        /// Returns link parameters in a the format of the specified <see cref="EnumHelpFormat"/> enumeration.
        /// </summary>
        /// <param name="_HelpFormat">Format to be used while getting link parameters</param>
        /// <returns>Returns link parameters in a the format of the specified <see cref="EnumHelpFormat"/> enumeration.</returns>
        public override string GetParameters(EnumHelpFormat _HelpFormat)
        {
            // Only PDF takes coordinate parameters; every other format gets an empty string, so
            // the caller opens the document without a position.
            if (_HelpFormat == EnumHelpFormat.Pdf)
            {
                // Example: page 4, zoom 100, X 50, Y 200 gives "#page=4&zoom=100,50,200".
                return string.Format("#page={0}&zoom={1},{2},{3}", PageNumber, Zoom, X, Y);
            }
            else
            {
                return "";
            }
        }
    }
}
