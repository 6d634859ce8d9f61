// Stand-in for the table of the G949 parameter identifiers the user socket assistant looks its parameters
// up with ((int)EnumParameter001.X). The values are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal static class EnumParameter001
    {
        internal static int G949_Delete_read_value_yes_no_ID { get { throw new NotSupportedException("Parameter identifier G949_Delete_read_value_yes_no_ID is not available."); } }
        internal static int G949_Entry_input_number_ID { get { throw new NotSupportedException("Parameter identifier G949_Entry_input_number_ID is not available."); } }
        internal static int G949_For_output_to_1_ID { get { throw new NotSupportedException("Parameter identifier G949_For_output_to_1_ID is not available."); } }
        internal static int G949_For_output_to__ID { get { throw new NotSupportedException("Parameter identifier G949_For_output_to__ID is not available."); } }
        internal static int G949_For_output_upon_reset_ID { get { throw new NotSupportedException("Parameter identifier G949_For_output_upon_reset_ID is not available."); } }
        internal static int G949_If_the_fault_was_detected_ID { get { throw new NotSupportedException("Parameter identifier G949_If_the_fault_was_detected_ID is not available."); } }
        internal static int G949_Input_control_option_ID { get { throw new NotSupportedException("Parameter identifier G949_Input_control_option_ID is not available."); } }
        internal static int G949_Output_number_ID { get { throw new NotSupportedException("Parameter identifier G949_Output_number_ID is not available."); } }
        internal static int G949_Output_with_opening_doors_yes_no_ID { get { throw new NotSupportedException("Parameter identifier G949_Output_with_opening_doors_yes_no_ID is not available."); } }
        internal static int G949_Perform_constant_control_read_value_ID { get { throw new NotSupportedException("Parameter identifier G949_Perform_constant_control_read_value_ID is not available."); } }
        internal static int G949_Sens_inversion_yes_no_ID { get { throw new NotSupportedException("Parameter identifier G949_Sens_inversion_yes_no_ID is not available."); } }
        internal static int G949_Socket_number_ID { get { throw new NotSupportedException("Parameter identifier G949_Socket_number_ID is not available."); } }
        internal static int G949_System_peripherals_ID { get { throw new NotSupportedException("Parameter identifier G949_System_peripherals_ID is not available."); } }
    }
}
