using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Writer
{
    /// <summary>
    /// Steps the SwissST26 ISO writer calls on the writer base.
    /// </summary>
    public abstract partial class DNCWriterBase
    {
        /// <summary>
        /// The part information block, as every ISO writer writes it.
        /// </summary>
        protected virtual string GetPartInfosContent(PartInfos _PartInfos)
        {
            return GetPartInfos(_PartInfos);
        }

        /// <summary>
        /// The channel's tool adjustment block (its ISO code) without blank lines; nothing when the
        /// channel has none.
        /// </summary>
        protected virtual string GetToolsAdjustement(string _ToolsAdjustement)
        {
            return RemoveEmptyLines(_ToolsAdjustement ?? string.Empty);
        }
    }
}
