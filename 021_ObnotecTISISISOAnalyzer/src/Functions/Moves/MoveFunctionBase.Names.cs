using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>
    /// Names under which the interpreter and the move functions read the axis words declared in MoveFunctionBase.cs.
    /// </summary>
    public abstract partial class MoveFunctionBase
    {
        /// <summary><see cref="AxisValues"/> under the name the functions use.</summary>
        public IDictionary<string, FunctionParameter<double>> Parameters
        {
            get { return this.AxisValues; }
            set { this.AxisValues = value; }
        }

        /// <summary><see cref="AxisValues"/> under the name the functions use.</summary>
        public IDictionary<string, FunctionParameter<double>> FunctionParameters
        {
            get { return this.AxisValues; }
            set { this.AxisValues = value; }
        }

        /// <summary><see cref="AxisValues"/> under the name the functions use.</summary>
        public IDictionary<string, FunctionParameter<double>> AxisParameters
        {
            get { return this.AxisValues; }
            set { this.AxisValues = value; }
        }

        /// <summary><see cref="AxisValues"/> under the name the functions use.</summary>
        public IDictionary<string, FunctionParameter<double>> FunctionArguments
        {
            get { return this.AxisValues; }
            set { this.AxisValues = value; }
        }

        /// <summary><see cref="AxisValues"/> under the name the functions use.</summary>
        public IDictionary<string, FunctionParameter<double>> Axes
        {
            get { return this.AxisValues; }
            set { this.AxisValues = value; }
        }

        /// <summary>Tool slide (tool position) the move is made with.</summary>
        public int Slide { get; set; }
    }
}
