// Spindle lookups G929_ShiftingOrientationSpindle makes on SpindleRegister in synchronization mode.
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class SpindleRegister
    {
        /// <summary>Register of the spindle of that name (<see cref="MacroFunctionBase.SpindleInfo"/>), null when there is none.</summary>
        internal static SpindleRegister GetLinkedSpindleRegister(MacroFunctionBase _Function, string _SpindleName)
        {
            return MacroFunctionBase.CycleAccess.SpindleInfo(_Function, _SpindleName);
        }

        /// <summary>
        /// Coupling of the spindle: synchronized when the register is master or slave of a synchronization, the rule of
        /// <see cref="InterpretationDataGeneral.SynchronizedSpindles"/>. The registers record no waste or multi-rotation
        /// coupling, so no other coupling is in force.
        /// </summary>
        internal static G929_ShiftingOrientationSpindle.Constants.I_ECoupling GetSpindleCoupling(MacroFunctionBase _Function, SpindleRegister _Register)
        {
            return (_Register.IsSynchronizedMasterSpindle || _Register.IsSynchronizedSlaveSpindle) ? G929_ShiftingOrientationSpindle.Constants.I_ECoupling.I_Synchronized : G929_ShiftingOrientationSpindle.Constants.I_ECoupling.I_None;
        }
    }
}
