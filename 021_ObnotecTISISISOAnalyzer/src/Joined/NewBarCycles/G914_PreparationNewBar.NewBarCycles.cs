// Members G914_PreparationNewBar calls that exist nowhere. The instance initializer is the one of its sibling G913
// (WarehouseBins.Initialize), the operation number the interpretation's machining operation number, the close of the
// chuck the macros' collet close; the operation parameters, the numbered variables and the tool state are kept as
// their names say.
// Members no caller or sibling explains: PreparationNewBarClass (its constructor: the 18 values it derives from the
// 5 first-station parameters), ISOAnalyzerLib.GetErrorCorrectionValue, SelectRapidMovement, CreateLathe2AxisSetLine,
// SelectOpenChuck, CloneOpenChuckMove, ClosePointPC1 (and MacroFunctionBase.SelectStationaryOrMobileToolMovement,
// MacroFunctionBase.NewBarCycles.cs). Hidden constants: PCO.ISO_SMSD, PCO.ISO_SFSD.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G914_PreparationNewBar
    {
        /// <summary>Numeric parameters of the operations, by operation, order and PRM_* name.</summary>
        internal static IAComponentsInterface P_IAComponents_Interface { get; } = new IAComponentsInterface();

        /// <summary>Number of the machining operation (<see cref="Interpreter.Data.InterpretationDataGeneral.MachiningOperationNumber"/>).</summary>
        public int OperationNumber
        {
            get { return InterpretationDataGeneral.MachiningOperationNumber; }
        }

        /// <summary>Order of the cycle within its operation.</summary>
        public int OperationOrder { get; set; }

        /// <summary>Numbered variables and operation parameters of the cycle.</summary>
        private AuxiliaryAccess Auxiliary
        {
            get { return new AuxiliaryAccess(this); }
        }

        private readonly ToolExpressionControl m_ExpressionControl = new ToolExpressionControl();

        /// <summary>Tool state the cycle's moves run with: tool, zero correction and Z zero tool.</summary>
        private ToolExpressionControl ExpressionControl
        {
            get { return this.m_ExpressionControl; }
        }

        /// <summary>Closes the chuck: the collet close (<see cref="MacroFunctionBase.CloseCollet"/>); the only call passes no values.</summary>
        private void CloseChuck(object _First, object _Second, object _Third)
        {
            CloseCollet();
        }

        private void SelectRapidMovement(double? _First, double? _Second, double? _Third, double? _Fourth, double _Type, int _Mode, bool? _Flag, bool _DwellIfEqual, int? _MovementType)
        {
            throw new NotSupportedException("SelectRapidMovement: target not determined");
        }

        private void CreateLathe2AxisSetLine(int _OperationNumber, double _SecondAxisLocation, double _Diameter, bool _Pause)
        {
            throw new NotSupportedException("CreateLathe2AxisSetLine: target not determined");
        }

        private void SelectOpenChuck(int _OperationNumber, int _OperationOrder, double _SecondAxisLocation, double _Diameter, bool _IsThereFaceClamp, bool _IsPC1OnZAxis)
        {
            throw new NotSupportedException("SelectOpenChuck: target not determined");
        }

        private void CloneOpenChuckMove(int _OperationNumber, int _OperationOrder, double _PauseAfterOpening)
        {
            throw new NotSupportedException("CloneOpenChuckMove: target not determined");
        }

        private void ClosePointPC1(int _OperationNumber, int _OperationOrder)
        {
            throw new NotSupportedException("ClosePointPC1: target not determined");
        }

        /// <summary>Numbered variables of the interpretation and the parameters of the analyzed operation.</summary>
        private sealed class AuxiliaryAccess
        {
            private readonly G914_PreparationNewBar m_Function;

            internal AuxiliaryAccess(G914_PreparationNewBar _Function)
            {
                this.m_Function = _Function;
            }

            /// <summary>Sets the variable (<see cref="Interpreter.Data.InterpretationDataGeneral.SetGlobalVariableValue"/>).</summary>
            internal void SetVariableState0No(int _VariableNumber, double _Value)
            {
                this.m_Function.InterpretationDataGeneral.SetGlobalVariableValue(_VariableNumber, _Value);
            }

            /// <summary>Value of the variable (<see cref="Interpreter.Data.InterpretationDataGeneral.GetVariableValue"/>).</summary>
            internal double GetVariableState0No(int _VariableNumber)
            {
                return this.m_Function.InterpretationDataGeneral.GetVariableValue(_VariableNumber);
            }

            /// <summary>Parameter of the analyzed operation (<see cref="IAComponentsInterface.GetNumericDataValue"/>).</summary>
            internal double GetAnalyzerOperation(int _OperationNumber, int _OperationOrder, string _Name)
            {
                return P_IAComponents_Interface.GetNumericDataValue(_OperationNumber, _OperationOrder, _Name);
            }
        }

        /// <summary>Tool state set before each move: tool number, zero correction and Z zero tool (a nonzero value counts as set).</summary>
        private sealed class ToolExpressionControl
        {
            internal double Var0Tool { get; private set; }

            internal bool ZeroCorrection { get; private set; }

            internal bool ZZeroTool { get; private set; }

            internal void SetNewValueToVar0Tool(double _Tool)
            {
                this.Var0Tool = _Tool;
            }

            internal void SetNewValueToZeroCorrection(double _Value)
            {
                this.ZeroCorrection = _Value != 0.0;
            }

            internal void SetNewValueToZeroCorrection(bool _Value)
            {
                this.ZeroCorrection = _Value;
            }

            internal void SetNewValueToZZeroTool(double _Value)
            {
                this.ZZeroTool = _Value != 0.0;
            }

            internal void SetNewValueToZZeroTool(bool _Value)
            {
                this.ZZeroTool = _Value;
            }
        }
    }

    /// <summary>Numeric parameters of the operations, by operation number, order in the operation and PRM_* name.</summary>
    internal sealed class IAComponentsInterface
    {
        private readonly Dictionary<Tuple<int, int, string>, double> m_Values = new Dictionary<Tuple<int, int, string>, double>();

        internal double GetNumericDataValue(int _OperationNumber, int _OperationOrder, string _Name)
        {
            return this.m_Values[Tuple.Create(_OperationNumber, _OperationOrder, _Name)];
        }

        internal void SetNumericDataValue(int _OperationNumber, int _OperationOrder, string _Name, double _Value)
        {
            this.m_Values[Tuple.Create(_OperationNumber, _OperationOrder, _Name)] = _Value;
        }
    }

    /// <summary>Instance initialization of the cycles.</summary>
    internal static class CommonMethodsLib
    {
        /// <summary>Binds the new instance to its code element (G913: <see cref="global::Singletons.WarehouseBins.Initialize"/>).</summary>
        internal static void InitializeMacroFunctionInstance(MacroFunctionBase _Instance, CodeElement _FunctionCodeElement)
        {
            global::Singletons.WarehouseBins.Initialize(_Instance, _FunctionCodeElement);
        }
    }

    internal static class ISOAnalyzerLib
    {
        internal static double GetErrorCorrectionValue(double _DefaultValue, double _Tool, bool _Correction, bool _ZTool)
        {
            throw new NotSupportedException("GetErrorCorrectionValue: target not determined");
        }

        /// <summary>Writes the text to the trace.</summary>
        internal static void AssertTerminal(string _Text)
        {
            Trace.WriteLine(_Text);
        }
    }

    /// <summary>Support displacement types; their values are not part of the source.</summary>
    internal static class PCO
    {
        internal static double ISO_SMSD
        {
            get { throw new NotSupportedException("PCO.ISO_SMSD is not available."); }
        }

        internal static double ISO_SFSD
        {
            get { throw new NotSupportedException("PCO.ISO_SFSD is not available."); }
        }
    }

    /// <summary>The new bar's preparation, derived from the first station's diameter, width, X location and the Z-location and create flags.</summary>
    internal sealed class PreparationNewBarClass
    {
        internal PreparationNewBarClass(double _DiameterPC1, double _WidthPC1, double _XLocationPC1, bool _ZLocationPC1, bool _CreatePC1)
        {
            throw new NotSupportedException("PreparationNewBarClass: target not determined");
        }

        internal double StationaryToolOrC { get; private set; }
        internal double StationaryToolOrCValue { get; private set; }
        internal double SupportToolOrC { get; private set; }
        internal double SupportToolOrCValue { get; private set; }
        internal double Pc1MovementType { get; private set; }
        internal double Pc1PauseAfterOpening { get; private set; }
        internal double Pc2MovementType { get; private set; }
        internal double Pc2MovementEndUnlock { get; private set; }
        internal double MovementEndXDistance { get; private set; }
        internal double XAxisAbsoluteLocation { get; private set; }
        internal double XAxisEndLocation { get; private set; }
        internal double FinalMargin { get; private set; }
        internal double SecondAxisLocation { get; private set; }
        internal double CutoffDiameter { get; private set; }
        internal double NewEndDiameter { get; private set; }
        internal double StationaryAboveMobile { get; private set; }
        internal bool IsThereFaceClamp { get; private set; }
        internal bool IsPC1OnZAxis { get; private set; }
    }
}
