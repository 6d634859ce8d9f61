// Members the G902 machine variants (G902_EvoDECO2032, G902_SwissDECO) call on their macro base that it does not
// declare: the operation input registers of the channel being interpreted (OperationInputs), the input values set in
// them, and the values reported to the monitor (a warning on the result, as SetWarning collects it; the block goes on).
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Protocol the CNC inputs are read over (<see cref="CNC.ReadInput"/>).</summary>
        protected int ProtocolId { get; set; }

        /// <summary>Operation inputs of the channel being interpreted, created on first use.</summary>
        private OperationInputs ChannelOperationInputs
        {
            get
            {
                var lChannel = this.InterpretationDataGeneral.CurrentChannelData;
                if (!lChannel.FunctionData.ContainsKey(typeof(OperationInputs)))
                {
                    lChannel.FunctionData.Add(typeof(OperationInputs), new OperationInputs());
                }
                return lChannel.GetFunctionData<OperationInputs>();
            }
        }

        /// <summary>Main operation input register of the channel.</summary>
        protected IDictionary<NilCS2, float> OperationInputsRegister { get { return this.ChannelOperationInputs.Register; } }

        /// <summary>Auxiliary operation input register of the channel.</summary>
        protected IDictionary<NilCS2, float> OperationInputsRegisterAux { get { return this.ChannelOperationInputs.RegisterAux; } }

        /// <summary>Sets the input's value in the main register.</summary>
        protected void SetInputValue(NilCS2 _Input, float _Value) { this.OperationInputsRegister[_Input] = _Value; }

        /// <summary>Sets the input's value in the auxiliary register.</summary>
        protected void SetInputValue2(NilCS2 _Input, float _Value) { this.OperationInputsRegisterAux[_Input] = _Value; }

        /// <summary>Removes every input value of the register.</summary>
        protected void ClearInputRegisters(IDictionary<NilCS2, float> _Register) { _Register.Clear(); }

        /// <summary>Sets every input of the register back to the given value.</summary>
        protected void ClearInputRegistersAux(IDictionary<NilCS2, float> _Register, int _Value)
        {
            foreach (NilCS2 lInput in _Register.Keys.ToList())
            {
                _Register[lInput] = _Value;
            }
        }

        /// <summary>Reports the values to the monitor as a warning on the result (<see cref="SetWarning"/>); interpretation goes on.</summary>
        protected void ItemsToMonitor(string _LocalizationText, List<object> _Values) { this.SetWarning(_LocalizationText, _Values); }
    }
}
