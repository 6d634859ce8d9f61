namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Names under which the main program's documents read a template's file and machine type.
    /// </summary>
    public partial class PartTemplate
    {
        /// <summary>Path of the template file (<see cref="FilePath"/>).</summary>
        public string FileName => FilePath;

        /// <summary>Path of the template file (<see cref="FilePath"/>).</summary>
        public string TemplateFileName => FilePath;

        /// <summary>Machine type the template is for (<see cref="MachineType"/>).</summary>
        public EnumMachineType MachineModel => MachineType;
    }
}
