/*
 * Extends the base class's per-channel G-function tables with entries for this machine type, keyed
 * by the G letter constant followed by the function number. The main-function method builds three
 * local sets (probing, print and IO functions for channel 0, auxiliary variants for channel 1,
 * gantry functions for channels 2 through _NbChannel) and merges each into the dictionaries
 * returned by the base call. The aux-function method adds two manual load and unload entries to
 * channels 2 and up only. Both methods index the base result directly, so it must already hold a
 * dictionary for every channel index they touch.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    /// <summary>
    /// Swiss style ISO file
    /// </summary>
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Returns the base per-channel tables with this machine's entries merged in; indexing is
        /// by channel number, so with _NbChannel of 3 the dictionaries at 0, 1, 2 and 3 are all
        /// written to.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The base result is extended in place and returned, rather than copied into a new
            // table.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> functions = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            // Staging sets: tempList goes to channel 0, auxList to channel 1 and gantryList to
            // every channel from 2 upward.
            Dictionary<string, IInterpretableFunction> tempList = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> auxList = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> gantryList = new Dictionary<string, IInterpretableFunction>();

            //probing cycle
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "12211", new I_G12211_BackHomeHeadStock());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "11851", new I_G11851_Sel0Probe());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "11858", new I_G11858_Sel1Probe());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "11865", new I_G11865_Sel2Probe());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "12584", new I_G12584_SetupPartLigneDInfoLogging());

            //Print
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8450", new I_G8450_PRINT());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8457", new I_G8457_SetModuloPrintBuffer());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8464", new I_G8464_ResetPrintBuffer());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8471", new I_G8471_SaveOnPc());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8478", new I_G8478_GetPrintBufferSize());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8492", new I_G8492_SetPrintBufferCurrentLine());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8499", new I_G8499_GetPrintBufferCurrentLine());

            //IoLink
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "12591", new I_G12591_ReadInputOutputArray());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "12598", new I_G12598_ReadVariablesSaveToCsv());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "12605", new I_G12605_MachineReady());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "12577", new I_G12577_UpdateGantryQuantity());

            //Aux functions
            auxList.SpecificAdd(Properties.AGlobal.LetterG + "8450", new I_G8450_PrintWithoutNCKStack());
            auxList.SpecificAdd(Properties.AGlobal.LetterG + "12563", new I_G12563_SpindleSubroutine());
            auxList.SpecificAdd(Properties.AGlobal.LetterG + "11900", new I_G11900_PickByBlankNumberOnManagedSpindle());
            auxList.SpecificAdd(Properties.AGlobal.LetterG + "11893", new I_G11893_PickByNearSpindle());
            // These four IO entries repeat channel 0's keys but are separate instances, so the two
            // channels do not share function objects.
            auxList.SpecificAdd(Properties.AGlobal.LetterG + "12591", new I_G12591_ReadInputOutputArray());
            auxList.SpecificAdd(Properties.AGlobal.LetterG + "12598", new I_G12598_ReadVariablesSaveToCsv());
            auxList.SpecificAdd(Properties.AGlobal.LetterG + "12605", new I_G12605_MachineReady());
            auxList.SpecificAdd(Properties.AGlobal.LetterG + "12577", new I_G12577_UpdateGantryQuantity());
            
            //Gantry
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8558", new I_G8558_SmartSimpleGantryLoad());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "12225", new I_G12225_ChargeChannelForUnloadOrStaySimpleGantry());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8607", new I_G8607_SimpleGantryUnload());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8614", new I_G8614_SimpleGantryLeave());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8621", new I_G8621_HomeSimpleGantry());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "11872", new I_G11872_CheckSimpleGantryWpcPosition());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "12232", new I_G12232_ChargeChannelForLoadSimpleGantry());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "12246", new I_G12246_ChargeChannelForLoadSimpleGantryAllGantries());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8670", new I_G8670_SimpleGantryFine());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8684", new I_G8684_HomeSimpleGantryAllGantries());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8705", new I_G8705_CheckSimpleGantryStructure());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8579", new I_G8579_AttachToMainSpindle());
            gantryList.SpecificAdd(Properties.AGlobal.LetterG + "8761", new I_G8761_RetractFromMainSpindle());

            // A missing dictionary at index 0 in the base result would throw KeyNotFoundException
            // here.
            foreach (KeyValuePair<string, IInterpretableFunction> item in tempList)
            {
                functions[0].SpecificAdd(item.Key, item.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> item in auxList)
            {
                // Index 1 must exist as well, even when _NbChannel is below 1.
                functions[1].SpecificAdd(item.Key, item.Value);
            }

            //Functions for other channels
            for (int i = 2; i <= _NbChannel; i += 1)
            {
                // The upper bound is inclusive, so _NbChannel is treated as the highest channel
                // index; with _NbChannel of 1 or less the loop body never runs and no gantry
                // entries are added.
                foreach (KeyValuePair<string, IInterpretableFunction> item in gantryList)
                {
                    // The same gantry instances are added to every channel from 2 upward, so those
                    // channels share one object per function.
                    functions[i].SpecificAdd(item.Key, item.Value);
                }
            }

            return functions;
        }

        /// <summary>
        /// Only channels 2 through _NbChannel receive extra aux functions; channels 0 and 1 keep
        /// whatever the base class supplied.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> functions = base.GetLanguageSpecificGAuxFunctions(_NbChannel);
            
            //Aux functions
            Dictionary<string, IInterpretableFunction> tempList = new Dictionary<string, IInterpretableFunction>();
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8392", new I_G8392_SmartManualLoad());
            tempList.SpecificAdd(Properties.AGlobal.LetterG + "8397", new I_G8397_SmartManualUnload());

            //Functions for other channels
            for (int i = 2; i <= _NbChannel; i += 1)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> item in tempList)
                {
                    // Unlike the other merges, this uses the collection Add on the IDictionary
                    // rather than SpecificAdd; on a standard Dictionary that throws
                    // ArgumentException if the base already holds the same key.
                    functions[i].Add(item);
                }
            }

            // The same two load and unload instances are shared by every channel from 2 upward.
            return functions;
        }  
    }
}
