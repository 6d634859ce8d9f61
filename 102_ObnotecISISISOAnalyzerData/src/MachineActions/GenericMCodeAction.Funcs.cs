using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>
    /// Values the analyzer's M-code functions (collet, coolant, timers, three-M-code functions) keep on an M-code action that
    /// the action does not declare, and the names under which they set the declared ones.
    /// </summary>
    public partial class GenericMCodeAction
    {
        /// <summary>Code element of the function that made the action.</summary>
        public CodeElement CodeElement { get; set; }

        /// <summary>Spindle selected when the action was made.</summary>
        public int Spindle { get; set; }

        /// <summary>Channel timestamp of the action.</summary>
        public int Timestamp { get; set; }

        /// <summary>Machine the action belongs to.</summary>
        public int Machine { get; set; }

        /// <summary>Sub-block number of the action.</summary>
        public int SubBlockNumber { get; set; }

        /// <summary>Mnemonic of the M code.</summary>
        public string MnemonicCode { get; set; }

        /// <summary>Program line (action index) of the action.</summary>
        public double LineNumber { get; set; }

        /// <summary>Chainage point of the action, when it has one.</summary>
        public double? ChainagePoint { get; set; }

        /// <summary>Function that made the action (<see cref="MachineAction.Function"/>).</summary>
        public IFunction SourceElement
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Sets the function that made the action.</summary>
        public void SetMaster(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets the function that made the action.</summary>
        public void SetFunctionCodeElement(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets the function that made the action.</summary>
        public void SetFunc(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets the M-code channel of the action (<see cref="MCodeChannel"/>).</summary>
        public void SetMCodeChannel(MCodeChannel _MCodeChannel)
        {
            this.MCodeChannel = _MCodeChannel;
        }

        /// <summary>Sets the M-code channel of the action (<see cref="MCodeChannel"/>).</summary>
        public void SetChannel(MCodeChannel _MCodeChannel)
        {
            this.MCodeChannel = _MCodeChannel;
        }

        /// <summary>Sets <see cref="MachineAction.Duration"/>.</summary>
        public void SetDuration(double _Duration)
        {
            this.Duration = _Duration;
        }

        /// <summary>Sets <see cref="Timestamp"/>.</summary>
        public void SetTimestamp(int _Timestamp)
        {
            this.Timestamp = _Timestamp;
        }

        /// <summary>Sets <see cref="Machine"/>.</summary>
        public void SetMachine(int _Machine)
        {
            this.Machine = _Machine;
        }

        /// <summary>Sets <see cref="SubBlockNumber"/>.</summary>
        public void SetSubBlockNumber(int _SubBlockNumber)
        {
            this.SubBlockNumber = _SubBlockNumber;
        }

        /// <summary>Action block holding this action.</summary>
        public ActionBlock CreateActionBlock()
        {
            return new ActionBlock(this);
        }

        /// <summary>Action block holding this action.</summary>
        public ActionBlock GeneralMCodeBegin()
        {
            return new ActionBlock(this);
        }
    }
}
