// The main program's program list builds a part file for a PTO
// program from an edit instance instead of parsing it (new PartFile(CreateEditPTO.Instance, name)):
// the new part file is handed to the builder with the program name. The part info tab's fill-variables
// button asks for a part with machine part variables (MachinePtoPtoMachinePartVariable): the part file,
// whose PartVariables hold them.
namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>Builds the content of a new part file for a program name.</summary>
    public interface IPartFileBuilder
    {
        void Build(PartFile _PartFile, string _ProgramName);
    }

    /// <summary>A part with machine part variables and constants (<see cref="PartFile.PartVariables"/>).</summary>
    public interface MachinePtoPtoMachinePartVariable
    {
    }

    public partial class PartFile : MachinePtoPtoMachinePartVariable
    {
        /// <summary>A new part file whose content the builder makes for the program <paramref name="_ProgramName"/>.</summary>
        public PartFile(IPartFileBuilder _Builder, string _ProgramName) : this()
        {
            _Builder.Build(this, _ProgramName);
        }
    }
}
