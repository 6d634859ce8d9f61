using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>
    /// Names under which the macros fill the axis words of the moves they build.
    /// </summary>
    public abstract partial class MoveFunctionBase
    {
        /// <summary>Name of the Z axis word (<see cref="AxisNames.Z"/>).</summary>
        public static string ZAxisParameterName
        {
            get { return AxisNames.Z; }
        }

        /// <summary>Axis word of the given name holding the given value, taken from the given code element.</summary>
        public static FunctionParameter<double> CreateNewFunctionParameterValue(string _Name, double _Value, CodeElement _CodeElement)
        {
            return new FunctionParameter<double>(_Name, _Value, _CodeElement);
        }

        /// <summary><see cref="AxisValues"/> under the name the macros use.</summary>
        public IDictionary<string, FunctionParameter<double>> ParameterValues
        {
            get { return this.AxisValues; }
            set { this.AxisValues = value; }
        }

        /// <summary><see cref="AxisValues"/> under the name the macros use.</summary>
        public IDictionary<string, FunctionParameter<double>> Variables
        {
            get { return this.AxisValues; }
            set { this.AxisValues = value; }
        }
    }

    /// <summary>
    /// Names under which the macros set the feed of the moves they build.
    /// </summary>
    public abstract partial class MoveFunction
    {
        /// <summary><see cref="Feed"/> under the name the macros use.</summary>
        public FunctionParameter<double> FeedValue
        {
            get { return this.Feed; }
            set { this.Feed = value; }
        }

        /// <summary><see cref="Feed"/> under the name the threading cycle uses.</summary>
        public FunctionParameter<double> FParameterValue
        {
            get { return this.Feed; }
            set { this.Feed = value; }
        }

        /// <summary>Sets <see cref="Feed"/>.</summary>
        public void SetFeed(FunctionParameter<double> _Feed)
        {
            this.Feed = _Feed;
        }
    }
}
