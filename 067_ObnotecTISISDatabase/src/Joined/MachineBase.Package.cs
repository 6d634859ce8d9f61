using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// MachineBase members the package model (PackageManager) calls under names the class does not
    /// declare.
    /// </summary>
    public abstract partial class MachineBase
    {
        /// <summary>
        /// The article of a fixation point of a package: the article of the machine position with
        /// that number (GetToolArticle), or null when the machine has no such position.
        /// </summary>
        public ToolArticle CreateToolArticle(int _FixationPoint)
        {
            return GetToolArticle(_FixationPoint);
        }
    }
}
