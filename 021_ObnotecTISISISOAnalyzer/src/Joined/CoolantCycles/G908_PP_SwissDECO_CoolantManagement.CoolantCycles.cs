// Names G908_PP_SwissDECO_CoolantManagement reads that exist nowhere: the keys of its valve parameters (the program
// letters its MacroParameters attributes bind), and the machine parameters the valves are written to and the value that
// switches a valve on, which are hidden constants (every read throws NotSupportedException).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G908_PP_SwissDECO_CoolantManagement
    {
        /// <summary>Keys of the valve parameters, as the class's MacroParameters attributes bind them (KeyName), by ParameterName.</summary>
        private const string PARAMETER_StandardCoolantValve_ToolSystem_1 = "B";
        private const string PARAMETER_StandardCoolantValve_ToolSystem_2 = "C";
        private const string PARAMETER_StandardCoolantValve_Extractor = "D";
        private const string PARAMETER_StandardCoolantValve_CounterSpindle = "E";
        private const string PARAMETER_StandardCoolantValve_BlockBackOperation = "F";
        private const string PARAMETER_StandardCoolantValve_SlidingMetalSheet = "H";
        private const string PARAMETER_StandardCoolantValve_SlidingZ2 = "I";
        private const string PARAMETER_StandardCoolantValve_CleaningToolSystem_1_And_2 = "J";

        private static string PARAMETER_StandardCoolantValveToolSystem1_SwissDECO_C4 { get { throw NotAvailable("PARAMETER_StandardCoolantValveToolSystem1_SwissDECO_C4"); } }
        private static string PARAMETER_StandardCoolantValveToolSystem2_SwissDECO_C8 { get { throw NotAvailable("PARAMETER_StandardCoolantValveToolSystem2_SwissDECO_C8"); } }
        private static string PARAMETER_StandardCoolantValveExtractor_SwissDECO_C5 { get { throw NotAvailable("PARAMETER_StandardCoolantValveExtractor_SwissDECO_C5"); } }
        private static string PARAMETER_StandardCoolantValveCounterSpindle_SwissDECO_C5 { get { throw NotAvailable("PARAMETER_StandardCoolantValveCounterSpindle_SwissDECO_C5"); } }
        private static string PARAMETER_StandardCoolantValveBlockBackOperation_SwissDECO_C8 { get { throw NotAvailable("PARAMETER_StandardCoolantValveBlockBackOperation_SwissDECO_C8"); } }
        private static string PARAMETER_StandardCoolantValveSlidingMetalSheet_SwissDECO_C5 { get { throw NotAvailable("PARAMETER_StandardCoolantValveSlidingMetalSheet_SwissDECO_C5"); } }
        private static string PARAMETER_StandardCoolantValveSlidingZ2_SwissDECO_C8 { get { throw NotAvailable("PARAMETER_StandardCoolantValveSlidingZ2_SwissDECO_C8"); } }
        private static string PARAMETER_StandardCoolantValveCleaningToolSystem1And2_SwissDECO_C4 { get { throw NotAvailable("PARAMETER_StandardCoolantValveCleaningToolSystem1And2_SwissDECO_C4"); } }

        /// <summary>Value of a valve parameter that switches the valve on; a hidden constant.</summary>
        private static int PARAMETER_VALUE_ON { get { throw NotAvailable("PARAMETER_VALUE_ON"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is a hidden constant.");
        }
    }
}
