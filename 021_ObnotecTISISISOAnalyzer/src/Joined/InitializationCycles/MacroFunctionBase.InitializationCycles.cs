using System;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    // Names the channel initialization cycles (Cycles/G900_ChannelBackSpindle_InitializationProgram.cs,
    // G900_C2_InitializationProgram.cs, G900_C3_EvoDECO_InitializationProgram.cs) and the start-at-block
    // settings cycle (Cycles/G866_SettingVariablesStartAtBlock.cs) call on the macro base. Where neither name
    // nor use tells what a member would be, it throws NotSupportedException saying so.
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Interpretation state the macro runs on (<see cref="InterpretationDataGeneral"/>).</summary>
        protected InterpretationDataGeneral getInterpretationData()
        {
            return this.InterpretationDataGeneral;
        }

        // The grip-chuck diameters stand where G900_C1_InitializationProgram reads Singletons.Sentinel81,
        // whose target is not determined either.
        protected double GetDiameterGripChuck()
        {
            throw new NotSupportedException("The target of GetDiameterGripChuck is not determined.");
        }

        protected double GetDiameterGripChuckBack()
        {
            throw new NotSupportedException("The target of GetDiameterGripChuckBack is not determined.");
        }

        protected double GetDiameterGripChuckMain()
        {
            throw new NotSupportedException("The target of GetDiameterGripChuckMain is not determined.");
        }

        // The parameter slots the initialization cycles preset (a null slot is left as it is); which
        // parameters of the machine they are is not part of the source.
        protected void SetParameterX(double? _Slot1, double? _Slot2, double? _Slot3, double? _Slot4)
        {
            throw new NotSupportedException("The target of SetParameterX is not determined.");
        }

        protected void SetParameterZ(double? _Slot1, double? _Slot2, double? _Slot3, double? _Slot4)
        {
            throw new NotSupportedException("The target of SetParameterZ is not determined.");
        }

        protected void SetParameterK(int _Value)
        {
            throw new NotSupportedException("The target of SetParameterK is not determined.");
        }

        protected void SetParameterF(double _Value)
        {
            throw new NotSupportedException("The target of SetParameterF is not determined.");
        }

        protected void SetParameterS(int? _Slot1, int? _Slot2, int? _Slot3, int? _Slot4)
        {
            throw new NotSupportedException("The target of SetParameterS is not determined.");
        }
    }
}
