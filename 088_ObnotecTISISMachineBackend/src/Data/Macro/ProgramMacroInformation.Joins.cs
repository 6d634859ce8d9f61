namespace Obnotec.TISIS.MachineBackend.Data.Macro
{
    /// <summary>Name and description of the macro, set and read by the macro transfer.</summary>
    public partial class ProgramMacroInformation
    {
        private string macroName;
        private string description;

        public string MacroName
        {
            get { return this.macroName; }
            set { this.macroName = value; this.OnPropertyChanged(); }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; this.OnPropertyChanged(); }
        }
    }
}
