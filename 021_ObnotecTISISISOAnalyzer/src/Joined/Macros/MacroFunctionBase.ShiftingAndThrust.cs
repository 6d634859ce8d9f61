using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    // Names src/Macros/MacroFunctionBase.ShiftingAndThrustBarloader.cs (G54/G55 shifting, bar loader thrust, G801
    // spindle rotation) calls that the base does not declare: a machine model (m_Machine), an
    // evaluator of the macro's parameters (m_Evaluator), their keys and values. The project has
    // none of them, so each member throws NotSupportedException saying its target is not
    // determined.
    public abstract partial class MacroFunctionBase
    {
        private MacroMachineModel m_Machine
        {
            get { return new MacroMachineModel(); }
        }

        private MacroParameterEvaluator m_Evaluator
        {
            get { return new MacroParameterEvaluator(); }
        }

        private IDictionary<VariableKeys, double> m_ResultValue
        {
            get { throw new NotSupportedException("The target of m_ResultValue is not determined."); }
        }

        /// <summary>Keys of the values the evaluator and the machine model are read with.</summary>
        private enum VariableKeys
        {
            c_BarLoaderAxisAddress,
            c_BarLoaderPushbarAddress,
            c_BarLoaderREQ2TAddress,
            c_CaseMainProgram,
            c_CaseMainSSP,
            c_FirstMarkedSpindle,
            c_InNeutral,
            c_NeutralRPM,
            c_Q_0,
            c_SecondMarkedSpindle,
            c_Speed,
            c_ThrustCase,
            c_XClampingAbs,
            c_XFinalAbs,
            c_XInitAbs,
            c_XThicknessAbs,
            c_YClampingAbs,
            c_YFinalAbs,
            c_YInitAbs,
            c_YThicknessAbs
        }

        /// <summary>Miscellaneous MQR values of the machine model.</summary>
        private enum MiscellaneousMQR
        {
            ThrustCasePush,
            ThrustCasePull
        }

        /// <summary>Fixed values the G54/G55 shifting and the bar loader thrust compare against.</summary>
        private static class VariableValues
        {
            internal static double c_AbsoluteCoordinateMode
            {
                get { throw new NotSupportedException("The value of VariableValues.c_AbsoluteCoordinateMode is not determined."); }
            }

            internal static double c_DefaultMachinePosition
            {
                get { throw new NotSupportedException("The value of VariableValues.c_DefaultMachinePosition is not determined."); }
            }

            internal static double c_DefaultSpeedPercentageBarLoader
            {
                get { throw new NotSupportedException("The value of VariableValues.c_DefaultSpeedPercentageBarLoader is not determined."); }
            }

            internal static double c_DefaultSpindleNumber
            {
                get { throw new NotSupportedException("The value of VariableValues.c_DefaultSpindleNumber is not determined."); }
            }

            internal static double c_ErrorInMoveBarloader
            {
                get { throw new NotSupportedException("The value of VariableValues.c_ErrorInMoveBarloader is not determined."); }
            }

            internal static double c_InternallyGenerate
            {
                get { throw new NotSupportedException("The value of VariableValues.c_InternallyGenerate is not determined."); }
            }

            internal static double c_MaximumThrust
            {
                get { throw new NotSupportedException("The value of VariableValues.c_MaximumThrust is not determined."); }
            }

            internal static double c_ThrustingRequest
            {
                get { throw new NotSupportedException("The value of VariableValues.c_ThrustingRequest is not determined."); }
            }

            internal static double c_TurningToolNumber
            {
                get { throw new NotSupportedException("The value of VariableValues.c_TurningToolNumber is not determined."); }
            }
        }

        /// <summary>The macro's parameters as the evaluator holds them.</summary>
        private sealed class MacroParameterEvaluator
        {
            internal MacroParameterValues ParametersValues
            {
                get { return new MacroParameterValues(); }
            }
        }

        private sealed class MacroParameterValues
        {
            internal double this[VariableKeys _Key]
            {
                get { throw new NotSupportedException("The target of m_Evaluator.ParametersValues is not determined."); }
            }
        }

        private sealed class MacroToolDataView
        {
            internal double c_ToolHeight(double _ToolNumber)
            {
                throw new NotSupportedException("The target of m_Machine.c_ToolData.c_ToolHeight is not determined.");
            }
        }

        /// <summary>Machine model the shifting and bar loader parts of the macro drive.</summary>
        private sealed class MacroMachineModel
        {
            internal double c_AngleDegrees(double _Value)
            {
                throw new NotSupportedException("The target of m_Machine.c_AngleDegrees is not determined.");
            }

            internal double c_InterpolationX(double _X, double _Y, bool _CaseMainProgram, bool _CaseMainSSP)
            {
                throw new NotSupportedException("The target of m_Machine.c_InterpolationX is not determined.");
            }

            internal double c_InterpolationY(double _X, double _Y, bool _CaseMainProgram, bool _CaseMainSSP)
            {
                throw new NotSupportedException("The target of m_Machine.c_InterpolationY is not determined.");
            }

            internal double c_InterpolationC(double _X, double _Y, bool _CaseMainProgram, bool _CaseMainSSP)
            {
                throw new NotSupportedException("The target of m_Machine.c_InterpolationC is not determined.");
            }

            internal double c_OrthonormalAngleDegreesFromXToB(double _Value)
            {
                throw new NotSupportedException("The target of m_Machine.c_OrthonormalAngleDegreesFromXToB is not determined.");
            }

            internal double c_CurrentToolNumber()
            {
                throw new NotSupportedException("The target of m_Machine.c_CurrentToolNumber is not determined.");
            }

            internal double c_NeutralizeThermalExpansionTurning(double _ToolHeight)
            {
                throw new NotSupportedException("The target of m_Machine.c_NeutralizeThermalExpansionTurning is not determined.");
            }

            internal double c_NeutralizeThermalExpansionXAxis()
            {
                throw new NotSupportedException("The target of m_Machine.c_NeutralizeThermalExpansionXAxis is not determined.");
            }

            internal double c_NeutralizeThermalExpansionWokspaceCoordinateSystem()
            {
                throw new NotSupportedException("The target of m_Machine.c_NeutralizeThermalExpansionWokspaceCoordinateSystem is not determined.");
            }

            internal double c_RelativeC1C2AngleG55()
            {
                throw new NotSupportedException("The target of m_Machine.c_RelativeC1C2AngleG55 is not determined.");
            }

            internal MacroToolDataView c_ToolData
            {
                get { throw new NotSupportedException("The target of m_Machine.c_ToolData is not determined."); }
            }

            internal IDictionary<MiscellaneousMQR, int> c_MQRValues
            {
                get { throw new NotSupportedException("The target of m_Machine.c_MQRValues is not determined."); }
            }

            internal double c_CountThrust
            {
                get { throw new NotSupportedException("The target of m_Machine.c_CountThrust is not determined."); }
            }

            internal double c_ZeroOrLastPositionBarloader
            {
                get { throw new NotSupportedException("The target of m_Machine.c_ZeroOrLastPositionBarloader is not determined."); }
            }

            internal double c_ZeroPositionBarloader
            {
                get { throw new NotSupportedException("The target of m_Machine.c_ZeroPositionBarloader is not determined."); }
            }

            internal double c_LastPositionBarloader
            {
                get { throw new NotSupportedException("The target of m_Machine.c_LastPositionBarloader is not determined."); }
            }

            internal double c_AngleValueOfgcodeThrustPosition(int _Feed)
            {
                throw new NotSupportedException("The target of m_Machine.c_AngleValueOfgcodeThrustPosition is not determined.");
            }

            internal double c_IncrementalValueOfgcodeThrustPosition(int _Feed)
            {
                throw new NotSupportedException("The target of m_Machine.c_IncrementalValueOfgcodeThrustPosition is not determined.");
            }

            internal double c_FirstValueItemPositionTwoValueArgument(double _Value)
            {
                throw new NotSupportedException("The target of m_Machine.c_FirstValueItemPositionTwoValueArgument is not determined.");
            }

            internal double c_SecondValueItemPositionTwoValueArgument(double _Value)
            {
                throw new NotSupportedException("The target of m_Machine.c_SecondValueItemPositionTwoValueArgument is not determined.");
            }

            internal void c_ManagementConfigurationThrust<TCommand>(MacroFunctionBase _Function, VariableKeys _Address, double _Value)
            {
                throw new NotSupportedException("The target of m_Machine.c_ManagementConfigurationThrust is not determined.");
            }

            internal void c_ManagementPositionThrust<TCommand>(MacroFunctionBase _Function, VariableKeys _Address, double _First, double _Second)
            {
                throw new NotSupportedException("The target of m_Machine.c_ManagementPositionThrust is not determined.");
            }

            internal void c_ManagementTypeOfCommand<TCommand>(MacroFunctionBase _Function, VariableKeys _Address, double _Value)
            {
                throw new NotSupportedException("The target of m_Machine.c_ManagementTypeOfCommand is not determined.");
            }

            internal void c_ManagementManualCommandInProcess(MacroFunctionBase _Function, double? _Dwell)
            {
                throw new NotSupportedException("The target of m_Machine.c_ManagementManualCommandInProcess is not determined.");
            }

            internal void c_RequestCancelRise(double _Error)
            {
                throw new NotSupportedException("The target of m_Machine.c_RequestCancelRise is not determined.");
            }

            internal bool c_BeginMachining()
            {
                throw new NotSupportedException("The target of m_Machine.c_BeginMachining is not determined.");
            }

            internal void c_ManagementTurningOptionneels(MacroFunctionBase _Function, object _First, object _Second)
            {
                throw new NotSupportedException("The target of m_Machine.c_ManagementTurningOptionneels is not determined.");
            }

            internal void c_ManagementRotationSpindle(MacroFunctionBase _Function, int _Spindle, int _Speed, double _NeutralRPM)
            {
                throw new NotSupportedException("The target of m_Machine.c_ManagementRotationSpindle is not determined.");
            }
        }

        // Kinds of device command the bar loader thrust management issues.
        private sealed class DeviceCollectTool { }

        private sealed class PTPDeviceRapidTraverse { }

        private sealed class SynchronizedProposalMoveBase { }

        private sealed class ResponseMoveCheck { }

        private sealed class ResponsePositionCheck { }
    }
}
