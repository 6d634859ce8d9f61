/*
 * Registers the variables, G functions, M functions and parameter decoders for this dialect on top
 * of the two-channel base language. Each override first calls the base implementation and then
 * adds its own entries to the tables that call returns. Channel tables are indexed by channel
 * number, and each entry binds a code to a function object. The decoder table links each cycle
 * type placed in the G tables to a private method that copies the parsed address values of a block
 * into that cycle's parameters and flags. In the M table, the mirror-gearing feature decides which
 * objects M217, M218 and M225 are bound to.
 */
using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_C
{
    using System.Linq;

    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

    using Cycles = Obnotec.TISIS.ISOAnalyzer.Cycles;
    using WorkingGang = Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang;


    /// <summary>
    /// Afin de valider le niveau de compatibilité des machines TNL avec la norme ISO-C, 
    /// une première étude consistera à la simplification du langage DTMiso.
    /// La simplification aura pour effet de ne pas prendre en compte tous les aspects du langage DT_ISO.
    /// </summary>

    public class SwissDT38_5ISO_C : TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>
        /// Initialisation de la classe TISIS pour le dialecte "SwissDT38_5_ISO_C"
        /// </summary>
        /// <param name="_NbChannel">Nombre maximal de channel possibles pour le langage</param>
        public SwissDT38_5ISO_C(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Initialisation de la liste des variables associées au dialecte
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // The base variables are registered first, and the dialect's own entries are added
            // after them.
            base.InitProgramVariables(_Variables, _Unit);

            // Metric units keep 19200. EnumUnit.INCH selects 4800, which is a quarter of that
            // value. Every variable registered below receives this same factor.
            int ConversionFreq = 19200;
            if (_Unit == EnumUnit.INCH) { ConversionFreq = 4800; }      // 8x10^(-4) sec  

            // Each call passes a name, the number given as the second argument and the shared
            // conversion factor.
            _Variables.AddVariable("VELO_RAPIDE", 2, ConversionFreq);
            _Variables.AddVariable("FREQ_RAPIDE", 3, ConversionFreq);
            _Variables.AddVariable("NB_IMPULS", 4, ConversionFreq);
            _Variables.AddVariable("OFFSET_ZMC", 7, ConversionFreq);
            _Variables.AddVariable("VITES_TRAV_MANU", 8, ConversionFreq);
            _Variables.AddVariable("MODIF_SENS_XMC", 26, ConversionFreq);
            _Variables.AddVariable("MODIF_SENS_ZMC", 27, ConversionFreq);
            _Variables.AddVariable("DCY_FREQ_ACC_ZMC", 30, ConversionFreq);
            _Variables.AddVariable("COEFF_ACC_ZMC", 32, ConversionFreq);
            _Variables.AddVariable("DCY_FREQ_ACC_XMC", 34, ConversionFreq);
            _Variables.AddVariable("COEFF_ACC_XMC", 36, ConversionFreq);
            _Variables.AddVariable("D_DEGAG_PAS_PAS", 37, ConversionFreq);
            _Variables.AddVariable("COEFF_DECELARTION", 39, ConversionFreq);
            _Variables.AddVariable("COEFF_DECELARTION", 46, ConversionFreq);
            _Variables.AddVariable("DEF_FREQ_ACC_COL", 47, ConversionFreq);
            _Variables.AddVariable("FREQ_ACC_COL_DEP", 49, ConversionFreq);
            _Variables.AddVariable("FREQ_ACC_COL_FIN", 51, ConversionFreq);
            _Variables.AddVariable("DEF_POSIT_BARRE_IN", 53, ConversionFreq);
            _Variables.AddVariable("DEF_POSIT_BARRE_OUT", 54, ConversionFreq);
            _Variables.AddVariable("COMPTEUR_CYCLE", 56, ConversionFreq);
            _Variables.AddVariable("ZMC_ARRET", 58, ConversionFreq);
            _Variables.AddVariable("DIAMETRE_XP", 62, ConversionFreq);
            _Variables.AddVariable("ZP_TP", 63, ConversionFreq);
            _Variables.AddVariable("XP_TP", 64, ConversionFreq);
            _Variables.AddVariable("IXP_I", 65, ConversionFreq);
            _Variables.AddVariable("IYP_I", 66, ConversionFreq);
            _Variables.AddVariable("IZP_I", 67, ConversionFreq);
            _Variables.AddVariable("JXP_J", 68, ConversionFreq);
            _Variables.AddVariable("JYP_J", 69, ConversionFreq);
            _Variables.AddVariable("JZP_J", 70, ConversionFreq);
            _Variables.AddVariable("KXP_K", 71, ConversionFreq);
            _Variables.AddVariable("KYP_K", 72, ConversionFreq);
            _Variables.AddVariable("KZP_K", 73, ConversionFreq);
            _Variables.AddVariable("H_X_OUTILS", 74, ConversionFreq);
            _Variables.AddVariable("H_Y_OUTILS", 75, ConversionFreq);
            _Variables.AddVariable("H_Z_OUTILS", 76, ConversionFreq);
            _Variables.AddVariable("ANALOGIQUE", 143, ConversionFreq);
        }

        /// <summary>
        /// Surcharge des fonctions "G"
        /// </summary>
        /// <param name="_NbChannel"></param>
        /// <returns></returns>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The indexers below read channels 0, 1 and 2 to _NbChannel directly, so the base
            // table must already contain each of those keys, or a KeyNotFoundException is thrown.
            // Dictionary.Add throws an ArgumentException if the base already binds the same code
            // on that channel.
            var functions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Each function object is created once. The back-spindle objects are then placed in
            // several channel tables, so every one of those channels holds the same instance.
            var CounterSpindleFunction = new Dictionary<string, IInterpretableFunction>();
            var CoolantFunction = new Dictionary<string, IInterpretableFunction>();
            var BackSpindleFunction = new Dictionary<string, IInterpretableFunction>();
            CounterSpindleFunction.Add("G904", new WorkingGang.DTMachine.CounterSpindleWorkingGangDTMachine());
            CoolantFunction.Add("G908", new Cycles.G908_PP_BASE_ASIA_CoolantManagement());
            BackSpindleFunction.Add("G923", new Cycles.G923_PP_BASE_BasicExtractor_Management());
            BackSpindleFunction.Add("G945", new Cycles.G945_PP_DT_CleaningBackSpindleManagement());
            BackSpindleFunction.Add("G916", new Working_Gang.WorkingGang_DT.G916());

            // The counter-spindle G904 goes only on channel 0.
            foreach (var func in CounterSpindleFunction)
            {
                functions[0].Add(func.Key, func.Value);
            }
            foreach (var func in CoolantFunction)
            {
                // The coolant G908 goes only on channel 1.
                functions[001].Add(func.Key, func.Value);
            }

            // ad-hoc
            for (int i = 2; i <= _NbChannel; i += 1)
            {
                // With _NbChannel = 3, channels 2 and 3 each receive G923, G945 and G916. With
                // _NbChannel below 2, the loop body never runs.
                foreach (var func in BackSpindleFunction)
                {
                    functions[i].Add(func.Key, func.Value);
                }
            }
            return functions;
        }

        /// <summary>
        /// Surcharge spécifique des décodeurs pour le langage SwissDT38.5
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // The table is keyed by the runtime type of the function object and maps it to the
            // method that fills its parameters. Add throws an ArgumentException if the base table
            // already holds one of these types.
            var decoders = base.GetLanguageSpecificFunctionDecoders();

            // G904's decoder is passed as a method group without "this." but still binds to this
            // instance.
            decoders.Add(typeof(WorkingGang.DTMachine.CounterSpindleWorkingGangDTMachine), DecodeG904Function);
            decoders.Add(typeof(Cycles.G908_PP_BASE_ASIA_CoolantManagement), this.DecodeG908_PP_BASE_ASIA_CoolantManagement);
            decoders.Add(typeof(Cycles.G923_PP_BASE_BasicExtractor_Management), this.DecodeG923_PP_BASE_BasicExtraction_Management);
            decoders.Add(typeof(Cycles.G945_PP_DT_CleaningBackSpindleManagement), this.DecodeG945_PP_DT_CleaningBackSpindleManagement);

            return decoders;
        }

        /// <summary>
        /// Surcharge des fonctions "M"
        /// </summary>
        /// <param name="_NbChannel"></param>
        /// <param name="_Features">Liste des fonctionnalités de la machine</param>
        /// <returns></returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // Unlike the G table, the base M table may lack a channel. The loop below handles a
            // missing channel by creating its table.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> functions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // Liste des commandes gérées
            Dictionary<string, IInterpretableFunction> MAuxFunction = new Dictionary<string, IInterpretableFunction>();

            // With the feature, M217 and M218 use the same mirror-timing class, and each
            // constructor receives its own code selector, while M225 gets an end-of-timing object.
            // Without the feature, all three codes stay recognised but are bound to separate M3
            // default instances.
            if (_Features.HasMirrorGearingManagement())
            {
                MAuxFunction.Add("M217", new Working_Gang.WorkingGang_DT.M217_M218_MirrorTiming_Management_DT(Working_Gang.WorkingGang_DT.M217_M218_MirrorTiming_Management_DT.M.M217));
                MAuxFunction.Add("M218", new Working_Gang.WorkingGang_DT.M217_M218_MirrorTiming_Management_DT(Working_Gang.WorkingGang_DT.M217_M218_MirrorTiming_Management_DT.M.M218));
                MAuxFunction.Add("M225", new Working_Gang.WorkingGang_DT.M225_MirrorTiming_End_DT());
            }
            else
            {
                MAuxFunction.Add("M217", new Default_function.MSpindle_Default_Dt.M3());
                MAuxFunction.Add("M218", new Default_function.MSpindle_Default_Dt.M3());
                MAuxFunction.Add("M225", new Default_function.MSpindle_Default_Dt.M3());
            }

            // M5, M75 and M364 are added whether or not the feature is present.
            MAuxFunction.Add("M5", new Working_Gang.WorkingGang_DT.M5_SpindleSpeedManagement_DT());
            MAuxFunction.Add("M75", new Working_Gang.WorkingGang_DT.M75_MirrorActivateState_DT());
            MAuxFunction.Add("M364", new Default_function.MSimulation_Default_Dt.M364());

            // ad-hoc
            for (int i = 1; i <= _NbChannel; i += 1)
            {
                // The loop covers channels 1 to _NbChannel and never touches channel 0. A missing
                // channel gets a new dictionary copied from MAuxFunction, so later additions to
                // one channel do not reach the others, even though the function instances are
                // shared. An existing channel gets the entries appended, and Add throws if a code
                // is already bound there.
                if (!functions.ContainsKey(i))
                {
                    functions[i] = new Dictionary<string, IInterpretableFunction>(MAuxFunction);
                }
                else
                    foreach (var func in MAuxFunction)
                    {
                        functions[i].Add(func.Key, func.Value);
                    }
            }

            return functions;
        }

        private void DecodeG908_PP_BASE_ASIA_CoolantManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ParsingCodeReader, ProgramContext _ProgramContext)
        {
            // The cast only succeeds because the decoder table pairs this method with
            // G908_PP_BASE_ASIA_CoolantManagement. Any other type throws an InvalidCastException.
            var cycle = ((Cycles.G908_PP_BASE_ASIA_CoolantManagement)_Function);

            // Each key is an address taken from the parsed block, and its value is the list of
            // code elements for that address. Only the first element of each list is read, and
            // First() throws on an empty list.
            foreach (var kvp in _ParsingCodeReader)
            {
                // Keys are trimmed so that padded addresses still match. Addresses not listed in
                // the switch are ignored.
                switch (kvp.Key.Trim())
                {
                    case "S":
                        {
                            // S is converted twice: as an int for the Parameters entry and as a
                            // double for SParameterDecodingResult, which keeps any fractional
                            // part.
                            cycle.Parameters["S"] = this.GetFunctionParameter<int>(kvp.Value.First());
                            cycle.SParameterDecodingResult = this.GetFunctionParameter<double>(kvp.Value.First());
                            break;
                        }
                    case "D": cycle.Parameters["D"] = this.GetFunctionParameter<int>(kvp.Value.First()); break;
                    case "G": cycle.Parameters["G"] = this.GetFunctionParameter<int>(kvp.Value.First()); break;
                    case "OZ": cycle.Parameters["OZ"] = this.GetFunctionParameter<int>(kvp.Value.First()); break;
                    case "VAL":
                        {
                            // VAL selects the coolant outlet. A value of 0 clears all five flags.
                            // Values 1 to 4 each set ExternalCoolant and exactly one outlet: 1
                            // sets CentreRear, 2 sets ForwardRear, 3 sets CentreFront and 4 sets
                            // ForwardFront. For example, VAL=2 leaves only ExternalCoolant and
                            // ForwardRear true. Any other value leaves every flag as it was.
                            if (this.GetFunctionParameter<int>(kvp.Value.First()) == 0)
                            {
                                cycle.ExternalCoolant = false; cycle.CentreFront = false; cycle.CentreRear = false; cycle.ForwardFront = false; cycle.ForwardRear = false;
                            }
                            else if (this.GetFunctionParameter<int>(kvp.Value.First()) == 1)
                            {
                                cycle.ExternalCoolant = true;
                                cycle.CentreFront = false; cycle.CentreRear = true; cycle.ForwardFront = false; cycle.ForwardRear = false;
                            }
                            else if (this.GetFunctionParameter<int>(kvp.Value.First()) == 2)
                            {
                                cycle.ExternalCoolant = true;
                                cycle.CentreFront = false; cycle.CentreRear = false; cycle.ForwardFront = false; cycle.ForwardRear = true;
                            }
                            else if (this.GetFunctionParameter<int>(kvp.Value.First()) == 3)
                            {
                                cycle.ExternalCoolant = true;
                                cycle.CentreFront = true; cycle.CentreRear = false; cycle.ForwardFront = false; cycle.ForwardRear = false;
                            }
                            else if (this.GetFunctionParameter<int>(kvp.Value.First()) == 4)
                            {
                                cycle.ExternalCoolant = true;
                                cycle.CentreFront = false; cycle.CentreRear = false; cycle.ForwardFront = true; cycle.ForwardRear = false;
                            }
                            break;
                        }
                    // CE and PDG5433 are stored as doubles, while the other addresses in this
                    // switch are stored as ints.
                    case "CE": cycle.Parameters["CE"] = this.GetFunctionParameter<double>(kvp.Value.First()); break;
                    case "CCA": cycle.Parameters["CCA"] = this.GetFunctionParameter<int>(kvp.Value.First()); break;
                    case "CCD": cycle.Parameters["CCD"] = this.GetFunctionParameter<int>(kvp.Value.First()); break;
                    case "PDG5433": cycle.Parameters["PDG5433"] = this.GetFunctionParameter<double>(kvp.Value.First()); break;
                }
            } // foreach(var kvp in _ParsingCodeReader)
        }

        private void DecodeG923_PP_BASE_BasicExtraction_Management(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ParsingCodeReader, ProgramContext _ProgramContext)
        {
            // G923 reads only S and G and ignores every other address. S gets the same int and
            // double handling as in the G908 decoder.
            var cycle = ((Cycles.G923_PP_BASE_BasicExtractor_Management)_Function);

            foreach (var kvp in _ParsingCodeReader)
            {
                switch (kvp.Key.Trim())
                {
                    case "S":
                        {
                            cycle.Parameters["S"] = this.GetFunctionParameter<int>(kvp.Value.First());
                            cycle.SParameterDecodingResult = this.GetFunctionParameter<double>(kvp.Value.First());
                            break;
                        }
                    case "G": cycle.Parameters["G"] = this.GetFunctionParameter<int>(kvp.Value.First()); break;
                } // switch (kvp.Key.Trim())
            } // foreach (var kvp in _ParsingCodeReader)
        }

        private void DecodeG945_PP_DT_CleaningBackSpindleManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ParsingCodeReader, ProgramContext _ProgramContext)
        {
            // The cast relies on the decoder table pairing this method with
            // G945_PP_DT_CleaningBackSpindleManagement.
            var cycle = ((Cycles.G945_PP_DT_CleaningBackSpindleManagement)_Function);

            foreach (var kvp in _ParsingCodeReader)
            {
                switch (kvp.Key.Trim())
                {
                    // As in the other decoders, the first S element fills both the int parameter
                    // and the double decoding result.
                    case "S":
                        {
                            cycle.Parameters["S"] = this.GetFunctionParameter<int>(kvp.Value.First());
                            cycle.SParameterDecodingResult = this.GetFunctionParameter<double>(kvp.Value.First());
                            break;
                        }
                    // G is the only other address read here, and any remaining addresses are
                    // ignored.
                    case "G": cycle.Parameters["G"] = this.GetFunctionParameter<int>(kvp.Value.First()); break;
                } // switch (kvp.Key.Trim())
            } // foreach (var kvp in _ParsingCodeReader)
        }

    }
}
