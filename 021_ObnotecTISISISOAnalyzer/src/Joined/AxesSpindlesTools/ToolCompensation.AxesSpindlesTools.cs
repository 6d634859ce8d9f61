using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation
{
    /// <summary>Radius compensation off (G40), under the names it is written against.</summary>
    public partial class ToolCompensationOff
    {
        /// <summary>Code element of the function (<see cref="SimpleFunction.CodeElement"/>).</summary>
        private CodeElement CodeElementFunction
        {
            get { return this.CodeElement; }
        }

        /// <summary>Channel layouts of the machines (packed values, not part of the source).</summary>
        private static class EnumChannelNumbers
        {
            internal static int Axes2Channel0 { get { throw new NotSupportedException("Packed value EnumChannelNumbers.Axes2Channel0 is not available."); } }
        }

        /// <summary>Records the function on its result (<see cref="InterpreterResult.Function"/>).</summary>
        private static void InterpreterResultStatus(InterpreterResult _Result, SimpleFunction _Function)
        {
            _Result.Function = _Function;
        }

        /// <summary>Records the code element and the state the result starts from.</summary>
        private static void InterpreterResultPartialInitialData(InterpreterResult _Result, CodeElement _CodeElement, InterpretationDataGeneral _InterpretationData)
        {
            _Result.CodeElement = _CodeElement;
            _Result.StartState = _InterpretationData;
        }

        /// <summary>Axes of the working plane, when both are defined (<see cref="SimpleFunction.TestPlaneAxesPresent"/>).</summary>
        private bool GetPrincipalPlane(InterpretationDataGeneral _InterpretationData, out Tuple<Axis, Axis> _PlaneAxes)
        {
            _PlaneAxes = null;
            return this.TestPlaneAxesPresent(_InterpretationData, ref _PlaneAxes);
        }

        /// <summary>Adds an action block to the blocks of the result.</summary>
        private void AddMachineActionComplete(IList<ActionBlock> _ActionBlocks, ActionBlock _ActionBlock)
        {
            _ActionBlocks.Add(_ActionBlock);
        }
    }

    /// <summary>Radius compensation on (G41/G42), under the names it is written against.</summary>
    public abstract partial class ToolCompensationFunctionBase
    {
        /// <summary>Order of the parameters of the compensation function.</summary>
        protected enum ParametersOrder
        {
            L,
            j,
            F,
            FeadAdaptFlag
        }

        /// <summary>Address letters of the parameters of the compensation function.</summary>
        protected enum EnumWordLetterIdentifier
        {
            Invalid,
            L,
            j,
            F
        }

        /// <summary>A parameter the function takes: whether it is optional, its letter and its order.</summary>
        protected sealed class ParameterDefinition
        {
            internal ParameterDefinition(bool _IsOptional, EnumWordLetterIdentifier _Letter, int _Order)
            {
                this.IsOptional = _IsOptional;
                this.Letter = _Letter;
                this.Order = _Order;
            }

            internal bool IsOptional { get; private set; }
            internal EnumWordLetterIdentifier Letter { get; private set; }
            internal int Order { get; private set; }
        }

        /// <summary>Parameters the function takes, in the order they were added.</summary>
        protected List<ParameterDefinition> ParameterDefinitions { get; } = new List<ParameterDefinition>();

        /// <summary>Adds a parameter the function takes.</summary>
        protected void AddParameter(bool _IsOptional, EnumWordLetterIdentifier _Letter, int _Order)
        {
            this.ParameterDefinitions.Add(new ParameterDefinition(_IsOptional, _Letter, _Order));
        }

        /// <summary>Code element of the function (<see cref="SimpleFunction.CodeElement"/>).</summary>
        protected CodeElement TokenCollection
        {
            get { return this.CodeElement; }
        }

        /// <summary>Axes of the working plane, when both are defined (<see cref="SimpleFunction.TestPlaneAxesPresent"/>).</summary>
        private bool GetLayerWithDirection(InterpretationDataGeneral _InterpretationData, out Tuple<Axis, Axis> _PlaneAxes)
        {
            _PlaneAxes = null;
            return this.TestPlaneAxesPresent(_InterpretationData, ref _PlaneAxes);
        }
    }

    /// <summary>Numeric (double) function parameter built with its value.</summary>
    public class DoubleNumericParameter : FunctionParameter<double>
    {
        public DoubleNumericParameter(string _ParameterName, double _Value, CodeElement _CodeElement)
            : base(_ParameterName, _Value, _CodeElement)
        {
        }
    }

    /// <summary>Names the compensation functions use for members of the shared data types.</summary>
    internal static class ToolCompensationNames
    {
        extension(Axis _Axis)
        {
            /// <summary>The axis, as its register names it.</summary>
            internal Axis Register { get { return _Axis; } }

            /// <summary>Usual name of the axis, by which its register is found (<see cref="Axis.UsualName"/>).</summary>
            internal string AxisName { get { return _Axis.UsualName; } }

            /// <summary>Usual name of the axis, by which the move parameters are keyed (<see cref="Axis.UsualName"/>).</summary>
            internal string AxisNameString { get { return _Axis.UsualName; } }
        }

        extension(ToolSetFunction _Function)
        {
            /// <summary>Tool number of the selection (<see cref="ToolSetFunction.ToolNumber"/>).</summary>
            internal FunctionParameter<double> ToolParameter
            {
                set { _Function.ToolNumber = new FunctionParameter<int>(value.ParameterName, (int)value.Value, value.CodeElement); }
            }

            /// <summary>Geometry number of the selection (<see cref="ToolSetFunction.GeometryNumber"/>).</summary>
            internal FunctionParameter<double> GeomParameter
            {
                set { _Function.GeometryNumber = new FunctionParameter<int>(value.ParameterName, (int)value.Value, value.CodeElement); }
            }
        }

        extension(ActiveToolValue _Tool)
        {
            /// <summary>The tool is the one a channel starts with (tool 1, geometry 1, see <see cref="ActiveToolValue()"/>).</summary>
            internal bool IsDefault
            {
                get
                {
                    ActiveToolValue l_Default = new ActiveToolValue();
                    return _Tool.ActiveToolNumber == l_Default.ActiveToolNumber && _Tool.ActiveGeometry == l_Default.ActiveGeometry;
                }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    public partial class ToolSetFunction
    {
        /// <summary>The tool is held (kept) while the compensation adapts the feed.</summary>
        public bool HoldToolState { get; set; }

        /// <summary>Sets <see cref="HoldToolState"/>.</summary>
        public void SetHoldToolState(bool _Hold)
        {
            this.HoldToolState = _Hold;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    internal static partial class DBTools
    {
        internal static string NotExistADirectionForCompensation
        {
            get { throw new NotSupportedException("Resource NotExistADirectionForCompensation is not available."); }
        }

        internal static string NotSetToolUsingDefaultValues
        {
            get { throw new NotSupportedException("Resource NotSetToolUsingDefaultValues is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Names the functions use to prepare a nested function and to reach the axis words of a move.</summary>
    internal static class NestedFunctionNames
    {
        extension(SimpleFunction _Function)
        {
            /// <summary>Puts the nested function on the caller's block and code element (<see cref="SimpleFunction.AddBlockInfo"/>).</summary>
            internal void PrepareFunction(SimpleFunction _Caller)
            {
                _Function.AddBlockInfo(_Caller);
            }

            /// <summary>Binds the function to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
            internal void PrepareFunction(CodeElement _CodeElement)
            {
                _Function.SetFunctionCodeElement(_CodeElement);
            }

            /// <summary>Binds the function to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
            internal void SetFromCodeElement(CodeElement _CodeElement)
            {
                _Function.SetFunctionCodeElement(_CodeElement);
            }
        }

        extension(MoveFunctionBase _Function)
        {
            /// <summary>Axis words of the move by axis name (<see cref="MoveFunctionBase.AxisValues"/>).</summary>
            internal IDictionary<string, FunctionParameter<double>> MovementDictionary
            {
                get { return _Function.AxisValues; }
            }

            /// <summary>Axis word of the move for the axis, added when the move has none yet (<see cref="MoveFunctionBase.AxisValues"/>).</summary>
            internal FunctionParameter<double> GetActualParam(string _AxisName)
            {
                FunctionParameter<double> l_Parameter;
                if (!_Function.AxisValues.TryGetValue(_AxisName, out l_Parameter))
                {
                    l_Parameter = new FunctionParameter<double>(_AxisName);
                    _Function.AxisValues[_AxisName] = l_Parameter;
                }
                return l_Parameter;
            }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Gives the parameter its value (<see cref="FunctionParameter{T}.Value"/>).</summary>
            internal void SetValueDouble(double _Value)
            {
                _Parameter.Value = _Value;
            }

            /// <summary>Gives the parameter its value (<see cref="FunctionParameter{T}.Value"/>), in the unit given and from the origin given.</summary>
            internal void SetValueDouble(double _Value, EnumUnitType _Unit, EnumValueModificationOrigin _Origin)
            {
                _Parameter.Value = _Value;
            }
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Where a value set on a parameter comes from.</summary>
    public enum EnumValueModificationOrigin
    {
        /// <summary>The value is the parameter's definition (default) value.</summary>
        Definition
    }

    public partial class IsoAnalyzerConfig
    {
        /// <summary>What the analyzer interprets the program for.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.EnumInterpreterMode EnumInterpreterMode { get; set; }

        /// <summary>The options of the analysis (this configuration).</summary>
        public IsoAnalyzerConfig Options
        {
            get { return this; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    /// <summary>What the analyzer interprets the program for.</summary>
    public enum EnumInterpreterMode
    {
        /// <summary>No particular mode.</summary>
        None,

        /// <summary>The workpiece is machined (radius compensation is cancelled by a move).</summary>
        Workpiece
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataGeneral
    {
        /// <summary>Number of the channel being interpreted (<see cref="ChannelNumber"/>).</summary>
        public int NumberChannel
        {
            get { return this.ChannelNumber; }
        }

        /// <summary>The axis is programmed in diameter (<see cref="Axis.IsDiameterAxis"/>).</summary>
        public bool IsDiameter(Axis _Axis)
        {
            return _Axis.IsDiameterAxis;
        }

        /// <summary>Tool of the channel being interpreted (<see cref="InterpretationDataChannel.ActiveTool"/>).</summary>
        public ActiveToolValue CurrentTool
        {
            get { return this.Channels[this.CurrentChannel].ActiveTool; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    public partial class InterpreterException
    {
        /// <summary>Code element of the error (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.CodeElement"/>).</summary>
        public CodeElement TokenCollection
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }
    }
}
