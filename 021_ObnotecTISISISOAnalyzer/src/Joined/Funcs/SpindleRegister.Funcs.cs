using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the function classes read the spindle register declared in SpindleRegister.cs, and the values they keep
    /// on it that it does not declare.
    /// </summary>
    public partial class SpindleRegister
    {
        /// <summary>Mode of the spindle (<see cref="SpindleMode"/>).</summary>
        public EnumSpindleMode Mode
        {
            get { return this.SpindleMode; }
            set { this.SpindleMode = value; }
        }

        /// <summary>Transmission ratio between the spindle and its axis.</summary>
        public double TransmissionRatio { get; set; }

        /// <summary>Transmission ratio between the spindle and its axis (<see cref="TransmissionRatio"/>).</summary>
        public double GearRatio
        {
            get { return this.TransmissionRatio; }
            set { this.TransmissionRatio = value; }
        }

        /// <summary>Direction of the axis that corresponds to the spindle.</summary>
        public EnumAxisDirection CorrespondingAxisType { get; set; }

        /// <summary>Whether the spindle is the slave of a synchronization (<see cref="IsSynchronizedSlaveSpindle"/>).</summary>
        public bool IsSlaveSpindle
        {
            get { return this.IsSynchronizedSlaveSpindle; }
            set { this.IsSynchronizedSlaveSpindle = value; }
        }

        /// <summary>Whether the spindle is the master of a synchronization (<see cref="IsSynchronizedMasterSpindle"/>).</summary>
        public bool IsMasterSpindle
        {
            get { return this.IsSynchronizedMasterSpindle; }
            set { this.IsSynchronizedMasterSpindle = value; }
        }

        /// <summary>This register, as the register a spindle action applies to.</summary>
        public SpindleRegister Register
        {
            get { return this; }
        }

        /// <summary>Speed type (mode) of the spindle (<see cref="SpindleMode"/>).</summary>
        public EnumSpindleMode SpeedType
        {
            get { return this.SpindleMode; }
        }
    }
}
