/*
 * Defines a MachineAction subtype with no state or behavior of its own.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    public class MachineFunction : MachineAction
    {
        /// <summary>
        /// The empty body leaves all setup to the base parameterless constructor.
        /// </summary>
        public MachineFunction()
        {
        }

    }
}
