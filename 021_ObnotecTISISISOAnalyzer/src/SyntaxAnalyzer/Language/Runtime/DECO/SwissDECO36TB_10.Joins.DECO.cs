// Names SwissDECO36TB_10.cs uses that exist nowhere else. The word addresses its decoders read, the names and texts of its
// variables and messages and the numbers of the global variables are not in the source: reading one throws, like the
// other hidden readers. What the members without a counterpart in the code would do (the parasite code elements, the
// parallel-axes check, the word's role and instruction) is not determined: calling one throws.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
    public partial class SwissDECO36TB_10
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + ": target not determined"); }

        /// <summary>A new, empty table of functions by code.</summary>
        private Dictionary<string, IInterpretableFunction> CreateDictionaryFunction()
        {
            return new Dictionary<string, IInterpretableFunction>();
        }

        /// <summary>Descriptions of the values a decoder keeps, by word address (several may be kept under one address).</summary>
        private NameValueCollection DescriptionList { get; } = new NameValueCollection();

        /// <summary>Records the current value of a global variable against a function under a word address: not determined.</summary>
        private void CreateParasiteCodeElement(string _Address, int _GlobalVariable, IInterpretableFunction _Function, SyntaxAnalyserCodeElement _Element)
        {
            throw NotDetermined("CreateParasiteCodeElement");
        }

        /// <summary>Checks the moves of the parallel axes of a function: not determined.</summary>
        private void CheckParallelAxesMove(IInterpretableFunction _Function)
        {
            throw NotDetermined("CheckParallelAxesMove");
        }

        /// <summary>Records a warning found before the execution in the language's syntax errors.</summary>
        private void AddWarningList(ref PreExecutionsException _Warning, object _Key)
        {
            this.SyntaxErrors.Add(_Warning.SpecializedException);
        }

        /// <summary>Declares a spare variable with its description: what the five numbers stand for is not determined.</summary>
        private void AddVariable(VariableSettings _Variables, string _Name, int _A, int _B, int _C, int _D, int _E, string _Description)
        {
            throw NotDetermined("AddVariable");
        }

        /// <summary>The parameter of a word read in the given unit: the unit is passed on by <see cref="EnumUnit"/> names that are not determined.</summary>
        private FunctionParameter<T> GetFunctionParameter<T>(SyntaxAnalyserCodeElement _Element, EnumUnit _Unit)
        {
            return this.GetFunctionParameter<T>(_Element.Key, _Element.Value);
        }
    }

    /// <summary>Functions of the tables whose classes are named nowhere: creating one throws.</summary>
    public sealed class G934_TB_ToolIndexingOnTurret : DecoUndeterminedFunction { }

    /// <summary>Functions of the tables whose classes are named nowhere: creating one throws.</summary>
    public sealed class MCF905_ToolIndexingOnTurret : DecoUndeterminedFunction { }

    /// <summary>The instruction a word belongs to, with its sub-instructions: the code elements hold none, so it is not determined.</summary>
    internal sealed class Instruction
    {
        internal IEnumerable<Instruction> SubInstructions { get { throw new NotSupportedException("Instruction.SubInstructions: target not determined"); } }

        internal DecodedWord Word { get { throw new NotSupportedException("Instruction.Word: target not determined"); } }
    }

    /// <summary>Role of an element of a word.</summary>
    internal enum ElementRole
    {
        Code,
    }

    /// <summary>A word of the program read as a value, by role or as the key of its variable: not determined.</summary>
    internal sealed class DecodedWord
    {
        internal T? As<T>() where T : struct { throw new NotSupportedException("DecodedWord.As: target not determined"); }

        internal string GetRole(ElementRole _Role) { throw new NotSupportedException("DecodedWord.GetRole: target not determined"); }

        internal object[] GetVariableInstructionKey() { throw new NotSupportedException("DecodedWord.GetVariableInstructionKey: target not determined"); }
    }

    /// <summary>Members the decoders call that the code elements, functions and cycles do not declare.</summary>
    internal static class SwissDECO36TB_10Names
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + ": target not determined"); }

        extension(EnumUnit)
        {
            /// <summary>Unit of a word read by steps: not determined.</summary>
            internal static EnumUnit WithStepUnit { get { throw NotDetermined("EnumUnit.WithStepUnit"); } }
        }

        extension(SyntaxAnalyserCodeElement _Element)
        {
            /// <summary>The instruction of the element: not determined.</summary>
            internal Instruction Instruction { get { throw NotDetermined("SyntaxAnalyserCodeElement.Instruction"); } }

            /// <summary>The word of the element: not determined.</summary>
            internal DecodedWord Word { get { throw NotDetermined("SyntaxAnalyserCodeElement.Word"); } }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Cycles.G902_SwissDECO_CheckOperationSensor _Cycle)
        {
            /// <summary>Whether the check is made for another operation than CW: not determined.</summary>
            internal void SetOperation(bool _OtherThanCW) { throw NotDetermined("G902_SwissDECO_CheckOperationSensor.SetOperation"); }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Cycles.G903_SwissDECO_ToolIndexing _Cycle)
        {
            /// <summary>Whether the tool is in the tool list of the turret: not determined.</summary>
            internal bool IsPresentInToolList(FunctionParameter<int> _Tool) { throw NotDetermined("G903_SwissDECO_ToolIndexing.IsPresentInToolList"); }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Cycles.G920_SwissDECO_AxesUsing _Cycle)
        {
            /// <summary>The check of the simultaneous axes: not determined.</summary>
            internal void SetSimultaneousAxisCheck(SimultaneousMove _Move, int _Value) { throw NotDetermined("G920_SwissDECO_AxesUsing.SetSimultaneousAxisCheck"); }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase _Cycle)
        {
        }

        extension(IInterpretableFunction _Function)
        {
            /// <summary>The value of a parameter of a function, by word address: not determined for a function in general.</summary>
            internal T GetFunctionParameter<T>(string _Address) { throw NotDetermined("IInterpretableFunction.GetFunctionParameter"); }

            /// <summary>Sets a parameter of a function, by word address: not determined for a function in general.</summary>
            internal void SetFunctionParameter(string _Address, int _Value) { throw NotDetermined("IInterpretableFunction.SetFunctionParameter"); }

            /// <summary>The work plan of the function: not determined.</summary>
            internal WorkplanSpindles Workplan { get { throw NotDetermined("IInterpretableFunction.Workplan"); } }
        }

        extension(int _Channel)
        {
            /// <summary>The number of a channel given by its number (<see cref="IInterpretableFunction.Channel"/>).</summary>
            internal int Number { get { return _Channel; } }

            /// <summary>The axes of a channel given by its number: not determined.</summary>
            internal IList<string> AxesList { get { throw NotDetermined("Channel.AxesList"); } }
        }

        extension(SyntaxException _Exception)
        {
            /// <summary>The error code of a syntax error: not determined.</summary>
            internal int Code { get { throw NotDetermined("SyntaxException.Code"); } }
        }
    }

    /// <summary>The spindles a work plan synchronizes, by channel and spindle number.</summary>
    internal sealed class WorkplanSpindles
    {
        internal IList<IList<int>> ListFunctionsSynchronizedSpindles { get; } = new List<IList<int>>();
    }

    /// <summary>Word addresses the decoders read: not in the source, reading one throws.</summary>
    internal static class WordAddress
    {
        private static string Missing(string _Name) { throw new NotSupportedException("Word address " + _Name + " is not available."); }

        internal static string ActivateSeconaryTurret { get { return Missing("ActivateSeconaryTurret"); } }
        internal static string AxesDesignation { get { return Missing("AxesDesignation"); } }
        internal static string CSA { get { return Missing("CSA"); } }
        internal static string Cc { get { return Missing("Cc"); } }
        internal static string DistWaitingTime { get { return Missing("DistWaitingTime"); } }
        internal static string ENSPA { get { return Missing("ENSPA"); } }
        internal static string EnableTurretSpindle { get { return Missing("EnableTurretSpindle"); } }
        internal static string F { get { return Missing("F"); } }
        internal static string FeedRate { get { return Missing("FeedRate"); } }
        internal static string FreqPosiCompencetion { get { return Missing("FreqPosiCompencetion"); } }
        internal static string FrequencyPositioning { get { return Missing("FrequencyPositioning"); } }
        internal static string FunctionsToExecute { get { return Missing("FunctionsToExecute"); } }
        internal static string HighPositionCoolantJet { get { return Missing("HighPositionCoolantJet"); } }
        internal static string HighPositionCoolantJet1 { get { return Missing("HighPositionCoolantJet1"); } }
        internal static string HighPositionCoolantJet2 { get { return Missing("HighPositionCoolantJet2"); } }
        internal static string HighPositionCoolantJet3 { get { return Missing("HighPositionCoolantJet3"); } }
        internal static string MaxSpeed { get { return Missing("MaxSpeed"); } }
        internal static string MixPositionCoolantJet { get { return Missing("MixPositionCoolantJet"); } }
        internal static string MixPositionCoolantJet1 { get { return Missing("MixPositionCoolantJet1"); } }
        internal static string MixPositionCoolantJet2 { get { return Missing("MixPositionCoolantJet2"); } }
        internal static string MixPositionCoolantJet3 { get { return Missing("MixPositionCoolantJet3"); } }
        internal static string Position { get { return Missing("Position"); } }
        internal static string SimultaneousAxesOfK { get { return Missing("SimultaneousAxesOfK"); } }
        internal static string SpeedRotation { get { return Missing("SpeedRotation"); } }
        internal static string SpindleContactGsx0 { get { return Missing("SpindleContactGsx0"); } }
        internal static string SpindleDistance { get { return Missing("SpindleDistance"); } }
        internal static string SpindleNbr { get { return Missing("SpindleNbr"); } }
        internal static string TakenPart { get { return Missing("TakenPart"); } }
        internal static string Tool { get { return Missing("Tool"); } }
        internal static string W { get { return Missing("W"); } }
        internal static string XFinalMove { get { return Missing("XFinalMove"); } }
        internal static string YFinalMove { get { return Missing("YFinalMove"); } }
        internal static string YFinalPosition { get { return Missing("YFinalPosition"); } }
        internal static string YGuidePosition { get { return Missing("YGuidePosition"); } }
        internal static string ZFinalMove { get { return Missing("ZFinalMove"); } }
        internal static string comAspiration { get { return Missing("comAspiration"); } }
        internal static string comAsprationOut { get { return Missing("comAsprationOut"); } }
        internal static string ini { get { return Missing("ini"); } }
        internal static string waitingTimeAspiration { get { return Missing("waitingTimeAspiration"); } }
        internal static string xyDistanceMesureMode { get { return Missing("xyDistanceMesureMode"); } }
    }

    /// <summary>Numbers of the global variables the decoders record: not in the source, reading one throws.</summary>
    internal static class GlobalVariable
    {
        internal static int SpeedSpindle { get { throw new NotSupportedException("Global variable SpeedSpindle is not available."); } }
        internal static int Feedrate { get { throw new NotSupportedException("Global variable Feedrate is not available."); } }
    }

    /// <summary>Spare variables the dialect declares at start.</summary>
    internal enum VariablesEnum
    {
        SparesBoolean,
        SparesInteger,
        SparesFloat,
    }

    /// <summary>Names of the variables: not in the source, reading one throws.</summary>
    internal sealed class VariablesNames
    {
        internal static VariablesNames Instance { get; } = new VariablesNames();

        internal string GetVariableName(VariablesEnum _Variable) { throw new NotSupportedException("Variable name " + _Variable + " is not available."); }
    }

    /// <summary>Messages of the dialect: not in the source, reading one throws.</summary>
    internal static class LanguageResource
    {
        internal static string GetString(string _Name) { throw new NotSupportedException("Message " + _Name + " is not available."); }
    }

    /// <summary>Messages of the dialect: not in the source, reading one throws.</summary>
    internal static class LanguageResources
    {
        internal static class LanguageResource
        {
            internal static string GetString(string _Name) { throw new NotSupportedException("Message " + _Name + " is not available."); }
        }
    }

    /// <summary>Operation the G902 sensor check is programmed for.</summary>
    internal enum G902_Operation
    {
        CW,
    }

    /// <summary>Simultaneous moves the G920 axes check covers.</summary>
    internal enum SimultaneousMove
    {
        GSX,
    }

    /// <summary>Codes of the errors of the pre-execution checks: not in the source, reading one throws.</summary>
    internal static class ErrorCode
    {
        internal static int Err_SoftwareLimit { get { throw new NotSupportedException("Error code Err_SoftwareLimit is not available."); } }
        internal static int Err_DepthLimit { get { throw new NotSupportedException("Error code Err_DepthLimit is not available."); } }
    }

    /// <summary>A syntax error or warning found before the execution.</summary>
    internal sealed class PreExecutionsException : Exception
    {
        internal PreExecutionsException(SyntaxException _Exception)
            : base(_Exception.Message, _Exception)
        {
            this.SpecializedException = _Exception;
        }

        /// <summary>The syntax error found.</summary>
        internal SyntaxException SpecializedException { get; private set; }

        /// <summary>Whether it is only a warning.</summary>
        internal bool Warning { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>Texts of the spare variables: not in the source, reading one throws.</summary>
    internal static class LanguageStringsResources
    {
        internal static string EN_BooleanSpareVeriable { get { throw new NotSupportedException("Text EN_BooleanSpareVeriable is not available."); } }
        internal static string EN_IntegerSpareVeriable { get { throw new NotSupportedException("Text EN_IntegerSpareVeriable is not available."); } }
        internal static string EN_RealSpareVariable { get { throw new NotSupportedException("Text EN_RealSpareVariable is not available."); } }
    }
}
