// Operation input registers of a channel the G902 machine variants clear and set (OperationInputsRegister and its
// auxiliary set OperationInputsRegisterAux): the value of each PLC input (NilCS2), kept with the channel's function data
// so they last from one block to the next and are copied with its snapshots.
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public class OperationInputs : FunctionData
    {
        /// <summary>Main input register (SetInputValue).</summary>
        public IDictionary<NilCS2, float> Register { get; private set; } = new Dictionary<NilCS2, float>();

        /// <summary>Auxiliary input register (SetInputValue2).</summary>
        public IDictionary<NilCS2, float> RegisterAux { get; private set; } = new Dictionary<NilCS2, float>();

        public override object Clone()
        {
            OperationInputs lCopy = (OperationInputs)this.MemberwiseClone();
            lCopy.Register = new Dictionary<NilCS2, float>(this.Register);
            lCopy.RegisterAux = new Dictionary<NilCS2, float>(this.RegisterAux);
            return lCopy;
        }
    }
}
