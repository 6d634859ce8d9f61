// Stand-ins for the assistants' packed texts read by name (Resources.X).
// The packed data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal static partial class Resources
    {
        internal static string AssistantParameterName_Close { get { throw new NotSupportedException("Packed text Resources.AssistantParameterName_Close is not available."); } }
        internal static string AssistantParameterName_Closed { get { throw new NotSupportedException("Packed text Resources.AssistantParameterName_Closed is not available."); } }
        internal static string AssistantParameterName_Open { get { throw new NotSupportedException("Packed text Resources.AssistantParameterName_Open is not available."); } }
        internal static string AssistantParameterName_OpenDoor { get { throw new NotSupportedException("Packed text Resources.AssistantParameterName_OpenDoor is not available."); } }
        internal static string AssistantParameterName_Opened { get { throw new NotSupportedException("Packed text Resources.AssistantParameterName_Opened is not available."); } }
        internal static string AssistantParameterName_Start { get { throw new NotSupportedException("Packed text Resources.AssistantParameterName_Start is not available."); } }
        internal static string AssistantParameterName_StartPos { get { throw new NotSupportedException("Packed text Resources.AssistantParameterName_StartPos is not available."); } }
        internal static string AssistantParameterValue_Closed { get { throw new NotSupportedException("Packed text Resources.AssistantParameterValue_Closed is not available."); } }
        internal static string AssistantParameterValue_Opened { get { throw new NotSupportedException("Packed text Resources.AssistantParameterValue_Opened is not available."); } }
        internal static string BackwardBoxUnclampSlackon { get { throw new NotSupportedException("Packed text Resources.BackwardBoxUnclampSlackon is not available."); } }
        internal static string Basi1DLx { get { throw new NotSupportedException("Packed text Resources.Basi1DLx is not available."); } }
        internal static string Basi1DTx { get { throw new NotSupportedException("Packed text Resources.Basi1DTx is not available."); } }
        internal static string BasiStopx { get { throw new NotSupportedException("Packed text Resources.BasiStopx is not available."); } }
        internal static string ClampingUnlockDiagCodePlaceholder { get { throw new NotSupportedException("Packed text Resources.ClampingUnlockDiagCodePlaceholder is not available."); } }
        internal static string CounterDrawerx { get { throw new NotSupportedException("Packed text Resources.CounterDrawerx is not available."); } }
        internal static string EBImportantx { get { throw new NotSupportedException("Packed text Resources.EBImportantx is not available."); } }
        internal static string EBInstationaryx { get { throw new NotSupportedException("Packed text Resources.EBInstationaryx is not available."); } }
        internal static string G907_AmpPosition { get { throw new NotSupportedException("Packed text Resources.G907_AmpPosition is not available."); } }
        internal static string G907_AssistantManagementAxis_AutomaticCalibration { get { throw new NotSupportedException("Packed text Resources.G907_AssistantManagementAxis_AutomaticCalibration is not available."); } }
        internal static string G907_AssistantManagementAxis_DisplacementManagement { get { throw new NotSupportedException("Packed text Resources.G907_AssistantManagementAxis_DisplacementManagement is not available."); } }
        internal static string G907_AssistantManagementAxis_ManualCalibration { get { throw new NotSupportedException("Packed text Resources.G907_AssistantManagementAxis_ManualCalibration is not available."); } }
        internal static string G907_AssistantManagementAxis_MotorSpeedManagement { get { throw new NotSupportedException("Packed text Resources.G907_AssistantManagementAxis_MotorSpeedManagement is not available."); } }
        internal static string G907_AssistantManagementAxis_MotorTorqueManagement { get { throw new NotSupportedException("Packed text Resources.G907_AssistantManagementAxis_MotorTorqueManagement is not available."); } }
        internal static string G907_AssistantManagementAxis_PositionManagement { get { throw new NotSupportedException("Packed text Resources.G907_AssistantManagementAxis_PositionManagement is not available."); } }
        internal static string G907_AssistantManagementAxis_ReferencePosition { get { throw new NotSupportedException("Packed text Resources.G907_AssistantManagementAxis_ReferencePosition is not available."); } }
        internal static string G907_Auxiliary { get { throw new NotSupportedException("Packed text Resources.G907_Auxiliary is not available."); } }
        internal static string G907_Deactivate { get { throw new NotSupportedException("Packed text Resources.G907_Deactivate is not available."); } }
        internal static string G907_Desactivation { get { throw new NotSupportedException("Packed text Resources.G907_Desactivation is not available."); } }
        internal static string G907_None { get { throw new NotSupportedException("Packed text Resources.G907_None is not available."); } }
        internal static string G907_SAxisLock { get { throw new NotSupportedException("Packed text Resources.G907_SAxisLock is not available."); } }
        internal static string G907_Spindle { get { throw new NotSupportedException("Packed text Resources.G907_Spindle is not available."); } }
        internal static string G907_USRotationAxis { get { throw new NotSupportedException("Packed text Resources.G907_USRotationAxis is not available."); } }
        internal static string HomePosition { get { throw new NotSupportedException("Packed text Resources.HomePosition is not available."); } }
        internal static string Minibushesx { get { throw new NotSupportedException("Packed text Resources.Minibushesx is not available."); } }
        internal static string ModeL50 { get { throw new NotSupportedException("Packed text Resources.ModeL50 is not available."); } }
        internal static string ModeL52 { get { throw new NotSupportedException("Packed text Resources.ModeL52 is not available."); } }
        internal static string ModeL55 { get { throw new NotSupportedException("Packed text Resources.ModeL55 is not available."); } }
        internal static string StopBeforeFunctionValue { get { throw new NotSupportedException("Packed text Resources.StopBeforeFunctionValue is not available."); } }
        internal static string StopOnExpressionValue { get { throw new NotSupportedException("Packed text Resources.StopOnExpressionValue is not available."); } }
        internal static string StopOnParameterM66 { get { throw new NotSupportedException("Packed text Resources.StopOnParameterM66 is not available."); } }
        internal static string Ti2Mi1x { get { throw new NotSupportedException("Packed text Resources.Ti2Mi1x is not available."); } }
        internal static string neg0 { get { throw new NotSupportedException("Packed text Resources.neg0 is not available."); } }
        internal static string neg1 { get { throw new NotSupportedException("Packed text Resources.neg1 is not available."); } }
        internal static string pos1 { get { throw new NotSupportedException("Packed text Resources.pos1 is not available."); } }
        internal static string pos1024 { get { throw new NotSupportedException("Packed text Resources.pos1024 is not available."); } }
        internal static string pos11 { get { throw new NotSupportedException("Packed text Resources.pos11 is not available."); } }
        internal static string pos2 { get { throw new NotSupportedException("Packed text Resources.pos2 is not available."); } }
        internal static string pos30 { get { throw new NotSupportedException("Packed text Resources.pos30 is not available."); } }
    }
}
