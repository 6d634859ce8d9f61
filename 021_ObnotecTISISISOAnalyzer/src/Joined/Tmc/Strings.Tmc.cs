// Stand-in for resource strings and packed values the TMC functions read under these names; the values
// are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>Resource strings of the TMC machining cycles.</summary>
    internal static partial class Strings
    {
        internal static string ISOAnalyzerG954_ApplicationErrorNotDefinedMandatoryParameters
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG954_ApplicationErrorNotDefinedMandatoryParameters is not available."); }
        }

        internal static string ISOAnalyzerG954_SecondRadialAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG954_SecondRadialAxisName is not available."); }
        }

        internal static string ISOAnalyzerG954_SecondWithdrawalAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG954_SecondWithdrawalAxisName is not available."); }
        }

        internal static string ISOAnalyzerG954_SpindleToolRemovetTool
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG954_SpindleToolRemovetTool is not available."); }
        }

        internal static string ISOAnalyzerG954_StopSpindleFirstChannel
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG954_StopSpindleFirstChannel is not available."); }
        }

        internal static string ISOAnalyzerG954_StopSpindleOtherChannel
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG954_StopSpindleOtherChannel is not available."); }
        }

        internal static string ISOAnalyzerG954_WithdrawalAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG954_WithdrawalAxisName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingDephasingName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingDephasingName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingDirectionName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingDirectionName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingEndDiameterName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingEndDiameterName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingEndThreadingName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingEndThreadingName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingMaterialSpindleSpeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingMaterialSpindleSpeedName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingStopToolSpeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingStopToolSpeedName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingThreadPitchName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingThreadPitchName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingToolSpeedDirectionName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingToolSpeedDirectionName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingToolSpeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingToolSpeedName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingWithdrawalToolName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingWithdrawalToolName is not available."); }
        }

        internal static string ISOAnalyzerOutsideWhirlingWithdrawalToolTypeName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOutsideWhirlingWithdrawalToolTypeName is not available."); }
        }

        internal static string ISOAnalyzerPauseFunctionParameter
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerPauseFunctionParameter is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionActivationParameterName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionActivationParameterName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionCustomerRatioName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionCustomerRatioName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionDephasingName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionDephasingName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionMaterialSpeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionMaterialSpeedName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionMaterialSpindleName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionMaterialSpindleName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionReferenceSpindleName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionReferenceSpindleName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionSpindleNumberName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionSpindleNumberName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionSpindleSpeedParameterName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionSpindleSpeedParameterName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionSpindleToPolygonCorrectionParameterName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionSpindleToPolygonCorrectionParameterName is not available."); }
        }

        internal static string ISOAnalyzerSpecialFunctionToolRotationName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpecialFunctionToolRotationName is not available."); }
        }

        internal static string ISOAnalyzerToolD
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerToolD is not available."); }
        }

        internal static string ISOAnalyzerToolT
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerToolT is not available."); }
        }
    }
}
