// Members G908_BASE_CoolantManagement and its machine variants (G908_EvoDECO) call that the class does not declare: the
// letter keys of its attributes, the overridable standard-valve hook, and the two steps of its interpretation that a
// variant calls after its own main/auxiliary initialization.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G908_BASE_CoolantManagement
    {
        // Program letters of the G908 parameters, as their MacroParameters attributes bind them (KeyName).
        protected const string VA = "A";
        protected const string VL = "L";
        protected const string VM = "M";
        protected const string VN = "N";
        protected const string VO = "O";
        protected const string VP = "P";
        protected const string VR = "R";
        protected const string VS = "S";
        protected const string VT = "T";
        protected const string VU = "U";
        protected const string VV = "V";

        /// <summary>The same letter keys under the name the parameter reads use.</summary>
        protected static class ParameterKeys
        {
            internal const string VA = G908_BASE_CoolantManagement.VA;
            internal const string VL = G908_BASE_CoolantManagement.VL;
            internal const string VM = G908_BASE_CoolantManagement.VM;
            internal const string VN = G908_BASE_CoolantManagement.VN;
            internal const string VO = G908_BASE_CoolantManagement.VO;
            internal const string VP = G908_BASE_CoolantManagement.VP;
            internal const string VR = G908_BASE_CoolantManagement.VR;
            internal const string VS = G908_BASE_CoolantManagement.VS;
            internal const string VT = G908_BASE_CoolantManagement.VT;
            internal const string VU = G908_BASE_CoolantManagement.VU;
            internal const string VV = G908_BASE_CoolantManagement.VV;
        }

        /// <summary>
        /// Sets the standard-coolant valve fields before the parameter reads; a machine variant overrides it, the base
        /// class leaves them as they are.
        /// </summary>
        protected virtual void InitializeStandardCoolantValve()
        {
        }

        /// <summary>
        /// Parameter reads of the base class (the body of <see cref="ControlAndInitializeParameters"/>), for a variant
        /// that overrides ControlAndInitializeParameters and leaves the reading to the base class.
        /// </summary>
        protected void ControlAndGetParameters()
        {
            this.InitializeStandardCoolantValve();

            this.FillParameterInt(out m_StandardCoolant, ParameterKeys.VA, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantHighPressurePump1, ParameterKeys.VL, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantValveHighPressurePump1Valve1, ParameterKeys.VM, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantValveHighPressurePump1Valve2, ParameterKeys.VN, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantValveHighPressurePump1Valve3, ParameterKeys.VO, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantValveHighPressurePump1Valve4, ParameterKeys.VP, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantHighPressurePump2, ParameterKeys.VR, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantValveHighPressurePump2Valve1, ParameterKeys.VS, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantValveHighPressurePump2Valve2, ParameterKeys.VT, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantValveHighPressurePump2Valve3, ParameterKeys.VU, false, true, isIntOra: true);
            this.FillParameterInt(out m_CoolantValveHighPressurePump2Valve4, ParameterKeys.VV, false, true, isIntOra: true);
        }

        /// <summary>
        /// Processing of the base class (the body of <see cref="InterpreteFunction"/>) for a variant that overrides
        /// InterpreteFunction: parameters first, then the standard-coolant note, the valve codes and the pump codes.
        /// </summary>
        protected void ProcessFunction()
        {
            this.ControlAndInitializeParameters();

            if (this.ParameterExist(VA)) this.ManagementStandardCoolant();
            if (this.ParameterExist(VM)) this.EnableCoolantValveHighPressurePump1Valve1();
            if (this.ParameterExist(VN)) this.EnableCoolantValveHighPressurePump1Valve2();
            if (this.ParameterExist(VO)) this.EnableCoolantValveHighPressurePump1Valve3();
            if (this.ParameterExist(VP)) this.EnableCoolantValveHighPressurePump1Valve4();
            if (this.ParameterExist(VS)) this.EnableCoolantValveHighPressurePump2Valve1();
            if (this.ParameterExist(VT)) this.EnableCoolantValveHighPressurePump2Valve2();
            if (this.ParameterExist(VU)) this.EnableCoolantValveHighPressurePump2Valve3();
            if (this.ParameterExist(VV)) this.EnableCoolantValveHighPressurePump2Valve4();
            if (this.ParameterExist(VL)) this.EnableCoolantHighPressurePump1();
            if (this.ParameterExist(VR)) this.EnableCoolantHighPressurePump2();
        }
    }
}
