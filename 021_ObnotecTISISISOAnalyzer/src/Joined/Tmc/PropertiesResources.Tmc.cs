// Stand-in for resource strings and packed values the TMC functions read under these names; the values
// are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    /// <summary>Resource strings and packed values the TMC functions read from the analyzer's resources.</summary>
    internal static partial class Resources
    {
        internal static string Parameter_DraftPassHeight
        {
            get { throw new NotSupportedException("Resource Parameter_DraftPassHeight is not available."); }
        }

        internal static string Parameter_FinishPassHeight
        {
            get { throw new NotSupportedException("Resource Parameter_FinishPassHeight is not available."); }
        }

        internal static string Parameter_Height
        {
            get { throw new NotSupportedException("Resource Parameter_Height is not available."); }
        }

        internal static string Parameter_InputAngle
        {
            get { throw new NotSupportedException("Resource Parameter_InputAngle is not available."); }
        }

        internal static string Parameter_NumberEmptyPass
        {
            get { throw new NotSupportedException("Resource Parameter_NumberEmptyPass is not available."); }
        }

        internal static string Parameter_NumberFinishPass
        {
            get { throw new NotSupportedException("Resource Parameter_NumberFinishPass is not available."); }
        }

        internal static string Parameter_OutputAngle
        {
            get { throw new NotSupportedException("Resource Parameter_OutputAngle is not available."); }
        }

        internal static string Parameter_StartDiameter
        {
            get { throw new NotSupportedException("Resource Parameter_StartDiameter is not available."); }
        }

        internal static string Parameter_StartThreadingZ
        {
            get { throw new NotSupportedException("Resource Parameter_StartThreadingZ is not available."); }
        }

        internal static string iFEEDRATE
        {
            get { throw new NotSupportedException("Resource iFEEDRATE is not available."); }
        }

        internal static string iSPINDLE_FORWARD_ROTATION
        {
            get { throw new NotSupportedException("Resource iSPINDLE_FORWARD_ROTATION is not available."); }
        }

        internal static string iTHRU_FEEDRATE
        {
            get { throw new NotSupportedException("Resource iTHRU_FEEDRATE is not available."); }
        }

        internal static int LC_ONE
        {
            get { throw new NotSupportedException("Resource LC_ONE is not available."); }
        }

        internal static int LC_ZERO
        {
            get { throw new NotSupportedException("Resource LC_ZERO is not available."); }
        }

        internal static int _ART__ORDER_PICKUP_PAUSE_TIME
        {
            get { throw new NotSupportedException("Resource _ART__ORDER_PICKUP_PAUSE_TIME is not available."); }
        }

        internal static int _ART__ORDER_PICKUP_POS_CARAC_X
        {
            get { throw new NotSupportedException("Resource _ART__ORDER_PICKUP_POS_CARAC_X is not available."); }
        }

        internal static int _ART__ORDER_PICKUP_WORKSPINDLE_CLAMPING_MEASUREMENT_TIME
        {
            get { throw new NotSupportedException("Resource _ART__ORDER_PICKUP_WORKSPINDLE_CLAMPING_MEASUREMENT_TIME is not available."); }
        }

        internal static int _ART__ORDER_PICKUP_WORKSPINDLE_SPEED_FORWARD
        {
            get { throw new NotSupportedException("Resource _ART__ORDER_PICKUP_WORKSPINDLE_SPEED_FORWARD is not available."); }
        }

        internal static int _ART__ORDER_PICKUP_WORKSPINDLE_TOGGLE
        {
            get { throw new NotSupportedException("Resource _ART__ORDER_PICKUP_WORKSPINDLE_TOGGLE is not available."); }
        }
    }
}
