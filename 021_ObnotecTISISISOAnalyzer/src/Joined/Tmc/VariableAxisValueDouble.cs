using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Value (a length or angle) an axis is given, named after the axis.</summary>
    public class VariableAxisValueDouble : FunctionParameter<double>
    {
        public VariableAxisValueDouble(string _AxisName, double _Value, CodeElement _CodeElement)
            : base(_AxisName, _Value, _CodeElement)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Coordinate of an axis in a move, named after the axis.</summary>
    public class CordElement : FunctionParameter<double>
    {
        public CordElement(string _AxisName, double _Value, CodeElement _CodeElement)
            : base(_AxisName, _Value, _CodeElement)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Code element a composing function builds for a parameter of the function it composes: the parameter name, value and unit.</summary>
    public class ParameterCodeElement : CodeElement
    {
        public ParameterCodeElement(string _Name, double _Value, object _Unit)
        {
            this.Name = _Name;
            this.ParameterValue = _Value;
            this.Unit = _Unit;
        }

        /// <summary>Name of the parameter.</summary>
        public string Name { get; private set; }

        /// <summary>Value of the parameter.</summary>
        public double ParameterValue { get; private set; }

        /// <summary>Unit of the value (null: the parameter's own unit).</summary>
        public object Unit { get; private set; }
    }
}
