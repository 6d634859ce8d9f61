using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the polygoning and spindle synchronization functions fill the channel's polygoning parameters declared
    /// in PolygoningParameters.cs, the spindles they couple, and the data model's copy of these parameters that their spindle
    /// actions carry.
    /// </summary>
    public partial class PolygoningParameters
    {
        /// <summary>Spindle that drives (the master, or the start of a synchronization).</summary>
        public Spindle MasterSpindle { get; set; }

        /// <summary>Spindle that is driven (the slave, or the end of a synchronization).</summary>
        public Spindle SlaveSpindle { get; set; }

        /// <summary>Spindle that drives (<see cref="MasterSpindle"/>).</summary>
        public Spindle StartSpindle
        {
            get { return this.MasterSpindle; }
            set { this.MasterSpindle = value; }
        }

        /// <summary>Spindle that is driven (<see cref="SlaveSpindle"/>).</summary>
        public Spindle EndSpindle
        {
            get { return this.SlaveSpindle; }
            set { this.SlaveSpindle = value; }
        }

        /// <summary>Position of the driving spindle when the coupling starts.</summary>
        public double StartPosition { get; set; }

        /// <summary>Position of the driven spindle when the coupling starts.</summary>
        public double EndPosition { get; set; }

        /// <summary>Direction of the coupling.</summary>
        public int Direction { get; set; }

        /// <summary>Spindle part of the ratio (<see cref="SpindleToolNumeratorRatio"/>).</summary>
        public int SpindleRatio
        {
            get { return this.SpindleToolNumeratorRatio; }
            set { this.SpindleToolNumeratorRatio = value; }
        }

        /// <summary>Tool part of the ratio (<see cref="SpindleToolDeniminatorRatio"/>).</summary>
        public int ToolRatio
        {
            get { return this.SpindleToolDeniminatorRatio; }
            set { this.SpindleToolDeniminatorRatio = value; }
        }

        /// <summary>Dephasing (<see cref="Dephasing"/>).</summary>
        public double Dephase
        {
            get { return this.Dephasing; }
            set { this.Dephasing = value; }
        }

        /// <summary>The data model's copy of these parameters, which the spindle actions carry.</summary>
        public static implicit operator Obnotec.ISIS.ISOAnalyzer.Data.PolygoningParameters(PolygoningParameters _Parameters)
        {
            return _Parameters == null ? null : new Obnotec.ISIS.ISOAnalyzer.Data.PolygoningParameters(_Parameters.MasterSpindle, _Parameters.SlaveSpindle, _Parameters.SpindleToolNumeratorRatio, _Parameters.SpindleToolDeniminatorRatio, _Parameters.Dephasing);
        }
    }
}
