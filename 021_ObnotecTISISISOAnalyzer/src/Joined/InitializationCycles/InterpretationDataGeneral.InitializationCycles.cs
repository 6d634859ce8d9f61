namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    // Names the channel initialization cycles (Cycles/G900_*_InitializationProgram.cs) and the start-at-block
    // settings cycle (Cycles/G866_SettingVariablesStartAtBlock.cs) read the interpretation state under.
    public partial class InterpretationDataGeneral
    {
        /// <summary>Sets the variable, R1 to R33 when <paramref name="_IsVariable1To33"/> (<see cref="SetVariableValue"/>).</summary>
        public void SetRMathematics(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        /// <summary>Value of the variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double D_B_X_I_K_F_AR_BR_ES_EP_Commands(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Sets the global variable (<see cref="SetGlobalVariableValue"/>).</summary>
        public void SetVariable(int _VariableId, double _Value)
        {
            this.SetGlobalVariableValue(_VariableId, _Value);
        }

        /// <summary>Sets the variable through the interpreter data (<see cref="SetVariableValue"/>).</summary>
        public void Set_R(VariableValue _VariableValue)
        {
            this.SetVariableValue(_VariableValue);
        }

        /// <summary>The interpretation the state belongs to, by its channels.</summary>
        public InterpretationView Interpretation
        {
            get { return new InterpretationView(this); }
        }

        /// <summary>The channel states of an interpretation.</summary>
        public sealed class InterpretationView
        {
            private readonly InterpretationDataGeneral m_Data;

            internal InterpretationView(InterpretationDataGeneral _Data)
            {
                this.m_Data = _Data;
            }

            /// <summary>State of the given channel (<see cref="InterpretationDataGeneral.GetInterpretationData"/>).</summary>
            public InterpretationDataChannel InterpretationDataChannel(int _Channel)
            {
                return this.m_Data.GetInterpretationData(_Channel);
            }
        }
    }
}
