using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

// Names the turbo macros (src/Functions/TurboMacros/) call that the project does not declare. They
// are written against other interpreters' vocabularies (turbo variables, number tokens, function
// arguments, region marks). Where a name plainly is a state the project holds, it forwards to it;
// otherwise it throws NotSupportedException saying its target is not determined. The extension
// members live in the macros' namespace, so only these files see them.
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
    /// <summary>
    /// Labels of the turbo variables function (TurboVariables.cs). The file reads them as
    /// <c>Properties.X</c>; declared here, this class is found before the namespace
    /// Obnotec.TISIS.ISOAnalyzer.Properties. Their texts are not part of the source.
    /// </summary>
    internal static class Properties
    {
        internal static string ISOAnalyzerTurboVariableInitializationBoostModeName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationBoostModeName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationCounterSpindleSpeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationCounterSpindleSpeedName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationCuttingToolBrokenName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationCuttingToolBrokenName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationHighSpeedModeName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationHighSpeedModeName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationI_InvalidValue
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationI_InvalidValue is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationMinimalDiameterName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationMinimalDiameterName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationPartFeedAndCuttingName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationPartFeedAndCuttingName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationPositionBackXName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationPositionBackXName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationPositionBackYName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationPositionBackYName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationPositionBackZName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationPositionBackZName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationSynchronousTypeName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationSynchronousTypeName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationX_InvalidValue
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationX_InvalidValue is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationZ1FeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationZ1FeedName is not available."); }
        }

        internal static string ISOAnalyzerTurboVariableInitializationZ4FeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurboVariableInitializationZ4FeedName is not available."); }
        }
    }

    /// <summary>Turbo macro variables (TurboVariables.cs).</summary>
    internal enum EnumMacros
    {
        Z1Feed_TURBO,
        Z4Feed_TURBO,
        E_TURBO,
        F_TURBO,
        H_TURBO,
        I_TURBO,
        J_TURBO,
        M_TURBO,
        S_TURBO,
        X_TURBO,
        XA_TURBO,
        Y_TURBO
    }

    internal static class VariableReference
    {
        internal static int ForTurbo(EnumMacros _Variable)
        {
            throw new NotSupportedException("The target of VariableReference.ForTurbo is not determined.");
        }
    }

    /// <summary>Units a turbo variable is measured in (TurboVariables.cs).</summary>
    internal static class Unit
    {
        internal enum UnitMeasure
        {
            ImageMachineDiameter
        }
    }

    /// <summary>Code element a composed function is given as parent (BarFeedAndCuttingChannel1.cs).</summary>
    internal interface ICodeElement
    {
    }

    /// <summary>A named number given to a function parameter (a word and its value).</summary>
    internal class TurboNumberWord
    {
        internal TurboNumberWord(string _Name, double _Value, CodeElement _CodeElement)
        {
            this.Name = _Name;
            this.Value = _Value;
            this.CodeElement = _CodeElement;
        }

        internal string Name { get; }

        internal double Value { get; }

        internal CodeElement CodeElement { get; }

        /// <summary>The parameter of that name holding the value.</summary>
        public static implicit operator FunctionParameter<double>(TurboNumberWord _Word)
        {
            return new FunctionParameter<double>(_Word.Name, _Word.Value, _Word.CodeElement);
        }

        /// <summary>The parameter of that name holding the value as a whole number (truncated).</summary>
        public static implicit operator FunctionParameter<int>(TurboNumberWord _Word)
        {
            return new FunctionParameter<int>(_Word.Name, (int)_Word.Value, _Word.CodeElement);
        }
    }

    /// <summary>Number token (PreparingCuttingChannel2.cs).</summary>
    internal sealed class NumberToken : TurboNumberWord
    {
        internal NumberToken(string _Name, double _Value, CodeElement _CodeElement)
            : base(_Name, _Value, _CodeElement)
        {
        }
    }

    /// <summary>Function argument (BarFeedAndCuttingChannel1.cs).</summary>
    internal sealed class FunctionArgument : TurboNumberWord
    {
        internal FunctionArgument(string _Name, double _Value, CodeElement _CodeElement)
            : base(_Name, _Value, _CodeElement)
        {
        }
    }

    /// <summary>Tool definition data of the interpretation (BarFeedAndCuttingChannel2.cs).</summary>
    internal sealed class TurboToolDefinitionData
    {
    }

    /// <summary>The channels of the interpretation (PreparingCuttingChannel2.cs).</summary>
    internal sealed class TurboController
    {
        private readonly InterpretationDataGeneral m_Data;

        internal TurboController(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        /// <summary>Interpretation data of the channel of that number (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
        internal InterpretationDataChannel GetChannel(int _Channel)
        {
            return this.m_Data.InterpretionDataChannels[_Channel];
        }
    }

    internal static class TurboMacroNames
    {
        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Stores the variable, not as one of the local variables 1 to 33 (<see cref="InterpretationDataGeneral.SetParameter"/>).</summary>
            internal void AddOrUpdateVariable(VariableValue _Value)
            {
                _Data.SetParameter(_Value);
            }

            internal double GetNearestUnitValue(EnumMacros _Variable, double _Value, bool _Option1, bool _Option2, EnumUnitType _UnitType)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetNearestUnitValue is not determined.");
            }

            internal Unit.UnitMeasure GetUnitMeasureType(EnumMacros _Variable)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetUnitMeasureType is not determined.");
            }

            internal void AddGeneralErrorsList(IEnumerable<InterpreterException> _Errors)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.AddGeneralErrorsList is not determined.");
            }

            internal object CreateStringToInterprete(string _Code)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.CreateStringToInterprete is not determined.");
            }

            /// <summary>List the errors of the result are added to (<see cref="InterpreterResult.Errors"/>).</summary>
            internal List<InterpreterException> CreateAndAddNewErrorsList(InterpreterResult _Result)
            {
                return _Result.Errors;
            }

            /// <summary>The channels of the interpretation, one per number.</summary>
            internal TurboController CurrentController
            {
                get { return new TurboController(_Data); }
            }

            internal object AllActions
            {
                get { throw new NotSupportedException("The target of InterpretationDataGeneral.AllActions is not determined."); }
            }

            internal InterpretationDataChannel GetAsInterpretationDataChannel(string _Name, bool _Option1, bool _Option2)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetAsInterpretationDataChannel is not determined.");
            }

            internal object GetStartStatesAsInfoList()
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetStartStatesAsInfoList is not determined.");
            }

            internal double GetArgumentAsDouble(int _Number, double _Default, bool _Option1, bool _Option2)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetArgumentAsDouble is not determined.");
            }

            internal TurboToolDefinitionData GetToolDefinitionData()
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetToolDefinitionData is not determined.");
            }

            /// <summary>Interpretation data of the channel of that number (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
            internal InterpretationDataChannel GetDataForChannel(int _Channel)
            {
                return _Data.InterpretionDataChannels[_Channel];
            }
        }

        extension(InterpretationDataChannel _Channel)
        {
            internal IDictionary<Axis, AxisRegister> AxisDictionary
            {
                get { throw new NotSupportedException("The target of InterpretationDataChannel.AxisDictionary is not determined."); }
            }

            internal void SetAbsoluteCoordinatesMode(EnumISOPlane _Plane)
            {
                throw new NotSupportedException("The target of InterpretationDataChannel.SetAbsoluteCoordinatesMode is not determined.");
            }

            internal void SendActionsConcurrently(bool _Concurrently)
            {
                throw new NotSupportedException("The target of InterpretationDataChannel.SendActionsConcurrently is not determined.");
            }

            /// <summary>Sets the feed mode of the channel (<see cref="InterpretationDataChannel.FeedMode"/>).</summary>
            internal void SetEnumFeedMode(EnumFeedMode _Mode)
            {
                _Channel.FeedMode = _Mode;
            }

            /// <summary>Sets the feed mode of the channel (<see cref="InterpretationDataChannel.FeedMode"/>).</summary>
            internal void SetCurrentFeedMode(EnumFeedMode _Mode)
            {
                _Channel.FeedMode = _Mode;
            }

            /// <summary>Sets the plane of the channel (<see cref="InterpretationDataChannel.ISOPlane"/>).</summary>
            internal void SetSpindlePlane(EnumISOPlane _Plane)
            {
                _Channel.ISOPlane = _Plane;
            }

            internal void SetIsChuckContactMovement(bool _Value)
            {
                throw new NotSupportedException("The target of InterpretationDataChannel.SetIsChuckContactMovement is not determined.");
            }

            internal bool IsChuckContactMovement()
            {
                throw new NotSupportedException("The target of InterpretationDataChannel.IsChuckContactMovement is not determined.");
            }

            internal bool EvaluateSpindleArgument
            {
                get { throw new NotSupportedException("The target of InterpretationDataChannel.EvaluateSpindleArgument is not determined."); }
                set { throw new NotSupportedException("The target of InterpretationDataChannel.EvaluateSpindleArgument is not determined."); }
            }
        }

        extension(InterpreterResult _Result)
        {
            /// <summary>Makes the function the one the result is of, unless it already has one (<see cref="InterpreterResult.Function"/>).</summary>
            internal void AssignSourceIfNull(SimpleFunction _Function)
            {
                if (_Result.Function == null)
                {
                    _Result.Function = _Function;
                }
            }

            /// <summary>Adds the errors of the results to this result's errors (<see cref="InterpreterResult.Errors"/>).</summary>
            internal void InheritErrors(IEnumerable<InterpreterResult> _Results)
            {
                foreach (InterpreterResult result in _Results)
                {
                    _Result.Errors.AddRange(result.Errors);
                }
            }

            internal void InheritAssemblys(object _Assembly)
            {
                throw new NotSupportedException("The target of InterpreterResult.InheritAssemblys is not determined.");
            }

            internal void AddArrayOfBlocks(object _Blocks)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddArrayOfBlocks is not determined.");
            }

            internal void MarkRegionStart(SimpleFunction _Function)
            {
                throw new NotSupportedException("The target of InterpreterResult.MarkRegionStart is not determined.");
            }

            internal void EnterChannelMode(object _States)
            {
                throw new NotSupportedException("The target of InterpreterResult.EnterChannelMode is not determined.");
            }

            internal void ExitChannelMode(object _States)
            {
                throw new NotSupportedException("The target of InterpreterResult.ExitChannelMode is not determined.");
            }

            internal void Add(TurboToolDefinitionData _Data)
            {
                throw new NotSupportedException("The target of InterpreterResult.Add(ToolDefinitionData) is not determined.");
            }

            internal void AddUsedTokens(SimpleFunction _Function)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddUsedTokens is not determined.");
            }

            internal void AddInterpretationData(InterpretationDataGeneral _Data)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddInterpretationData is not determined.");
            }
        }

        extension(List<InterpreterException> _List)
        {
            /// <summary>Adds the error unless the list already holds it.</summary>
            internal void AddUnique(InterpreterException _Exception)
            {
                if (!_List.Contains(_Exception))
                {
                    _List.Add(_Exception);
                }
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>True when the parameter was given in the block (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsAssigned()
            {
                return _Parameter.HasValue;
            }
        }

        extension(SimpleFunction _Function)
        {
            internal double ConvertValue(double _Value)
            {
                throw new NotSupportedException("The target of ConvertValue is not determined.");
            }

            /// <summary>Fills the function's parameters from its code element (<see cref="SimpleFunction.Initialize(CodeElement)"/>).</summary>
            internal void SetSourceCode(CodeElement _CodeElement)
            {
                _Function.Initialize(_CodeElement);
            }

            /// <summary>Fills the function's parameters from its code element (<see cref="SimpleFunction.Initialize(CodeElement)"/>).</summary>
            internal void FillFunctionParameters(CodeElement _CodeElement)
            {
                _Function.Initialize(_CodeElement);
            }

            /// <summary>The single result, as the list the function returns.</summary>
            internal List<InterpreterResult> CreateInterpretationResultList(InterpreterResult _Result)
            {
                return new List<InterpreterResult> { _Result };
            }

            internal int ParameterSetMask
            {
                get { throw new NotSupportedException("The target of ParameterSetMask is not determined."); }
                set { throw new NotSupportedException("The target of ParameterSetMask is not determined."); }
            }

            internal ICodeElement Parent
            {
                get { throw new NotSupportedException("The target of Parent is not determined."); }
                set { throw new NotSupportedException("The target of Parent is not determined."); }
            }
        }

        extension(SimpleFunction _Function)
        {
            internal void Add(FunctionParameter<double> _Parameter)
            {
                throw new NotSupportedException("The target of SimpleFunction.Add(FunctionParameter<double>) is not determined.");
            }
        }

        extension(IInterpretableFunction _Function)
        {
            internal void SetCodeElement(SimpleFunction _Source)
            {
                throw new NotSupportedException("The target of IInterpretableFunction.SetCodeElement is not determined.");
            }
        }

        extension(CodeElement _CodeElement)
        {
            internal string Code
            {
                get { throw new NotSupportedException("The target of CodeElement.Code is not determined."); }
            }
        }

        extension(Axis _Axis)
        {
            internal int Code
            {
                get { throw new NotSupportedException("The target of Axis.Code is not determined."); }
            }
        }

        extension(AxisRegister _Register)
        {
            internal double XCylindrical
            {
                get { throw new NotSupportedException("The target of AxisRegister.XCylindrical is not determined."); }
            }
        }

        extension(VariableValue)
        {
            internal static double UndefinedValue
            {
                get { throw new NotSupportedException("The value of VariableValue.UndefinedValue is not determined."); }
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
            /// <summary>Number of the spindle the speed is for (<see cref="SetSpindleRotationSpeed.MSpindleNumber"/>).</summary>
            internal int SpindleNumber
            {
                get { return _Function.MSpindleNumber; }
                set { _Function.MSpindleNumber = value; }
            }

            internal FunctionParameter<double> ContactTool
            {
                get { throw new NotSupportedException("The target of SetSpindleRotationSpeed.ContactTool is not determined."); }
                set { throw new NotSupportedException("The target of SetSpindleRotationSpeed.ContactTool is not determined."); }
            }

            internal void SetRotationSpeed(int _Speed)
            {
                throw new NotSupportedException("The target of SetSpindleRotationSpeed.SetRotationSpeed is not determined.");
            }

            internal void SetCAxisLockInformation(string _Information)
            {
                throw new NotSupportedException("The target of SetSpindleRotationSpeed.SetCAxisLockInformation is not determined.");
            }
        }

        extension(MoveFunctionBase _Move)
        {
            /// <summary>Axis words of the move (<see cref="MoveFunctionBase.AxisValues"/>).</summary>
            internal IDictionary<string, FunctionParameter<double>> MoveArguments
            {
                get { return _Move.AxisValues; }
            }

            internal FunctionParameter<double> Increment
            {
                get { throw new NotSupportedException("The target of Increment is not determined."); }
                set { throw new NotSupportedException("The target of Increment is not determined."); }
            }

            internal FunctionParameter<double> FinalXYZ
            {
                get { throw new NotSupportedException("The target of FinalXYZ is not determined."); }
                set { throw new NotSupportedException("The target of FinalXYZ is not determined."); }
            }
        }

        extension(ToolSetFunction _Tool)
        {
            internal FunctionParameter<int> ToolCuttingAssignment
            {
                get { throw new NotSupportedException("The target of ToolSetFunction.ToolCuttingAssignment is not determined."); }
                set { throw new NotSupportedException("The target of ToolSetFunction.ToolCuttingAssignment is not determined."); }
            }

            internal FunctionParameter<int> GeometryOffset
            {
                get { throw new NotSupportedException("The target of ToolSetFunction.GeometryOffset is not determined."); }
                set { throw new NotSupportedException("The target of ToolSetFunction.GeometryOffset is not determined."); }
            }
        }

        extension(ChipsBreakerFunction _Function)
        {
            internal FunctionParameter<double> CuttingDepth
            {
                get { throw new NotSupportedException("The target of ChipsBreakerFunction.CuttingDepth is not determined."); }
                set { throw new NotSupportedException("The target of ChipsBreakerFunction.CuttingDepth is not determined."); }
            }

            internal FunctionParameter<double> FirstDepth
            {
                get { throw new NotSupportedException("The target of ChipsBreakerFunction.FirstDepth is not determined."); }
                set { throw new NotSupportedException("The target of ChipsBreakerFunction.FirstDepth is not determined."); }
            }

            internal FunctionParameter<double> SecondDepth
            {
                get { throw new NotSupportedException("The target of ChipsBreakerFunction.SecondDepth is not determined."); }
                set { throw new NotSupportedException("The target of ChipsBreakerFunction.SecondDepth is not determined."); }
            }

            internal FunctionParameter<double> Diameter
            {
                get { throw new NotSupportedException("The target of ChipsBreakerFunction.Diameter is not determined."); }
                set { throw new NotSupportedException("The target of ChipsBreakerFunction.Diameter is not determined."); }
            }

            internal FunctionParameter<double> Clearing
            {
                get { throw new NotSupportedException("The target of ChipsBreakerFunction.Clearing is not determined."); }
                set { throw new NotSupportedException("The target of ChipsBreakerFunction.Clearing is not determined."); }
            }
        }
    }

    public partial class PreparingCuttingChannel2
    {
        /// <summary>Parameter set mask the function gives the functions it composes.</summary>
        private int CurrentParamSetMask { get; set; }

        private double RValue(InterpretationDataGeneral _InterpretationData, int _Number, double _Default, bool _Option1, bool _Option2)
        {
            throw new NotSupportedException("The target of RValue is not determined.");
        }

        private double MRound(double _Value)
        {
            throw new NotSupportedException("The target of MRound is not determined.");
        }

        /// <summary>Absolute value of the number.</summary>
        private double AbsoluteValue(double _Value)
        {
            return Math.Abs(_Value);
        }
    }

    public partial class BarFeedAndCuttingChannel2
    {
        /// <summary>Block the function was created from; the functions it composes run in it (<see cref="SimpleFunction.Block"/>).</summary>
        private Block CreationData
        {
            get { return this.Block; }
        }
    }
}
