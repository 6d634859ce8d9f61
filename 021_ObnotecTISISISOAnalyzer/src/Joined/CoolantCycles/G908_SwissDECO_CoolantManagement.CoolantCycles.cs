// Names G908_SwissDECO_CoolantManagement reads that exist nowhere: the valve texts it reads as Resources.X (its
// resources; the texts are not part of the source, so every read throws NotSupportedException), the operands of its
// commands (the program letters of its MacroParameters attributes, and the M9/M10 functions its comments name) and
// Constants.THREE. Declared inside the class, so they are found before the namespace Obnotec.TISIS.ISOAnalyzer.Resources
// and before the macro base's private Constants.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G908_SwissDECO_CoolantManagement
    {
        /// <summary>Valve texts of the cycle; not part of the source.</summary>
        private static class Resources
        {
            internal static string ISOAnalyzerStandardCoolantValveToolSystem1Closed { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveToolSystem1Closed"); } }
            internal static string ISOAnalyzerStandardCoolantValveToolSystem1Opened { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveToolSystem1Opened"); } }
            internal static string ISOAnalyzerStandardCoolantValveToolSystem2Closed { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveToolSystem2Closed"); } }
            internal static string ISOAnalyzerStandardCoolantValveToolSystem2Opened { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveToolSystem2Opened"); } }
            internal static string ISOAnalyzerStandardCoolantValveExtractorClosed { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveExtractorClosed"); } }
            internal static string ISOAnalyzerStandardCoolantValveExtractorOpened { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveExtractorOpened"); } }
            internal static string ISOAnalyzerStandardCoolantValveCounterSpindleClosed { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveCounterSpindleClosed"); } }
            internal static string ISOAnalyzerStandardCoolantValveCounterSpindleOpened { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveCounterSpindleOpened"); } }
            internal static string ISOAnalyzerStandardCoolantValveBlockBackOperationClosed { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveBlockBackOperationClosed"); } }
            internal static string ISOAnalyzerStandardCoolantValveBlockBackOperationOpened { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveBlockBackOperationOpened"); } }
            internal static string ISOAnalyzerStandardCoolantValveSlidingMetalSheetClosed { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveSlidingMetalSheetClosed"); } }
            internal static string ISOAnalyzerStandardCoolantValveSlidingMetalSheetOpened { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveSlidingMetalSheetOpened"); } }
            internal static string ISOAnalyzerStandardCoolantValveSlidingZ2Closed { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveSlidingZ2Closed"); } }
            internal static string ISOAnalyzerStandardCoolantValveSlidingZ2Opened { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveSlidingZ2Opened"); } }
            internal static string ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Closed { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Closed"); } }
            internal static string ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Opened { get { throw NotAvailable("ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Opened"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Resource " + _Name + " is not available.");
            }
        }

        /// <summary>Operands of the cycle's commands.</summary>
        private static class CommandConstants
        {
            // Program letters of the valve parameters, as the class's MacroParameters attributes bind them (KeyName).
            internal const string OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_B = "B";
            internal const string OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_C = "C";
            internal const string OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_D = "D";
            internal const string OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_E = "E";
            internal const string OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_F = "F";
            internal const string OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_H = "H";
            internal const string OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_I = "I";
            internal const string OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_J = "J";

            // Functions the valve lines go with: M10 for a closed valve (value 0), M9 for an opened one (value 1).
            internal const string OPERAND_FUNCTION_M9 = "M9";
            internal const string OPERAND_FUNCTION_M10 = "M10";
        }

        private static class Constants
        {
            internal const int THREE = 3;
        }
    }
}
