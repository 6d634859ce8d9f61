// Stand-ins for the packed variable numbers the integrated bar loader (G804) reads; the values are not part of
// the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Numbers of the variables of the TMC language.</summary>
    internal static class TMCISOLanguageBaseVariables
    {
        /// <summary>Numbers of the bar loader parameters.</summary>
        internal static class Parameters
        {
            internal static int BarLoaderEndBarPosition { get { throw new NotSupportedException("Packed value Parameters.BarLoaderEndBarPosition is not available."); } }
            internal static int BarLoaderInitialSafetyStartPosX { get { throw new NotSupportedException("Packed value Parameters.BarLoaderInitialSafetyStartPosX is not available."); } }
            internal static int BarLoaderInitialSafetyStartPosZ { get { throw new NotSupportedException("Packed value Parameters.BarLoaderInitialSafetyStartPosZ is not available."); } }
            internal static int BarLoaderInitialSafetyTomPosX { get { throw new NotSupportedException("Packed value Parameters.BarLoaderInitialSafetyTomPosX is not available."); } }
            internal static int BarLoaderInitialSafetyTomPosZ { get { throw new NotSupportedException("Packed value Parameters.BarLoaderInitialSafetyTomPosZ is not available."); } }
            internal static int BarLoaderInitialStartPushLimitPosX { get { throw new NotSupportedException("Packed value Parameters.BarLoaderInitialStartPushLimitPosX is not available."); } }
            internal static int BarLoaderInitialStartPushLimitPosZ { get { throw new NotSupportedException("Packed value Parameters.BarLoaderInitialStartPushLimitPosZ is not available."); } }
            internal static int BarLoaderPartLengthError { get { throw new NotSupportedException("Packed value Parameters.BarLoaderPartLengthError is not available."); } }
            internal static int BarLoaderPartRetractionPosX { get { throw new NotSupportedException("Packed value Parameters.BarLoaderPartRetractionPosX is not available."); } }
            internal static int BarLoaderPartRetractionPosZ { get { throw new NotSupportedException("Packed value Parameters.BarLoaderPartRetractionPosZ is not available."); } }
            internal static int BarLoaderTestCutting { get { throw new NotSupportedException("Packed value Parameters.BarLoaderTestCutting is not available."); } }
            internal static int BarLoaderTestPartLength { get { throw new NotSupportedException("Packed value Parameters.BarLoaderTestPartLength is not available."); } }
            internal static int BarLoaderToMStartPushLimitPosX { get { throw new NotSupportedException("Packed value Parameters.BarLoaderToMStartPushLimitPosX is not available."); } }
            internal static int BarLoaderToMStartPushLimitPosZ { get { throw new NotSupportedException("Packed value Parameters.BarLoaderToMStartPushLimitPosZ is not available."); } }
            internal static int BarLoaderTorque { get { throw new NotSupportedException("Packed value Parameters.BarLoaderTorque is not available."); } }
            internal static int BarLoaderUsePartRetractionPos { get { throw new NotSupportedException("Packed value Parameters.BarLoaderUsePartRetractionPos is not available."); } }
            internal static int BarLoaderWorkingFeed { get { throw new NotSupportedException("Packed value Parameters.BarLoaderWorkingFeed is not available."); } }
            internal static int StandardSweepPartPosZ { get { throw new NotSupportedException("Packed value Parameters.StandardSweepPartPosZ is not available."); } }
        }

        /// <summary>Values of the part length error status.</summary>
        internal static class StatusChangePartLengthErrorError
        {
            internal static int Default { get { throw new NotSupportedException("Packed value StatusChangePartLengthErrorError.Default is not available."); } }
        }
    }

    /// <summary>Memory areas of the FANUC control.</summary>
    internal static class VariablesInFANUC
    {
        internal static uint Parameters { get { throw new NotSupportedException("Packed value VariablesInFANUC.Parameters is not available."); } }
    }
}
