using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>
    /// Values the analyzer's pause and tool-change functions keep on a pause that it does not declare, and the names under which
    /// they set the declared ones.
    /// </summary>
    public partial class MachinePause
    {
        /// <summary>Kind of function (tool change, dwell ...) the pause stands for.</summary>
        public int FunctionType { get; set; }

        /// <summary>Action number of the pause.</summary>
        public int ActionNumber { get; set; }

        /// <summary>Call counter of the function when the pause was made.</summary>
        public int CallerCounter { get; set; }

        /// <summary>Runtime counter (program index) of the pause.</summary>
        public int RuntimeCounter { get; set; }

        /// <summary>Machine object the pause refers to.</summary>
        public object ComObject { get; set; }

        /// <summary>Sets <see cref="FunctionType"/>.</summary>
        public void SetFunctionType(int _FunctionType)
        {
            this.FunctionType = _FunctionType;
        }

        /// <summary>Sets the function that made the pause.</summary>
        public void SetContainerFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets the function that made the pause.</summary>
        public void SetFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets the function that made the pause.</summary>
        public void InitializeAfterParsing(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets <see cref="ActionNumber"/>.</summary>
        public void SetActionNumber(int _ActionNumber)
        {
            this.ActionNumber = _ActionNumber;
        }

        /// <summary>Sets <see cref="CallerCounter"/>.</summary>
        public void SetCallerCounter(int _CallerCounter)
        {
            this.CallerCounter = _CallerCounter;
        }

        /// <summary>Sets <see cref="RuntimeCounter"/>.</summary>
        public void InitializeRuntimeCounters(int _Counter)
        {
            this.RuntimeCounter = _Counter;
        }

        /// <summary>Sets <see cref="ComObject"/>.</summary>
        public void SetComObject(object _ComObject)
        {
            this.ComObject = _ComObject;
        }

        /// <summary>Sets the duration of the pause (<see cref="MachineAction.Duration"/>).</summary>
        public void SetMachineActionValue(double _Duration)
        {
            this.Duration = _Duration;
        }
    }
}
