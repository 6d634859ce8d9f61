using Obnotec.TISIS.Database;

namespace ArticleEditor.Model
{
    public static class MachineExtensions
    {
        /// <summary>
        /// The tool system of the machine that holds the position (MachineBase.GetToolSystemOfPosition),
        /// for a machine the database gives as IMachine.
        /// </summary>
        public static Obnotec.TISIS.Database.ToolSystem GetToolSystemOfPosition(this IMachine _Machine, int _Position)
        {
            return ((MachineBase)_Machine).GetToolSystemOfPosition(_Position);
        }
    }
}
