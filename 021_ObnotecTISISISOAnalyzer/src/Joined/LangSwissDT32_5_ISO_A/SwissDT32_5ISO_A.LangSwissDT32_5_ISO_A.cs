// Members the SwissDT32_5ISO_A dialect (SyntaxAnalyzer/Language/SwissDT32_5_ISO_A and its PELDANIX part) calls that exist
// nowhere else under these names: each is written from its name, types and call sites.
// Throwing (target not determined / hidden values): Properties.AGlobal.LetterG (resource text);
// FeaturesManagementBase.o_TContactIsAvailable (machine option the feature sets do not declare); the function classes the
// dialect's tables create that exist nowhere (UndeterminedFunction, listed below); SwissDT32_5ISO_A.
// {SetPreparingCuttingChannel1Values, SetPreparingCuttingChannel2Values, SetBarFeedAndCuttingChannel2Values,
// CalculateShiftingValues} (fill a function from a constant table whose contents the source does not give);
// conFindInputReference*/conEndOfBar* words, Memory.* addresses, Macros.MacroPF51INC_* names (hidden values);
// GetFunctionIndex, GetMacroAppliedValue, GetOperandFunction, SyntaxAnalyserCodeElement.IsMemoryAddress/FunctionParameters,
// ProgrammingStation.GetProgrammingStation and its codes (target not determined).
using System;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A
    {
        /// <summary>True when the parameter holds a value (DecodeG977Function defaults the parameters that hold none).</summary>
        private static bool ContainsData<T>(FunctionParameter<T> _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>The same for a parameter kept with its decoding (Pecking.Angle).</summary>
        private static bool ContainsData<T>(Obnotec.TISIS.ISOAnalyzer.Functions.DecodedParameter<T> _Parameter)
        {
            return _Parameter != null && ContainsData(_Parameter.Parameter);
        }

        /// <summary>The text converted to a double, as a parameter named by that text.</summary>
        private static FunctionParameter<double> ConvertStringToDouble(string _Text)
        {
            return new FunctionParameter<double>(_Text, Convert.ToDouble(_Text, CultureInfo.InvariantCulture));
        }

        /// <summary>The text converted to an integer, as a parameter named by that text.</summary>
        private static FunctionParameter<int> ConvertStringToInt32(string _Text)
        {
            return new FunctionParameter<int>(_Text, Convert.ToInt32(_Text, CultureInfo.InvariantCulture));
        }

        /// <summary>The not-initialised parameter of that name: named, with no value read from the block.</summary>
        private static FunctionParameter<double> GetNotInitializedValueForDouble(string _Name)
        {
            return new FunctionParameter<double>(_Name);
        }

        /// <summary>The not-initialised parameter of that name: named, with no value read from the block.</summary>
        private static FunctionParameter<int> GetNotInitializedValueForInt(string _Name)
        {
            return new FunctionParameter<int>(_Name);
        }

        /// <summary>
        /// GetDefaultFunctionParameter called on the dialect (this.GetDefaultFunctionParameter, SwissDT32_5ISO_A.DecodeG805Function.cs): the
        /// parameter the block did not give, under its name (<see cref="ISOLanguageBase.GetDefaultFunctionParameter{T}(string)"/>).
        /// </summary>
        private FunctionParameter<T> GetDefaultFunctionParameter<T>(object _Name)
        {
            return ISOLanguageBase.GetDefaultFunctionParameter<T>((string)_Name);
        }

        /// <summary>G908 (coolant management) is decoded by <see cref="ProcessAdvancedTags"/>.</summary>
        private void DecodeG908Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            ProcessAdvancedTags(_Function, _SyntaxCodeElements, _ProgramContext);
        }

        // Fill the function from the values a constant table holds under that name (SwissDT32_5ISO_A.DecodeG990AndMacros.cs): the table
        // is not part of the source.
        private void SetPreparingCuttingChannel1Values(SimpleFunction _Function, string _Table) { throw new NotSupportedException("SetPreparingCuttingChannel1Values: target not determined"); }
        private void SetPreparingCuttingChannel2Values(SimpleFunction _Function, string _Table) { throw new NotSupportedException("SetPreparingCuttingChannel2Values: target not determined"); }
        private void SetBarFeedAndCuttingChannel2Values(SimpleFunction _Function, string _Table) { throw new NotSupportedException("SetBarFeedAndCuttingChannel2Values: target not determined"); }
        private void CalculateShiftingValues(SimpleFunction _Function, string _Table) { throw new NotSupportedException("CalculateShiftingValues: target not determined"); }

        // The words the end-of-bar decoder (SwissDT32_5ISO_A.ApplyBarFunctions.cs) compares the block's keys with: hidden values, compared
        // in a case guard as a case label needs a constant.
        private static string conFindInputReferencePCZ { get { throw HiddenValue("conFindInputReferencePCZ"); } }
        private static string conFindInputReferenceAxis1 { get { throw HiddenValue("conFindInputReferenceAxis1"); } }
        private static string conFindInputReferenceAxis2 { get { throw HiddenValue("conFindInputReferenceAxis2"); } }
        private static string conFindInputReferenceAxis3 { get { throw HiddenValue("conFindInputReferenceAxis3"); } }
        private static string conFindInputReferenceAxis4 { get { throw HiddenValue("conFindInputReferenceAxis4"); } }
        private static string conFindInputReferenceAxis5 { get { throw HiddenValue("conFindInputReferenceAxis5"); } }
        private static string conFindInputReferenceAxis6 { get { throw HiddenValue("conFindInputReferenceAxis6"); } }
        private static string conEndOfBarToolNumber { get { throw HiddenValue("conEndOfBarToolNumber"); } }
        private static string conEndOfBarFeed { get { throw HiddenValue("conEndOfBarFeed"); } }

        private static NotSupportedException HiddenValue(string _Name) { return new NotSupportedException("The value of SwissDT32_5ISO_A." + _Name + " is not determined."); }

        /// <summary>The index of the named function (the end-of-bar command's "TMC3"): the function list is not part of the source.</summary>
        private int GetFunctionIndex(string _Name) { throw new NotSupportedException("GetFunctionIndex: target not determined"); }

        /// <summary>True when the parameter holds a value (the G960/G900 decoders default the parameters that hold none).</summary>
        private static bool IsParameterNameSet(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>The value the machine's macro variable holds (the stored default): the macro values are not part of the source.</summary>
        private FunctionParameter<T> GetMacroAppliedValue<T>(string _Macro) { throw new NotSupportedException("GetMacroAppliedValue: target not determined"); }

        /// <summary>The name of the operand function of that operand (<see cref="FunctionDecode.OperandFunctions"/>).</summary>
        private string OperandFunctions(int _Operand)
        {
            return FunctionDecode.OperandFunctions[_Operand];
        }

        /// <summary>The operand function of that name whose corrections G900 decodes: where it is kept is not shown.</summary>
        private object GetOperandFunction(string _Name) { throw new NotSupportedException("GetOperandFunction: target not determined"); }

        /// <summary>The machine macro variables the G960/G900 decoders read their defaults from (SwissDT32_5ISO_A.DecodeG960AndG900.cs): hidden names.</summary>
        private static class Macros
        {
            internal static string MacroPF51INC_OFF { get { throw HiddenValue("Macros.MacroPF51INC_OFF"); } }
            internal static string MacroPF51INC_DEPTH { get { throw HiddenValue("Macros.MacroPF51INC_DEPTH"); } }
            internal static string MacroPF51INC_CUTW { get { throw HiddenValue("Macros.MacroPF51INC_CUTW"); } }
            internal static string MacroPF51INC_DIAM { get { throw HiddenValue("Macros.MacroPF51INC_DIAM"); } }
            internal static string MacroPF51INC_PASS { get { throw HiddenValue("Macros.MacroPF51INC_PASS"); } }
            internal static string MacroPF51INC_AANG { get { throw HiddenValue("Macros.MacroPF51INC_AANG"); } }
            internal static string MacroPF51INC_SAU { get { throw HiddenValue("Macros.MacroPF51INC_SAU"); } }
        }

        /// <summary>The memory addresses the G962 decoder (SwissDT32_5ISO_A.DecodeG962Function.cs) stores the hexa-lobe cycle's settings at: hidden values.</summary>
        private static class Memory
        {
            internal static int CUTTING_TOOL_ENGAGE_ANGLE { get { throw HiddenValue("Memory.CUTTING_TOOL_ENGAGE_ANGLE"); } }
            internal static int A_SPLINE_Z_TOLERANCE_IN_SMOOTHING { get { throw HiddenValue("Memory.A_SPLINE_Z_TOLERANCE_IN_SMOOTHING"); } }
            internal static int A_SPLINE_C_TOLERANCE_IN_SMOOTHING { get { throw HiddenValue("Memory.A_SPLINE_C_TOLERANCE_IN_SMOOTHING"); } }
            internal static int A_SPLINE_SMOOTHING_PARAMETER { get { throw HiddenValue("Memory.A_SPLINE_SMOOTHING_PARAMETER"); } }
            internal static int APPROACH_ANGLE { get { throw HiddenValue("Memory.APPROACH_ANGLE"); } }
            internal static int AXIS_SELECT { get { throw HiddenValue("Memory.AXIS_SELECT"); } }
            internal static int DIAMETER_OF_CUTTING_TOOL { get { throw HiddenValue("Memory.DIAMETER_OF_CUTTING_TOOL"); } }
            internal static int FEED_FOR_LINEAR_CONTROLLED_AXIS { get { throw HiddenValue("Memory.FEED_FOR_LINEAR_CONTROLLED_AXIS"); } }
            internal static int NB_EXTRA_REVOLUTIONS { get { throw HiddenValue("Memory.NB_EXTRA_REVOLUTIONS"); } }
            internal static int NUMBER_OF_ARC_CUTTING_EDGES { get { throw HiddenValue("Memory.NUMBER_OF_ARC_CUTTING_EDGES"); } }
            internal static int REQUIRED_FINAL_SPINDLE_POSITION { get { throw HiddenValue("Memory.REQUIRED_FINAL_SPINDLE_POSITION"); } }
            internal static int SMOOTHING { get { throw HiddenValue("Memory.SMOOTHING"); } }
            internal static int SPLINE_FEED { get { throw HiddenValue("Memory.SPLINE_FEED"); } }
            internal static int TIME_TO_START_COUNTING_SPINDLE_REVS { get { throw HiddenValue("Memory.TIME_TO_START_COUNTING_SPINDLE_REVS"); } }
        }
    }

    /// <summary>Calls the SwissDT32_5ISO_A decoders make on the functions and cycles they fill.</summary>
    internal static class SwissDT32FunctionJoins
    {
        extension(IInterpretableFunction _Function)
        {
            /// <summary>True when the function holds a parameter decoded from that address (<see cref="DecodedParameterJoins.IsParameterProgrammed"/>).</summary>
            public bool IsSet(string _Address) { return _Function.IsParameterProgrammed(_Address); }
        }

        extension(SyntaxAnalyserCodeElement _Element)
        {
            /// <summary>Whether the element is the word of that memory address (SwissDT32_5ISO_A.DecodeG962Function.cs): how an element names its address is not shown.</summary>
            public bool IsMemoryAddress(int _Address) { throw new NotSupportedException("SyntaxAnalyserCodeElement.IsMemoryAddress: target not determined"); }

            /// <summary>The function parameters of the element's word (SwissDT32_5ISO_A.DecodeG960AndG900.cs): how an element keeps them is not shown.</summary>
            public IEnumerable<CodeElement> FunctionParameters { get { throw new NotSupportedException("SyntaxAnalyserCodeElement.FunctionParameters: target not determined"); } }
        }

        extension(MacroFunctionBase _Cycle)
        {
            /// <summary>Stores a decoded parameter of the cycle under its name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            public void AddParameter(string _Name, FunctionParameter _Parameter)
            {
                global::Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
            }

            /// <summary>Stores a decoded parameter of the cycle under its description key (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            public void Set(string _Name, FunctionParameter _Parameter)
            {
                global::Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>The value a decoder reads back from a decoded parameter.</summary>
    public partial class DecodedParameter<T>
    {
        public static implicit operator T(DecodedParameter<T> _Decoded)
        {
            return _Decoded.Parameter.Value;
        }
    }

    // SwissDT32_5ISO_A.LanguageSpecificGFunctions.cs (G tables of the channels) and SwissDT32_5ISO_A.MAuxFunctionsToolParameters.cs (M table): function classes the tables
    // create that exist nowhere and whose work nothing shows (see UndeterminedFunctions.DT.SWISS.cs).
    public class I_G12211_BackHomeHeadStock : UndeterminedFunction { }
    public class I_G11851_Sel0Probe : UndeterminedFunction { }
    public class I_G11858_Sel1Probe : UndeterminedFunction { }
    public class I_G11865_Sel2Probe : UndeterminedFunction { }
    public class I_G12584_SetupPartLigneDInfoLogging : UndeterminedFunction { }
    public class I_G8450_PRINT : UndeterminedFunction { }
    public class I_G8457_SetModuloPrintBuffer : UndeterminedFunction { }
    public class I_G8464_ResetPrintBuffer : UndeterminedFunction { }
    public class I_G8471_SaveOnPc : UndeterminedFunction { }
    public class I_G8478_GetPrintBufferSize : UndeterminedFunction { }
    public class I_G8492_SetPrintBufferCurrentLine : UndeterminedFunction { }
    public class I_G8499_GetPrintBufferCurrentLine : UndeterminedFunction { }
    public class I_G12591_ReadInputOutputArray : UndeterminedFunction { }
    public class I_G12598_ReadVariablesSaveToCsv : UndeterminedFunction { }
    public class I_G12605_MachineReady : UndeterminedFunction { }
    public class I_G12577_UpdateGantryQuantity : UndeterminedFunction { }
    public class I_G8450_PrintWithoutNCKStack : UndeterminedFunction { }
    public class I_G12563_SpindleSubroutine : UndeterminedFunction { }
    public class I_G11900_PickByBlankNumberOnManagedSpindle : UndeterminedFunction { }
    public class I_G11893_PickByNearSpindle : UndeterminedFunction { }
    public class I_G8558_SmartSimpleGantryLoad : UndeterminedFunction { }
    public class I_G12225_ChargeChannelForUnloadOrStaySimpleGantry : UndeterminedFunction { }
    public class I_G8607_SimpleGantryUnload : UndeterminedFunction { }
    public class I_G8614_SimpleGantryLeave : UndeterminedFunction { }
    public class I_G8621_HomeSimpleGantry : UndeterminedFunction { }
    public class I_G11872_CheckSimpleGantryWpcPosition : UndeterminedFunction { }
    public class I_G12232_ChargeChannelForLoadSimpleGantry : UndeterminedFunction { }
    public class I_G12246_ChargeChannelForLoadSimpleGantryAllGantries : UndeterminedFunction { }
    public class I_G8670_SimpleGantryFine : UndeterminedFunction { }
    public class I_G8684_HomeSimpleGantryAllGantries : UndeterminedFunction { }
    public class I_G8705_CheckSimpleGantryStructure : UndeterminedFunction { }
    public class I_G8579_AttachToMainSpindle : UndeterminedFunction { }
    public class I_G8761_RetractFromMainSpindle : UndeterminedFunction { }
    public class I_G8392_SmartManualLoad : UndeterminedFunction { }
    public class I_G8397_SmartManualUnload : UndeterminedFunction { }

    public class B8TContact : UndeterminedFunction { }
    public class ActivateContact : UndeterminedFunction { }
    public class ThreadLength : UndeterminedFunction { }
    public class ApproachDistance : UndeterminedFunction { }
    public class SlopeAngle : UndeterminedFunction { }
    public class WidthOfGroove : UndeterminedFunction { }

    /// <summary>Machine option SwissDT32_5ISO_A.MAuxFunctionsToolParameters.cs selects its contact M codes with: not declared by the feature sets.</summary>
    internal static class SwissDT32Features
    {
        extension(FeaturesManagementBase _Features)
        {
            public bool o_TContactIsAvailable { get { throw new NotSupportedException("FeaturesManagementBase.o_TContactIsAvailable: target not determined"); } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    /// <summary>Stand-in for the global resource strings (Properties/AGlobal.resx), which are not part of the source.</summary>
    internal static class AGlobal
    {
        internal static string LetterG { get { throw new NotSupportedException("Resource LetterG is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>Parameters SwissDT32_5ISO_A.DecodeG977Function stores on the pecking cycle (RC, RI, Radius and Sc as integers).</summary>
    public partial class Pecking
    {
        public FunctionParameter<int> RC { get; set; }
        public FunctionParameter<int> Radius { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>The dwell variables SwissDT32_5ISO_A.InitializeDwellVariables reads and defaults.</summary>
    public partial class VariableInitializationDwell
    {
        public FunctionParameter<double> NameToDwell { get; private set; }
        public FunctionParameter<double> DecrementBy1 { get; private set; }
        public FunctionParameter<double> IncrementBy1 { get; private set; }
        public FunctionParameter<double> DecrementBy0_1 { get; private set; }
        public FunctionParameter<double> IncrementBy0_1 { get; private set; }
        public FunctionParameter<double> Status { get; private set; }

        public void SetNameToDwell(FunctionParameter<double> _Value) { this.NameToDwell = _Value; }
        public void SetDecrementBy1(FunctionParameter<double> _Value) { this.DecrementBy1 = _Value; }
        public void SetIncrementBy1(FunctionParameter<double> _Value) { this.IncrementBy1 = _Value; }
        public void SetDecrementBy0_1(FunctionParameter<double> _Value) { this.DecrementBy0_1 = _Value; }
        public void SetIncrementBy0_1(FunctionParameter<double> _Value) { this.IncrementBy0_1 = _Value; }
        public void SetStatus(FunctionParameter<double> _Value) { this.Status = _Value; }

        public bool HasNameToDwell() { return this.NameToDwell != null; }
        public bool HasDecrementBy1() { return this.DecrementBy1 != null; }
        public bool HasIncrementBy1() { return this.IncrementBy1 != null; }
        public bool HasDecrementBy0_1() { return this.DecrementBy0_1 != null; }
        public bool HasIncrementBy0_1() { return this.IncrementBy0_1 != null; }
        public bool HasStatus() { return this.Status != null; }
    }

    /// <summary>The element variables SwissDT32_5ISO_A.InitializeElementVariables reads and defaults.</summary>
    public partial class VariableInitializationElement
    {
        public FunctionParameter<double> NameToElement { get; private set; }
        public FunctionParameter<int> Elux { get; private set; }
        public FunctionParameter<int> Time { get; private set; }

        public void SetNameToElement(FunctionParameter<double> _Value) { this.NameToElement = _Value; }
        public void SetElux(FunctionParameter<int> _Value) { this.Elux = _Value; }
        public void SetTime(FunctionParameter<int> _Value) { this.Time = _Value; }

        public bool HasNameToElement() { return this.NameToElement != null; }
        public bool HasElux() { return this.Elux != null; }
        public bool HasTime() { return this.Time != null; }
    }

    /// <summary>The A1 word SwissDT32_5ISO_A.StopAndExtraction.cs reads for the anticipated stop (beside U and ISO).</summary>
    public partial class StopAnticipated
    {
        public DecodedParameter<int> K { get; set; }
    }
}

namespace Singletons
{
    internal static partial class InstanceHolder0843
    {
        /// <summary>A parameter of that name holding the value, read from the code element.</summary>
        internal static FunctionParameter<double> Invoke(string _Name, double _Value, CodeElement _CodeElement) { return new FunctionParameter<double>(_Name, _Value, _CodeElement); }
    }
}


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>The colour the program view highlights an element in (the G962 decoder marks the words it consumed).</summary>
    public partial class SyntaxAnalyserCodeElement
    {
        public string BackgroundColor { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles
{
    /// <summary>The settings the G962 decoder of SwissDT32_5ISO_A stores by memory address.</summary>
    public partial class HexaLobeMillingCycle
    {
        private readonly Dictionary<int, FunctionParameter> m_MemoryParameters = new Dictionary<int, FunctionParameter>();

        public FunctionParameter this[int _Address]
        {
            get { return this.m_MemoryParameters[_Address]; }
            set { this.m_MemoryParameters[_Address] = value; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>The function index the end-of-bar decoder of SwissDT32_5ISO_A gives the command.</summary>
    public partial class EndOfBarTest
    {
        public int Function { get; set; }
    }
}

namespace Singletons
{
    /// <summary>
    /// The programming station whose code elements the G911/G921/G951 decoders of SwissDT32_5ISO_A (SwissDT32_5ISO_A.CuttingAndPartFeeding.cs)
    /// record as used: the station itself is not part of the source (GetProgrammingStation throws).
    /// </summary>
    internal static partial class ProgrammingStation
    {
        internal sealed class Station
        {
            internal StationCodes iProgrammingStationCodes { get { throw new NotSupportedException("ProgrammingStation.iProgrammingStationCodes: target not determined"); } }
        }

        /// <summary>The code elements of the station's G codes.</summary>
        internal sealed class StationCodes
        {
            internal CodeElement G911 { get { throw new NotSupportedException("ProgrammingStation.G911: target not determined"); } }
            internal CodeElement G921 { get { throw new NotSupportedException("ProgrammingStation.G921: target not determined"); } }
            internal CodeElement G951 { get { throw new NotSupportedException("ProgrammingStation.G951: target not determined"); } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>The code elements of the functions that used this element (SwissDT32_5ISO_A.CuttingAndPartFeeding.cs).</summary>
    public partial class SyntaxAnalyserCodeElement
    {
        public List<CodeElement> UsedBy { get; } = new List<CodeElement>();
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>The code elements the G911 decoder of SwissDT32_5ISO_A records for the function.</summary>
    public partial class PositionCutting
    {
        public List<CodeElement> UsedCodeElements { get; } = new List<CodeElement>();
        public CodeElement ProgrammingStationCodeElement { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>The code elements the G921 decoder of SwissDT32_5ISO_A records for the function.</summary>
    public partial class InitialCutting
    {
        public List<CodeElement> UsedCodeElements { get; } = new List<CodeElement>();
        public CodeElement ProgrammingStationCodeElement { get; set; }
    }

    /// <summary>The code elements the G951 decoder of SwissDT32_5ISO_A records for the function.</summary>
    public partial class PartFeeding
    {
        public List<CodeElement> UsedCodeElements { get; } = new List<CodeElement>();
        public CodeElement ProgrammingStationCodeElement { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>The coolant modes the advanced-tag decoder of SwissDT32_5ISO_A (SwissDT32_5ISO_A.CoolantManagement.cs) marks as given.</summary>
    public partial class G908_PP_BASE_ASIA_CoolantManagement
    {
        /// <summary>A coolant mode: whether it was given, and the program element that gave it.</summary>
        public sealed class ModeFlag
        {
            public CodeElement CodeElement { get; private set; }
            public bool Value { get; private set; }

            public void SetValue(CodeElement _CodeElement, bool _Value)
            {
                this.CodeElement = _CodeElement;
                this.Value = _Value;
            }
        }

        public ModeFlag HasCoolantOff { get; } = new ModeFlag();
        public ModeFlag HasCoolantOn { get; } = new ModeFlag();
        public ModeFlag HasBlowCoolantOn { get; } = new ModeFlag();
        public ModeFlag HasCoolantMistOn { get; } = new ModeFlag();
        public ModeFlag HasCoolantOutOn { get; } = new ModeFlag();
        public ModeFlag HasCoolantInnOn { get; } = new ModeFlag();
        public ModeFlag HasMinimumLubricationOn { get; } = new ModeFlag();
    }
}
