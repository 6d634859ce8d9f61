using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26
{
    /// <summary>
    /// Names under which the SwissSt26 tool call and the functions that call it reach its tool and geometry parameters.
    /// </summary>
    public partial class ToolSetFunction
    {
        /// <summary>Tool number parameter (<see cref="ToolNumber"/>).</summary>
        public FunctionParameter<int> ToolNumberOfParameters
        {
            get { return this.ToolNumber; }
        }

        /// <summary>Geometry number parameter (<see cref="GeometryNumber"/>).</summary>
        public FunctionParameter<int> GeometryNumberOfParameters
        {
            get { return this.GeometryNumber; }
        }

        /// <summary>Corrector (geometry number) parameter (<see cref="GeometryNumber"/>).</summary>
        public FunctionParameter<int> ToolCorrector
        {
            get { return this.GeometryNumber; }
            set { this.GeometryNumber = value; }
        }

        /// <summary>Programs the tool number from the value of a code element.</summary>
        public void SetToolValue(CodeElement _CodeElement)
        {
            this.ToolNumber = new FunctionParameter<int>(this.ToolNumber.ParameterName, int.Parse(_CodeElement.Value.Value, CultureInfo.InvariantCulture), _CodeElement);
        }

        /// <summary>Programs the geometry number from the value of a code element.</summary>
        public void SetFunctionParameter(CodeElement _CodeElement)
        {
            this.GeometryNumber = new FunctionParameter<int>(this.GeometryNumber.ParameterName, int.Parse(_CodeElement.Value.Value, CultureInfo.InvariantCulture), _CodeElement);
        }

        /// <summary>Code element of the function, for the exceptions it raises.</summary>
        private CodeElement FunctionData()
        {
            return this.CodeElement;
        }
    }
}
