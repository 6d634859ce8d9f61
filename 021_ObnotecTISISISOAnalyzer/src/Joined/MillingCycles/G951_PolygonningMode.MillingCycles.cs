// Helpers G951_PolygonningMode calls under names that exist nowhere. Each forwards to what its parallel cycle
// G952_HobbingMode (same parameters, same steps) calls at the same step; the parameter letters and optional flags
// (genG951ISO) are those of G951's own MacroParameters attributes. The values G952 reads as packed constants
// (activation mode, rotation senses, the negative direction) and the restart channel throw.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G951_PolygonningMode
    {
        /// <summary>Channels of the interpretation (G952: the channel data of the active channel).</summary>
        private ChannelService m_oChannelService { get { return new ChannelService(this); } }

        /// <summary>Channel and variables of the interpretation.</summary>
        private ExecutionView m_oExecution { get { return new ExecutionView(this); } }

        /// <summary>Active tool of a channel.</summary>
        private ActiveToolService m_oActiveToolService { get { return new ActiveToolService(); } }

        /// <summary>Ratio of the current tool, the default of R (G952: InstanceHolder0495.Read).</summary>
        private double ActivePersonalToolRatio { get { return ServiceLocator.InstanceHolder0495.Read(this); } }

        /// <summary>Binds the new function to its code element (G952: WarehouseBins.Initialize).</summary>
        private void FillParametersData(CodeElement _FunctionCodeElement) { ServiceLocator.WarehouseBins.Initialize(this, _FunctionCodeElement); }

        /// <summary>Tool offset of the selected tool and corrector (G952: StaticHolder094.SetOffset).</summary>
        private void ApplyToolOffset(int _ToolNumber, int _CorrectorNumber) { ServiceLocator.StaticHolder094.SetOffset(this, _ToolNumber, _CorrectorNumber); }

        private static void InterpreteIntegerParameter(MacroFunctionBase _Function, ref int _Value, string _Letter, bool _Optional, bool _Abso, double? _DefaultValue, double _MinimalValue, double _MaximalValue) { ServiceLocator.ParameterReader.Apply(_Function, ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue); }

        private static void InterpreteDoubleParameter(MacroFunctionBase _Function, ref double _Value, string _Letter, bool _Optional, bool _Abso, bool _Inch, bool _Round, double? _DefaultValue, double _MinimalValue, double _MaximalValue) { ServiceLocator.InstanceHolder1198.Invoke(_Function, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue); }

        private static bool ExistParameter(MacroFunctionBase _Function, string _Letter) { return ServiceLocator.SelfInstanceHolder093.IsParameterPresent(_Function, _Letter); }

        /// <summary>Reports the value out of the accepted ones (G952: Holder53.Report).</summary>
        private static void ErrorMessageWithParameters(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values) { ServiceLocator.Holder53.Report(_Function, _LocalizationText, _Values); }

        private static SpindleRegister GetSpindleRegister(MacroFunctionBase _Function, string _SpindleName) { return ServiceLocator.InstanceHolder662.FindSpindleRegister(_Function, _SpindleName); }

        private static double ConvertSpindleRegisterToDoubleValue(MacroFunctionBase _Function, SpindleRegister _Spindle) { return ServiceLocator.InstanceHolder111.ReadSpindleValue(_Function, _Spindle); }

        /// <summary>Checks the synchronisation ratio against the tolerated error (G952: InstanceHolder302.Check).</summary>
        private static void SetSpindleSynchronisationRatio(MacroFunctionBase _Function, double _Ratio, double _ToleratedError) { ServiceLocator.InstanceHolder302.Check(_Function, _Ratio, _ToleratedError); }

        /// <summary>Applies the machining mode read at the start on both paths (G952: SingletonHolder0985.Set with the value read at the start).</summary>
        private static void ApplyMachiningModeVariations(MacroFunctionBase _Function, int _MachiningMode) { ServiceLocator.SingletonHolder0985.Set(_Function, _MachiningMode); }

        private static void ActiveMaterialSpindleSpeed(MacroFunctionBase _Function, int _Spindle, int _Speed) { ServiceLocator.StaticHolder056.SetSpindle(_Function, _Spindle, _Speed); }

        /// <summary>Couples the tool spindle to the material spindle (G952: SingletonHolder0012.Execute).</summary>
        private static void ActiveToolSpindleSpeed(MacroFunctionBase _Function, int _ToolSpindle, int _Speed, double _AngleOffset, int _MaterialSpindle) { ServiceLocator.SingletonHolder0012.Execute(_Function, _ToolSpindle, _Speed, _AngleOffset, _MaterialSpindle); }

        /// <summary>Output of the deactivation path (G952: StaticHolder0592.Cancel).</summary>
        private static void SendOutputString(MacroFunctionBase _Function) { ServiceLocator.StaticHolder0592.Cancel(_Function); }

        private sealed class ChannelService
        {
            private readonly MacroFunctionBase m_Function;

            internal ChannelService(MacroFunctionBase _Function) { this.m_Function = _Function; }

            internal InterpretationDataChannel GetInterpretationChannel(int _Channel, int _RestartChannel) { return this.m_Function.InterpretationDataGeneral.InterpretionDataChannels[_Channel]; }
        }

        private sealed class ExecutionView
        {
            private readonly MacroFunctionBase m_Function;

            internal ExecutionView(MacroFunctionBase _Function) { this.m_Function = _Function; }

            internal int ChannelNumber { get { return this.m_Function.InterpretationDataGeneral.ActiveChannel; } }

            internal int RestartChannelNumber { get { throw new NotSupportedException("The target of RestartChannelNumber is not determined."); } }

            internal double GetVariableValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33) { return this.m_Function.InterpretationDataGeneral.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33); }
        }

        private sealed class ActiveToolService
        {
            internal ActiveToolValue GetActualActiveTool(InterpretationDataChannel _Channel) { return _Channel.ActiveToolNumber; }
        }

        private static class ActivationMode
        {
            internal static int ModeActivate { get { throw new NotSupportedException("Constant ActivationMode.ModeActivate is not available."); } }
        }

        private static class ToolRotationSense
        {
            internal static int Clockwise { get { throw new NotSupportedException("Constant ToolRotationSense.Clockwise is not available."); } }
            internal static int CounterClockwise { get { throw new NotSupportedException("Constant ToolRotationSense.CounterClockwise is not available."); } }
        }

        private static class IndexDirection
        {
            internal static int Negative { get { throw new NotSupportedException("Constant IndexDirection.Negative is not available."); } }
        }

        /// <summary>G951's parameters: the MacroParameters attribute of each ParameterName (letter = KeyName).</summary>
        private static class genG951ISO
        {
            internal static Parameter ActivationMode { get { return Of("ActivationMode"); } }
            internal static Parameter PolygonningNumberOfFacesPart { get { return Of("NumberOfFacesOnPart"); } }
            internal static Parameter PolygonningNumberOfCuttingOutil { get { return Of("NumberOfCutterOnTool"); } }
            internal static Parameter ToolRotation { get { return Of("SensRotationTool"); } }
            internal static Parameter Dephasing { get { return Of("AngleOffset"); } }
            internal static Parameter MaterialOrderRotation { get { return Of("MaterialOrderRotation"); } }
            internal static Parameter WorkPieceSpindleSpeed { get { return Of("MaterialSpindleSpeed"); } }
            internal static Parameter Tool { get { return Of("ToolNumber"); } }
            internal static Parameter ToolCorrector { get { return Of("CorrectorToolNumber"); } }
            internal static Parameter Ratio { get { return Of("PersonalToolRatio"); } }

            private static Parameter Of(string _ParameterName)
            {
                return new Parameter(typeof(G951_PolygonningMode).GetCustomAttributes(typeof(MacroParametersAttribute), true).Cast<MacroParametersAttribute>().First(_Attribute => _Attribute.ParameterName == _ParameterName));
            }

            internal sealed class Parameter
            {
                private readonly MacroParametersAttribute m_Attribute;

                internal Parameter(MacroParametersAttribute _Attribute) { this.m_Attribute = _Attribute; }

                /// <summary>Letter of the parameter in the block.</summary>
                internal string ParameterName { get { return this.m_Attribute.KeyName; } }

                internal bool IsOptional { get { return this.m_Attribute.IsOptional; } }
            }
        }
    }
}
