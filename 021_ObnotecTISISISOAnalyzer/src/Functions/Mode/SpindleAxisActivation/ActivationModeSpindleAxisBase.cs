/*
 * Abstract base for spindle-axis activation functions. Subclasses implement
 * ActivateModeSpindleAxis, which receives the interpretation data, the result being built and a
 * working diameter. Spindle is a plain string property over a private field.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
    [Function(Name = nameof(ISOAnalyzerResources.ISOAnalyzerSpindleAxisActivation))]
    public abstract partial class ActivationModeSpindleAxisBase : SimpleFunction
    {
        private string spindle;

        protected abstract void ActivateModeSpindleAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, double _WorkingDiameter);

        protected ActivationModeSpindleAxisBase()
        {
        }

        public string Spindle
        {
            get { return spindle; }
            set { spindle = value; }
        }
    }
}
