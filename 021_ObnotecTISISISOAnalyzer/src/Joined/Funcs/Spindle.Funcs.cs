using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>
    /// Values the spindle speed functions (tapping, rotation speed) keep that their base does not declare.
    /// </summary>
    public abstract partial class SpindleSpeedFunctionBase
    {
        /// <summary>Order of the function on its program line.</summary>
        public int LineOrder { get; set; }

        /// <summary>Description of the speed the function sets.</summary>
        public string Description { get; set; }

        /// <summary>Spindle speed limit programmed for the function.</summary>
        public FunctionParameter<int> SpindleSpeedLimit { get; set; }
    }

    /// <summary>
    /// The shared speed functions of the work and auxiliary spindles, to which the tapping function hands its speed.
    /// </summary>
    public abstract partial class SetSpindleRotationSpeed
    {
        private static SetSpindleRotationSpeed s_WorkSpindle;

        private static SetSpindleRotationSpeed s_AuxiliarySpindle;

        /// <summary>Shared (clockwise) speed function of the work spindle.</summary>
        public static SetSpindleRotationSpeed WorkSpindle
        {
            get { return s_WorkSpindle ?? (s_WorkSpindle = new SetSpindleRotationSpeedClockWise()); }
        }

        /// <summary>Shared (clockwise) speed function of the auxiliary spindle.</summary>
        public static SetSpindleRotationSpeed AuxiliarySpindle
        {
            get { return s_AuxiliarySpindle ?? (s_AuxiliarySpindle = new SetSpindleRotationSpeedClockWise()); }
        }
    }
}
