using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the main program's succession errors compare two spindle states.
    /// </summary>
    public partial class SpindleRegister
    {
        /// <summary>Name of the spindle (<see cref="Spindle"/>).</summary>
        public string SpindleName => this.Spindle?.Name;

        /// <summary>Rotation speed of the spindle (<see cref="Value"/>).</summary>
        public double Speed
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        /// <summary>Rotation direction (mode) of the spindle (<see cref="SpindleMode"/>).</summary>
        public EnumSpindleMode Direction
        {
            get { return this.SpindleMode; }
            set { this.SpindleMode = value; }
        }
    }

    /// <summary>
    /// Names under which the main program's succession errors compare two active tools.
    /// </summary>
    public partial class ActiveToolValue
    {
        /// <summary>The programmed tool pocket (<see cref="ActiveToolNumber"/>).</summary>
        public int ProgramPocket => this.ActiveToolNumber;

        /// <summary>The programmed corrector code (<see cref="ActiveGeometry"/>).</summary>
        public int ProgramCode => this.ActiveGeometry;

        /// <summary>The corrector of the active tool (<see cref="ActiveGeometry"/>).</summary>
        public int CorrectorNumber { get => this.ActiveGeometry; set => this.ActiveGeometry = value; }
    }
}
