// The keys (identifiers) the G935 wave turning assistant finds its parameters with.
// Their texts are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G935_WaveTurningAssistant
    {
        private static string KEY_PARAMETER_AMP { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_AMP is not available."); } }
        private static string KEY_PARAMETER_AP { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_AP is not available."); } }
        private static string KEY_PARAMETER_ARG22 { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_ARG22 is not available."); } }
        private static string KEY_PARAMETER_D { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_D is not available."); } }
        private static string KEY_PARAMETER_LAMBDA { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_LAMBDA is not available."); } }
        private static string KEY_PARAMETER_MACHINING_ON_RETURN_PASSES { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_MACHINING_ON_RETURN_PASSES is not available."); } }
        private static string KEY_PARAMETER_MODE { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_MODE is not available."); } }
        private static string KEY_PARAMETER_P1 { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_P1 is not available."); } }
        private static string KEY_PARAMETER_P2 { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_P2 is not available."); } }
        private static string KEY_PARAMETER_P3 { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_P3 is not available."); } }
        private static string KEY_PARAMETER_PASSES_MODE { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_PASSES_MODE is not available."); } }
        private static string KEY_PARAMETER_PROFILE_END { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_PROFILE_END is not available."); } }
        private static string KEY_PARAMETER_SINUSOID_PRECISION { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_SINUSOID_PRECISION is not available."); } }
        private static string KEY_PARAMETER_STARTING_DIAMETER { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_STARTING_DIAMETER is not available."); } }
        private static string KEY_PARAMETER_TURNING_TYPE { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_TURNING_TYPE is not available."); } }
        private static string KEY_PARAMETER_WITH_FINISH_PASS { get { throw new NotSupportedException("Parameter key KEY_PARAMETER_WITH_FINISH_PASS is not available."); } }
    }
}
