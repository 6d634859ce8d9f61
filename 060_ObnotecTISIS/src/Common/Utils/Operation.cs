namespace Obnotec.TISIS.Common.Utils
{
    using System.Windows;

    /// <summary>
    /// Diff enumeration
    /// </summary>
    public enum Operation
    {
        /// <summary>
        /// Kinds of text-diff edits: removed text, added text, or text common to both sides.
        /// </summary>
        DELETE, INSERT, EQUAL
    }


}
