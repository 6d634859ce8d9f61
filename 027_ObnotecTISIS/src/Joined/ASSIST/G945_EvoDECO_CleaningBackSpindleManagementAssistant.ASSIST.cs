// The codes and values of the G945 back spindle cleaning assistant (argument codes, cleaning types, the G43/G44
// values it programs). Their texts are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G945_EvoDECO_CleaningBackSpindleManagementAssistant
    {
        private static string ADDT { get { throw new NotSupportedException("Code ADDT is not available."); } }
        private static string BACK_CLEANING_TYPE { get { throw new NotSupportedException("Code BACK_CLEANING_TYPE is not available."); } }
        private static string FRONT_CLEANING_TYPE { get { throw new NotSupportedException("Code FRONT_CLEANING_TYPE is not available."); } }
        private static string FRONT_G43 { get { throw new NotSupportedException("Code FRONT_G43 is not available."); } }
        private static string G43 { get { throw new NotSupportedException("Code G43 is not available."); } }
        private static string G43_ACTION { get { throw new NotSupportedException("Code G43_ACTION is not available."); } }
        private static string G44 { get { throw new NotSupportedException("Code G44 is not available."); } }
        private static string G44_ACTION { get { throw new NotSupportedException("Code G44_ACTION is not available."); } }
        private static string G94_G40_ACTION { get { throw new NotSupportedException("Code G94_G40_ACTION is not available."); } }
        private static string MOVE_ARGUMENT { get { throw new NotSupportedException("Code MOVE_ARGUMENT is not available."); } }
        private static string NONE_TYPE { get { throw new NotSupportedException("Code NONE_TYPE is not available."); } }
        private static string TISIS_FUNCTIONCODE_ACTION { get { throw new NotSupportedException("Code TISIS_FUNCTIONCODE_ACTION is not available."); } }
        private static string TISIS_FUNCTIONCODE_TYPE { get { throw new NotSupportedException("Code TISIS_FUNCTIONCODE_TYPE is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G945_EvoDECO_CleaningBackSpindleManagementAssistant
    {
        /// <summary>Fills the value lists of the cleaning type and of the cleaning action.</summary>
        protected void InitializeAvailableValueForParameters()
        {
            SetCleaningType();
            SetActionForCleaning();
        }

        /// <summary>Reads the values programmed in the function's block into the parameters.</summary>
        protected void InitializeValueFromBlockForParameters()
        {
            InitializeValue(Function, AssistantProgramEditor);
        }
    }
}
