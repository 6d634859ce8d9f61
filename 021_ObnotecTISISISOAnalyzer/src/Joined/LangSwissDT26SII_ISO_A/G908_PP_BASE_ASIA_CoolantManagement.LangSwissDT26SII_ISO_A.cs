// The coolant motors SwissDT26SII_ISO_A's coolant decoder (.8) switches on for the G908 cycle: each is enabled once a
// block gives a nonzero value for its option.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G908_PP_BASE_ASIA_CoolantManagement
    {
        public CoolantMotors Motors { get; } = new CoolantMotors();
    }

    /// <summary>The coolant motors of the G908 cycle.</summary>
    public sealed class CoolantMotors
    {
        public CoolantMotor MachiningCoolant { get; } = new CoolantMotor();
        public CoolantMotor CoolingAux01 { get; } = new CoolantMotor();
        public CoolantMotor CoolingAux02 { get; } = new CoolantMotor();
        public CoolantMotor CoolingAux03 { get; } = new CoolantMotor();
        public CoolantMotor CoolingAux04 { get; } = new CoolantMotor();
    }

    /// <summary>A coolant motor of the G908 cycle.</summary>
    public sealed class CoolantMotor
    {
        public bool Enabled { get; set; }
    }
}
