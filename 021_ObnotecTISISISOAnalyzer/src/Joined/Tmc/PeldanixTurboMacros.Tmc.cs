using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
    /// <summary>Value of a parameter of a composed function, usable as a real or as an integer parameter.</summary>
    public class ParameterValue
    {
        public ParameterValue(string _Name, double _Value, CodeElement _CodeElement)
        {
            this.Name = _Name;
            this.Value = _Value;
            this.CodeElement = _CodeElement;
        }

        public string Name { get; private set; }

        public double Value { get; private set; }

        public CodeElement CodeElement { get; private set; }

        public static implicit operator FunctionParameter<double>(ParameterValue _Value)
        {
            return new FunctionParameter<double>(_Value.Name, _Value.Value, _Value.CodeElement);
        }

        public static implicit operator FunctionParameter<int>(ParameterValue _Value)
        {
            return new FunctionParameter<int>(_Value.Name, (int)_Value.Value, _Value.CodeElement);
        }
    }

    /// <summary>
    /// Positioning of the chariot (slide) of a channel to a position. How the machine positions its chariot
    /// (its axis and codes) is machine data that is not part of the source.
    /// </summary>
    public abstract class ChariotPositioningFunction : SimpleFunction
    {
        /// <summary>Channel whose chariot is positioned.</summary>
        public int ChannelIndex { get; set; }

        /// <summary>Position the chariot is moved to.</summary>
        public FunctionParameter<double> Position { get; set; }

        /// <summary>Direction the chariot is positioned in (+1 or -1).</summary>
        protected abstract int Direction { get; }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            throw new NotSupportedException("The chariot positioning of the machine is not available.");
        }
    }

    /// <summary>Chariot positioning in the positive direction.</summary>
    public class PositiveChariotPositioning : ChariotPositioningFunction
    {
        protected override int Direction { get { return 1; } }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            PositiveChariotPositioning l_Function = new PositiveChariotPositioning();
            l_Function.SetFunctionCodeElement(_FunctionCodeElement);
            return l_Function;
        }
    }

    /// <summary>Chariot positioning in the negative direction.</summary>
    public class NegativeChariotPositioning : ChariotPositioningFunction
    {
        protected override int Direction { get { return -1; } }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            NegativeChariotPositioning l_Function = new NegativeChariotPositioning();
            l_Function.SetFunctionCodeElement(_FunctionCodeElement);
            return l_Function;
        }
    }

    /// <summary>Names under which the TurboMacros functions of the PELDANIX subtree set up the functions they compose.</summary>
    internal static class TmcTurboMacrosNames
    {
        extension(ToolSetFunctionBase _Function)
        {
            /// <summary>Corrector (geometry) part of the T code (<see cref="ToolSetFunctionBase.GeometryNumber"/>).</summary>
            internal FunctionParameter<int> CorrectorNumber
            {
                get { return _Function.GeometryNumber; }
                set { _Function.GeometryNumber = value; }
            }
        }

        extension(MoveFunction _Function)
        {
            /// <summary>Feed of the move (<see cref="MoveFunction.Feed"/>).</summary>
            internal FunctionParameter<double> TargetX
            {
                get { return _Function.Feed; }
                set { _Function.Feed = value; }
            }
        }

        extension(EnumFeedMode)
        {
            /// <summary>No feed mode (packed value, not in the enumeration).</summary>
            internal static EnumFeedMode None
            {
                get { throw new NotSupportedException("Packed value EnumFeedMode.None is not available."); }
            }

            /// <summary>Constant velocity feed mode (packed value, not in the enumeration).</summary>
            internal static EnumFeedMode ConstantVelocity
            {
                get { throw new NotSupportedException("Packed value EnumFeedMode.ConstantVelocity is not available."); }
            }
        }
    }
}
