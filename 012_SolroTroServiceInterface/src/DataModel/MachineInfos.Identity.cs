// The names the main program fills a new machine's record under: Name is MachineName, Type is MachineType.
namespace SolroTro.ServiceInterface.DataModel
{
    public partial class MachineInfos
    {
        /// <summary>The machine's name (<see cref="MachineName"/>).</summary>
        public string Name
        {
            get { return MachineName; }
            set { MachineName = value; }
        }

        /// <summary>The machine's type (<see cref="MachineType"/>).</summary>
        public EnumMachineType Type
        {
            get { return MachineType; }
            set { MachineType = value; }
        }
    }
}
