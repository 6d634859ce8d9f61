using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>Values the TMC functions set on the moves they compose.</summary>
    public abstract partial class MoveFunctionBase
    {
        /// <summary>Move mode parameter the composing function gives the move.</summary>
        public FunctionParameter<bool> MoveMode { get; set; }

        /// <summary><see cref="Parameters"/> under the name the TMC functions use.</summary>
        public System.Collections.Generic.IDictionary<string, FunctionParameter<double>> LinearFunctionParameters
        {
            get { return this.Parameters; }
        }

        /// <summary>End point of the move, by axis (<see cref="Parameters"/>).</summary>
        public System.Collections.Generic.IDictionary<string, FunctionParameter<double>> EndingPoint
        {
            get { return this.Parameters; }
        }

        /// <summary>Z position the move may reach at most.</summary>
        public FunctionParameter<double> LimitZPosition { get; set; }

        /// <summary>Target of the move, by axis (<see cref="Parameters"/>).</summary>
        public System.Collections.Generic.IDictionary<string, FunctionParameter<double>> NewPosition
        {
            get { return this.Parameters; }
        }

        /// <summary>Coordinates of the move, by axis (<see cref="Parameters"/>).</summary>
        public System.Collections.Generic.IDictionary<string, FunctionParameter<double>> Cords
        {
            get { return this.Parameters; }
        }

        /// <summary>Whether the move runs at the active feed.</summary>
        public bool ActiveFeed { get; set; }

        /// <summary>Coordinates of the move, by axis (<see cref="Parameters"/>).</summary>
        public System.Collections.Generic.IDictionary<string, FunctionParameter<double>> Coordinates
        {
            get { return this.Parameters; }
        }
    }
}
