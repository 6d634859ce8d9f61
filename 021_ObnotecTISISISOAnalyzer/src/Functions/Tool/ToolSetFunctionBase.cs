/*
 * Abstract base for tool-set functions that leaves the tool and geometry number parameters to
 * subclasses and stores a settable compensation flag.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool
{
    public abstract partial class ToolSetFunctionBase : SimpleFunction, IToolSetFunction
    {
        private bool testToolCompensationEngaged;

        protected ToolSetFunctionBase() : base()
        {
        }

        public abstract FunctionParameter<int> ToolNumber { get; set; }

        public abstract FunctionParameter<int> GeometryNumber { get; set; }

        /// <summary>
        /// Plain stored flag with no checks or side effects; it stays false until set.
        /// </summary>
        public bool TestToolCompensationEngaged
        {
            get { return testToolCompensationEngaged; }
            set { testToolCompensationEngaged = value; }
        }
    }
}
