// Names the parts of EvoDECO10ISO_10 (SyntaxAnalyzer/Language/EvoDECO10_10) use while they decode block parameters and build
// their function tables. Holders and helpers are declared in the dialect's namespace, where its parts look them up first;
// each forwards to the member its name, argument and result types point to. The parameters are matched to the function
// classes' declared parameters by the resource ids both use (e.g. ToolIndexing: 1480 tool, 9000 corrector, 4852 type,
// 8338 feed), which give the same order and types. Codes, options and function classes that nothing in the code base
// shows are not determined: they throw NotSupportedException.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        #region Parameters

        /// <summary>A parameter of the given address that carries no value yet (the form a default is built from).</summary>
        private FunctionParameter<T> GetFunctionParameter<T>(string _Key)
        {
            return new FunctionParameter<T>(_Key);
        }

        /// <summary>True when the parameter holds a value.</summary>
        private bool ValidaFunctionParameter(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>True when the parameter read from the program holds a value; a failed one is reset to the undefined marker.</summary>
        private bool VerifyPrivateParameters(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Default of a start-up variable: a parameter under the variable's name that carries no value.</summary>
        private FunctionParameter<double> GetDefaultDoubleValue(string _Name)
        {
            return new FunctionParameter<double>(_Name);
        }

        /// <summary>Default of a start-up variable: a parameter under the variable's name that carries no value.</summary>
        private FunctionParameter<int> GetDefaultIntValue(string _Name)
        {
            return new FunctionParameter<int>(_Name);
        }

        #endregion

        #region Function tables (EvoDECO10ISO_10.MAuxAndGMainFunctions.cs): options and function classes named nowhere

        /// <summary>Machine option that selects the D5 repetition variant: not declared by the feature sets.</summary>
        private bool IsChanner7GSeries(FeaturesManagementBase _Features)
        {
            throw NotDetermined("IsChanner7GSeries");
        }

        private IInterpretableFunction CreateFunctionWithD5RepetitionCountAsZero() { throw NotDetermined("CreateFunctionWithD5RepetitionCountAsZero"); }
        private IInterpretableFunction CreateFunctionWithD5Repetition01() { throw NotDetermined("CreateFunctionWithD5Repetition01"); }
        private IInterpretableFunction CreateFunctionWithD0Addition6() { throw NotDetermined("CreateFunctionWithD0Addition6"); }
        private IInterpretableFunction CreateFunctionWithBloquageRoueV1() { throw NotDetermined("CreateFunctionWithBloquageRoueV1"); }
        private IInterpretableFunction CreateFunctionWithControlRoda() { throw NotDetermined("CreateFunctionWithControlRoda"); }
        private IInterpretableFunction CreateFunctionWithD2NBefore() { throw NotDetermined("CreateFunctionWithD2NBefore"); }
        private IInterpretableFunction CreateFunctionWithMoveToSafetyLocationTransformation() { throw NotDetermined("CreateFunctionWithMoveToSafetyLocationTransformation"); }
        private IInterpretableFunction CreateFunctionWithKillWork() { throw NotDetermined("CreateFunctionWithKillWork"); }
        private IInterpretableFunction CreateFunctionWithD5RepetitionCount2() { throw NotDetermined("CreateFunctionWithD5RepetitionCount2"); }
        private IInterpretableFunction CreateFunctionWithD0Addition2() { throw NotDetermined("CreateFunctionWithD0Addition2"); }
        private IInterpretableFunction CreateFunctionWithD0D5DivisionChannel2Direction() { throw NotDetermined("CreateFunctionWithD0D5DivisionChannel2Direction"); }
        private IInterpretableFunction CreateFunctionWithC2DelayForWaitPiece() { throw NotDetermined("CreateFunctionWithC2DelayForWaitPiece"); }
        private IInterpretableFunction CreateFunctionWithD0SubtractionChannel2Direction() { throw NotDetermined("CreateFunctionWithD0SubtractionChannel2Direction"); }
        private IInterpretableFunction CreateFunctionWithD0ChannelOffsetTransformation() { throw NotDetermined("CreateFunctionWithD0ChannelOffsetTransformation"); }
        private IInterpretableFunction CreateFunctionWithD0D5MultiplicationChannel() { throw NotDetermined("CreateFunctionWithD0D5MultiplicationChannel"); }
        private IInterpretableFunction CreateFunctionWithD0DistanceToCut() { throw NotDetermined("CreateFunctionWithD0DistanceToCut"); }
        private IInterpretableFunction CreateFunctionWithD138And139Direction() { throw NotDetermined("CreateFunctionWithD138And139Direction"); }
        private IInterpretableFunction CreateFunctionWithD139Direction() { throw NotDetermined("CreateFunctionWithD139Direction"); }
        private IInterpretableFunction CreateFunctionWithD16DistanceToCut() { throw NotDetermined("CreateFunctionWithD16DistanceToCut"); }
        private IInterpretableFunction CreateFunctionWithIgnoreOrBlockAFlagG16() { throw NotDetermined("CreateFunctionWithIgnoreOrBlockAFlagG16"); }

        private static NotSupportedException NotDetermined(string _Name)
        {
            return new NotSupportedException("EvoDECO10ISO_10." + _Name + ": target not determined");
        }

        #endregion
    }

    /// <summary>Codes of the axis-switching block (EvoDECO10ISO_10.ApplyAxisSwitchingCodes.cs): the numbers are not in the source, reading one throws.</summary>
    internal static class EvoDECO10ISOCodes
    {
        internal static int P_Program_Axis_Start_Position_1 { get { throw NotInSource("P_Program_Axis_Start_Position_1"); } }
        internal static int P_Program_Axis_Start_Position_2 { get { throw NotInSource("P_Program_Axis_Start_Position_2"); } }
        internal static int P_Program_Axis_Start_Position_3 { get { throw NotInSource("P_Program_Axis_Start_Position_3"); } }
        internal static int P_Program_Axis_Start_Position_4 { get { throw NotInSource("P_Program_Axis_Start_Position_4"); } }
        internal static int P_Program_Axis_Destiny_Position_1 { get { throw NotInSource("P_Program_Axis_Destiny_Position_1"); } }
        internal static int P_Program_Axis_Destiny_Position_2 { get { throw NotInSource("P_Program_Axis_Destiny_Position_2"); } }
        internal static int P_Program_Axis_Destiny_Position_3 { get { throw NotInSource("P_Program_Axis_Destiny_Position_3"); } }
        internal static int P_Program_Axis_Destiny_Position_4 { get { throw NotInSource("P_Program_Axis_Destiny_Position_4"); } }

        private static NotSupportedException NotInSource(string _Name)
        {
            return new NotSupportedException("Code " + _Name + " is not available.");
        }
    }

    /// <summary>Address letter of a parameter as the key text the decoded block uses.</summary>
    internal static class UInt24
    {
        internal static string ValueToCharStringAddress(char _Address) { return _Address.ToString(); }
    }

    /// <summary>Hobbing defaults (EvoDECO10ISO_10.DecodeG952Function.cs): whether a parameter holds a value, and the default parameter itself.</summary>
    internal static class GetIncrementalField
    {
        internal static bool IsAssigned(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }
        internal static FunctionParameter<T> GetValue<T>(FunctionParameter<T> _Parameter) { return _Parameter; }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    #region Holders: tool indexing (EvoDECO10ISO_10.ApplyToolIndexing.cs and PELDANIX EvoDECO20ISO_10.cs, in the parent namespace so both dialects see them), in ToolIndexing's parameter order

    internal static class InstanceHolder1059
    {
        internal static void AddIntParameter(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.NewToolNumber = _Parameter; }
    }

    internal static class SingletonHolder0283
    {
        internal static void AddIntFallback(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.NewGeometryNumber = _Parameter; }
    }

    internal static class InstanceHolder825
    {
        internal static void AddToolIndex(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.IndexingType = _Parameter; }
    }

    internal static class DoubleParameterAdder
    {
        internal static void AddDoubleParameter(ToolIndexing _Function, FunctionParameter<double> _Parameter) { _Function.IndexingFeed = _Parameter; }
    }

    internal static class EnumerableFirstHelper
    {
        internal static bool HasAnyElement(ToolIndexing _Function) { return _Function.NewToolNumber != null && _Function.NewToolNumber.HasValue; }
    }

    internal static class SingletonHolder0133
    {
        internal static bool HasIntElement(ToolIndexing _Function) { return _Function.NewGeometryNumber != null && _Function.NewGeometryNumber.HasValue; }
    }

    internal static class InstanceHolder1129
    {
        internal static bool HasFallbackElement(ToolIndexing _Function) { return _Function.IndexingType != null && _Function.IndexingType.HasValue; }
    }

    internal static class DoubleElementFinder
    {
        internal static bool HasDoubleElement(ToolIndexing _Function) { return _Function.IndexingFeed != null && _Function.IndexingFeed.HasValue; }
    }

    #endregion

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    #region Holders: tool rotation (EvoDECO10ISO_10.G945G946G950Decoders.cs), in SetToolRotation's parameter order (M, S, T, D, R)

    internal static class SelfHolder030
    {
        internal static void SetValue(SetToolRotation _Function, FunctionParameter<int> _Parameter) { _Function.ToolRotation = _Parameter; }
    }

    internal static class SingletonHolder0064
    {
        internal static void SetValue(SetToolRotation _Function, FunctionParameter<int> _Parameter) { _Function.ToolSpeed = _Parameter; }
    }

    internal static class SingletonHolder78
    {
        internal static void SetValue(SetToolRotation _Function, FunctionParameter<int> _Parameter) { _Function.ToolNumber = _Parameter; }
    }

    internal static class InstanceHolder0917
    {
        internal static void SetValue(SetToolRotation _Function, FunctionParameter<int> _Parameter) { _Function.ToolGeometry = _Parameter; }
    }

    internal static class InstanceHolder0076
    {
        internal static void SetValue(SetToolRotation _Function, FunctionParameter<double> _Parameter) { _Function.ToolRatio = _Parameter; }
    }

    internal static class InstanceHolder1025
    {
        internal static FunctionParameter<int> GetValue(SetToolRotation _Function) { return _Function.ToolRotation; }
    }

    internal static class InstanceHolder814
    {
        internal static FunctionParameter<int> GetValue(SetToolRotation _Function) { return _Function.ToolSpeed; }
    }

    internal static class InstanceHolder1086
    {
        internal static FunctionParameter<int> GetValue(SetToolRotation _Function) { return _Function.ToolNumber; }
    }

    internal static class InstanceHolder0606
    {
        internal static FunctionParameter<int> GetValue(SetToolRotation _Function) { return _Function.ToolGeometry; }
    }

    internal static class Sentinel90
    {
        internal static FunctionParameter<double> GetValue(SetToolRotation _Function) { return _Function.ToolRatio; }
    }

    #endregion

    /// <summary>Code text of an element (address and value) as the axis-switching decoder (EvoDECO10ISO_10.ApplyAxisSwitchingCodes.cs) tests it.</summary>
    internal static class EvoDECO10CodeElementNames
    {
        extension(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _Element)
        {
            public bool StartsWith(string _Start) { return (_Element.Key.Value + _Element.Value.Value).StartsWith(_Start, StringComparison.Ordinal); }
        }
    }

    /// <summary>
    /// The hobbing parameters under the names EvoDECO10ISO_10.DecodeG952Function.cs gives them; the resource ids it reads them under are
    /// those of HobbingMode's declared parameters (4852 ... 9101), in the same order and of the same types.
    /// </summary>
    internal static class EvoDECO10HobbingNames
    {
        extension(HobbingMode _Function)
        {
            public FunctionParameter<int> ApproachAngle { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> DepartureAngle { get { return _Function.PartTeethNumber; } set { _Function.PartTeethNumber = value; } }
            public FunctionParameter<int> FinishStockAmount { get { return _Function.MillingTeethNumber; } set { _Function.MillingTeethNumber = value; } }
            public FunctionParameter<int> FinishPasses { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> FeedToCrest { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> FSpecialPathBefore { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> HobStartPosition { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> FSpecialPathAfter { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> xSimmetric { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> xGearDepth { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }
    }
}

namespace Obnotec.TISIS.Common
{
    /// <summary>Markers of parameter values (EvoDECO10ISO_10.ApplyAxisSwitchingCodes.cs).</summary>
    internal static class ConstantsParameters
    {
        /// <summary>The undefined marker of an integer parameter: a parameter that holds no value.</summary>
        internal static FunctionParameter<int> NOT_DEFINED_INTEGER_VALUE { get { return new FunctionParameter<int>(string.Empty); } }
    }
}
