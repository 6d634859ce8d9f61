// The edition menu bar finds a machine descriptor by its name: the
// description the machine file gives it.
namespace Obnotec.TISIS.Database
{
    public partial class PhysicalMachineDescription
    {
        /// <summary>The name of the description (<see cref="Description"/>).</summary>
        public string Name => Description;
    }
}
