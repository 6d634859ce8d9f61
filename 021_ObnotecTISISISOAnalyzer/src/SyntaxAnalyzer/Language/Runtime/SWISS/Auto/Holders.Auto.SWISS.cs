// Generated from the call sites (autogen.py) and reviewed: forwarding holders and named values the Swiss dialects call
// that exist nowhere. Where name and types do not show the target, the member throws NotSupportedException.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Singletons
{
    internal static partial class AnalyzerMachine
    {
        // SwissDT26NCE_SISO.DecodeG800Function.cs:115 | Initialize.Lp = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.Lp.ToString());
        internal static object ReadConstant(object _A0) { throw new NotSupportedException("AnalyzerMachine.ReadConstant: target not determined"); }
    }

    internal static partial class BarDiameterLookup
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:98 | if (!SelfHolder0052.Negate(BarDiameterLookup.Get(VarInitFctBase)))
        // BarDiameterLookup.Get: the BarDiameter parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.BarDiameter; }
    }

    internal static partial class BothHolder23
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:71 | BothHolder23.Set(command, this.GetFunctionParameter<int>(element.Key, ParameterValueWrappe
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("BothHolder23.Set: target not determined"); }
    }

    internal static partial class BothHolder24
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:132 | BothHolder24.Invoke(partPickOff, this.GetFunctionParameter<double>(entry.Key, ParameterVal
        // BothHolder24.Invoke: the Length parameter of PartPickOff (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Length = _A1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:160 | BothHolder24.Set(pickOff, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref entry
        // BothHolder24.Set: the Length parameter of PartPickOff (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Length = _A1; }
    }

    internal static partial class BothHolder32
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:54 | BothHolder32.SetDoubleResult(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWr
        // BothHolder32.SetDoubleResult: the Z1Feed parameter of TurboVariables (same order and type as its declared parameters)
        internal static void SetDoubleResult(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Z1Feed = _A1; }
    }

    internal static partial class BothHolder50
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:157 | if (!SelfHolder0052.Negate(BothHolder50.Invoke(l_Turbo)))
        // BothHolder50.Invoke: the PositionBackZ parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.PositionBackZ; }
    }

    internal static partial class BothHolder66
    {
        // SwissDT26SII_ISO_A.DecodeG990AndMacros.cs:158 | BothHolder66.CalculateShiftingValue((Obnotec.TISIS.ISOAnalyzer.Functions.Shifting.Calculat
        internal static void CalculateShiftingValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.Shifting.CalculateShifting _A0, int _A1) { throw new NotSupportedException("BothHolder66.CalculateShiftingValue: target not determined"); }
    }

    internal static partial class BothHolder74
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:128 | if (!SelfHolder0052.Negate(BothHolder74.GetValue(variableInitialization)))
        // BothHolder74.GetValue: the IncrementInterruptedCut parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.IncrementInterruptedCut; }
    }

    internal static partial class CacheHolder
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:107 | if (!SelfHolder0052.Negate(CacheHolder.Get(VarInitFctBase)))
        // CacheHolder.Get: the FeedingExcess parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.FeedingExcess; }
    }

    internal static partial class CameraHolder
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:55 | CameraHolder.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapp
        // CameraHolder.Set: the OverThicknessFacingOp parameter, which the decoder tests under the same key (SwissDT13HP_ISO_A.DecodeG800Function.cs)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OverThicknessFacingOp = _A1; }
    }

    internal static partial class ClockFace
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:52 | mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12612), ClockFace.CreateProgra
        internal static IInterpretableFunction CreateProgramStopFunction() { throw new NotSupportedException("ClockFace.CreateProgramStopFunction: target not determined"); }
    }

    internal static partial class ComboBox
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:73 | ComboBox.Set(VarInitFctBase, GetFunctionParameter<int>(SCE.Key, ParameterValueWrapper.Wrap
        // ComboBox.Set: the ClampingPartNumber parameter, which the decoder tests under the same key (SwissDT13HP_ISO_A.DecodeG800Function.cs)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.ClampingPartNumber = _A1; }
    }

    internal static partial class Compass
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:96 | Compass.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper.Wrap(l_El
        // Compass.Invoke: the SynchronousType parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.SynchronousType = _A1; }
    }

    internal static partial class ConfigHolder
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:91 | if (!SelfHolder0052.Negate(ConfigHolder.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("ConfigHolder.Get: target not determined"); }
    }

    internal static partial class ConfigParameters
    {
        // SwissDT26NCE_5TWISO.DecodeG965Function.cs:78 | cf.Pullback_distance = ConfigParameters.GetParameterValue("D");
        internal static FunctionParameter<double> GetParameterValue(string _A0) { throw new NotSupportedException("ConfigParameters.GetParameterValue: target not determined"); }
    }

    internal static partial class CoolantHandler
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:55 | CoolantHandler.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueW
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("CoolantHandler.Set: target not determined"); }
    }

    internal static partial class CoordinatesValueConverter
    {
        // SwissDT26SII_ISO_A.StopAndExtraction.cs:113 | l_clsG515_Header.ALLValue = CoordinatesValueConverter.ConvertCoordinatesValue(T541_Font035
        // The default parameter under the key of a parameter the block did not give (the comment at the call: "se establece el parámetro por defecto").
        internal static FunctionParameter<int> ConvertCoordinatesValue(string _Key) { return new FunctionParameter<int>(_Key); }
        // SwissDT26SII_ISO_A.StopAndExtraction.cs:107 | l_clsG515_Header.VValue = CoordinatesValueConverter.ConvertCoordinatesDoubleValue(T541_Fon
        // The default real parameter under the key of a parameter the block did not give.
        internal static FunctionParameter<double> ConvertCoordinatesDoubleValue(string _Key) { return new FunctionParameter<double>(_Key); }
    }

    internal static partial class CycleSecondaryAssigner
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:47 | CycleSecondaryAssigner.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterV
        // CycleSecondaryAssigner.Assign: the DraftPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.DraftPassHeight = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:36 | CycleSecondaryAssigner.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.
        // CycleSecondaryAssigner.SetValue: the DraftPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.DraftPassHeight = _A1; }
    }

    internal static partial class CycleTertiaryAssigner
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:53 | CycleTertiaryAssigner.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterVa
        // CycleTertiaryAssigner.Assign: the FinishPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.FinishPassHeight = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:41 | CycleTertiaryAssigner.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.K
        // CycleTertiaryAssigner.SetValue: the FinishPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.FinishPassHeight = _A1; }
    }

    internal static partial class DecimalParameterSetter
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:118 | Singletons.DecimalParameterSetter
        // DecimalParameterSetter.Assign: the EjectorOutputDwell parameter of ExtractionPartInitialization (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EjectorOutputDwell = _A1; }
    }

    internal static partial class DefaultHolder42
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:146 | if (!SelfHolder0052.Negate(DefaultHolder42.GetToolSetFunction(_Function)))
        internal static FunctionParameter GetToolSetFunction(global::Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction _A0) { throw new NotSupportedException("DefaultHolder42.GetToolSetFunction: target not determined"); }
    }

    internal static partial class DefaultKValues
    {
        // SwissDT26NCE_SISO.DecodeG805Function.cs:108 | tempFunction.NeedleMovementByTime = (DefaultKValues.GetKValueAsDouble(StringResources.Read
        internal static FunctionParameter<double> GetKValueAsDouble(string _A0) { throw new NotSupportedException("DefaultKValues.GetKValueAsDouble: target not determined"); }
        // SwissDT26NCE_SISO.DecodeG805Function.cs:114 | tempFunction.MovementTorleranceWindow = (DefaultKValues.GetKValueAsInt(StringResources.Rea
        internal static FunctionParameter<int> GetKValueAsInt(string _A0) { throw new NotSupportedException("DefaultKValues.GetKValueAsInt: target not determined"); }
    }

    internal static partial class DepthPresence
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:76 | if (!SelfHolder0052.Negate(DepthPresence.Get(tInclinedThreadMillingCycle)))
        // DepthPresence.Get: the MachiningAngle parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0) { return _A0.MachiningAngle; }
    }

    internal static partial class DoubleAppenderGPresenceGetter
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:171 | if (!SelfHolder0052.Negate(DoubleAppenderGPresenceGetter.Get(Cycle)))
        // DoubleAppenderGPresenceGetter.Get: the EndThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.EndThreadingZ; }
        // SwissDT13_EISO.DecodeG933Function.cs:150 | if (!SelfHolder0052.Negate(DoubleAppenderGPresenceGetter.Read(threadingCycle)))
        // DoubleAppenderGPresenceGetter.Read: the EndThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.EndThreadingZ; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:156 | if (!SelfHolder0052.Negate(DoubleAppenderGPresenceGetter.GetValue(threadingCycle)))
        // DoubleAppenderGPresenceGetter.GetValue: the EndThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.EndThreadingZ; }
    }

    internal static partial class DwellDoubleSetterB
    {
        // DwellDoubleSetterB: the CloseColletSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // A.generated.cs:17 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // DwellDoubleSetterB.SetValue: the CloseColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.CloseColletSpindleDwell = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:36 | DwellDoubleSetterB.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, Parame
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).CloseColletSpindleDwell = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:40 | DwellDoubleSetterB.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrap
        // DwellDoubleSetterB.Invoke: the CloseColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.CloseColletSpindleDwell = _A1; }
    }

    internal static partial class DwellDoubleSetterC
    {
        // DwellDoubleSetterC: the OpenColletCounterSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // A.generated.cs:20 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // DwellDoubleSetterC.SetValue: the OpenColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OpenColletCounterSpindleDwell = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:41 | DwellDoubleSetterC.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, Parame
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).OpenColletCounterSpindleDwell = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:45 | DwellDoubleSetterC.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrap
        // DwellDoubleSetterC.Invoke: the OpenColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OpenColletCounterSpindleDwell = _A1; }
    }

    internal static partial class DwellPresenceCheckC
    {
        // DwellPresenceCheckC: the OpenColletCounterSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // the default-filling check paired with DwellDoubleSetterC: the OpenColletCounterSpindleDwell parameter it fills
        // A.generated.cs:26 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // DwellPresenceCheckC.HasValue: the OpenColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.OpenColletCounterSpindleDwell; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:73 | if (!SelfHolder0052.Negate(DwellPresenceCheckC.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).OpenColletCounterSpindleDwell; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:75 | if (!SelfHolder0052.Negate(DwellPresenceCheckC.Invoke(dwell)))
        // DwellPresenceCheckC.Invoke: the OpenColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.OpenColletCounterSpindleDwell; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:85 | if (!Singletons.SelfHolder0052.Negate(Singletons.DwellPresenceCheckC.GetValue(dwell))) {
        // DwellPresenceCheckC.GetValue: the OpenColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.OpenColletCounterSpindleDwell; }
    }

    internal static partial class Elder
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:60 | Elder.Set(initialCutting, base.GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref key
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("Elder.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:45 | Elder.Invoke(_InitialCuttingFunction, GetFunctionParameter<int>(_SyntaxCodeElement.Key, _S
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("Elder.Invoke: target not determined"); }
    }

    internal static partial class ElementPresenceCheckC
    {
        // ElementPresenceCheckC: the ExtractorType parameter of VariableInitializationElement (as its determined overloads)
        // the default-filling check paired with StaticHolder020: the ExtractorType parameter it fills
        // A.generated.cs:41 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // ElementPresenceCheckC.HasValue: the ExtractorType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.ExtractorType; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:132 | if (!SelfHolder0052.Negate(ElementPresenceCheckC.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement)_A0).ExtractorType; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:131 | if (!SelfHolder0052.Negate(ElementPresenceCheckC.Invoke(initialization)))
        // ElementPresenceCheckC.Invoke: the ExtractorType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.ExtractorType; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:146 | if (!Singletons.SelfHolder0052.Negate(Singletons.ElementPresenceCheckC.GetValue(element)))
        // ElementPresenceCheckC.GetValue: the ExtractorType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.ExtractorType; }
    }

    internal static partial class EleventhFlagReader
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:155 | if (!SelfHolder0052.Negate(EleventhFlagReader.Invoke(l_Turbo)))
        // EleventhFlagReader.Invoke: the PositionBackY parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.PositionBackY; }
    }

    internal static partial class Emerald2
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:68 | Emerald2.Assign(Cycle, this.GetFunctionParameter<int>(Address, ParameterValueWrapper.Wrap(
        // Emerald2.Assign: the NumberEmptyPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.NumberEmptyPass = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:54 | Emerald2.SetValue(threadingCycle, this.GetFunctionParameter<int>(setCode.Key, ParameterVal
        // Emerald2.SetValue: the NumberEmptyPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.NumberEmptyPass = _A1; }
    }

    internal static partial class EndOfBarTestHasSecondCode
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:87 | if (!SelfHolder0052.Negate(EndOfBarTestHasSecondCode.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("EndOfBarTestHasSecondCode.Get: target not determined"); }
    }

    internal static partial class ExpressionHolder
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:104 | ExpressionHolder.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWr
        // ExpressionHolder.Assign: the EndThreadingX parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndThreadingX = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:84 | ExpressionHolder.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, P
        // ExpressionHolder.SetValue: the EndThreadingX parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndThreadingX = _A1; }
    }

    internal static partial class FeedIsSetChecker
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:75 | if (!SelfHolder0052.Negate(FeedIsSetChecker.Get(_ChipsBreakerFunction)))
        // FeedIsSetChecker.Get: the EndPositionY parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0) { return _A0.EndPositionY; }
    }

    internal static partial class FeedParameterSetter
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:86 | FeedParameterSetter.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapp
        // FeedParameterSetter.Invoke: the HighSpeedMode parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.HighSpeedMode = _A1; }
    }

    internal static partial class FifthFlagReader
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:143 | if (!SelfHolder0052.Negate(FifthFlagReader.Invoke(l_Turbo)))
        // FifthFlagReader.Invoke: the CuttingToolBroken parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.CuttingToolBroken; }
    }

    internal static partial class FirstParameterPresenceCheck
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:88 | if (!SelfHolder0052.Negate(FirstParameterPresenceCheck.IsFirstValueSet(_CastedFunction)))
        // FirstParameterPresenceCheck.IsFirstValueSet: the InputOutputState parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static FunctionParameter IsFirstValueSet(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0) { return _A0.InputOutputState; }
    }

    internal static partial class FunctionDecodingProcessor
    {
        // SwissDT32_5ISO_A.DecodeG960AndG900.cs:34 | if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element)
        internal static bool IsOperandFunction(object _A0, object _A1) { throw new NotSupportedException("FunctionDecodingProcessor.IsOperandFunction: target not determined"); }
    }

    internal static partial class FunctionHasStateCheck
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:95 | .Negate(Singletons.FunctionHasStateCheck
        // FunctionHasStateCheck.CheckTertiary: the StopFunction parameter of StopAnticipated (same order and type as its declared parameters)
        internal static FunctionParameter CheckTertiary(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated _A0) { return _A0.StopFunction; }
    }

    internal static partial class FunctionsSetValueUtils
    {
        // SwissDT32_5ISO_A.DecodeG990AndMacros.cs:123 | FunctionsSetValueUtils.SetPropertyValue<G945_PP_DT_CleaningBackSpindleManagement>(cbsm, Fu
        internal static void SetPropertyValue<T>(T _A0, object _A1, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A2) { throw new NotSupportedException("FunctionsSetValueUtils.SetPropertyValue: target not determined"); }
        // SwissDT32_5ISO_A.DecodeG990AndMacros.cs:135 | FunctionsSetValueUtils.SetPropertyValue<G945_PP_DT_CleaningBackSpindleManagement>(cbsm, Fu
        internal static void SetPropertyValue<T>(T _A0, object _A1, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A2) { throw new NotSupportedException("FunctionsSetValueUtils.SetPropertyValue: target not determined"); }
    }

    internal static partial class GridCell
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:83 | if (!SelfHolder0052.Negate(GridCell.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("GridCell.Get: target not determined"); }
    }

    internal static partial class Grove2
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:99 | if (!SelfHolder0052.Negate(Grove2.IsRealValueSet(_CastedFunction)))
        // Grove2.IsRealValueSet: the InputAddress parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static FunctionParameter IsRealValueSet(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0) { return _A0.InputAddress; }
    }

    internal static partial class Harbor2
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:100 | if (!SelfHolder0052.Negate(Harbor2.Get(initialCutting)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0) { throw new NotSupportedException("Harbor2.Get: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:68 | if (!SelfHolder0052.Negate(Harbor2.Invoke(_InitialCuttingFunction)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0) { throw new NotSupportedException("Harbor2.Invoke: target not determined"); }
    }

    internal static partial class HasIntegerParameter
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:63 | if (!SelfHolder0052.Negate(HasIntegerParameter.Invoke(polygoning)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0) { return _A0.MoveType; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:77 | if (!SelfHolder0052.Negate(HasIntegerParameter.Get(polygoning)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0) { return _A0.MoveType; }
    }

    internal static partial class HasPartPickOffB
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:144 | if (!SelfHolder0052.Negate(HasPartPickOffB.Invoke(partPickOff)))
        // HasPartPickOffB.Invoke: the Length parameter of PartPickOff (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0) { return _A0.Length; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:178 | if (!SelfHolder0052.Negate(HasPartPickOffB.Get(pickOff)))
        // HasPartPickOffB.Get: the Length parameter of PartPickOff (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0) { return _A0.Length; }
    }

    internal static partial class HashSeeds
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:56 | Singletons.HashSeeds
        // HashSeeds.Assign: the StopFunction parameter of StopAnticipated (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.StopFunction = _A1; }
    }

    internal static partial class Holder01
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:81 | Holder01.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper.Wrap(l_E
        // Holder01.Invoke: the CuttingToolBroken parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.CuttingToolBroken = _A1; }
    }

    internal static partial class Holder112
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:61 | mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12668), Holder112.CreateScaleF
        internal static IInterpretableFunction CreateScaleFunction() { throw new NotSupportedException("Holder112.CreateScaleFunction: target not determined"); }
    }

    internal static partial class Holder25
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:91 | if (!SelfHolder0052.Negate(Holder25.IsSecondValueSet(_CastedFunction)))
        // Holder25.IsSecondValueSet: the BlockNumber parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static FunctionParameter IsSecondValueSet(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0) { return _A0.BlockNumber; }
    }

    internal static partial class Holder69
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:37 | Holder69.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wr
        // Holder69.Assign: the StartThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.StartThreadingZ = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:29 | Holder69.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, Parameter
        // Holder69.SetValue: the StartThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.StartThreadingZ = _A1; }
    }

    internal static partial class ISOAnalyzerTools
    {
        // SwissDT38_5ISO_A.CuttingAndPartFeeding.cs:55 | if (!ISOAnalyzerTools.IsDefined(initialCuttingFunction.XCoordinate))
        internal static bool IsDefined(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new NotSupportedException("ISOAnalyzerTools.IsDefined: target not determined"); }
        // SwissDT38_5ISO_A.CuttingAndPartFeeding.cs:86 | if (!ISOAnalyzerTools.IsDefined(initialCuttingFunction.XCoordinate))
        internal static bool IsDefined(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new NotSupportedException("ISOAnalyzerTools.IsDefined: target not determined"); }
    }

    internal static partial class ISOFunction
    {
        // SwissDT26_6NCEISO.MAuxFunctionsAndToolParameters.cs:150 | ISOFunction.GetCodeElementString(aCodeElements.Value.First())));
        internal static CodeElement GetCodeElementString(global::Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement _A0) { throw new NotSupportedException("ISOFunction.GetCodeElementString: target not determined"); }
        // SwissDT26_6NCEISO.MAuxFunctionsAndToolParameters.cs:153 | ISOFunction.ParseAxis(_ProgramContext, _Function, aCodeElements.Value.First(), Axis.AxisId
        internal static void ParseAxis(global::Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _A0, global::Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction _A1, global::Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement _A2, object _A3) { throw new NotSupportedException("ISOFunction.ParseAxis: target not determined"); }
        // SwissDT26_6NCEISO.MAuxFunctionsAndToolParameters.cs:155 | ISOFunction.ParseAxis(_ProgramContext, _Function, aCodeElements.Value.First(), Axis.AxisId
        internal static void ParseAxis(global::Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _A0, global::Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction _A1, global::Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement _A2, object _A3, bool _A4) { throw new NotSupportedException("ISOFunction.ParseAxis: target not determined"); }
    }

    internal static partial class ISO_Constants
    {
        // SwissDT26SII_ISO_A.DecodeG977Function.cs:138 | mc.SetPeckParameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(4852
        internal static FunctionParameter<T> GetOptionalValue<T>(string _A0) { throw new NotSupportedException("ISO_Constants.GetOptionalValue: target not determined"); }
    }

    internal static partial class InstanceHolder0044
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:48 | InstanceHolder0044.Set(tInclinedThreadMillingCycle, GetFunctionParameter<int>(tFunction.Ke
        // InstanceHolder0044.Set: the PitchNumber parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.PitchNumber = _A1; }
    }

    internal static partial class InstanceHolder0104
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:147 | if (!SelfHolder0052.Negate(InstanceHolder0104.Get(Cycle)))
        // InstanceHolder0104.Get: the Pitch parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.Pitch; }
        // SwissDT13_EISO.DecodeG933Function.cs:126 | if (!SelfHolder0052.Negate(InstanceHolder0104.Read(threadingCycle)))
        // InstanceHolder0104.Read: the Pitch parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.Pitch; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:126 | if (!SelfHolder0052.Negate(InstanceHolder0104.GetValue(threadingCycle)))
        // InstanceHolder0104.GetValue: the Pitch parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.Pitch; }
    }

    internal static partial class InstanceHolder0106
    {
        // InstanceHolder0106: the GuideBushType parameter of VariableInitializationElement (as its determined overloads)
        // A.generated.cs:33 | private void ApplyElementVariableInitialization(Obnotec.TISIS.ISOAnalyzer.Functions.IInter
        // InstanceHolder0106.SetValue: the GuideBushType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.GuideBushType = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:103 | InstanceHolder0106.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, Parame
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement)_A0).GuideBushType = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:105 | InstanceHolder0106.Invoke(initialization, GetFunctionParameter<double>(pair.Key, Parameter
        // InstanceHolder0106.Invoke: the GuideBushType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.GuideBushType = _A1; }
    }

    internal static partial class InstanceHolder0123
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:151 | if (!SelfHolder0052.Negate(InstanceHolder0123.Get(Cycle)))
        // InstanceHolder0123.Get: the Height parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.Height; }
        // SwissDT13_EISO.DecodeG933Function.cs:130 | if (!SelfHolder0052.Negate(InstanceHolder0123.Read(threadingCycle)))
        // InstanceHolder0123.Read: the Height parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.Height; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:131 | if (!SelfHolder0052.Negate(InstanceHolder0123.GetValue(threadingCycle)))
        // InstanceHolder0123.GetValue: the Height parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.Height; }
    }

    internal static partial class InstanceHolder0144
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:125 | if (!SelfHolder0052.Negate(InstanceHolder0144.Get(Cycle)))
        // InstanceHolder0144.Get: the StartThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.StartThreadingZ; }
        // SwissDT13_EISO.DecodeG933Function.cs:101 | if (!SelfHolder0052.Negate(InstanceHolder0144.Read(threadingCycle)))
        // InstanceHolder0144.Read: the StartThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.StartThreadingZ; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:97 | if (!SelfHolder0052.Negate(InstanceHolder0144.GetValue(threadingCycle)))
        // InstanceHolder0144.GetValue: the StartThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.StartThreadingZ; }
    }

    internal static partial class InstanceHolder0152
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:104 | if (!SelfHolder0052.Negate(InstanceHolder0152.Get(VarInitFctBase)))
        // InstanceHolder0152.Get: the TakingPartLength parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.TakingPartLength; }
    }

    internal static partial class InstanceHolder0155
    {
        // InstanceHolder0155: the BarLoaderType parameter of VariableInitializationElement (as its determined overloads)
        // the default-filling check paired with InstanceHolder089: the BarLoaderType parameter it fills
        // A.generated.cs:41 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // InstanceHolder0155.HasValue: the BarLoaderType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.BarLoaderType; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:126 | if (!SelfHolder0052.Negate(InstanceHolder0155.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement)_A0).BarLoaderType; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:125 | if (!SelfHolder0052.Negate(InstanceHolder0155.Invoke(initialization)))
        // InstanceHolder0155.Invoke: the BarLoaderType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.BarLoaderType; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:143 | if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder0155.GetValue(element))) {
        // InstanceHolder0155.GetValue: the BarLoaderType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.BarLoaderType; }
    }

    internal static partial class InstanceHolder016
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:66 | InstanceHolder016.SetIntResult(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValue
        // InstanceHolder016.SetIntResult: the Z4Feed parameter of TurboVariables (same order and type as its declared parameters)
        internal static void SetIntResult(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Z4Feed = _A1; }
    }

    internal static partial class InstanceHolder0253
    {
        // InstanceHolder0253: the BeforeClosingColletSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // the default-filling check paired with SingletonHolder063: the BeforeClosingColletSpindleDwell parameter it fills
        // A.generated.cs:26 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // InstanceHolder0253.HasValue: the BeforeClosingColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.BeforeClosingColletSpindleDwell; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:85 | if (!SelfHolder0052.Negate(InstanceHolder0253.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).BeforeClosingColletSpindleDwell; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:87 | if (!SelfHolder0052.Negate(InstanceHolder0253.Invoke(dwell)))
        // InstanceHolder0253.Invoke: the BeforeClosingColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.BeforeClosingColletSpindleDwell; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:94 | if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder0253.GetValue(dwell))) {
        // InstanceHolder0253.GetValue: the BeforeClosingColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.BeforeClosingColletSpindleDwell; }
    }

    internal static partial class InstanceHolder0282
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:85 | if (!SelfHolder0052.Negate(InstanceHolder0282.Get(tInclinedThreadMillingCycle)))
        // InstanceHolder0282.Get: the CirclePointsNumber parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0) { return _A0.CirclePointsNumber; }
    }

    internal static partial class InstanceHolder0292
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:169 | .Negate(Singletons.InstanceHolder0292
        // InstanceHolder0292.CheckPrimary: the EjectorOutputDwell parameter of ExtractionPartInitialization (same order and type as its declared parameters)
        internal static FunctionParameter CheckPrimary(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization _A0) { return _A0.EjectorOutputDwell; }
    }

    internal static partial class InstanceHolder0525
    {
        // the channel-2 decoders (G942) set the function's only declared value, its InversingFactor (the G941 moves multiply their axis target by it)
        internal static void WriteBarFeedChannelTwo(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.BarFeedAndCuttingChannel2 _A0, int _A1) { _A0.InversingFactor = _A1; }
    }

    internal static partial class InstanceHolder0384
    {
        // SwissDT26SII_ISO_A.DecodeG990AndMacros.cs:130 | InstanceHolder0384.WritePreparingChannelTwo((Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacr
        // the channel-2 decoder sets the function's only declared value, its InversingFactor (the G940 moves multiply their axis target by it)
        internal static void WritePreparingChannelTwo(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.PreparingCuttingChannel2 _A0, int _A1) { _A0.InversingFactor = _A1; }
    }

    internal static partial class InstanceHolder0403
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:23 | InstanceHolder0403.Set(command, EmbeddedDataReader.ReadInt32(68220));
        internal static void Set(object _A0, int _A1) { throw new NotSupportedException("InstanceHolder0403.Set: target not determined"); }
    }

    internal static partial class InstanceHolder041
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:104 | if (!SelfHolder0052.Negate(InstanceHolder041.GetValue(variableInitialization)))
        // InstanceHolder041.GetValue: the CuttingToolWidth parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.CuttingToolWidth; }
    }

    internal static partial class InstanceHolder0454
    {
        // SwissDT26SII_ISO_A.DecodeG945AndG965.cs:86 | InstanceHolder0454.SetValue(f, GetFunctionParameter<double>(_SyntaxCodeElement.Key, Parame
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("InstanceHolder0454.SetValue: target not determined"); }
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:66 | InstanceHolder0454.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.K
        // InstanceHolder0454.Set: the Feed parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Feed = _A1; }
    }

    internal static partial class InstanceHolder0473
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:33 | InstanceHolder0473.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterVa
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("InstanceHolder0473.Set: target not determined"); }
    }

    internal static partial class InstanceHolder0482
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:179 | InstanceHolder0482.Set(partFeeding,
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, int _A1) { throw new NotSupportedException("InstanceHolder0482.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:107 | InstanceHolder0482.Invoke(_PartFeedingFunction, EmbeddedDataReader.ReadInt32(64060));
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, int _A1) { throw new NotSupportedException("InstanceHolder0482.Invoke: target not determined"); }
    }

    internal static partial class InstanceHolder0486
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:106 | InstanceHolder0486.Invoke(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapp
        // InstanceHolder0486.Invoke: the PositionBackX parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.PositionBackX = _A1; }
    }

    internal static partial class InstanceHolder0513
    {
        // SwissNano7ISO.cs:205 | list2.Add(StringResources.ReadString(12318), InstanceHolder0513.CreateSpecialFunction());
        internal static IInterpretableFunction CreateSpecialFunction() { throw new NotSupportedException("InstanceHolder0513.CreateSpecialFunction: target not determined"); }
    }

    internal static partial class InstanceHolder0514
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:116 | InstanceHolder0514.Set(tPI, EmbeddedDataReader.ReadInt32(68628));
        internal static void Set(object _A0, int _A1) { throw new NotSupportedException("InstanceHolder0514.Set: target not determined"); }
    }

    internal static partial class InstanceHolder0535
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:99 | if (!SelfHolder0052.Negate(InstanceHolder0535.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("InstanceHolder0535.Get: target not determined"); }
    }

    internal static partial class InstanceHolder0562
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:88 | if (!SelfHolder0052.Negate(InstanceHolder0562.Get(tInclinedThreadMillingCycle)))
        // InstanceHolder0562.Get: the ThreadPitch parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0) { return _A0.ThreadPitch; }
    }

    internal static partial class InstanceHolder0582
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:27 | Singletons.InstanceHolder0582
        // InstanceHolder0582.Assign: the StopAfter parameter of StopAnticipated (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.StopAfter = _A1; }
    }

    internal static partial class InstanceHolder059
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:230 | if (!SelfHolder0052.Negate(InstanceHolder059.Get(partFeeding)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0) { throw new NotSupportedException("InstanceHolder059.Get: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:139 | if (!SelfHolder0052.Negate(InstanceHolder059.Invoke(_PartFeedingFunction)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0) { throw new NotSupportedException("InstanceHolder059.Invoke: target not determined"); }
    }

    internal static partial class InstanceHolder0596
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:147 | if (!SelfHolder0052.Negate(InstanceHolder0596.Invoke(l_Turbo)))
        // InstanceHolder0596.Invoke: the BoostMode parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.BoostMode; }
    }

    internal static partial class InstanceHolder06
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:62 | InstanceHolder06.WriteThirdParameter(_CastedFunction,
        // InstanceHolder06.WriteThirdParameter: the OutputState parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static void WriteThirdParameter(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.OutputState = _A1; }
    }

    internal static partial class InstanceHolder0623
    {
        // InstanceHolder0623: the FeedOffDwell parameter of VariableInitializationDwell (as its determined overloads)
        // A.generated.cs:22 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // InstanceHolder0623.SetValue: the FeedOffDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.FeedOffDwell = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:51 | InstanceHolder0623.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, Parame
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).FeedOffDwell = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:55 | InstanceHolder0623.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrap
        // InstanceHolder0623.Invoke: the FeedOffDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.FeedOffDwell = _A1; }
    }

    internal static partial class InstanceHolder0633
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:149 | if (!SelfHolder0052.Negate(InstanceHolder0633.Invoke(l_Turbo)))
        // InstanceHolder0633.Invoke: the SynchronousType parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.SynchronousType; }
    }

    internal static partial class InstanceHolder0652
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:34 | InstanceHolder0652.Invoke(polygoning, this.GetFunctionParameter<int>(entry.Key, ParameterV
        // InstanceHolder0652.Invoke: the MoveType parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.MoveType = _A1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:43 | InstanceHolder0652.Set(polygoning, GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref
        // InstanceHolder0652.Set: the MoveType parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.MoveType = _A1; }
    }

    internal static partial class InstanceHolder0676
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:83 | if (!SelfHolder0052.Negate(InstanceHolder0676.Get(_ChipsBreakerFunction)))
        // InstanceHolder0676.Get: the Withdrawal parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0) { return _A0.Withdrawal; }
    }

    internal static partial class InstanceHolder0718
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:194 | InstanceHolder0718.Set(partFeeding, base.GetFunctionParameter<double>(InstanceHolder1103.G
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("InstanceHolder0718.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:113 | InstanceHolder0718.Invoke(_PartFeedingFunction, GetFunctionParameter<double>(_SyntaxCodeEl
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("InstanceHolder0718.Invoke: target not determined"); }
    }

    internal static partial class InstanceHolder075
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:30 | g_functionCommon.Add(StringResources.GetMessage(8450), InstanceHolder075.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder075.Create: target not determined"); }
    }

    internal static partial class InstanceHolder0752
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:56 | mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12633), InstanceHolder0752.Cre
        internal static IInterpretableFunction CreateUnclampFunction() { throw new NotSupportedException("InstanceHolder0752.CreateUnclampFunction: target not determined"); }
    }

    internal static partial class InstanceHolder0783
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:61 | InstanceHolder0783.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.K
        // InstanceHolder0783.Set: the Withdrawal parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Withdrawal = _A1; }
    }

    internal static partial class InstanceHolder0796
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:62 | InstanceHolder0796.Assign(Cycle, this.GetFunctionParameter<int>(Address, ParameterValueWra
        // InstanceHolder0796.Assign: the NumberFinishPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.NumberFinishPass = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:49 | InstanceHolder0796.SetValue(threadingCycle, this.GetFunctionParameter<int>(setCode.Key, Pa
        // InstanceHolder0796.SetValue: the NumberFinishPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.NumberFinishPass = _A1; }
    }

    internal static partial class InstanceHolder0806
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:186 | .Negate(Singletons.InstanceHolder0806
        // InstanceHolder0806.CheckTertiary: the KeepOpenCollet parameter of ExtractionPartInitialization (same order and type as its declared parameters)
        internal static FunctionParameter CheckTertiary(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization _A0) { return _A0.KeepOpenCollet; }
    }

    internal static partial class InstanceHolder0854
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:34 | InstanceHolder0854.Set(initialCutting, EmbeddedDataReader.ReadInt32(70084));
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, int _A1) { throw new NotSupportedException("InstanceHolder0854.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:30 | InstanceHolder0854.Invoke(_InitialCuttingFunction, EmbeddedDataReader.ReadInt32(64032));
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, int _A1) { throw new NotSupportedException("InstanceHolder0854.Invoke: target not determined"); }
    }

    internal static partial class InstanceHolder0863
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:37 | g_functionCommon.Add(StringResources.GetMessage(12591), InstanceHolder0863.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0863.Create: target not determined"); }
    }

    internal static partial class InstanceHolder089
    {
        // InstanceHolder089: the BarLoaderType parameter of VariableInitializationElement (as its determined overloads)
        // A.generated.cs:36 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // InstanceHolder089.SetValue: the BarLoaderType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.BarLoaderType = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:111 | InstanceHolder089.Set(__function, GetFunctionParameter<int>(__keyValuePair.Key, ParameterV
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement)_A0).BarLoaderType = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:110 | InstanceHolder089.Invoke(initialization, GetFunctionParameter<int>(pair.Key, ParameterValu
        // InstanceHolder089.Invoke: the BarLoaderType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.BarLoaderType = _A1; }
    }

    internal static partial class InstanceHolder0896
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:139 | InstanceHolder0896.Set(positionCutting, base.GetFunctionParameter<double>(InstanceHolder11
        // InstanceHolder0896.Set: the PositionFeedRate parameter of PositionCutting (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.Macros.PositionCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.PositionFeedRate = _A1; }
    }

    internal static partial class InstanceHolder0933
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:56 | InstanceHolder0933.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.K
        // InstanceHolder0933.Set: the TimeOut parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.TimeOut = _A1; }
    }

    internal static partial class InstanceHolder0944
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:167 | ToolSetFunction function = InstanceHolder0944.CreateToolSetFunction();
        internal static Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction CreateToolSetFunction() { throw new NotSupportedException("InstanceHolder0944.CreateToolSetFunction: target not determined"); }
    }

    internal static partial class InstanceHolder100
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:125 | InstanceHolder100.Set(positionCutting,
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.Macros.PositionCutting _A0, int _A1) { throw new NotSupportedException("InstanceHolder100.Set: target not determined"); }
    }

    internal static partial class InstanceHolder10114
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:61 | InstanceHolder10114.SetValue(variableInitialization, this.GetFunctionParameter<double>(pai
        // InstanceHolder10114.SetValue: the SpindleSpeed parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.SpindleSpeed = _A1; }
    }

    internal static partial class InstanceHolder1018
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:139 | if (!SelfHolder0052.Negate(InstanceHolder1018.Invoke(partPickOff)))
        // InstanceHolder1018.Invoke: the FeedRatePickOff parameter of PartPickOff (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0) { return _A0.FeedRatePickOff; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:174 | if (!SelfHolder0052.Negate(InstanceHolder1018.Get(pickOff)))
        // InstanceHolder1018.Get: the FeedRatePickOff parameter of PartPickOff (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0) { return _A0.FeedRatePickOff; }
    }

    internal static partial class InstanceHolder1028
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:95 | if (!SelfHolder0052.Negate(InstanceHolder1028.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("InstanceHolder1028.Get: target not determined"); }
    }

    internal static partial class InstanceHolder10611
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:34 | InstanceHolder10611.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.
        // InstanceHolder10611.Set: the EndPositionX parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndPositionX = _A1; }
    }

    internal static partial class InstanceHolder107
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:92 | if (!SelfHolder0052.Negate(InstanceHolder107.Get(initialCutting)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0) { throw new NotSupportedException("InstanceHolder107.Get: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:64 | if (!SelfHolder0052.Negate(InstanceHolder107.Invoke(_InitialCuttingFunction)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0) { throw new NotSupportedException("InstanceHolder107.Invoke: target not determined"); }
    }

    internal static partial class InstanceHolder1074
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:124 | if (!SelfHolder0052.Negate(InstanceHolder1074.GetValue(variableInitialization)))
        // InstanceHolder1074.GetValue: the SpindleSpeedLimit parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.SpindleSpeedLimit; }
    }

    internal static partial class InstanceHolder1079
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:79 | InstanceHolder1079.Set(VarInitFctBase, GetFunctionParameter<int>(SCE.Key, ParameterValueWr
        // InstanceHolder1079.Set: the BarFeedingNumber parameter, which the decoder tests under the same key (SwissDT13HP_ISO_A.DecodeG800Function.cs)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.BarFeedingNumber = _A1; }
    }

    internal static partial class InstanceHolder1097
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:101 | if (!SelfHolder0052.Negate(InstanceHolder1097.Get(VarInitFctBase)))
        // InstanceHolder1097.Get: the PartLength parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.PartLength; }
    }

    internal static partial class InstanceHolder1106
    {
        // InstanceHolder1106: the OpenColletSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // the default-filling check paired with SelfInstanceHolder089: the OpenColletSpindleDwell parameter it fills
        // A.generated.cs:26 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // InstanceHolder1106.HasValue: the OpenColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.OpenColletSpindleDwell; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:63 | if (!SelfHolder0052.Negate(InstanceHolder1106.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).OpenColletSpindleDwell; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:67 | if (!SelfHolder0052.Negate(InstanceHolder1106.Invoke(dwell)))
        // InstanceHolder1106.Invoke: the OpenColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.OpenColletSpindleDwell; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:76 | if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder1106.GetValue(dwell))) {
        // InstanceHolder1106.GetValue: the OpenColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.OpenColletSpindleDwell; }
    }

    internal static partial class InstanceHolder1126
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:80 | InstanceHolder1126.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValue
        // InstanceHolder1126.Assign: the Height parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Height = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:64 | InstanceHolder1126.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key,
        // InstanceHolder1126.SetValue: the Height parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Height = _A1; }
    }

    internal static partial class InstanceHolder1135
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:38 | g_functionCommon.Add(StringResources.GetMessage(12598), InstanceHolder1135.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder1135.Create: target not determined"); }
    }

    internal static partial class InstanceHolder1139
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:133 | if (!SelfHolder0052.Negate(InstanceHolder1139.Invoke(l_Turbo)))
        // InstanceHolder1139.Invoke: the Z1Feed parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.Z1Feed; }
    }

    internal static partial class InstanceHolder1143
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:76 | InstanceHolder1143.Invoke(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapp
        // InstanceHolder1143.Invoke: the MinimalDiameter parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.MinimalDiameter = _A1; }
    }

    internal static partial class InstanceHolder1166
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:70 | InstanceHolder1166.Set(initialCutting, base.GetFunctionParameter<int>(InstanceHolder1103.G
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("InstanceHolder1166.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:55 | InstanceHolder1166.Invoke(_InitialCuttingFunction, GetFunctionParameter<int>(_SyntaxCodeEl
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("InstanceHolder1166.Invoke: target not determined"); }
    }

    internal static partial class InstanceHolder11712
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:135 | if (!SelfHolder0052.Negate(InstanceHolder11712.Invoke(l_Turbo)))
        // InstanceHolder11712.Invoke: the Z4Feed parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.Z4Feed; }
    }

    internal static partial class InstanceHolder145
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:71 | InstanceHolder145.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper
        // InstanceHolder145.Invoke: the PartFeedAndCutting parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.PartFeedAndCutting = _A1; }
    }

    internal static partial class InstanceHolder146
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:65 | InstanceHolder146.Set(initialCutting, base.GetFunctionParameter<int>(InstanceHolder1103.Ge
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("InstanceHolder146.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:50 | InstanceHolder146.Invoke(_InitialCuttingFunction, GetFunctionParameter<int>(_SyntaxCodeEle
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("InstanceHolder146.Invoke: target not determined"); }
    }

    internal static partial class InstanceHolder222
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:133 | if (!SelfHolder0052.Negate(InstanceHolder222.Get(VIP)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("InstanceHolder222.Get: target not determined"); }
    }

    internal static partial class InstanceHolder245
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:113 | if (!SelfHolder0052.Negate(InstanceHolder245.Get(VarInitFctBase)))
        // InstanceHolder245.Get: the OverThicknessFacingBackOp parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.OverThicknessFacingBackOp; }
    }

    internal static partial class InstanceHolder26
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:50 | InstanceHolder26.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValu
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("InstanceHolder26.Set: target not determined"); }
    }

    internal static partial class InstanceHolder265
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:155 | if (!SelfHolder0052.Negate(InstanceHolder265.Get(Cycle)))
        // InstanceHolder265.Get: the InputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.InputAngle; }
        // SwissDT13_EISO.DecodeG933Function.cs:134 | if (!SelfHolder0052.Negate(InstanceHolder265.Read(threadingCycle)))
        // InstanceHolder265.Read: the InputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.InputAngle; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:136 | if (!SelfHolder0052.Negate(InstanceHolder265.GetValue(threadingCycle)))
        // InstanceHolder265.GetValue: the InputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.InputAngle; }
    }

    internal static partial class InstanceHolder326
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:76 | InstanceHolder326.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterVal
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("InstanceHolder326.Set: target not determined"); }
    }

    internal static partial class InstanceHolder40
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:133 | if (!SelfHolder0052.Negate(InstanceHolder40.Get(Cycle)))
        // InstanceHolder40.Get: the FinishPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.FinishPassHeight; }
        // SwissDT13_EISO.DecodeG933Function.cs:111 | if (!SelfHolder0052.Negate(InstanceHolder40.Read(threadingCycle)))
        // InstanceHolder40.Read: the FinishPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.FinishPassHeight; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:109 | if (!SelfHolder0052.Negate(InstanceHolder40.GetValue(threadingCycle)))
        // InstanceHolder40.GetValue: the FinishPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.FinishPassHeight; }
    }

    internal static partial class InstanceHolder442
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:124 | if (!SelfHolder0052.Negate(InstanceHolder442.Get(VarInitFctBase)))
        // InstanceHolder442.Get: the BarFeedingNumber parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.BarFeedingNumber; }
    }

    internal static partial class InstanceHolder452
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:111 | InstanceHolder452.Invoke(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrappe
        // InstanceHolder452.Invoke: the PositionBackY parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.PositionBackY = _A1; }
    }

    internal static partial class InstanceHolder456
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:107 | if (!SelfHolder0052.Negate(InstanceHolder456.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("InstanceHolder456.Get: target not determined"); }
    }

    internal static partial class InstanceHolder463
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:131 | if (!SelfHolder0052.Negate(InstanceHolder463.Get(tPI)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("InstanceHolder463.Get: target not determined"); }
    }

    internal static partial class InstanceHolder464
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:86 | InstanceHolder464.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.
        // InstanceHolder464.SetValue: the RetractBreakingChipInterruptedCut parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.RetractBreakingChipInterruptedCut = _A1; }
    }

    internal static partial class InstanceHolder483
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:153 | if (!SelfHolder0052.Negate(InstanceHolder483.Get(positionCutting)))
        // InstanceHolder483.Get: the PositionFeedRate parameter of PositionCutting (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.Macros.PositionCutting _A0) { return _A0.PositionFeedRate; }
    }

    internal static partial class InstanceHolder493
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:142 | Singletons.InstanceHolder493
        // InstanceHolder493.Assign: the KeepOpenCollet parameter of ExtractionPartInitialization (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.KeepOpenCollet = _A1; }
    }

    internal static partial class InstanceHolder532
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:49 | InstanceHolder532.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValue
        // InstanceHolder532.Set: the FeedingExcess parameter, which the decoder tests under the same key (SwissDT13HP_ISO_A.DecodeG800Function.cs)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.FeedingExcess = _A1; }
    }

    internal static partial class InstanceHolder543
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:71 | if (!SelfHolder0052.Negate(InstanceHolder543.Get(tInclinedThreadMillingCycle)))
        // InstanceHolder543.Get: the WorkingPlane parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0) { return _A0.WorkingPlane; }
    }

    internal static partial class InstanceHolder554
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:98 | InstanceHolder554.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueW
        // InstanceHolder554.Assign: the StartDiameter parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.StartDiameter = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:79 | InstanceHolder554.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, 
        // InstanceHolder554.SetValue: the StartDiameter parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.StartDiameter = _A1; }
    }

    internal static partial class InstanceHolder594
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:44 | InstanceHolder594.Invoke(polygoning, this.GetFunctionParameter<double>(entry.Key, Paramete
        // InstanceHolder594.Invoke: the ReachableZPosition parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.ReachableZPosition = _A1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:53 | InstanceHolder594.Set(polygoning, GetFunctionParameter<double>(InstanceHolder1103.GetKey(r
        // InstanceHolder594.Set: the ReachableZPosition parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.ReachableZPosition = _A1; }
    }

    internal static partial class InstanceHolder63
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:121 | if (!SelfHolder0052.Negate(InstanceHolder63.Get(VarInitFctBase)))
        // InstanceHolder63.Get: the ClampingPartNumber parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.ClampingPartNumber; }
    }

    internal static partial class InstanceHolder635
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:131 | Singletons.InstanceHolder635
        // InstanceHolder635.Assign: the EjectorInputDwell parameter of ExtractionPartInitialization (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EjectorInputDwell = _A1; }
    }

    internal static partial class InstanceHolder727
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:139 | if (!SelfHolder0052.Negate(InstanceHolder727.Invoke(l_Turbo)))
        // InstanceHolder727.Invoke: the PartFeedAndCutting parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.PartFeedAndCutting; }
    }

    internal static partial class InstanceHolder773
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:51 | InstanceHolder773.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Ke
        // InstanceHolder773.Set: the Increment parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Increment = _A1; }
    }

    internal static partial class InstanceHolder775
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:38 | InstanceHolder775.Set(tInclinedThreadMillingCycle, GetFunctionParameter<double>(tFunction.
        // InstanceHolder775.Set: the MachiningAngle parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.MachiningAngle = _A1; }
    }

    internal static partial class InstanceHolder78
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:46 | InstanceHolder78.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.K
        // InstanceHolder78.SetValue: the CuttingToolWidth parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.CuttingToolWidth = _A1; }
    }

    internal static partial class InstanceHolder823
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:51 | InstanceHolder823.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.
        // InstanceHolder823.SetValue: the CuttingToolAngle parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.CuttingToolAngle = _A1; }
    }

    internal static partial class InstanceHolder856
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:39 | g_functionCommon.Add(StringResources.GetMessage(12605), InstanceHolder856.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder856.Create: target not determined"); }
    }

    internal static partial class InstanceHolder867
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:123 | InstanceHolder867.Invoke(partPickOff, this.GetFunctionParameter<double>(entry.Key, Paramet
        // InstanceHolder867.Invoke: the FeedRatePickOff parameter of PartPickOff (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.FeedRatePickOff = _A1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:152 | InstanceHolder867.Set(pickOff, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref 
        // InstanceHolder867.Set: the FeedRatePickOff parameter of PartPickOff (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.FeedRatePickOff = _A1; }
    }

    internal static partial class InstanceHolder894
    {
        // InstanceHolder894: the CloseColletSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // the default-filling check paired with DwellDoubleSetterB: the CloseColletSpindleDwell parameter it fills
        // A.generated.cs:26 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // InstanceHolder894.HasValue: the CloseColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.CloseColletSpindleDwell; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:69 | if (!SelfHolder0052.Negate(InstanceHolder894.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).CloseColletSpindleDwell; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:71 | if (!SelfHolder0052.Negate(InstanceHolder894.Invoke(dwell)))
        // InstanceHolder894.Invoke: the CloseColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.CloseColletSpindleDwell; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:82 | if (!Singletons.SelfHolder0052.Negate(Singletons.InstanceHolder894.GetValue(dwell))) {
        // InstanceHolder894.GetValue: the CloseColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.CloseColletSpindleDwell; }
    }

    internal static partial class InstanceHolder914
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:137 | if (!SelfHolder0052.Negate(InstanceHolder914.Get(Cycle)))
        // InstanceHolder914.Get: the NumberFinishPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.NumberFinishPass; }
        // SwissDT13_EISO.DecodeG933Function.cs:115 | if (!SelfHolder0052.Negate(InstanceHolder914.Read(threadingCycle)))
        // InstanceHolder914.Read: the NumberFinishPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.NumberFinishPass; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:114 | if (!SelfHolder0052.Negate(InstanceHolder914.GetValue(threadingCycle)))
        // InstanceHolder914.GetValue: the NumberFinishPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.NumberFinishPass; }
    }

    internal static partial class InstanceHolder923
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:29 | g_functionCommon.Add(StringResources.GetMessage(12584), InstanceHolder923.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder923.Create: target not determined"); }
    }

    internal static partial class InstanceHolder93
    {
        // SwissNano7ISO.cs:209 | list3.Add(StringResources.ReadString(11893), InstanceHolder93.CreateProbeFunction());
        internal static IInterpretableFunction CreateProbeFunction() { throw new NotSupportedException("InstanceHolder93.CreateProbeFunction: target not determined"); }
    }

    internal static partial class InstanceHolder952
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:94 | if (!SelfHolder0052.Negate(InstanceHolder952.IsThirdValueSet(_CastedFunction)))
        // InstanceHolder952.IsThirdValueSet: the OutputState parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static FunctionParameter IsThirdValueSet(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0) { return _A0.OutputState; }
    }

    internal static partial class InstanceHolder954
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:136 | if (!SelfHolder0052.Negate(InstanceHolder954.GetValue(variableInitialization)))
        // InstanceHolder954.GetValue: the RetractBreakingChipInterruptedCut parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.RetractBreakingChipInterruptedCut; }
    }

    internal static partial class InstanceHolder966
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:38 | InstanceHolder966.SetValue(variableInitialization, this.GetFunctionParameter<int>(pair.Key
        // InstanceHolder966.SetValue: the GeomToolNumber parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.GeomToolNumber = _A1; }
    }

    internal static partial class InstanceHolder985
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:111 | if (!SelfHolder0052.Negate(InstanceHolder985.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("InstanceHolder985.Get: target not determined"); }
    }

    internal static partial class InstanceHolder994
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:234 | if (!SelfHolder0052.Negate(InstanceHolder994.Get(partFeeding)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0) { throw new NotSupportedException("InstanceHolder994.Get: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:143 | if (!SelfHolder0052.Negate(InstanceHolder994.Invoke(_PartFeedingFunction)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0) { throw new NotSupportedException("InstanceHolder994.Invoke: target not determined"); }
    }

    internal static partial class JumpHolder
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:43 | g_functionLeft.Add(StringResources.GetMessage(11900), JumpHolder.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("JumpHolder.Create: target not determined"); }
    }

    internal static partial class Kiln
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:143 | if (!SelfHolder0052.Negate(Kiln.Get(Cycle)))
        // Kiln.Get: the NumberEmptyPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.NumberEmptyPass; }
        // SwissDT13_EISO.DecodeG933Function.cs:122 | if (!SelfHolder0052.Negate(Kiln.Read(threadingCycle)))
        // Kiln.Read: the NumberEmptyPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.NumberEmptyPass; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:121 | if (!SelfHolder0052.Negate(Kiln.GetValue(threadingCycle)))
        // Kiln.GetValue: the NumberEmptyPass parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.NumberEmptyPass; }
    }

    internal static partial class Lea
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:104 | if (!SelfHolder0052.Negate(Lea.Invoke(manageWithoutMaterial)))
        // Lea.Invoke: the WithdrawLengthZ1 parameter of ManageWithoutMaterial (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial _A0) { return _A0.WithdrawLengthZ1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:128 | if (!SelfHolder0052.Negate(Lea.Get(withoutMaterial)))
        // Lea.Get: the WithdrawLengthZ1 parameter of ManageWithoutMaterial (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial _A0) { return _A0.WithdrawLengthZ1; }
    }

    internal static partial class LoginForm
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:226 | if (!SelfHolder0052.Negate(LoginForm.Get(partFeeding)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0) { throw new NotSupportedException("LoginForm.Get: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:137 | if (!SelfHolder0052.Negate(LoginForm.Invoke(_PartFeedingFunction)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0) { throw new NotSupportedException("LoginForm.Invoke: target not determined"); }
    }

    internal static partial class MDataFunctions
    {
        // SwissDT13_EISO.VariableInitializationCut.cs:130 | if (MDataFunctions.IsNull(varInitCut.Ds_sz_zw))
        internal static bool IsNull(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new NotSupportedException("MDataFunctions.IsNull: target not determined"); }
        // SwissDT13_EISO.VariableInitializationCut.cs:140 | if (MDataFunctions.IsNull(varInitCut.De_xk))
        internal static bool IsNull(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new NotSupportedException("MDataFunctions.IsNull: target not determined"); }
    }

    internal static partial class Mire
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:81 | if (!SelfHolder0052.Negate(Mire.Get(_ChipsBreakerFunction)))
        // Mire.Get: the TimeOut parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0) { return _A0.TimeOut; }
    }

    internal static partial class Onyx
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:58 | Onyx.Set(tInclinedThreadMillingCycle, GetFunctionParameter<double>(tFunction.Key, Paramete
        // Onyx.Set: the ThreadPitch parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.ThreadPitch = _A1; }
    }

    internal static partial class PacketBuffer
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:71 | PacketBuffer.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, 
        // PacketBuffer.SetValue: the SpindleSpeedLimit parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.SpindleSpeedLimit = _A1; }
    }

    internal static partial class PanelHolder
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:35 | g_functionCommon.Add(StringResources.GetMessage(8492), PanelHolder.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("PanelHolder.Create: target not determined"); }
    }

    internal static partial class PartFeedPositionSetter
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:199 | PartFeedPositionSetter.Set(partFeeding, base.GetFunctionParameter<double>(InstanceHolder11
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("PartFeedPositionSetter.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:118 | PartFeedPositionSetter.Invoke(_PartFeedingFunction, GetFunctionParameter<double>(_SyntaxCo
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("PartFeedPositionSetter.Invoke: target not determined"); }
    }

    internal static partial class ProgrammingStation
    {
        // SwissDT32_5ISO_A.CuttingAndPartFeeding.cs:128 | _Pitch.UsedCodeElements.Add(ProgrammingStation.GetProgrammingStation().iProgrammingStation
        internal static Station GetProgrammingStation() { throw new NotSupportedException("ProgrammingStation.GetProgrammingStation: target not determined"); }
    }

    internal static partial class PulseGate
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:102 | if (!SelfHolder0052.Negate(PulseGate.IsSecondRealValueSet(_CastedFunction)))
        // PulseGate.IsSecondRealValueSet: the OutputAddress parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static FunctionParameter IsSecondRealValueSet(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0) { return _A0.OutputAddress; }
    }

    internal static partial class Quartz2
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:76 | Quartz2.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, Param
        // Quartz2.SetValue: the IncrementInterruptedCut parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.IncrementInterruptedCut = _A1; }
    }

    internal static partial class ResourceHelper
    {
        // SwissDT26NCE_5TWISO.CuttingAndPartFeeding.cs:33 | if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(4852)))
        internal static string ProgramValue(int _A0) { throw new NotSupportedException("ResourceHelper.ProgramValue: target not determined"); }
    }

    internal static partial class ScopeHolder
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:116 | ScopeHolder.SetParameter(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrappe
        // ScopeHolder.SetParameter: the PositionBackZ parameter of TurboVariables (same order and type as its declared parameters)
        internal static void SetParameter(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.PositionBackZ = _A1; }
    }

    internal static partial class SecondParameterSetter
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:41 | SecondParameterSetter.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Elemen
        // SecondParameterSetter.Set: the EndPositionY parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndPositionY = _A1; }
    }

    internal static partial class SelfHolder0072
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:77 | .Negate(Singletons.SelfHolder0072
        // SelfHolder0072.CheckPrimary: the StopAfter parameter of StopAnticipated (same order and type as its declared parameters)
        internal static FunctionParameter CheckPrimary(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated _A0) { return _A0.StopAfter; }
    }

    internal static partial class SelfHolder028
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:163 | if (!SelfHolder0052.Negate(SelfHolder028.Get(Cycle)))
        // SelfHolder028.Get: the StartDiameter parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.StartDiameter; }
        // SwissDT13_EISO.DecodeG933Function.cs:142 | if (!SelfHolder0052.Negate(SelfHolder028.Read(threadingCycle)))
        // SelfHolder028.Read: the StartDiameter parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.StartDiameter; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:146 | if (!SelfHolder0052.Negate(SelfHolder028.GetValue(threadingCycle)))
        // SelfHolder028.GetValue: the StartDiameter parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.StartDiameter; }
    }

    internal static partial class SelfHolder029
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:40 | SelfHolder029.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWr
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("SelfHolder029.Set: target not determined"); }
    }

    internal static partial class SelfHolder0422
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:73 | if (!SelfHolder0052.Negate(SelfHolder0422.Invoke(polygoning)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0) { return _A0.ReachableZPosition; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:87 | if (!SelfHolder0052.Negate(SelfHolder0422.Get(polygoning)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0) { return _A0.ReachableZPosition; }
    }

    internal static partial class SelfHolder048
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:54 | SelfHolder048.WriteSecondParameter(_CastedFunction,
        // SelfHolder048.WriteSecondParameter: the BlockNumber parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static void WriteSecondParameter(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.BlockNumber = _A1; }
    }

    internal static partial class SelfHolder0602
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:43 | SelfHolder0602.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWra
        // SelfHolder0602.Set: the TakingPartLength parameter, which the decoder tests under the same key (SwissDT13HP_ISO_A.DecodeG800Function.cs)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.TakingPartLength = _A1; }
    }

    internal static partial class SelfHolder0712
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:238 | if (!SelfHolder0052.Negate(SelfHolder0712.Get(partFeeding)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0) { throw new NotSupportedException("SelfHolder0712.Get: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:145 | if (!SelfHolder0052.Negate(SelfHolder0712.Invoke(_PartFeedingFunction)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0) { throw new NotSupportedException("SelfHolder0712.Invoke: target not determined"); }
    }

    internal static partial class SelfHolder083
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:167 | if (!SelfHolder0052.Negate(SelfHolder083.Get(Cycle)))
        // SelfHolder083.Get: the EndThreadingX parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.EndThreadingX; }
        // SwissDT13_EISO.DecodeG933Function.cs:146 | if (!SelfHolder0052.Negate(SelfHolder083.Read(threadingCycle)))
        // SelfHolder083.Read: the EndThreadingX parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.EndThreadingX; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:151 | if (!SelfHolder0052.Negate(SelfHolder083.GetValue(threadingCycle)))
        // SelfHolder083.GetValue: the EndThreadingX parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.EndThreadingX; }
    }

    internal static partial class SelfHolder0832
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:60 | SelfHolder0832.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueW
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("SelfHolder0832.Set: target not determined"); }
    }

    internal static partial class SelfHolder0952
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:141 | if (!SelfHolder0052.Negate(SelfHolder0952.Invoke(l_Turbo)))
        // SelfHolder0952.Invoke: the MinimalDiameter parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.MinimalDiameter; }
    }

    internal static partial class SelfHolder101
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:46 | SelfHolder101.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Key, P
        // SelfHolder101.Set: the EndPositionZ parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndPositionZ = _A1; }
    }

    internal static partial class SelfHolder117
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:98 | TokenHolder118.Invoke(manageWithoutMaterial, InstanceHolder0843.Invoke(StringResources.Get
        // Reads the number a text writes in the format given (double.Parse).
        internal static double Invoke(string _A0, global::System.IFormatProvider _A1) { return double.Parse(_A0, _A1); }
    }

    internal static partial class SelfInstanceHolder011
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:53 | SelfInstanceHolder011.Set(initialCutting, base.GetFunctionParameter<int>(InstanceHolder110
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("SelfInstanceHolder011.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:40 | SelfInstanceHolder011.Invoke(_InitialCuttingFunction, GetFunctionParameter<int>(_SyntaxCod
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("SelfInstanceHolder011.Invoke: target not determined"); }
    }

    internal static partial class SelfInstanceHolder028
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:116 | if (!SelfHolder0052.Negate(SelfInstanceHolder028.GetValue(variableInitialization)))
        // SelfInstanceHolder028.GetValue: the SpindleSpeed parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.SpindleSpeed; }
    }

    internal static partial class SelfInstanceHolder037
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:171 | SelfInstanceHolder037.SetToolFlag(function, EmbeddedDataReader.GetInt(48692) != 0);
        internal static void SetToolFlag(global::Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction _A0, bool _A1) { throw new NotSupportedException("SelfInstanceHolder037.SetToolFlag: target not determined"); }
    }

    internal static partial class SelfInstanceHolder049
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:118 | SelfInstanceHolder049.Invoke(partPickOff, EmbeddedDataReader.GetInt(70196));
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0, int _A1) { throw new NotSupportedException("SelfInstanceHolder049.Invoke: target not determined"); }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:143 | SelfInstanceHolder049.Set(pickOff, EmbeddedDataReader.GetInt(64144));
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff _A0, int _A1) { throw new NotSupportedException("SelfInstanceHolder049.Set: target not determined"); }
    }

    internal static partial class SelfInstanceHolder089
    {
        // SelfInstanceHolder089: the OpenColletSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // A.generated.cs:12 | private void ApplyDwellVariableInitialization(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpr
        // SelfInstanceHolder089.SetValue: the OpenColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OpenColletSpindleDwell = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:31 | SelfInstanceHolder089.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, Par
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).OpenColletSpindleDwell = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:34 | SelfInstanceHolder089.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueW
        // SelfInstanceHolder089.Invoke: the OpenColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OpenColletSpindleDwell = _A1; }
    }

    internal static partial class SelfInstanceHolder124
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:33 | SelfInstanceHolder124.Set(tInclinedThreadMillingCycle, GetFunctionParameter<int>(tFunction
        // SelfInstanceHolder124.Set: the WorkingPlane parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.WorkingPlane = _A1; }
    }

    internal static partial class Sentinel33
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:132 | if (!SelfHolder0052.Negate(Sentinel33.GetValue(variableInitialization)))
        // Sentinel33.GetValue: the DwellBreakingChipInterruptedCut parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.DwellBreakingChipInterruptedCut; }
    }

    internal static partial class Sentinel9
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:44 | Sentinel9.WriteIntParameter(_CastedFunction,
        // Sentinel9.WriteIntParameter: the InputOutputState parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static void WriteIntParameter(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.InputOutputState = _A1; }
    }

    internal static partial class Sentinel95
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:86 | Sentinel95.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.
        // Sentinel95.Assign: the InputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.InputAngle = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:69 | Sentinel95.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, Paramet
        // Sentinel95.SetValue: the InputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.InputAngle = _A1; }
    }

    internal static partial class SingletonHolder0014
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:27 | SingletonHolder0014.Invoke(polygoning, this.GetFunctionParameter<double>(entry.Key, Parame
        // SingletonHolder0014.Invoke: the EndDiameter parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndDiameter = _A1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:35 | SingletonHolder0014.Set(polygoning, GetFunctionParameter<double>(InstanceHolder1103.GetKey
        // SingletonHolder0014.Set: the EndDiameter parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndDiameter = _A1; }
    }

    internal static partial class SingletonHolder0025
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:107 | g_function_right.Add(StringResources.GetMessage(8397), SingletonHolder0025.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0025.Create: target not determined"); }
    }

    internal static partial class SingletonHolder0092
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:66 | SingletonHolder0092.SetValue(variableInitialization, this.GetFunctionParameter<double>(pai
        // SingletonHolder0092.SetValue: the InitialCutFeed parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.InitialCutFeed = _A1; }
    }

    internal static partial class SingletonHolder015
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:212 | SingletonHolder015.Set(partFeeding, base.GetFunctionParameter<double>(InstanceHolder1103.G
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("SingletonHolder015.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:130 | SingletonHolder015.Invoke(_PartFeedingFunction, GetFunctionParameter<double>(_SyntaxCodeEl
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("SingletonHolder015.Invoke: target not determined"); }
    }

    internal static partial class SingletonHolder0184
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:106 | g_function_right.Add(StringResources.GetMessage(8392), SingletonHolder0184.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0184.Create: target not determined"); }
    }

    internal static partial class SingletonHolder0213
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:151 | if (!SelfHolder0052.Negate(SingletonHolder0213.Invoke(l_Turbo)))
        // SingletonHolder0213.Invoke: the CounterSpindleSpeed parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.CounterSpindleSpeed; }
    }

    internal static partial class SingletonHolder0255
    {
        // SingletonHolder0255: the FeedOffDwell parameter of VariableInitializationDwell (as its determined overloads)
        // the default-filling check paired with InstanceHolder0623: the FeedOffDwell parameter it fills
        // A.generated.cs:26 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // SingletonHolder0255.HasValue: the FeedOffDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.FeedOffDwell; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:81 | if (!SelfHolder0052.Negate(SingletonHolder0255.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).FeedOffDwell; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:83 | if (!SelfHolder0052.Negate(SingletonHolder0255.Invoke(dwell)))
        // SingletonHolder0255.Invoke: the FeedOffDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.FeedOffDwell; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:91 | if (!Singletons.SelfHolder0052.Negate(Singletons.SingletonHolder0255.GetValue(dwell))) {
        // SingletonHolder0255.GetValue: the FeedOffDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.FeedOffDwell; }
    }

    internal static partial class SingletonHolder0263
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:56 | SingletonHolder0263.SetValue(variableInitialization, this.GetFunctionParameter<double>(pai
        // SingletonHolder0263.SetValue: the SpindleMode parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.SpindleMode = _A1; }
    }

    internal static partial class SingletonHolder0264
    {
        // SwissDT13HP_ISO_A.InitProgramVariables.cs:16 | SingletonHolder0264.InitializeBase(this, _Variables, _Unit);
        internal static void InitializeBase(global::Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A.SwissDT13HP_ISO_A _A0, global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableSettings _A1, global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _A2) { throw new NotSupportedException("SingletonHolder0264.InitializeBase: target not determined"); }
    }

    internal static partial class SingletonHolder032
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:91 | if (!SelfHolder0052.Negate(SingletonHolder032.Get(tInclinedThreadMillingCycle)))
        // SingletonHolder032.Get: the ToolSpeed parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0) { return _A0.ToolSpeed; }
    }

    internal static partial class SingletonHolder037
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:67 | SingletonHolder037.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValu
        // SingletonHolder037.Set: the InternalDiameter parameter, which the decoder tests under the same key (SwissDT13HP_ISO_A.DecodeG800Function.cs)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.InternalDiameter = _A1; }
    }

    internal static partial class SingletonHolder0373
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:207 | SingletonHolder0373.Set(partFeeding, base.GetFunctionParameter<int>(InstanceHolder1103.Get
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("SingletonHolder0373.Set: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:125 | SingletonHolder0373.Invoke(_PartFeedingFunction, GetFunctionParameter<int>(_SyntaxCodeElem
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("SingletonHolder0373.Invoke: target not determined"); }
    }

    internal static partial class SingletonHolder04
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:29 | SingletonHolder04.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValue
        // SingletonHolder04.Set: the BarDiameter parameter, which the decoder tests under the same key (SwissDT13HP_ISO_A.DecodeG800Function.cs)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.BarDiameter = _A1; }
    }

    internal static partial class SingletonHolder0465
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:63 | SingletonHolder0465.Set(tInclinedThreadMillingCycle, GetFunctionParameter<double>(tFunctio
        // SingletonHolder0465.Set: the ToolSpeed parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.ToolSpeed = _A1; }
    }

    internal static partial class SingletonHolder0492
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:79 | SingletonHolder0492.WriteSecondRealParameter(_CastedFunction,
        // SingletonHolder0492.WriteSecondRealParameter: the OutputAddress parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static void WriteSecondRealParameter(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OutputAddress = _A1; }
    }

    internal static partial class SingletonHolder0502
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:116 | if (!SelfHolder0052.Negate(SingletonHolder0502.Get(VarInitFctBase)))
        // SingletonHolder0502.Get: the InternalDiameter parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.InternalDiameter; }
    }

    internal static partial class SingletonHolder0602
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:40 | g_functionCommon.Add(StringResources.GetMessage(12577), SingletonHolder0602.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0602.Create: target not determined"); }
    }

    internal static partial class SingletonHolder063
    {
        // SingletonHolder063: the BeforeClosingColletSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // A.generated.cs:23 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // SingletonHolder063.SetValue: the BeforeClosingColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.BeforeClosingColletSpindleDwell = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:56 | SingletonHolder063.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, Parame
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).BeforeClosingColletSpindleDwell = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:60 | SingletonHolder063.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrap
        // SingletonHolder063.Invoke: the BeforeClosingColletSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.BeforeClosingColletSpindleDwell = _A1; }
    }

    internal static partial class SingletonHolder0665
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:81 | SingletonHolder0665.SetValue(variableInitialization, this.GetFunctionParameter<double>(pai
        // SingletonHolder0665.SetValue: the DwellBreakingChipInterruptedCut parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.DwellBreakingChipInterruptedCut = _A1; }
    }

    internal static partial class SingletonHolder0674
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:153 | Singletons.SingletonHolder0674
        // SingletonHolder0674.Assign: the EjectionType parameter of ExtractionPartInitialization (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.EjectionType = _A1; }
    }

    internal static partial class SingletonHolder0763
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:129 | if (!SelfHolder0052.Negate(SingletonHolder0763.Get(Cycle)))
        // SingletonHolder0763.Get: the DraftPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.DraftPassHeight; }
        // SwissDT13_EISO.DecodeG933Function.cs:107 | if (!SelfHolder0052.Negate(SingletonHolder0763.Read(threadingCycle)))
        // SingletonHolder0763.Read: the DraftPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.DraftPassHeight; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:104 | if (!SelfHolder0052.Negate(SingletonHolder0763.GetValue(threadingCycle)))
        // SingletonHolder0763.GetValue: the DraftPassHeight parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.DraftPassHeight; }
    }

    internal static partial class SingletonHolder0775
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:77 | if (!SelfHolder0052.Negate(SingletonHolder0775.Get(_ChipsBreakerFunction)))
        // SingletonHolder0775.Get: the EndPositionZ parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0) { return _A0.EndPositionZ; }
    }

    internal static partial class SingletonHolder0844
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:53 | SingletonHolder0844.Set(tInclinedThreadMillingCycle, GetFunctionParameter<int>(tFunction.K
        // SingletonHolder0844.Set: the CirclePointsNumber parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.CirclePointsNumber = _A1; }
    }

    internal static partial class SingletonHolder092
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:92 | SingletonHolder092.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValue
        // SingletonHolder092.Assign: the OutputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OutputAngle = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:74 | SingletonHolder092.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key,
        // SingletonHolder092.SetValue: the OutputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OutputAngle = _A1; }
    }

    internal static partial class SingletonHolder0922
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:101 | SingletonHolder0922.Invoke(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrap
        // SingletonHolder0922.Invoke: the CounterSpindleSpeed parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.CounterSpindleSpeed = _A1; }
    }

    internal static partial class SingletonHolder0924
    {
        // SwissDT26SII_ISO_A.LanguageSpecificGFunctions.cs:61 | g_functionRight.Add(StringResources.GetMessage(8761), SingletonHolder0924.Create());
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0924.Create: target not determined"); }
    }

    internal static partial class SingletonHolder1103
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:65 | SingletonHolder1103.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterV
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("SingletonHolder1103.Set: target not determined"); }
    }

    internal static partial class SingletonHolder1115
    {
        // the default-filling check paired with InstanceHolder0454: the Feed parameter it fills
        // SwissDT26SII_ISO_A.DecodeG945AndG965.cs:109 | if (!string.IsNullOrEmpty(SingletonHolder1115.GetValue(f)))
        internal static object GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0) { throw new NotSupportedException("SingletonHolder1115.GetValue: target not determined"); }
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:85 | if (!SelfHolder0052.Negate(SingletonHolder1115.Get(_ChipsBreakerFunction)))
        // SingletonHolder1115.Get: the Feed parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0) { return _A0.Feed; }
    }

    internal static partial class SingletonHolder113
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:159 | if (!SelfHolder0052.Negate(SingletonHolder113.Get(Cycle)))
        // SingletonHolder113.Get: the OutputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.OutputAngle; }
        // SwissDT13_EISO.DecodeG933Function.cs:138 | if (!SelfHolder0052.Negate(SingletonHolder113.Read(threadingCycle)))
        // SingletonHolder113.Read: the OutputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter Read(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.OutputAngle; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:141 | if (!SelfHolder0052.Negate(SingletonHolder113.GetValue(threadingCycle)))
        // SingletonHolder113.GetValue: the OutputAngle parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0) { return _A0.OutputAngle; }
    }

    internal static partial class SingletonHolder118
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:124 | SingletonHolder118.Set(tPI, GetFunctionParameter<int>(tFunction.Key, ParameterValueWrapper
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new NotSupportedException("SingletonHolder118.Set: target not determined"); }
    }

    internal static partial class SingletonHolder1183
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:73 | if (!SelfHolder0052.Negate(SingletonHolder1183.Get(_ChipsBreakerFunction)))
        // SingletonHolder1183.Get: the EndPositionX parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0) { return _A0.EndPositionX; }
    }

    internal static partial class SingletonHolder16
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:39 | SingletonHolder16.Invoke(polygoning, this.GetFunctionParameter<double>(entry.Key, Paramete
        // SingletonHolder16.Invoke: the WorkingFeed parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.WorkingFeed = _A1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:48 | SingletonHolder16.Set(polygoning, GetFunctionParameter<double>(InstanceHolder1103.GetKey(r
        // SingletonHolder16.Set: the WorkingFeed parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.WorkingFeed = _A1; }
    }

    internal static partial class SingletonHolder20
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:120 | if (!SelfHolder0052.Negate(SingletonHolder20.GetValue(variableInitialization)))
        // SingletonHolder20.GetValue: the InitialCutFeed parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.InitialCutFeed; }
    }

    internal static partial class SingletonHolder50
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:82 | if (!SelfHolder0052.Negate(SingletonHolder50.Get(tInclinedThreadMillingCycle)))
        // SingletonHolder50.Get: the PitchNumber parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0) { return _A0.PitchNumber; }
    }

    internal static partial class SingletonHolder88
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:96 | if (!SelfHolder0052.Negate(SingletonHolder88.Get(initialCutting)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0) { throw new NotSupportedException("SingletonHolder88.Get: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:66 | if (!SelfHolder0052.Negate(SingletonHolder88.Invoke(_InitialCuttingFunction)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0) { throw new NotSupportedException("SingletonHolder88.Invoke: target not determined"); }
    }

    internal static partial class SingletonHolder91
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:117 | if (!SelfHolder0052.Negate(SingletonHolder91.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("SingletonHolder91.Get: target not determined"); }
    }

    internal static partial class SingletonHolder96
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:45 | SingletonHolder96.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterVal
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("SingletonHolder96.Set: target not determined"); }
    }

    internal static partial class SingletonHolder98
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:61 | SingletonHolder98.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValue
        // SingletonHolder98.Set: the OverThicknessFacingBackOp parameter, which the decoder tests under the same key (SwissDT13HP_ISO_A.DecodeG800Function.cs)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.OverThicknessFacingBackOp = _A1; }
    }

    internal static partial class StaticHolder001
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:91 | StaticHolder001.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper.W
        // StaticHolder001.Invoke: the BoostMode parameter of TurboVariables (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.BoostMode = _A1; }
    }

    internal static partial class StaticHolder020
    {
        // StaticHolder020: the ExtractorType parameter of VariableInitializationElement (as its determined overloads)
        // A.generated.cs:37 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // StaticHolder020.SetValue: the ExtractorType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.ExtractorType = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:116 | StaticHolder020.Set(__function, GetFunctionParameter<int>(__keyValuePair.Key, ParameterVal
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement)_A0).ExtractorType = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:115 | StaticHolder020.Invoke(initialization, GetFunctionParameter<int>(pair.Key, ParameterValueW
        // StaticHolder020.Invoke: the ExtractorType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.ExtractorType = _A1; }
    }

    internal static partial class StaticHolder0482
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:179 | .Negate(Singletons.StaticHolder0482
        // StaticHolder0482.CheckSecondary: the EjectorInputDwell parameter of ExtractionPartInitialization (same order and type as its declared parameters)
        internal static FunctionParameter CheckSecondary(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization _A0) { return _A0.EjectorInputDwell; }
    }

    internal static partial class StaticHolder049
    {
        // SwissDT13HP_ISO_A.DecodeG965Function.cs:79 | if (!SelfHolder0052.Negate(StaticHolder049.Get(_ChipsBreakerFunction)))
        // StaticHolder049.Get: the Increment parameter of ChipsBreakerFunction (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction _A0) { return _A0.Increment; }
    }

    internal static partial class StaticHolder051
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:53 | mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8349), StaticHolder051.CreateD
        internal static IInterpretableFunction CreateDwellFunction() { throw new NotSupportedException("StaticHolder051.CreateDwellFunction: target not determined"); }
    }

    /// <summary>The default-filling check of the polygoning decoders: the WorkingFeed parameter of EccentricPolygoning, which SingletonHolder16 fills.</summary>
    internal static partial class Nectar
    {
        internal static FunctionParameter Invoke(object _A0) { return ((EccentricPolygoning)_A0).WorkingFeed; }
        internal static FunctionParameter Get(object _A0) { return ((EccentricPolygoning)_A0).WorkingFeed; }
    }

    /// <summary>The default-filling check of the polygoning decoders: the AttackAngle parameter of EccentricPolygoning, which StyleHolder fills.</summary>
    internal static partial class Kestrel
    {
        internal static FunctionParameter Invoke(object _A0) { return ((EccentricPolygoning)_A0).AttackAngle; }
        internal static FunctionParameter Get(object _A0) { return ((EccentricPolygoning)_A0).AttackAngle; }
    }

    internal static partial class StaticHolder060
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:56 | if (!SelfHolder0052.Negate(StaticHolder060.Invoke(polygoning)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0) { return _A0.EndDiameter; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:73 | if (!SelfHolder0052.Negate(StaticHolder060.Get(polygoning)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0) { return _A0.EndDiameter; }
    }

    internal static partial class StaticHolder073
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:57 | mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12640), StaticHolder073.Create
        internal static IInterpretableFunction CreateToolLengthFunction() { throw new NotSupportedException("StaticHolder073.CreateToolLengthFunction: target not determined"); }
    }

    internal static partial class StaticHolder075
    {
        // SwissDT13_EISO.CuttingAndPartFeeding.cs:86 | if (!SelfHolder0052.Negate(StaticHolder075.Get(initialCutting)))
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0) { throw new NotSupportedException("StaticHolder075.Get: target not determined"); }
        // SwissDT26NCE_SISO.CuttingAndPartFeeding.cs:62 | if (!SelfHolder0052.Negate(StaticHolder075.Invoke(_InitialCuttingFunction)))
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting _A0) { throw new NotSupportedException("StaticHolder075.Invoke: target not determined"); }
    }

    internal static partial class StaticHolder0802
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:145 | if (!SelfHolder0052.Negate(StaticHolder0802.Invoke(l_Turbo)))
        // StaticHolder0802.Invoke: the HighSpeedMode parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.HighSpeedMode; }
    }

    internal static partial class StaticHolder082
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:194 | .Negate(Singletons.StaticHolder082
        // StaticHolder082.CheckQuaternary: the EjectionType parameter of ExtractionPartInitialization (same order and type as its declared parameters)
        internal static FunctionParameter CheckQuaternary(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization _A0) { return _A0.EjectionType; }
    }

    internal static partial class StaticHolder0862
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:110 | StaticHolder0862.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWr
        // StaticHolder0862.Assign: the EndThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndThreadingZ = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:89 | StaticHolder0862.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, P
        // StaticHolder0862.SetValue: the EndThreadingZ parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.EndThreadingZ = _A1; }
    }

    internal static partial class StaticHolder089
    {
        // SwissDT13HP_ISO_A.DecodeG805Function.cs:153 | if (!SelfHolder0052.Negate(StaticHolder089.Invoke(l_Turbo)))
        // StaticHolder089.Invoke: the PositionBackX parameter of TurboVariables (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables _A0) { return _A0.PositionBackX; }
    }

    internal static partial class StaticHolder0912
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:112 | if (!SelfHolder0052.Negate(StaticHolder0912.GetValue(variableInitialization)))
        // StaticHolder0912.GetValue: the SpindleMode parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.SpindleMode; }
    }

    internal static partial class StaticHolder0962
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:108 | if (!SelfHolder0052.Negate(StaticHolder0962.GetValue(variableInitialization)))
        // StaticHolder0962.GetValue: the CuttingToolAngle parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.CuttingToolAngle; }
    }

    internal static partial class StaticHolder0982
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:42 | Singletons.StaticHolder0982
        // StaticHolder0982.Assign: the WithoutMaterialStop parameter of StopAnticipated (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { _A0.WithoutMaterialStop = _A1; }
    }

    internal static partial class StaticHolder099
    {
        // SwissDT13_EISO.InputOutputAndCuttingChannels.cs:72 | StaticHolder099.WriteRealParameter(_CastedFunction,
        // StaticHolder099.WriteRealParameter: the InputAddress parameter of InputOutputStateReading (same order and type as its declared parameters)
        internal static void WriteRealParameter(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.InputAddress = _A1; }
    }

    internal static partial class StaticHolder1032
    {
        // SwissDT13HP_ISO_A.AssignFunctionParameters.cs:94 | if (!SelfHolder0052.Negate(StaticHolder1032.GetValue(variableInitialization)))
        // StaticHolder1032.GetValue: the GeomToolNumber parameter of VariableInitializationCut (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut _A0) { return _A0.GeomToolNumber; }
    }

    internal static partial class StaticHolder113
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:55 | mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12626), StaticHolder113.Create
        internal static IInterpretableFunction CreateClampFunction() { throw new NotSupportedException("StaticHolder113.CreateClampFunction: target not determined"); }
    }

    internal static partial class StaticHolder124
    {
        // SwissDT38_5ISO_A.DecodeG933Function.cs:74 | StaticHolder124.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWra
        // StaticHolder124.Assign: the Pitch parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void Assign(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Pitch = _A1; }
        // SwissDT32_5ISO_A.DecodeG933Function.cs:59 | StaticHolder124.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, Pa
        // StaticHolder124.SetValue: the Pitch parameter of ThreadingCycle (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Pitch = _A1; }
    }

    internal static partial class StockLevels
    {
        // SwissDT13_EISO.StopAnticipatedAndExtraction.cs:87 | .Negate(Singletons.StockLevels
        // StockLevels.CheckSecondary: the WithoutMaterialStop parameter of StopAnticipated (same order and type as its declared parameters)
        internal static FunctionParameter CheckSecondary(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated _A0) { return _A0.WithoutMaterialStop; }
    }

    internal static partial class StringConstants
    {
        // SwissDT13S_ISO_A.DecodeG990AndMacros.cs:81 | inputOutPutStateReading.SpindleOrientationSlave = GetFunctionParameter<int>(StringConstant
        internal static string LiteralByKey(object _A0) { throw new NotSupportedException("StringConstants.LiteralByKey: target not determined"); }
    }

    internal static partial class StyleHolder
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:49 | StyleHolder.Invoke(polygoning, this.GetFunctionParameter<double>(entry.Key, ParameterValue
        // StyleHolder.Invoke: the AttackAngle parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.AttackAngle = _A1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:58 | StyleHolder.Set(polygoning, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref ent
        // StyleHolder.Set: the AttackAngle parameter of EccentricPolygoning (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.AttackAngle = _A1; }
    }

    internal static partial class SyntaxAnalyzerHelper
    {
        // SwissDT13HP_ISO_A.PartPickOffAndPolygoning.cs:140 | mwm.ModeOfOperation = SyntaxAnalyzerHelper.ToFunctionParameter(StringResources.ReadString(
        // SyntaxAnalyzerHelper.ToFunctionParameter: the parsed value as the parameter of that name, at its code element
        internal static global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> ToFunctionParameter(string _A0, double _A1, global::Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _A2) { return new global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(_A0, _A1, _A2); }
        // SwissDT13HP_ISO_A.PartPickOffAndPolygoning.cs:140 | mwm.ModeOfOperation = SyntaxAnalyzerHelper.ToFunctionParameter(StringResources.ReadString(
        // SyntaxAnalyzerHelper.Parse: the text read as a number in the given culture
        internal static double Parse(string _A0, global::System.Globalization.CultureInfo _A1) { return double.Parse(_A0, _A1); }
    }

    internal static partial class TMCISOLanguageOptionTools
    {
        // SwissDT38_5ISO_A.CuttingAndPartFeeding.cs:98 | finishingFunction.FunctionOption = TMCISOLanguageOptionTools.DecodeFinishingPassOption(_Sy
        internal static object DecodeFinishingPassOption(global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.List<global::Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _A0) { throw new NotSupportedException("TMCISOLanguageOptionTools.DecodeFinishingPassOption: target not determined"); }
    }

    internal static partial class TokenHolder101
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:60 | mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12661), TokenHolder101.CreateM
        internal static IInterpretableFunction CreateMirrorFunction() { throw new NotSupportedException("TokenHolder101.CreateMirrorFunction: target not determined"); }
    }

    internal static partial class TokenHolder118
    {
        // SwissDT13_EISO.PartPickOffAndPolygoning.cs:106 | TokenHolder118.Invoke(manageWithoutMaterial, InstanceHolder0745.CreateDefaultValue(StringR
        // TokenHolder118.Invoke: the WithdrawLengthZ1 parameter of ManageWithoutMaterial (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.WithdrawLengthZ1 = _A1; }
        // SwissDT26NCE_SISO.PolygoningAndPickOff.cs:116 | TokenHolder118.Set(withoutMaterial, InstanceHolder0843.Create(StringResources.GetMessage(4
        // TokenHolder118.Set: the WithdrawLengthZ1 parameter of ManageWithoutMaterial (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.WithdrawLengthZ1 = _A1; }
    }

    internal static partial class TokenHolder19
    {
        // SwissDT13HP_ISO_A.ApplyFunctionCodes.cs:103 | if (!SelfHolder0052.Negate(TokenHolder19.Get(command)))
        internal static FunctionParameter Get(object _A0) { throw new NotSupportedException("TokenHolder19.Get: target not determined"); }
    }

    internal static partial class TokenHolder30
    {
        // SwissDT13HP_ISO_A.DecodeG960AndG900Functions.cs:43 | TokenHolder30.Set(tInclinedThreadMillingCycle, GetFunctionParameter<double>(tFunction.Key,
        // TokenHolder30.Set: the Radius parameter of InclinedThreadMilling (same order and type as its declared parameters)
        internal static void Set(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.Radius = _A1; }
    }

    internal static partial class TokenHolder33
    {
        // TokenHolder33: the CloseColletCounterSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // A.generated.cs:21 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // TokenHolder33.SetValue: the CloseColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void SetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.CloseColletCounterSpindleDwell = _A1; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:46 | TokenHolder33.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, ParameterVa
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).CloseColletCounterSpindleDwell = _A1; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:50 | TokenHolder33.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.W
        // TokenHolder33.Invoke: the CloseColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static void Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { _A0.CloseColletCounterSpindleDwell = _A1; }
    }

    internal static partial class TokenHolder52
    {
        // TokenHolder52: the CloseColletCounterSpindleDwell parameter of VariableInitializationDwell (as its determined overloads)
        // the default-filling check paired with TokenHolder33: the CloseColletCounterSpindleDwell parameter it fills
        // A.generated.cs:26 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // TokenHolder52.HasValue: the CloseColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.CloseColletCounterSpindleDwell; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:77 | if (!SelfHolder0052.Negate(TokenHolder52.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell)_A0).CloseColletCounterSpindleDwell; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:79 | if (!SelfHolder0052.Negate(TokenHolder52.Invoke(dwell)))
        // TokenHolder52.Invoke: the CloseColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.CloseColletCounterSpindleDwell; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:88 | if (!Singletons.SelfHolder0052.Negate(Singletons.TokenHolder52.GetValue(dwell))) {
        // TokenHolder52.GetValue: the CloseColletCounterSpindleDwell parameter of VariableInitializationDwell (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell _A0) { return _A0.CloseColletCounterSpindleDwell; }
    }

    internal static partial class TokenHolder74
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:110 | if (!SelfHolder0052.Negate(TokenHolder74.Get(VarInitFctBase)))
        // TokenHolder74.Get: the OverThicknessFacingOp parameter of VariableInitializationPartBase (same order and type as its declared parameters)
        internal static FunctionParameter Get(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationPartBase _A0) { return _A0.OverThicknessFacingOp; }
    }

    internal static partial class TokenHolder94
    {
        // TokenHolder94: the GuideBushType parameter of VariableInitializationElement (as its determined overloads)
        // the default-filling check paired with InstanceHolder0106: the GuideBushType parameter it fills
        // A.generated.cs:41 | Singletons.BothHolder63.SetFlag(global::System.Linq.Enumerable.First<global::Obnotec.TISIS
        // TokenHolder94.HasValue: the GuideBushType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter HasValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.GuideBushType; }
        // SwissDT13_EISO.DwellAndElementVariableInitialization.cs:122 | if (!SelfHolder0052.Negate(TokenHolder94.Get(__function)))
        internal static FunctionParameter Get(object _A0) { return ((global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement)_A0).GuideBushType; }
        // SwissDT26_6NCEISO.DwellAndElementCodes.cs:121 | if (!SelfHolder0052.Negate(TokenHolder94.Invoke(initialization)))
        // TokenHolder94.Invoke: the GuideBushType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter Invoke(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.GuideBushType; }
        // SwissDT13S_ISO_A.DwellAndElementInitialization.cs:138 | if (!Singletons.SelfHolder0052.Negate(Singletons.TokenHolder94.GetValue(element))) {
        // TokenHolder94.GetValue: the GuideBushType parameter of VariableInitializationElement (same order and type as its declared parameters)
        internal static FunctionParameter GetValue(global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement _A0) { return _A0.GuideBushType; }
    }

    internal static partial class TokenHolder95
    {
        // SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs:54 | mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12619), TokenHolder95.CreateOr
        internal static IInterpretableFunction CreateOrientFunction() { throw new NotSupportedException("TokenHolder95.CreateOrientFunction: target not determined"); }
    }

    internal static partial class Umber
    {
        // SwissDT26SII_ISO_A.DecodeG990AndMacros.cs:116 | Umber.WritePreparingChannelOne((Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.PreparingC
        internal static void WritePreparingChannelOne(global::Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.PreparingCuttingChannel1 _A0, int _A1) { throw new NotSupportedException("Umber.WritePreparingChannelOne: target not determined"); }
    }

    internal static partial class ValueFactory
    {
        // SwissDT26SII_ISO_A.EndOfBarTest.cs:88 | if (!functionType.IsUNull) functionType.UParameter = ValueFactory.CreateValueToken(SyntaxA
        // The value of an end-of-bar code the block did not give: the parameters take it as real or integer parameter.
        internal static CodeValueToken CreateValueToken(object _A0) { throw new NotSupportedException("ValueFactory.CreateValueToken: target not determined"); }
    }

    /// <summary>The value token of an end-of-bar code (SwissDT26SII_ISO_A.EndOfBarTest), taken as a real or an integer parameter.</summary>
    internal sealed class CodeValueToken
    {
        public static implicit operator FunctionParameter<double>(CodeValueToken _Token) { throw new NotSupportedException("CodeValueToken: target not determined"); }

        public static implicit operator FunctionParameter<int>(CodeValueToken _Token) { throw new NotSupportedException("CodeValueToken: target not determined"); }
    }

    internal static partial class VarUtil
    {
        // SwissDT26NCE_5TWISO.DecodeG933Function.cs:187 | lThreadingCycle.ObtuseAngleReference = VarUtil.SetDefaultValue(DefaultParameterValue.Zero)
        internal static FunctionParameter SetDefaultValue(object _A0) { throw new NotSupportedException("VarUtil.SetDefaultValue: target not determined"); }
        // SwissDT26NCE_5TWISO.DecodeG933Function.cs:127 | lThreadingCycle.FirstThrusterAngle = VarUtil.SetDefaultValue(30);
        // A parameter holding the default value the decoder writes when the block left the word out.
        internal static FunctionParameter<int> SetDefaultValue(int _A0) { return new FunctionParameter<int>(null, _A0); }
        // SwissDT26NCE_5TWISO.DecodeG933Function.cs:161 | lThreadingCycle.MinPassDepth = VarUtil.SetDefaultValue(0.08);
        internal static FunctionParameter<double> SetDefaultValue(double _A0) { return new FunctionParameter<double>(null, _A0); }
    }

    internal static partial class VariableInitializationSetter
    {
        // SwissDT13HP_ISO_A.DecodeG800Function.cs:89 | VariableInitializationSetter.Set(_Function as VariableInitializationPart, GetFunctionParam
        internal static void Set(object _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new NotSupportedException("VariableInitializationSetter.Set: target not determined"); }
    }

    internal static partial class ePATT_Target
    {
        // SwissDT13HP_ISO_A.StopAnticipatedAndExtraction.cs:119 | curFun.Parameters.SetParameter(ePATT_Target.TMTarget(61), GetFunctionParameter<double>(ite
        internal static string TMTarget(int _A0) { throw new NotSupportedException("ePATT_Target.TMTarget: target not determined"); }
    }

    internal static partial class mwSettingLoader
    {
        // SwissDT26NCE_5TWISO.DecodeG800Function.cs:179 | = mwSettingLoader.GetDoubleValue("9074");
        internal static FunctionParameter<double> GetDoubleValue(string _A0) { throw new NotSupportedException("mwSettingLoader.GetDoubleValue: target not determined"); }
        // SwissDT26NCE_5TWISO.DecodeG800Function.cs:166 | = mwSettingLoader.GetIntegerValue("9083");
        internal static FunctionParameter<int> GetIntegerValue(string _A0) { throw new NotSupportedException("mwSettingLoader.GetIntegerValue: target not determined"); }
    }

    internal static partial class tokens
    {
        // SwissDT13S_ISO_A.LanguageSpecificGFunctions.cs:95 | dicChannelsSup4[tokens.gcode_G(8397)] = new G8397();
        // The key of G code _A0 in a function table: the letter G and the number, at least three digits ("G001", "G904" in
        // SwissDT32_5ISO_C; SwissDT32_5ISO_A writes the same keys as LetterG + "8450").
        internal static string gcode_G(int _A0) { return "G" + _A0.ToString("000", System.Globalization.CultureInfo.InvariantCulture); }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    internal static class AddressIdentifier
    {
        internal static int P { get { throw new NotSupportedException("The value of AddressIdentifier.P is not determined."); } }
        internal static int R { get { throw new NotSupportedException("The value of AddressIdentifier.R is not determined."); } }
        internal static int F { get { throw new NotSupportedException("The value of AddressIdentifier.F is not determined."); } }
        internal static int Q { get { throw new NotSupportedException("The value of AddressIdentifier.Q is not determined."); } }
        internal static int I { get { throw new NotSupportedException("The value of AddressIdentifier.I is not determined."); } }
        internal static int B { get { throw new NotSupportedException("The value of AddressIdentifier.B is not determined."); } }
        internal static int A { get { throw new NotSupportedException("The value of AddressIdentifier.A is not determined."); } }
    }

    internal static class CodeElementNaming
    {
        internal static class Address
        {
            internal static string D { get { throw new NotSupportedException("The value of CodeElementNaming.Address.D is not determined."); } }
            internal static string N { get { throw new NotSupportedException("The value of CodeElementNaming.Address.N is not determined."); } }
            internal static string P { get { throw new NotSupportedException("The value of CodeElementNaming.Address.P is not determined."); } }
            internal static string T { get { throw new NotSupportedException("The value of CodeElementNaming.Address.T is not determined."); } }
            internal static string U { get { throw new NotSupportedException("The value of CodeElementNaming.Address.U is not determined."); } }
            internal static string V { get { throw new NotSupportedException("The value of CodeElementNaming.Address.V is not determined."); } }
        }
    }

    internal static class ControlVariables
    {
        internal static int HOUR_KNIFE2_CORRECTION { get { throw new NotSupportedException("The value of ControlVariables.HOUR_KNIFE2_CORRECTION is not determined."); } }
        internal static int HOUR_KNIFE1_CORRECTION { get { throw new NotSupportedException("The value of ControlVariables.HOUR_KNIFE1_CORRECTION is not determined."); } }
        internal static int DIRECTION_BLOCK_COUNTER { get { throw new NotSupportedException("The value of ControlVariables.DIRECTION_BLOCK_COUNTER is not determined."); } }
        internal static int END_OF_DIRECTION_1 { get { throw new NotSupportedException("The value of ControlVariables.END_OF_DIRECTION_1 is not determined."); } }
        internal static int END_OF_DIRECTION_2 { get { throw new NotSupportedException("The value of ControlVariables.END_OF_DIRECTION_2 is not determined."); } }
        internal static int BLOCK_COUNTER { get { throw new NotSupportedException("The value of ControlVariables.BLOCK_COUNTER is not determined."); } }
        internal static int JET_COOLANT_TIME { get { throw new NotSupportedException("The value of ControlVariables.JET_COOLANT_TIME is not determined."); } }
        internal static int JET_COOLANT_WAIT_TIME { get { throw new NotSupportedException("The value of ControlVariables.JET_COOLANT_WAIT_TIME is not determined."); } }
        internal static int MAX_TORQUE_LOW_GEAR { get { throw new NotSupportedException("The value of ControlVariables.MAX_TORQUE_LOW_GEAR is not determined."); } }
        internal static int GEAR { get { throw new NotSupportedException("The value of ControlVariables.GEAR is not determined."); } }
        internal static int MAX_TORQUE_OVER__LIMIT { get { throw new NotSupportedException("The value of ControlVariables.MAX_TORQUE_OVER__LIMIT is not determined."); } }
        internal static int MAX_TORQUE_LIMIT { get { throw new NotSupportedException("The value of ControlVariables.MAX_TORQUE_LIMIT is not determined."); } }
    }

    internal static class DEFINITIONS
    {
        internal static class INPUT_CYCLES
        {
            internal static string CONVEYOR_BELT_MANAGEMENT__CHANNEL_1 { get { throw new NotSupportedException("The value of DEFINITIONS.INPUT_CYCLES.CONVEYOR_BELT_MANAGEMENT__CHANNEL_1 is not determined."); } }
            internal static string NUMBER_OF_PIECES_MANAGED_BY_INPUT { get { throw new NotSupportedException("The value of DEFINITIONS.INPUT_CYCLES.NUMBER_OF_PIECES_MANAGED_BY_INPUT is not determined."); } }
            internal static string NUMBER_OF_PIECES_MANAGED_BY_PARAMETER { get { throw new NotSupportedException("The value of DEFINITIONS.INPUT_CYCLES.NUMBER_OF_PIECES_MANAGED_BY_PARAMETER is not determined."); } }
            internal static string PERSONALIZED_INPUT_MANAGEMENT { get { throw new NotSupportedException("The value of DEFINITIONS.INPUT_CYCLES.PERSONALIZED_INPUT_MANAGEMENT is not determined."); } }
            internal static string PERSONALIZED_PART_GRIP_IN_BACK_SPINDLE { get { throw new NotSupportedException("The value of DEFINITIONS.INPUT_CYCLES.PERSONALIZED_PART_GRIP_IN_BACK_SPINDLE is not determined."); } }
        }
        internal static class EXTENDED_MACHINING_CHANNEL
        {
            internal static string CHANNEL_1 { get { throw new NotSupportedException("The value of DEFINITIONS.EXTENDED_MACHINING_CHANNEL.CHANNEL_1 is not determined."); } }
            internal static string CHANNEL_2 { get { throw new NotSupportedException("The value of DEFINITIONS.EXTENDED_MACHINING_CHANNEL.CHANNEL_2 is not determined."); } }
        }
        internal static class EXTENDED_GEOMETRY_AXIS_DT
        {
            internal static string YBACK_SHIFT_CHANNEL_1 { get { throw new NotSupportedException("The value of DEFINITIONS.EXTENDED_GEOMETRY_AXIS_DT.YBACK_SHIFT_CHANNEL_1 is not determined."); } }
        }
    }

    internal static class DefaultCodes
    {
        // SwissDT38_5ISO_A.DecodeG960AndG900.cs | thisFunction.StartRelativePosition = DefaultCodes.Codes[(int)AddressIdentifier.P]; (int and double settings)
        internal static DefaultCode[] Codes { get { throw new NotSupportedException("The value of DefaultCodes.Codes is not determined."); } }
    }

    /// <summary>A default value of a setting of the G960 cycle, taken as an int or a double setting: not determined.</summary>
    internal sealed class DefaultCode
    {
        public static implicit operator Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>(DefaultCode _Code) { throw new NotSupportedException("DefaultCode: target not determined"); }

        public static implicit operator Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(DefaultCode _Code) { throw new NotSupportedException("DefaultCode: target not determined"); }
    }

    internal static class ISOFanucTypeABaseType
    {
        internal static class FunctionParameter
        {
            // SwissDT38_5ISO_A.PolygoningAndPickOff.cs:93 | functionSEntity.Option = ISOFanucTypeABaseType.FunctionParameter.Create(address, text, element);
            internal static Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Create(string _Address, string _Text, Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _Element) { throw new NotSupportedException("ISOFanucTypeABaseType.FunctionParameter.Create: target not determined"); }
        }
    }

    internal static class IsoA
    {
        internal static class SwissDT385
        {
            internal static string ControlLowerLimitValue { get { throw new NotSupportedException("The value of IsoA.SwissDT385.ControlLowerLimitValue is not determined."); } }
            internal static string MaxPartCounter { get { throw new NotSupportedException("The value of IsoA.SwissDT385.MaxPartCounter is not determined."); } }
            internal static string MaxRunOutValue { get { throw new NotSupportedException("The value of IsoA.SwissDT385.MaxRunOutValue is not determined."); } }
            internal static string MaxToolLifeTime { get { throw new NotSupportedException("The value of IsoA.SwissDT385.MaxToolLifeTime is not determined."); } }
            internal static string MinRunOutValue { get { throw new NotSupportedException("The value of IsoA.SwissDT385.MinRunOutValue is not determined."); } }
            internal static string StdBushCounter { get { throw new NotSupportedException("The value of IsoA.SwissDT385.StdBushCounter is not determined."); } }
            internal static string StdHoleDepth { get { throw new NotSupportedException("The value of IsoA.SwissDT385.StdHoleDepth is not determined."); } }
            internal static string TargetTool { get { throw new NotSupportedException("The value of IsoA.SwissDT385.TargetTool is not determined."); } }
            internal static string WarnLowerLimitValue { get { throw new NotSupportedException("The value of IsoA.SwissDT385.WarnLowerLimitValue is not determined."); } }
            internal static string WarnUpperLimitValue { get { throw new NotSupportedException("The value of IsoA.SwissDT385.WarnUpperLimitValue is not determined."); } }
        }
    }

    internal static class MCISOMnemoCodes
    {
        internal static string Startingdiameter { get { throw new NotSupportedException("The value of MCISOMnemoCodes.Startingdiameter is not determined."); } }
        internal static string Startingpoint { get { throw new NotSupportedException("The value of MCISOMnemoCodes.Startingpoint is not determined."); } }
        internal static string TototalCuttingdepth { get { throw new NotSupportedException("The value of MCISOMnemoCodes.TototalCuttingdepth is not determined."); } }
        internal static string Cycleexit { get { throw new NotSupportedException("The value of MCISOMnemoCodes.Cycleexit is not determined."); } }
        internal static string DwellingTime { get { throw new NotSupportedException("The value of MCISOMnemoCodes.DwellingTime is not determined."); } }
        internal static string ShavingAmount { get { throw new NotSupportedException("The value of MCISOMnemoCodes.ShavingAmount is not determined."); } }
        internal static string RadiusofRelief { get { throw new NotSupportedException("The value of MCISOMnemoCodes.RadiusofRelief is not determined."); } }
    }

    internal static class Resource
    {
        internal static string Bar001 { get { throw new NotSupportedException("The value of Resource.Bar001 is not determined."); } }
        internal static string G81 { get { throw new NotSupportedException("The value of Resource.G81 is not determined."); } }
        internal static string G83 { get { throw new NotSupportedException("The value of Resource.G83 is not determined."); } }
        internal static string G181 { get { throw new NotSupportedException("The value of Resource.G181 is not determined."); } }
        internal static string G771 { get { throw new NotSupportedException("The value of Resource.G771 is not determined."); } }
        internal static string G773 { get { throw new NotSupportedException("The value of Resource.G773 is not determined."); } }
        internal static string G831 { get { throw new NotSupportedException("The value of Resource.G831 is not determined."); } }
        internal static string R801 { get { throw new NotSupportedException("The value of Resource.R801 is not determined."); } }
        internal static string M4 { get { throw new NotSupportedException("The value of Resource.M4 is not determined."); } }
        internal static string R802 { get { throw new NotSupportedException("The value of Resource.R802 is not determined."); } }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    internal static class AliasChars
    {
        internal static string x { get { throw new NotSupportedException("The value of AliasChars.x is not determined."); } }
        internal static string y { get { throw new NotSupportedException("The value of AliasChars.y is not determined."); } }
        internal static string z { get { throw new NotSupportedException("The value of AliasChars.z is not determined."); } }
        internal static string i { get { throw new NotSupportedException("The value of AliasChars.i is not determined."); } }
        internal static string j { get { throw new NotSupportedException("The value of AliasChars.j is not determined."); } }
        internal static string k { get { throw new NotSupportedException("The value of AliasChars.k is not determined."); } }
        internal static string a { get { throw new NotSupportedException("The value of AliasChars.a is not determined."); } }
        internal static string h { get { throw new NotSupportedException("The value of AliasChars.h is not determined."); } }
        internal static string l { get { throw new NotSupportedException("The value of AliasChars.l is not determined."); } }
    }

    internal static class Axis
    {
        internal static class AxisId
        {
            internal static string C { get { throw new NotSupportedException("The value of Axis.AxisId.C is not determined."); } }
            internal static string X { get { throw new NotSupportedException("The value of Axis.AxisId.X is not determined."); } }
        }
    }

    internal static class FunctionTypes
    {
        internal static string M11162 { get { throw new NotSupportedException("The value of FunctionTypes.M11162 is not determined."); } }
        internal static string M11169 { get { throw new NotSupportedException("The value of FunctionTypes.M11169 is not determined."); } }
        internal static string M11176 { get { throw new NotSupportedException("The value of FunctionTypes.M11176 is not determined."); } }
        internal static string M11194 { get { throw new NotSupportedException("The value of FunctionTypes.M11194 is not determined."); } }
        internal static string M11230 { get { throw new NotSupportedException("The value of FunctionTypes.M11230 is not determined."); } }
        internal static string M11071 { get { throw new NotSupportedException("The value of FunctionTypes.M11071 is not determined."); } }
        internal static string M8356 { get { throw new NotSupportedException("The value of FunctionTypes.M8356 is not determined."); } }
        internal static string M12253 { get { throw new NotSupportedException("The value of FunctionTypes.M12253 is not determined."); } }
        internal static string M12612 { get { throw new NotSupportedException("The value of FunctionTypes.M12612 is not determined."); } }
        internal static string M8349 { get { throw new NotSupportedException("The value of FunctionTypes.M8349 is not determined."); } }
        internal static string M12619 { get { throw new NotSupportedException("The value of FunctionTypes.M12619 is not determined."); } }
        internal static string M12626 { get { throw new NotSupportedException("The value of FunctionTypes.M12626 is not determined."); } }
        internal static string M12633 { get { throw new NotSupportedException("The value of FunctionTypes.M12633 is not determined."); } }
        internal static string M12640 { get { throw new NotSupportedException("The value of FunctionTypes.M12640 is not determined."); } }
        internal static string M12647 { get { throw new NotSupportedException("The value of FunctionTypes.M12647 is not determined."); } }
        internal static string M12654 { get { throw new NotSupportedException("The value of FunctionTypes.M12654 is not determined."); } }
        internal static string M12661 { get { throw new NotSupportedException("The value of FunctionTypes.M12661 is not determined."); } }
        internal static string M12668 { get { throw new NotSupportedException("The value of FunctionTypes.M12668 is not determined."); } }
        internal static string M8796 { get { throw new NotSupportedException("The value of FunctionTypes.M8796 is not determined."); } }
        internal static string M8803 { get { throw new NotSupportedException("The value of FunctionTypes.M8803 is not determined."); } }
        internal static string M8817 { get { throw new NotSupportedException("The value of FunctionTypes.M8817 is not determined."); } }
        internal static string M8824 { get { throw new NotSupportedException("The value of FunctionTypes.M8824 is not determined."); } }
        internal static string M8838 { get { throw new NotSupportedException("The value of FunctionTypes.M8838 is not determined."); } }
        internal static string M8847 { get { throw new NotSupportedException("The value of FunctionTypes.M8847 is not determined."); } }
        internal static string M8892 { get { throw new NotSupportedException("The value of FunctionTypes.M8892 is not determined."); } }
        internal static string M8901 { get { throw new NotSupportedException("The value of FunctionTypes.M8901 is not determined."); } }
        internal static string M11085 { get { throw new NotSupportedException("The value of FunctionTypes.M11085 is not determined."); } }
        internal static string M11076 { get { throw new NotSupportedException("The value of FunctionTypes.M11076 is not determined."); } }
        internal static string G900 { get { throw new NotSupportedException("The value of FunctionTypes.G900 is not determined."); } }
        internal static string T900 { get { throw new NotSupportedException("The value of FunctionTypes.T900 is not determined."); } }
        internal static string D1480 { get { throw new NotSupportedException("The value of FunctionTypes.D1480 is not determined."); } }
    }

    internal static class NCAliasCalculator
    {
        internal static class GetInstance
        {
            /// <summary>Whether the block gave the parameter a value (SwissDT26_6NCEISO.ApplyEndOfBarFunctions.cs sets the default of each one it did not).</summary>
            internal static bool HasValueRevised(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }
        }
    }

    internal static class SwissDT26_6NCEISONames
    {
        internal static string ST_SETTING_DEFAULT_DISTANCE_BETWEEN_TOOL { get { throw new NotSupportedException("The value of SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_DISTANCE_BETWEEN_TOOL is not determined."); } }
        internal static string ST_SETTING_DEFAULT_PART_TRANSFER_POSITION_X { get { throw new NotSupportedException("The value of SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_PART_TRANSFER_POSITION_X is not determined."); } }
        internal static string ST_SETTING_DEFAULT_TARGET_POSITION_X { get { throw new NotSupportedException("The value of SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_TARGET_POSITION_X is not determined."); } }
        internal static string ST_SETTING_DEFAULT_NOMINAL_THREAD_DIAMETER { get { throw new NotSupportedException("The value of SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_NOMINAL_THREAD_DIAMETER is not determined."); } }
        internal static string ST_SETTING_DEFAULT_INSERT_WIDTH { get { throw new NotSupportedException("The value of SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_INSERT_WIDTH is not determined."); } }
        internal static string ST_SETTING_DEFAULT_THREAD_LENGTH { get { throw new NotSupportedException("The value of SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_THREAD_LENGTH is not determined."); } }
        internal static string ST_SETTING_DEFAULT_CHAMFER_WIDTH { get { throw new NotSupportedException("The value of SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_CHAMFER_WIDTH is not determined."); } }
        internal static string ST_IDENTIFIER_PROGRAM_INITIALISATION_OPTION { get { throw new NotSupportedException("The value of SwissDT26_6NCEISONames.ST_IDENTIFIER_PROGRAM_INITIALISATION_OPTION is not determined."); } }
    }

    internal static class SyntaxAnalyzerGrammar
    {
        internal static class NodeIdentifiersFanUC
        {
            internal static string C41Constant { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.C41Constant is not determined."); } }
            internal static string CAngle { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.CAngle is not determined."); } }
            internal static string FRead { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.FRead is not determined."); } }
            internal static string KAngle { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.KAngle is not determined."); } }
            internal static string RRead { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.RRead is not determined."); } }
            internal static string UDistance { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.UDistance is not determined."); } }
            internal static string VDistance { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.VDistance is not determined."); } }
            internal static string XRead { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.XRead is not determined."); } }
            internal static string ZRead { get { throw new NotSupportedException("The value of SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.ZRead is not determined."); } }
        }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    internal static class AuxFunctionsGroups
    {
        internal static int RequiredAuxFunctionGroup { get { throw new NotSupportedException("The value of AuxFunctionsGroups.RequiredAuxFunctionGroup is not determined."); } }
        internal static int OptionalAuxFunctionGroup { get { throw new NotSupportedException("The value of AuxFunctionsGroups.OptionalAuxFunctionGroup is not determined."); } }
    }

    internal static class CFunctionNames
    {
        internal static string _MCode_End_Of_Program_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_End_Of_Program_ is not determined."); } }
        internal static string _MCode_Main_Program_Call_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Main_Program_Call_ is not determined."); } }
        internal static string _MCode_Main_Program_End_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Main_Program_End_ is not determined."); } }
        internal static string _MCode_Sub_Program_Call_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Sub_Program_Call_ is not determined."); } }
        internal static string _MCode_Sub_Program_End_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Sub_Program_End_ is not determined."); } }
        internal static string _MCode_End_Of_Program_with_Rewind_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_End_Of_Program_with_Rewind_ is not determined."); } }
        internal static string _MCode_Feed_Move_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Feed_Move_ is not determined."); } }
        internal static string _MCode_Select_Spindle_TMS_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Select_Spindle_TMS_ is not determined."); } }
        internal static string _MCode_Select_Spindle_MS_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Select_Spindle_MS_ is not determined."); } }
        internal static string _MCode_Select_Spindle_S_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Select_Spindle_S_ is not determined."); } }
        internal static string _MCode_Orient_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Orient_ is not determined."); } }
        internal static string _MCode_Clamp_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Clamp_ is not determined."); } }
        internal static string _MCode_Unclamp_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Unclamp_ is not determined."); } }
        internal static string _MCode_Tool_Length_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Tool_Length_ is not determined."); } }
        internal static string _MCode_Tool_Radius_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Tool_Radius_ is not determined."); } }
        internal static string _MCode_Work_Offset_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Work_Offset_ is not determined."); } }
        internal static string _MCode_Mirror_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Mirror_ is not determined."); } }
        internal static string _MCode_Scale_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Scale_ is not determined."); } }
        internal static string _MCode_Coolant_On_1_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_On_1_ is not determined."); } }
        internal static string _MCode_Coolant_Off_1_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_Off_1_ is not determined."); } }
        internal static string _MCode_Coolant_On_2_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_On_2_ is not determined."); } }
        internal static string _MCode_Coolant_Off_2_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_Off_2_ is not determined."); } }
        internal static string _MCode_Coolant_On_3_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_On_3_ is not determined."); } }
        internal static string _MCode_Coolant_Off_3_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_Off_3_ is not determined."); } }
        internal static string _MCode_Coolant_On_4_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_On_4_ is not determined."); } }
        internal static string _MCode_Coolant_Off_4_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_Off_4_ is not determined."); } }
        internal static string _MCode_Coolant_On_5_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_On_5_ is not determined."); } }
        internal static string _MCode_Coolant_Off_5_ { get { throw new NotSupportedException("The value of CFunctionNames._MCode_Coolant_Off_5_ is not determined."); } }
    }

    internal static class CParameterNames
    {
        internal static string GeometryNumber { get { throw new NotSupportedException("The value of CParameterNames.GeometryNumber is not determined."); } }
    }

    internal static class DefineCodeElementsContent
    {
        internal static bool BLANK_CHARACTER { get { throw new NotSupportedException("The value of DefineCodeElementsContent.BLANK_CHARACTER is not determined."); } }
    }

    internal static class EAuxFunction
    {
        internal static int eTool { get { throw new NotSupportedException("The value of EAuxFunction.eTool is not determined."); } }
    }

    internal static class EFunctionalityFeature
    {
        internal static int eLargeBarFromFlash_f { get { throw new NotSupportedException("The value of EFunctionalityFeature.eLargeBarFromFlash_f is not determined."); } }
        internal static int eTurret_Number_On_Right { get { throw new NotSupportedException("The value of EFunctionalityFeature.eTurret_Number_On_Right is not determined."); } }
    }

    internal static class Geometry
    {
        internal static class Utilities
        {
            /// <summary>An angle in degrees converted to radians.</summary>
            internal static double ToRad(double _Degrees) { return _Degrees * Math.PI / 180.0; }
        }
    }

    internal static class MainFunctionsGroups
    {
        internal static int UnusedMainFunctionGroup { get { throw new NotSupportedException("The value of MainFunctionsGroups.UnusedMainFunctionGroup is not determined."); } }
        internal static int PreferedMainFunctionGroup { get { throw new NotSupportedException("The value of MainFunctionsGroups.PreferedMainFunctionGroup is not determined."); } }
    }

    internal static class TMResources
    {
        internal static string StopProc { get { throw new NotSupportedException("The value of TMResources.StopProc is not determined."); } }
        internal static string StopReset { get { throw new NotSupportedException("The value of TMResources.StopReset is not determined."); } }
        internal static string StopWearOffset { get { throw new NotSupportedException("The value of TMResources.StopWearOffset is not determined."); } }
        internal static string ExtractionPartInitializationX { get { throw new NotSupportedException("The value of TMResources.ExtractionPartInitializationX is not determined."); } }
        internal static string ExtractionPartInitializationY { get { throw new NotSupportedException("The value of TMResources.ExtractionPartInitializationY is not determined."); } }
        internal static string ExtractionPartInitializationSU { get { throw new NotSupportedException("The value of TMResources.ExtractionPartInitializationSU is not determined."); } }
        internal static string ExtractionPartInitializationPO { get { throw new NotSupportedException("The value of TMResources.ExtractionPartInitializationPO is not determined."); } }
    }

    internal static class ValueFunctionHelp
    {
        internal static string SHOPPING_MILL_OR_TURN_NOT_VALID { get { throw new NotSupportedException("The value of ValueFunctionHelp.SHOPPING_MILL_OR_TURN_NOT_VALID is not determined."); } }
        internal static string B_AXIS_ANGLE_EXACT_REPLACE_NOT_VALID { get { throw new NotSupportedException("The value of ValueFunctionHelp.B_AXIS_ANGLE_EXACT_REPLACE_NOT_VALID is not determined."); } }
        internal static string MIN_ANGLE_MILL_NOT_VALID { get { throw new NotSupportedException("The value of ValueFunctionHelp.MIN_ANGLE_MILL_NOT_VALID is not determined."); } }
        internal static string MAX_ANGLE_MILL_NOT_VALID { get { throw new NotSupportedException("The value of ValueFunctionHelp.MAX_ANGLE_MILL_NOT_VALID is not determined."); } }
        internal static string J_OR_K_VALUE_NOT_VALID { get { throw new NotSupportedException("The value of ValueFunctionHelp.J_OR_K_VALUE_NOT_VALID is not determined."); } }
        internal static string PRIME_VALUE_NOT_VALID { get { throw new NotSupportedException("The value of ValueFunctionHelp.PRIME_VALUE_NOT_VALID is not determined."); } }
        internal static string PRIME2_VALUE_NOT_VALID { get { throw new NotSupportedException("The value of ValueFunctionHelp.PRIME2_VALUE_NOT_VALID is not determined."); } }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    internal static class Constant
    {
        internal static class Unit
        {
            internal static double Inches { get { throw new NotSupportedException("The value of Constant.Unit.Inches is not determined."); } }
            internal static double Milimeters { get { throw new NotSupportedException("The value of Constant.Unit.Milimeters is not determined."); } }
        }
    }

    internal static class EtoBeamClassSyntaxValues
    {
        internal static int eBUpload { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBUpload is not determined."); } }
        internal static int eBStart { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBStart is not determined."); } }
        internal static int eBUnload { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBUnload is not determined."); } }
        internal static int eBClampLength { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBClampLength is not determined."); } }
        internal static int eBBackLash { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBBackLash is not determined."); } }
        internal static int eBReleaseFactor { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBReleaseFactor is not determined."); } }
        internal static int eBLanguajeType { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBLanguajeType is not determined."); } }
        internal static int eBHighPressureClampingForce { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBHighPressureClampingForce is not determined."); } }
        internal static int eBLowPressureClampingForce { get { throw new NotSupportedException("The value of EtoBeamClassSyntaxValues.eBLowPressureClampingForce is not determined."); } }
    }

    internal static partial class Formulas
    {
        internal static partial class Constant
        {
            // SwissDT26SII_ISO_A.InitProgramVariables: the names of the marking variables (Formulas.Constant.Variable.User.*),
            // in Joined/LangSwissDT26SII_ISO_A/Formulas.LangSwissDT26SII_ISO_A.cs.
            internal static partial class Variable { }
        }
    }

    internal static class FunctionCompleteStatusEnum
    {
        internal static string InterpretationPending { get { throw new NotSupportedException("The value of FunctionCompleteStatusEnum.InterpretationPending is not determined."); } }
    }

    internal static class ISOCodeEnum
    {
        internal static string GFunction { get { throw new NotSupportedException("The value of ISOCodeEnum.GFunction is not determined."); } }
    }

    internal static class ISOGCodes
    {
        internal static int ChangeCurrentRepereInterprete { get { throw new NotSupportedException("The value of ISOGCodes.ChangeCurrentRepereInterprete is not determined."); } }
    }

    internal static class ISOGlobalConstants
    {
        internal static string SFLIndex { get { throw new NotSupportedException("The value of ISOGlobalConstants.SFLIndex is not determined."); } }
        internal static string VWDiameterPath { get { throw new NotSupportedException("The value of ISOGlobalConstants.VWDiameterPath is not determined."); } }
        internal static string VWDiameterPart { get { throw new NotSupportedException("The value of ISOGlobalConstants.VWDiameterPart is not determined."); } }
        internal static string GMaxProfilingSpeed { get { throw new NotSupportedException("The value of ISOGlobalConstants.GMaxProfilingSpeed is not determined."); } }
        internal static string PartLength { get { throw new NotSupportedException("The value of ISOGlobalConstants.PartLength is not determined."); } }
    }

    internal static class ISOMachineTool
    {
        internal static class Parser
        {
            /// <summary>The value text of a parameter's code element (SwissDT26SII_ISO_A.PolygoningAndPickOff).</summary>
            internal static string GetParameterValue(global::Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _Element) { return _Element.Value.Value; }
        }
    }

    internal static class ISO_MFunctionsName
    {
        internal static int SetToolUsedOnChannel { get { throw new NotSupportedException("The value of ISO_MFunctionsName.SetToolUsedOnChannel is not determined."); } }
        internal static int SetToolUsedOnChannelWithMagasin { get { throw new NotSupportedException("The value of ISO_MFunctionsName.SetToolUsedOnChannelWithMagasin is not determined."); } }
        internal static int DecodeToolsStartTool { get { throw new NotSupportedException("The value of ISO_MFunctionsName.DecodeToolsStartTool is not determined."); } }
        internal static int DecodeToolsPairTools { get { throw new NotSupportedException("The value of ISO_MFunctionsName.DecodeToolsPairTools is not determined."); } }
        internal static int SetToolUsedOnChannelAndNumTrans { get { throw new NotSupportedException("The value of ISO_MFunctionsName.SetToolUsedOnChannelAndNumTrans is not determined."); } }
        internal static int NameOfTheFilePgmOminous { get { throw new NotSupportedException("The value of ISO_MFunctionsName.NameOfTheFilePgmOminous is not determined."); } }
        internal static int SetWorkToMachineFace { get { throw new NotSupportedException("The value of ISO_MFunctionsName.SetWorkToMachineFace is not determined."); } }
        internal static int ResetWorkToMachineFace { get { throw new NotSupportedException("The value of ISO_MFunctionsName.ResetWorkToMachineFace is not determined."); } }
        internal static int DecodeGeometryTransSquel { get { throw new NotSupportedException("The value of ISO_MFunctionsName.DecodeGeometryTransSquel is not determined."); } }
        internal static int DecodeGeometryMirrorFeature { get { throw new NotSupportedException("The value of ISO_MFunctionsName.DecodeGeometryMirrorFeature is not determined."); } }
        internal static int DecodePartialMirrorWith14Parameters { get { throw new NotSupportedException("The value of ISO_MFunctionsName.DecodePartialMirrorWith14Parameters is not determined."); } }
        internal static int DecodeMeasureExAndSas { get { throw new NotSupportedException("The value of ISO_MFunctionsName.DecodeMeasureExAndSas is not determined."); } }
        internal static int MeasureAndSas { get { throw new NotSupportedException("The value of ISO_MFunctionsName.MeasureAndSas is not determined."); } }
        internal static int ReStoreMeasureExResultOnMachineTool { get { throw new NotSupportedException("The value of ISO_MFunctionsName.ReStoreMeasureExResultOnMachineTool is not determined."); } }
        internal static int MeasurementMAesEditCycle { get { throw new NotSupportedException("The value of ISO_MFunctionsName.MeasurementMAesEditCycle is not determined."); } }
        internal static int SetMicrogagingError { get { throw new NotSupportedException("The value of ISO_MFunctionsName.SetMicrogagingError is not determined."); } }
        internal static int AntiStartCondition { get { throw new NotSupportedException("The value of ISO_MFunctionsName.AntiStartCondition is not determined."); } }
        internal static int UpdateTim { get { throw new NotSupportedException("The value of ISO_MFunctionsName.UpdateTim is not determined."); } }
        internal static int StartToolTimeLife { get { throw new NotSupportedException("The value of ISO_MFunctionsName.StartToolTimeLife is not determined."); } }
        internal static int CancelToolTimeLife { get { throw new NotSupportedException("The value of ISO_MFunctionsName.CancelToolTimeLife is not determined."); } }
        internal static int ContinueToolTimeLife { get { throw new NotSupportedException("The value of ISO_MFunctionsName.ContinueToolTimeLife is not determined."); } }
        internal static int ConstraintsToolTimeLife { get { throw new NotSupportedException("The value of ISO_MFunctionsName.ConstraintsToolTimeLife is not determined."); } }
        internal static int StopProgramTimeLife { get { throw new NotSupportedException("The value of ISO_MFunctionsName.StopProgramTimeLife is not determined."); } }
        internal static int StartProgramTimeLife { get { throw new NotSupportedException("The value of ISO_MFunctionsName.StartProgramTimeLife is not determined."); } }
        internal static int SetTheMaxValueCountPerChannel { get { throw new NotSupportedException("The value of ISO_MFunctionsName.SetTheMaxValueCountPerChannel is not determined."); } }
        internal static int CancelTheCountingOfLifeForTheToolSelected { get { throw new NotSupportedException("The value of ISO_MFunctionsName.CancelTheCountingOfLifeForTheToolSelected is not determined."); } }
        internal static int CancelTheCountingOfLifeForAllTheTools { get { throw new NotSupportedException("The value of ISO_MFunctionsName.CancelTheCountingOfLifeForAllTheTools is not determined."); } }
        internal static int CompatibilityMAdjusterDataFunction { get { throw new NotSupportedException("The value of ISO_MFunctionsName.CompatibilityMAdjusterDataFunction is not determined."); } }
    }

    /// <summary>The codes of the end-of-bar test (SwissDT26SII_ISO_A.EndOfBarTest); their texts are hidden (<see cref="SyntaxAnalyserCodesESofarTexts.Description"/> throws).</summary>
    internal enum SyntaxAnalyserCodesESofar
    {
        UParameter,
        Start,
        Unload,
        ClampLength,
        BackLash,
        ReleaseFactor,
        LanguageType,
        HighPressureClampingForce,
        LowPressureClampingForce,
    }

    internal static class SyntaxAnalyserCodesESofarTexts
    {
        internal static string Description(this SyntaxAnalyserCodesESofar _Code) { throw new NotSupportedException("The value of SyntaxAnalyserCodesESofar." + _Code + ".Description is not determined."); }
    }

    internal static class T541_Font035
    {
        internal static string H011_Value { get { throw new NotSupportedException("The value of T541_Font035.H011_Value is not determined."); } }
        internal static string V011_Value { get { throw new NotSupportedException("The value of T541_Font035.V011_Value is not determined."); } }
        internal static string V002_Value { get { throw new NotSupportedException("The value of T541_Font035.V002_Value is not determined."); } }
        internal static string L002_TValue { get { throw new NotSupportedException("The value of T541_Font035.L002_TValue is not determined."); } }
        internal static string L113_ALLValue { get { throw new NotSupportedException("The value of T541_Font035.L113_ALLValue is not determined."); } }
        internal static string L100_PROGRAMValue { get { throw new NotSupportedException("The value of T541_Font035.L100_PROGRAMValue is not determined."); } }
    }

    internal static class VariableCutting
    {
        internal static string DiameterPath { get { throw new NotSupportedException("The value of VariableCutting.DiameterPath is not determined."); } }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    internal static class DefaultParameterValue
    {
        internal static string Zero { get { throw new NotSupportedException("The value of DefaultParameterValue.Zero is not determined."); } }
    }

    internal static class ECodes
    {
        internal static int SPLFunction { get { throw new NotSupportedException("The value of ECodes.SPLFunction is not determined."); } }
        internal static int DisabledFunction { get { throw new NotSupportedException("The value of ECodes.DisabledFunction is not determined."); } }
    }

    internal static class EEnumeratedLanguageElements
    {
        internal static int TMC_Macro_CuttingSpindle1LengthCompensation { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle1LengthCompensation is not determined."); } }
        internal static int TMC_Macro_CuttingSpindle2LengthCompensation { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle2LengthCompensation is not determined."); } }
        internal static int TMC_Macro_CuttingSpindle3LengthCompensation { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle3LengthCompensation is not determined."); } }
        internal static int TMC_Macro_CuttingSpindle4XOffsetCompensation { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle4XOffsetCompensation is not determined."); } }
        internal static int TMC_Macro_CuttingSpindle3XOffsetCompensation { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle3XOffsetCompensation is not determined."); } }
        internal static int TMC_Macro_PrepareCuttingChannel1 { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_PrepareCuttingChannel1 is not determined."); } }
        internal static int TMC_Macro_PrepareCuttingChannel2 { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_PrepareCuttingChannel2 is not determined."); } }
        internal static int TMC_Macro_Cal_BarFeedCuttingChannel2NoOpRightCut { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_Cal_BarFeedCuttingChannel2NoOpRightCut is not determined."); } }
        internal static int TMC_Macro_CalcShiftToFixedPositionChannel1 { get { throw new NotSupportedException("The value of EEnumeratedLanguageElements.TMC_Macro_CalcShiftToFixedPositionChannel1 is not determined."); } }
    }

    internal static class FANUC_Api
    {
        internal static string _69 { get { throw new NotSupportedException("The value of FANUC_Api._69 is not determined."); } }
    }

    // The address letter of each threading cycle word (cI is "I" ...), as the G933 decoder of SwissDT26NCE_5TWISO
    // (.15) switches on them.
    internal static class FoundParameterDefinition
    {
        internal const string cI = "I";
        internal const string cJ = "J";
        internal const string cU = "U";
        internal const string cL = "L";
        internal const string cE = "E";
        internal const string cH = "H";
        internal const string cV = "V";
        internal const string cR = "R";
        internal const string cS = "S";
        internal const string cD = "D";
        internal const string cB = "B";
        internal const string cM = "M";
        internal const string cN = "N";
        internal const string cF = "F";
        internal const string cO = "O";
        internal const string cG = "G";
        internal const string cA = "A";
    }

    // The option of the ManageWithoutMaterial call (SwissDT26NCE_5TWISO.PartPickOffAndPolygoning.cs): the PARAM word read as an integer
    // and stored as the function's Option; the named options are not part of the source (reads throw).
    public sealed class GesMesTeOption
    {
        private GesMesTeOption(int _Value) { this.Value = _Value; }

        public int Value { get; }

        internal static GesMesTeOption ManageMeasurementTrial { get { throw new NotSupportedException("The value of GesMesTeOption.ManageMeasurementTrial is not determined."); } }

        public static explicit operator GesMesTeOption(FunctionParameter<int> _Parameter) { return new GesMesTeOption(_Parameter.Value); }

        public static implicit operator DecodedParameter<double>(GesMesTeOption _Option) { return new DecodedParameter<double>(new FunctionParameter<double>(null, _Option.Value)); }
    }

    internal static class Local
    {
        internal static class Instance
        {
            /// <summary>The localized text of the given number, read as the packed strings (the same numbers StringResources.ReadString reads).</summary>
            internal static string GetTextValue(int _Id) { return global::Singletons.StringResources.ReadString(_Id); }
        }
    }

    // The option of the PartPickOff call (SwissDT26NCE_5TWISO.PartPickOffAndPolygoning.cs): the PARAM word read as an integer; the named
    // options are not part of the source (reads throw).
    public sealed class PartPickOffOption
    {
        private PartPickOffOption(int _Value) { this.Value = _Value; }

        public int Value { get; }

        internal static PartPickOffOption Instruction_PlateSuppress { get { throw new NotSupportedException("The value of PartPickOffOption.Instruction_PlateSuppress is not determined."); } }

        public static explicit operator PartPickOffOption(FunctionParameter<int> _Parameter) { return new PartPickOffOption(_Parameter.Value); }
    }

    internal static class SpecificSyntaxAnalyzerConstants
    {
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1 { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1 is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_DEVICE_CONTROL_PP { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_DEVICE_CONTROL_PP is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_INVERTED { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_INVERTED is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_IMPULSE { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_IMPULSE is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_INVERTED_IMPULSE { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_INVERTED_IMPULSE is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2 { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2 is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_INVERTED { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_INVERTED is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_IMPULSE { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_IMPULSE is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_INVERTED_IMPULSE { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_INVERTED_IMPULSE is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_3 { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_3 is not determined."); } }
        internal static string FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_3_INVERTED { get { throw new NotSupportedException("The value of SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_3_INVERTED is not determined."); } }
    }

    internal static class SwissDT26NCEParameters
    {
        internal static string PART { get { throw new NotSupportedException("The value of SwissDT26NCEParameters.PART is not determined."); } }
        internal static string NSUR { get { throw new NotSupportedException("The value of SwissDT26NCEParameters.NSUR is not determined."); } }
        internal static string PTRA { get { throw new NotSupportedException("The value of SwissDT26NCEParameters.PTRA is not determined."); } }
        internal static string ARA1 { get { throw new NotSupportedException("The value of SwissDT26NCEParameters.ARA1 is not determined."); } }
        internal static string LARA1 { get { throw new NotSupportedException("The value of SwissDT26NCEParameters.LARA1 is not determined."); } }
        internal static string TINC { get { throw new NotSupportedException("The value of SwissDT26NCEParameters.TINC is not determined."); } }
        internal static string PARAM { get { throw new NotSupportedException("The value of SwissDT26NCEParameters.PARAM is not determined."); } }
        internal static string SEPOS { get { throw new NotSupportedException("The value of SwissDT26NCEParameters.SEPOS is not determined."); } }
    }

    internal static class SwissDT26NCE_5TWISO_ModelProgram
    {
        internal static class TMC_EndOfBarTest
        {
            internal static string BarMaterialType { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.BarMaterialType is not determined."); } }
            internal static string ConsideredValue { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.ConsideredValue is not determined."); } }
            internal static string DiameterConsideredHeadAndStep { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.DiameterConsideredHeadAndStep is not determined."); } }
            internal static string DistanceBackPlaneBarMaterial { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.DistanceBackPlaneBarMaterial is not determined."); } }
            internal static string HeightSecondMeasurement { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.HeightSecondMeasurement is not determined."); } }
            internal static string HeightToStartMeasurement { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.HeightToStartMeasurement is not determined."); } }
            internal static string HeightWorkpiece { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.HeightWorkpiece is not determined."); } }
            internal static string MeasuringOffsetForQuietAndBarCollet { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.MeasuringOffsetForQuietAndBarCollet is not determined."); } }
            internal static string SafetyDistanceBetweenBarParts { get { throw new NotSupportedException("The value of SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.SafetyDistanceBetweenBarParts is not determined."); } }
        }
    }

    internal static class SwissDT26_NCElementIds
    {
        internal static string A_ANGLE_OF_CUTTING { get { throw new NotSupportedException("The value of SwissDT26_NCElementIds.A_ANGLE_OF_CUTTING is not determined."); } }
    }

    internal static class SyntaxAnalyzerRessources
    {
        internal static class InterpretableFunctionRessourceNames
        {
            internal static string G { get { throw new NotSupportedException("The value of SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.G is not determined."); } }
            internal static string N { get { throw new NotSupportedException("The value of SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.N is not determined."); } }
            internal static string U { get { throw new NotSupportedException("The value of SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.U is not determined."); } }
            internal static string V { get { throw new NotSupportedException("The value of SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.V is not determined."); } }
            internal static string X { get { throw new NotSupportedException("The value of SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.X is not determined."); } }
            internal static string Y { get { throw new NotSupportedException("The value of SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.Y is not determined."); } }
            internal static string Z { get { throw new NotSupportedException("The value of SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.Z is not determined."); } }
        }
    }

    internal static class TAddress
    {
        internal static string EA { get { throw new NotSupportedException("The value of TAddress.EA is not determined."); } }
        internal static string EB { get { throw new NotSupportedException("The value of TAddress.EB is not determined."); } }
        internal static string C1 { get { throw new NotSupportedException("The value of TAddress.C1 is not determined."); } }
        internal static string Q { get { throw new NotSupportedException("The value of TAddress.Q is not determined."); } }
        internal static string H { get { throw new NotSupportedException("The value of TAddress.H is not determined."); } }
        internal static string J1 { get { throw new NotSupportedException("The value of TAddress.J1 is not determined."); } }
        internal static string R { get { throw new NotSupportedException("The value of TAddress.R is not determined."); } }
        internal static string D { get { throw new NotSupportedException("The value of TAddress.D is not determined."); } }
        internal static string U { get { throw new NotSupportedException("The value of TAddress.U is not determined."); } }
        internal static string K { get { throw new NotSupportedException("The value of TAddress.K is not determined."); } }
        internal static string V { get { throw new NotSupportedException("The value of TAddress.V is not determined."); } }
    }

    internal static class TMCInitFunctions
    {
        internal static string CvsX { get { throw new NotSupportedException("The value of TMCInitFunctions.CvsX is not determined."); } }
        internal static string CvsY { get { throw new NotSupportedException("The value of TMCInitFunctions.CvsY is not determined."); } }
        internal static string CvsZi { get { throw new NotSupportedException("The value of TMCInitFunctions.CvsZi is not determined."); } }
        internal static string B { get { throw new NotSupportedException("The value of TMCInitFunctions.B is not determined."); } }
        internal static string Ts { get { throw new NotSupportedException("The value of TMCInitFunctions.Ts is not determined."); } }
        internal static string W { get { throw new NotSupportedException("The value of TMCInitFunctions.W is not determined."); } }
        internal static string Ls { get { throw new NotSupportedException("The value of TMCInitFunctions.Ls is not determined."); } }
        internal static string Is { get { throw new NotSupportedException("The value of TMCInitFunctions.Is is not determined."); } }
        internal static string It { get { throw new NotSupportedException("The value of TMCInitFunctions.It is not determined."); } }
        internal static string Lp { get { throw new NotSupportedException("The value of TMCInitFunctions.Lp is not determined."); } }
    }

    internal static class cnstrAnalyserCode
    {
        internal static string PA { get { throw new NotSupportedException("The value of cnstrAnalyserCode.PA is not determined."); } }
        internal static string PB { get { throw new NotSupportedException("The value of cnstrAnalyserCode.PB is not determined."); } }
        internal static string PC { get { throw new NotSupportedException("The value of cnstrAnalyserCode.PC is not determined."); } }
        internal static string P1 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P1 is not determined."); } }
        internal static string P2 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P2 is not determined."); } }
        internal static string P3 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P3 is not determined."); } }
        internal static string P4 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P4 is not determined."); } }
        internal static string P5 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P5 is not determined."); } }
        internal static string P6 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P6 is not determined."); } }
        internal static string P7 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P7 is not determined."); } }
        internal static string P8 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P8 is not determined."); } }
        internal static string P11 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P11 is not determined."); } }
        internal static string P12 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P12 is not determined."); } }
        internal static string P13 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P13 is not determined."); } }
        internal static string P15 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P15 is not determined."); } }
        internal static string P16 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P16 is not determined."); } }
        internal static string P18 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P18 is not determined."); } }
        internal static string P19 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P19 is not determined."); } }
        internal static string P22 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P22 is not determined."); } }
        internal static string P24 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P24 is not determined."); } }
        internal static string P25 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P25 is not determined."); } }
        internal static string P26 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P26 is not determined."); } }
        internal static string P27 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P27 is not determined."); } }
        internal static string P28 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P28 is not determined."); } }
        internal static string P36 { get { throw new NotSupportedException("The value of cnstrAnalyserCode.P36 is not determined."); } }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    // named functions of SwissDT13_5ISO.cs, which does not import Singletons
    // a function class SwissDT13_5ISO.cs registers (new G940_PP_DT_CleaningMasterSpindleManagement()) that exists nowhere: its work is not determined
    internal partial class G940_PP_DT_CleaningMasterSpindleManagement : global::Obnotec.TISIS.ISOAnalyzer.Functions.UndeterminedFunction
    {
        // SwissDT13_5ISO.cs:132 | DTFunctions.Add(G940_PP_DT_CleaningMasterSpindleManagement.GetFunctionName(), new G940_PP_
        internal static string GetFunctionName() { throw new NotSupportedException("G940_PP_DT_CleaningMasterSpindleManagement.GetFunctionName: target not determined"); }
    }

    // a function class SwissDT13_5ISO.cs registers (new M4071_TranscodificationSetting()) that exists nowhere: its work is not determined
    internal partial class M4071_TranscodificationSetting : global::Obnotec.TISIS.ISOAnalyzer.Functions.UndeterminedFunction
    {
        // SwissDT13_5ISO.cs:204 | MMainFunctions.Add(M4071_TranscodificationSetting.GetFunctionName(), new M4071_Transcodifi
        internal static string GetFunctionName() { throw new NotSupportedException("M4071_TranscodificationSetting.GetFunctionName: target not determined"); }
    }

    // a function class SwissDT13_5ISO.cs registers (new M4079_GripperRotationSpeedWaveChange()) that exists nowhere: its work is not determined
    internal partial class M4079_GripperRotationSpeedWaveChange : global::Obnotec.TISIS.ISOAnalyzer.Functions.UndeterminedFunction
    {
        // SwissDT13_5ISO.cs:188 | MMainFunctions.Add(M4079_GripperRotationSpeedWaveChange.GetFunctionName(), new M4079_Gripp
        internal static string GetFunctionName() { throw new NotSupportedException("M4079_GripperRotationSpeedWaveChange.GetFunctionName: target not determined"); }
    }

    internal static partial class M4080_GripperSkippingSpeedWaveChange
    {
        // SwissDT13_5ISO.cs:189 | MMainFunctions.Add(M4080_GripperSkippingSpeedWaveChange.GetFunctionName(), new M4079_Gripp
        internal static string GetFunctionName() { throw new NotSupportedException("M4080_GripperSkippingSpeedWaveChange.GetFunctionName: target not determined"); }
    }

    internal static partial class M4088_GripperWavingFunction
    {
        // SwissDT13_5ISO.cs:190 | MMainFunctions.Add(M4088_GripperWavingFunction.GetFunctionName(), new M4079_GripperRotatio
        internal static string GetFunctionName() { throw new NotSupportedException("M4088_GripperWavingFunction.GetFunctionName: target not determined"); }
    }

    internal static partial class M4175_GripperPositionningDiameterWaveChange
    {
        // SwissDT13_5ISO.cs:191 | MMainFunctions.Add(M4175_GripperPositionningDiameterWaveChange.GetFunctionName(), new M407
        internal static string GetFunctionName() { throw new NotSupportedException("M4175_GripperPositionningDiameterWaveChange.GetFunctionName: target not determined"); }
    }

    internal static partial class M4238_BackSpindleSafetyPositionningWaveChange
    {
        // SwissDT13_5ISO.cs:192 | MMainFunctions.Add(M4238_BackSpindleSafetyPositionningWaveChange.GetFunctionName(), new M4
        internal static string GetFunctionName() { throw new NotSupportedException("M4238_BackSpindleSafetyPositionningWaveChange.GetFunctionName: target not determined"); }
    }

    // a function class SwissDT13_5ISO.cs registers (new M8356_MC_SpindleSpeedBehaviour()) that exists nowhere: its work is not determined
    internal partial class M8356_MC_SpindleSpeedBehaviour : global::Obnotec.TISIS.ISOAnalyzer.Functions.UndeterminedFunction
    {
        // SwissDT13_5ISO.cs:205 | MMainFunctions.Add(M8356_MC_SpindleSpeedBehaviour.GetFunctionName(), new M8356_MC_SpindleS
        internal static string GetFunctionName() { throw new NotSupportedException("M8356_MC_SpindleSpeedBehaviour.GetFunctionName: target not determined"); }
    }

    // a function class SwissDT13_5ISO.cs registers (new M9119_TranscodificationSettingDT13_5()) that exists nowhere: its work is not determined
    internal partial class M9119_TranscodificationSettingDT13_5 : global::Obnotec.TISIS.ISOAnalyzer.Functions.UndeterminedFunction
    {
        // SwissDT13_5ISO.cs:206 | MMainFunctions.Add(M9119_TranscodificationSettingDT13_5.GetFunctionName(), new M9119_Trans
        internal static string GetFunctionName() { throw new NotSupportedException("M9119_TranscodificationSettingDT13_5.GetFunctionName: target not determined"); }
    }

    internal static class EC_MIACode
    {
        internal static int TMCCBCLMaxTool1ClChannel2 { get { throw new NotSupportedException("The value of EC_MIACode.TMCCBCLMaxTool1ClChannel2 is not determined."); } }
    }

    internal static class EISOFanucTypeAParameters
    {
        internal static string Pecking_FirstPeckDepthParameter_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_FirstPeckDepthParameter_Key is not determined."); } }
        internal static string Pecking_SecondPeckDepthParameter_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_SecondPeckDepthParameter_Key is not determined."); } }
        internal static string Pecking_DepartureSpindleSpeedParameter_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_DepartureSpindleSpeedParameter_Key is not determined."); } }
        internal static string Pecking_FourthPeckSpindleSpeed_key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_FourthPeckSpindleSpeed_key is not determined."); } }
        internal static string Pecking_DepartureAceleration_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_DepartureAceleration_Key is not determined."); } }
        internal static string Pecking_ReductionPeckNumberParameter_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_ReductionPeckNumberParameter_Key is not determined."); } }
        internal static string Pecking_MinimalPeckingDepthParameter_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_MinimalPeckingDepthParameter_Key is not determined."); } }
        internal static string Pecking_FourthPeckFeedrateParameter_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_FourthPeckFeedrateParameter_Key is not determined."); } }
        internal static string Pecking_FifthPeckSpindleSpeed_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_FifthPeckSpindleSpeed_Key is not determined."); } }
        internal static string Pecking_FifthPeckingFeedrate_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_FifthPeckingFeedrate_Key is not determined."); } }
        internal static string Pecking_LastPeckFeedrateParameter_Key { get { throw new NotSupportedException("The value of EISOFanucTypeAParameters.Pecking_LastPeckFeedrateParameter_Key is not determined."); } }
    }

    internal static class EO
    {
        internal static class ObjectHelper
        {
            // Whether a value is there: a parameter counts when it carries a value, any other object when it is not null.
            internal static bool ObjectIsPresent(object _Value) { FunctionParameter lParameter = _Value as FunctionParameter; return lParameter != null ? lParameter.HasValue : _Value != null; }
        }
    }

    internal static class E_GTool
    {
        internal static int Master { get { throw new NotSupportedException("The value of E_GTool.Master is not determined."); } }
    }

    internal static class ISOFanucTypeAParameters
    {
        internal static string Pecking_ThirdPeckDepthParameter_Key { get { throw new NotSupportedException("The value of ISOFanucTypeAParameters.Pecking_ThirdPeckDepthParameter_Key is not determined."); } }
        internal static string Pecking_FourthPeckDepthParameter_Key { get { throw new NotSupportedException("The value of ISOFanucTypeAParameters.Pecking_FourthPeckDepthParameter_Key is not determined."); } }
        internal static string Pecking_FifthPeckDepthParameter_Key { get { throw new NotSupportedException("The value of ISOFanucTypeAParameters.Pecking_FifthPeckDepthParameter_Key is not determined."); } }
        internal static string SpindleSpeedParameter_Key { get { throw new NotSupportedException("The value of ISOFanucTypeAParameters.SpindleSpeedParameter_Key is not determined."); } }
    }

    internal static class InterpretedVariable
    {
        internal static class SourceEnum
        {
            internal static string Initialisation { get { throw new NotSupportedException("The value of InterpretedVariable.SourceEnum.Initialisation is not determined."); } }
        }
    }

    internal static class M_Auxiliares
    {
        internal static int SubSpindleTrack0_14210 { get { throw new NotSupportedException("The value of M_Auxiliares.SubSpindleTrack0_14210 is not determined."); } }
        internal static int SubSpindleTrackRev0_14217 { get { throw new NotSupportedException("The value of M_Auxiliares.SubSpindleTrackRev0_14217 is not determined."); } }
        internal static int SubSpindleTrack1_14224 { get { throw new NotSupportedException("The value of M_Auxiliares.SubSpindleTrack1_14224 is not determined."); } }
        internal static int SubSpindleTrackRev1_14281 { get { throw new NotSupportedException("The value of M_Auxiliares.SubSpindleTrackRev1_14281 is not determined."); } }
        internal static int SubSpindleCplCounterSpindle_11071 { get { throw new NotSupportedException("The value of M_Auxiliares.SubSpindleCplCounterSpindle_11071 is not determined."); } }
        internal static int SpindleZRetractCont_8356 { get { throw new NotSupportedException("The value of M_Auxiliares.SpindleZRetractCont_8356 is not determined."); } }
        internal static int TMCCUnclamp_12253 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCUnclamp_12253 is not determined."); } }
        internal static int TMCCPositionTurnAndLock_12612 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCPositionTurnAndLock_12612 is not determined."); } }
        internal static int TMCCXMinus_8349 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCXMinus_8349 is not determined."); } }
        internal static int TMCCXPlus_12619 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCXPlus_12619 is not determined."); } }
        internal static int TMCCYMinus_12626 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCYMinus_12626 is not determined."); } }
        internal static int TMCCYPlus_12633 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCYPlus_12633 is not determined."); } }
        internal static int TMCCZMinus_12640 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCZMinus_12640 is not determined."); } }
        internal static int TMCCZPlus_12647 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCZPlus_12647 is not determined."); } }
        internal static int TMCCAMinus_12654 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCAMinus_12654 is not determined."); } }
        internal static int TMCCAPlus_12661 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCAPlus_12661 is not determined."); } }
        internal static int TMCCBMinus_12668 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBMinus_12668 is not determined."); } }
        internal static int TMCCBCLMaxTool1Cl_8796 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBCLMaxTool1Cl_8796 is not determined."); } }
        internal static int TMCCBCLMaxTool1Op_8803 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBCLMaxTool1Op_8803 is not determined."); } }
        internal static int TMCCBCLMaxTool2Cl_8817 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBCLMaxTool2Cl_8817 is not determined."); } }
        internal static int TMCCBCLMaxTool2Op_8824 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBCLMaxTool2Op_8824 is not determined."); } }
        internal static int TMCCBCLMaxTool3Cl_8838 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBCLMaxTool3Cl_8838 is not determined."); } }
        internal static int TMCCBCLMaxTool3Op_8847 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBCLMaxTool3Op_8847 is not determined."); } }
        internal static int TMCCBCLMin_11085 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBCLMin_11085 is not determined."); } }
        internal static int TMCCBCLMinOp_11076 { get { throw new NotSupportedException("The value of M_Auxiliares.TMCCBCLMinOp_11076 is not determined."); } }
    }

    internal static class RR01234
    {
        internal static string Ds_sz_zw { get { throw new NotSupportedException("The value of RR01234.Ds_sz_zw is not determined."); } }
        internal static string De_xk { get { throw new NotSupportedException("The value of RR01234.De_xk is not determined."); } }
        internal static string De_zk { get { throw new NotSupportedException("The value of RR01234.De_zk is not determined."); } }
        internal static string De_messr { get { throw new NotSupportedException("The value of RR01234.De_messr is not determined."); } }
        internal static string De_fn { get { throw new NotSupportedException("The value of RR01234.De_fn is not determined."); } }
        internal static string De_xkorr { get { throw new NotSupportedException("The value of RR01234.De_xkorr is not determined."); } }
        internal static string De_zkorr { get { throw new NotSupportedException("The value of RR01234.De_zkorr is not determined."); } }
        internal static string De_xm_korr { get { throw new NotSupportedException("The value of RR01234.De_xm_korr is not determined."); } }
        internal static string De_zm_korr { get { throw new NotSupportedException("The value of RR01234.De_zm_korr is not determined."); } }
        internal static string De_korr { get { throw new NotSupportedException("The value of RR01234.De_korr is not determined."); } }
    }

    internal static class Token
    {
        internal static string S { get { throw new NotSupportedException("The value of Token.S is not determined."); } }
    }

    internal static class TurboFunctionParameters
    {
        internal static int PartCounter { get { throw new NotSupportedException("The value of TurboFunctionParameters.PartCounter is not determined."); } }
        internal static int MachiningTimeCounter { get { throw new NotSupportedException("The value of TurboFunctionParameters.MachiningTimeCounter is not determined."); } }
        internal static int TotalReelMeters { get { throw new NotSupportedException("The value of TurboFunctionParameters.TotalReelMeters is not determined."); } }
        internal static int RemainingReelMeters { get { throw new NotSupportedException("The value of TurboFunctionParameters.RemainingReelMeters is not determined."); } }
        internal static int Coordinate_x { get { throw new NotSupportedException("The value of TurboFunctionParameters.Coordinate_x is not determined."); } }
        internal static int Coordinate_y { get { throw new NotSupportedException("The value of TurboFunctionParameters.Coordinate_y is not determined."); } }
        internal static int Coordinate_z { get { throw new NotSupportedException("The value of TurboFunctionParameters.Coordinate_z is not determined."); } }
        internal static int Coordinate_a { get { throw new NotSupportedException("The value of TurboFunctionParameters.Coordinate_a is not determined."); } }
        internal static int Coordinate_c { get { throw new NotSupportedException("The value of TurboFunctionParameters.Coordinate_c is not determined."); } }
        internal static int Coordinate_b { get { throw new NotSupportedException("The value of TurboFunctionParameters.Coordinate_b is not determined."); } }
        internal static int Coordinate_u { get { throw new NotSupportedException("The value of TurboFunctionParameters.Coordinate_u is not determined."); } }
        internal static int Coordinate_v { get { throw new NotSupportedException("The value of TurboFunctionParameters.Coordinate_v is not determined."); } }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    internal static class FunctionDecode
    {
        internal static IDictionary<string, string> SpecificFunctions { get { throw new NotSupportedException("The value of FunctionDecode.SpecificFunctions is not determined."); } }
        internal static string[] OperandFunctions { get { throw new NotSupportedException("The value of FunctionDecode.OperandFunctions is not determined."); } }
    }

    internal static class FunctionStandardMeaning
    {
        internal static string W1 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W1 is not determined."); } }
        internal static string W2 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W2 is not determined."); } }
        internal static string W3 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W3 is not determined."); } }
        internal static string W4 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W4 is not determined."); } }
        internal static string W5 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W5 is not determined."); } }
        internal static string W6 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W6 is not determined."); } }
        internal static string W7 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W7 is not determined."); } }
        internal static string W8 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W8 is not determined."); } }
        internal static string W9 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W9 is not determined."); } }
        internal static string W10 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W10 is not determined."); } }
        internal static string W11 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W11 is not determined."); } }
        internal static string W12 { get { throw new NotSupportedException("The value of FunctionStandardMeaning.W12 is not determined."); } }
    }

    internal static class FunctionStringConstants
    {
        internal static string FunctionBarFeedWaitingPosition { get { throw new NotSupportedException("The value of FunctionStringConstants.FunctionBarFeedWaitingPosition is not determined."); } }
        internal static string FunctionBarFeedPusherBackPosition { get { throw new NotSupportedException("The value of FunctionStringConstants.FunctionBarFeedPusherBackPosition is not determined."); } }
        internal static string FunctionSpindlePositionForLiveToolTool1 { get { throw new NotSupportedException("The value of FunctionStringConstants.FunctionSpindlePositionForLiveToolTool1 is not determined."); } }
        internal static string FunctionMachiningPositionForTool1OnCx3 { get { throw new NotSupportedException("The value of FunctionStringConstants.FunctionMachiningPositionForTool1OnCx3 is not determined."); } }
        internal static string FunctionMachiningPositionForTool2OnCx3 { get { throw new NotSupportedException("The value of FunctionStringConstants.FunctionMachiningPositionForTool2OnCx3 is not determined."); } }
        internal static string FunctionClampingChechSupport { get { throw new NotSupportedException("The value of FunctionStringConstants.FunctionClampingChechSupport is not determined."); } }
        internal static string FunctionWorkinChucking { get { throw new NotSupportedException("The value of FunctionStringConstants.FunctionWorkinChucking is not determined."); } }
    }

    internal static class FunctionsSpecific
    {
        internal static string I { get { throw new NotSupportedException("The value of FunctionsSpecific.I is not determined."); } }
        internal static string J { get { throw new NotSupportedException("The value of FunctionsSpecific.J is not determined."); } }
        internal static string Q { get { throw new NotSupportedException("The value of FunctionsSpecific.Q is not determined."); } }
        internal static string A { get { throw new NotSupportedException("The value of FunctionsSpecific.A is not determined."); } }
        internal static string Z { get { throw new NotSupportedException("The value of FunctionsSpecific.Z is not determined."); } }
    }

    internal static class ISOFanucCodePack
    {
        internal static string _C { get { throw new NotSupportedException("The value of ISOFanucCodePack._C is not determined."); } }
        internal static IDictionary<string, object> iDefaultValues { get { throw new NotSupportedException("The value of ISOFanucCodePack.iDefaultValues is not determined."); } }
        internal static string _D { get { throw new NotSupportedException("The value of ISOFanucCodePack._D is not determined."); } }
        internal static string _E { get { throw new NotSupportedException("The value of ISOFanucCodePack._E is not determined."); } }
        internal static string _K { get { throw new NotSupportedException("The value of ISOFanucCodePack._K is not determined."); } }
    }

    internal static class ISOKeyWords
    {
        internal static string isWCSDistance_ZcomponentOffsetX { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSDistance_ZcomponentOffsetX is not determined."); } }
        internal static string isWCSDistance_ZcomponentOffsetXaxis { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSDistance_ZcomponentOffsetXaxis is not determined."); } }
        internal static string isWCSDistance_ZcomponentOffsetYaxis { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSDistance_ZcomponentOffsetYaxis is not determined."); } }
        internal static string isWCSDistance_ZcomponentOffsetZaxis { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSDistance_ZcomponentOffsetZaxis is not determined."); } }
        internal static string isWCSDistance_ZcomponentOffsetAaxis { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSDistance_ZcomponentOffsetAaxis is not determined."); } }
        internal static string isWCSDistance_ZcomponentOffsetBaxis { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSDistance_ZcomponentOffsetBaxis is not determined."); } }
        internal static string isWCSDistance_ZcomponentOffsetCaxis { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSDistance_ZcomponentOffsetCaxis is not determined."); } }
        internal static string isWCSSxDistanceZCompOffsetOffZero { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSSxDistanceZCompOffsetOffZero is not determined."); } }
        internal static string isWCSDxDistanceZCompOffsetOffZero { get { throw new NotSupportedException("The value of ISOKeyWords.isWCSDxDistanceZCompOffsetOffZero is not determined."); } }
        internal static string isInitializeFunctionsAreDefault { get { throw new NotSupportedException("The value of ISOKeyWords.isInitializeFunctionsAreDefault is not determined."); } }
        internal static DecodedParameter<double> isInitializeFunctionsAreDefaultDefaultValue { get { throw new NotSupportedException("The value of ISOKeyWords.isInitializeFunctionsAreDefaultDefaultValue is not determined."); } }
    }

    internal static class ISOKeyWords0
    {
        internal static DecodedParameter<double> WCSDistance_ZcomponentOffset_X_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSDistance_ZcomponentOffset_X_Default is not determined."); } }
        internal static DecodedParameter<double> WCSDistance_ZcomponentOffset_XAxis_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSDistance_ZcomponentOffset_XAxis_Default is not determined."); } }
        internal static DecodedParameter<double> WCSDistance_ZcomponentOffset_YAxis_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSDistance_ZcomponentOffset_YAxis_Default is not determined."); } }
        internal static DecodedParameter<double> WCSDistance_ZcomponentOffset_ZAxis_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSDistance_ZcomponentOffset_ZAxis_Default is not determined."); } }
        internal static DecodedParameter<double> WCSDistance_ZcomponentOffset_AAxis_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSDistance_ZcomponentOffset_AAxis_Default is not determined."); } }
        internal static DecodedParameter<double> WCSDistance_ZcomponentOffset_BAxis_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSDistance_ZcomponentOffset_BAxis_Default is not determined."); } }
        internal static DecodedParameter<double> WCSDistance_ZcomponentOffset_CAxis_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSDistance_ZcomponentOffset_CAxis_Default is not determined."); } }
        internal static DecodedParameter<int> WCSSxDistanceZCompOffsetOffZero_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSSxDistanceZCompOffsetOffZero_Default is not determined."); } }
        internal static DecodedParameter<int> WCSDxDistanceZCompOffsetOffZero_Default { get { throw new NotSupportedException("The value of ISOKeyWords0.WCSDxDistanceZCompOffsetOffZero_Default is not determined."); } }
    }

    internal static class Mnemonics
    {
        internal static string TagCOOLANTOFF_PCW08 { get { throw new NotSupportedException("The value of Mnemonics.TagCOOLANTOFF_PCW08 is not determined."); } }
        internal static string TagCOOLANTON_PCW09 { get { throw new NotSupportedException("The value of Mnemonics.TagCOOLANTON_PCW09 is not determined."); } }
        internal static string TagCOOLANTBLOWON_PCW10 { get { throw new NotSupportedException("The value of Mnemonics.TagCOOLANTBLOWON_PCW10 is not determined."); } }
        internal static string TagCOOLANTMIST_PCW11 { get { throw new NotSupportedException("The value of Mnemonics.TagCOOLANTMIST_PCW11 is not determined."); } }
        internal static string TagCOOLANTOUTERON_PCW12 { get { throw new NotSupportedException("The value of Mnemonics.TagCOOLANTOUTERON_PCW12 is not determined."); } }
        internal static string TagCOOLANTINNERON_PCW13 { get { throw new NotSupportedException("The value of Mnemonics.TagCOOLANTINNERON_PCW13 is not determined."); } }
        internal static string TagMINIMIZELUBRICATIONON_PCW17 { get { throw new NotSupportedException("The value of Mnemonics.TagMINIMIZELUBRICATIONON_PCW17 is not determined."); } }
    }

    internal static class OperandsFunction
    {
        internal static int O9000 { get { throw new NotSupportedException("The value of OperandsFunction.O9000 is not determined."); } }
        internal static int O9089 { get { throw new NotSupportedException("The value of OperandsFunction.O9089 is not determined."); } }
        internal static int O9074 { get { throw new NotSupportedException("The value of OperandsFunction.O9074 is not determined."); } }
    }

    internal static class ReferenceTable
    {
        internal static string[,] ExpressionsCodedDescriptions { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionsCodedDescriptions is not determined."); } }
        internal static class LanguageCoding
        {
            internal static int ISO { get { throw new NotSupportedException("The value of ReferenceTable.LanguageCoding.ISO is not determined."); } }
        }
        internal static class ExpressionCoded
        {
            internal static int A { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionCoded.A is not determined."); } }
            internal static int A1 { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionCoded.A1 is not determined."); } }
            internal static int B { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionCoded.B is not determined."); } }
            internal static int E { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionCoded.E is not determined."); } }
            internal static int G330 { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionCoded.G330 is not determined."); } }
            internal static int G635 { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionCoded.G635 is not determined."); } }
            internal static int I { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionCoded.I is not determined."); } }
            internal static int K { get { throw new NotSupportedException("The value of ReferenceTable.ExpressionCoded.K is not determined."); } }
        }
        internal static object[,] InitializerDefaultValues { get { throw new NotSupportedException("The value of ReferenceTable.InitializerDefaultValues is not determined."); } }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    internal static class LiteralConstants
    {
        internal static string LIT_G990_VAL4D { get { throw new NotSupportedException("The value of LiteralConstants.LIT_G990_VAL4D is not determined."); } }
        internal static string LIT_G990_VAL4G { get { throw new NotSupportedException("The value of LiteralConstants.LIT_G990_VAL4G is not determined."); } }
        internal static string LIT_VAL4L { get { throw new NotSupportedException("The value of LiteralConstants.LIT_VAL4L is not determined."); } }
        internal static string LIT_VAL4M { get { throw new NotSupportedException("The value of LiteralConstants.LIT_VAL4M is not determined."); } }
        internal static string LIT_VAL4N { get { throw new NotSupportedException("The value of LiteralConstants.LIT_VAL4N is not determined."); } }
    }

    internal static class TranslationDynamicLiterals
    {
        internal static string TOKEN_UT_EndFunction_multilineFunction { get { throw new NotSupportedException("The value of TranslationDynamicLiterals.TOKEN_UT_EndFunction_multilineFunction is not determined."); } }
        internal static string TOKEN_UT_ExecutingFunction_multilineFunction { get { throw new NotSupportedException("The value of TranslationDynamicLiterals.TOKEN_UT_ExecutingFunction_multilineFunction is not determined."); } }
        internal static string TOKEN_UT_1Enablingbarfeed_multilineFunction { get { throw new NotSupportedException("The value of TranslationDynamicLiterals.TOKEN_UT_1Enablingbarfeed_multilineFunction is not determined."); } }
        internal static string TOKEN_UT_CalculateShifting_multilineFunction { get { throw new NotSupportedException("The value of TranslationDynamicLiterals.TOKEN_UT_CalculateShifting_multilineFunction is not determined."); } }
    }

}

