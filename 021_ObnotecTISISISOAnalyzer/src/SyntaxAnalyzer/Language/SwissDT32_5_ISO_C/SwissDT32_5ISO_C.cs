/*
 * Specializes a two-channel machine language for one machine: it seeds a block of numbered program
 * variables, adds machine-specific G and M function definitions per channel, and registers
 * decoders for four of the new G function types, three of them defined here. The G and M tables
 * are built by taking the base class's tables and writing entries into them with the indexer, so
 * an entry here replaces a base entry with the same code on the same channel. Decoders are keyed
 * by the function's runtime type: each action method casts the function to that type, copies the
 * parameters it recognises into its Cycle, and marks the consumed code elements as used. The unit
 * passed to variable seeding sets the scale applied to part of the values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_C
{
    /// <summary>
    /// Inherits channel handling from TMCISOLanguageAsiaMachine2Channel and overrides only the
    /// variable, function and decoder tables; the three private action methods are reached through
    /// the decoder table returned by GetLanguageSpecificFunctionDecoders.
    /// </summary>
    public class SwissDT32_5ISO_C : TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>
        /// Passes the channel count and feature set straight to the base; the class keeps no state
        /// of its own.
        /// </summary>
        public SwissDT32_5ISO_C(int _NbChannel, FeaturesManagementBase _Features): base(_NbChannel, _Features)
        {
        }

        #region Méthodes Publics
        /// <summary>
        /// Méthode d'initialisation des variables du programme.
        /// </summary>
        /// <param name="_Variables">Variables du programme</param>
        /// <param name="_Unit">Unité du programme</param>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // The base initialisation runs first, so every assignment below comes after whatever
            // the base sets for the same variable numbers.
            base.InitProgramVariables(_Variables, _Unit);

            // Scale divisor for the values written as N / _Convert: 1000 when the unit is
            // millimetres and 10000 for any other unit. Because _Convert is a double, N / _Convert
            // is a floating division; with an int divisor, 5 / 1000 would give 0.
            double _Convert = 10000;
            if (_Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.EU_Millimeter)
            {
                _Convert = 1000;
            }

            // Variable numbers start at 50101 and step by 9, and the value is the entry's position
            // k in that sequence, written to 50101 + 9k: 50110 receives 1, and the last entry,
            // 50695, receives 66, for 67 variables in all. Every value is tagged with the diameter
            // dimension.
            _Variables.Variables.AssignVariableValue(50101, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 0));

            _Variables.Variables.AssignVariableValue(50110, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 1));

            _Variables.Variables.AssignVariableValue(50119, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 2));

            _Variables.Variables.AssignVariableValue(50128, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 3));

            _Variables.Variables.AssignVariableValue(50137, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 4));

            // From here some entries are divided by _Convert and others are written as the raw
            // integer. The choice is fixed on each line, not computed, so check each line on its
            // own before editing the sequence. Here 5 becomes 0.005 in millimetres and 0.0005
            // otherwise.
            _Variables.Variables.AssignVariableValue(50146, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 5 / _Convert));

            _Variables.Variables.AssignVariableValue(50155, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 6 / _Convert));

            _Variables.Variables.AssignVariableValue(50164, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 7 / _Convert));

            _Variables.Variables.AssignVariableValue(50173, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 8 / _Convert));

            _Variables.Variables.AssignVariableValue(50182, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 9 / _Convert));

            _Variables.Variables.AssignVariableValue(50191, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 10 / _Convert));

            _Variables.Variables.AssignVariableValue(50200, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 11 / _Convert));

            // Position 12 is written unscaled, so it stays 12 in either unit, while its neighbours
            // 11 and 13 are scaled.
            _Variables.Variables.AssignVariableValue(50209, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 12));

            _Variables.Variables.AssignVariableValue(50218, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 13 / _Convert));

            _Variables.Variables.AssignVariableValue(50227, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 14));

            _Variables.Variables.AssignVariableValue(50236, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 15));

            _Variables.Variables.AssignVariableValue(50245, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 16 / _Convert));

            _Variables.Variables.AssignVariableValue(50254, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 17));

            _Variables.Variables.AssignVariableValue(50263, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 18));

            _Variables.Variables.AssignVariableValue(50272, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 19 / _Convert));

            _Variables.Variables.AssignVariableValue(50281, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 20 / _Convert));

            _Variables.Variables.AssignVariableValue(50290, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 21 / _Convert));

            _Variables.Variables.AssignVariableValue(50299, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 22 / _Convert));

            _Variables.Variables.AssignVariableValue(50308, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 23 / _Convert));

            _Variables.Variables.AssignVariableValue(50317, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 24));

            _Variables.Variables.AssignVariableValue(50326, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 25));

            _Variables.Variables.AssignVariableValue(50335, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 26));

            _Variables.Variables.AssignVariableValue(50344, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 27));

            _Variables.Variables.AssignVariableValue(50353, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 28));

            _Variables.Variables.AssignVariableValue(50362, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 29 / _Convert));

            _Variables.Variables.AssignVariableValue(50371, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 30));

            _Variables.Variables.AssignVariableValue(50380, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 31));

            _Variables.Variables.AssignVariableValue(50389, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 32));

            _Variables.Variables.AssignVariableValue(50398, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 33));

            _Variables.Variables.AssignVariableValue(50407, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 34 / _Convert));

            _Variables.Variables.AssignVariableValue(50416, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 35 / _Convert));

            _Variables.Variables.AssignVariableValue(50425, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 36 / _Convert));

            _Variables.Variables.AssignVariableValue(50434, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 37 / _Convert));

            _Variables.Variables.AssignVariableValue(50443, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 38 / _Convert));

            _Variables.Variables.AssignVariableValue(50452, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 39 / _Convert));

            _Variables.Variables.AssignVariableValue(50461, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 40 / _Convert));

            _Variables.Variables.AssignVariableValue(50470, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 41 / _Convert));

            _Variables.Variables.AssignVariableValue(50479, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 42 / _Convert));

            _Variables.Variables.AssignVariableValue(50488, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 43));

            _Variables.Variables.AssignVariableValue(50497, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 44 / _Convert));

            _Variables.Variables.AssignVariableValue(50506, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 45 / _Convert));

            _Variables.Variables.AssignVariableValue(50515, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 46));

            _Variables.Variables.AssignVariableValue(50524, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 47));

            _Variables.Variables.AssignVariableValue(50533, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 48));

            _Variables.Variables.AssignVariableValue(50542, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 49));

            _Variables.Variables.AssignVariableValue(50551, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 50 / _Convert));

            _Variables.Variables.AssignVariableValue(50560, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 51 / _Convert));

            _Variables.Variables.AssignVariableValue(50569, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 52 / _Convert));

            _Variables.Variables.AssignVariableValue(50578, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 53));

            _Variables.Variables.AssignVariableValue(50587, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 54 / _Convert));

            _Variables.Variables.AssignVariableValue(50596, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 55 / _Convert));

            _Variables.Variables.AssignVariableValue(50605, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 56 / _Convert));

            _Variables.Variables.AssignVariableValue(50614, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 57 / _Convert));

            _Variables.Variables.AssignVariableValue(50623, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 58 / _Convert));

            _Variables.Variables.AssignVariableValue(50632, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 59 / _Convert));

            _Variables.Variables.AssignVariableValue(50641, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 60));

            _Variables.Variables.AssignVariableValue(50650, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 61 / _Convert));

            _Variables.Variables.AssignVariableValue(50659, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 62 / _Convert));

            _Variables.Variables.AssignVariableValue(50668, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 63 / _Convert));

            _Variables.Variables.AssignVariableValue(50677, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 64 / _Convert));

            _Variables.Variables.AssignVariableValue(50686, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 65 / _Convert));

            // Last entry of the sequence: 50101 + 9 × 66 = 50695, with 66 scaled to 0.066 in
            // millimetres or 0.0066 otherwise.
            _Variables.Variables.AssignVariableValue(50695, new TISIS.ISOAnalyzer.Data.Value(TISIS.ISOAnalyzer.Data.EnumDimension.ED_Diameter, 66 / _Convert));
        }
        #endregion

        #region Méthodes Protégées
        /// <summary>
        /// Méthode permettant de récupérer la définition des fonctions G spécifiques au machine.
        /// </summary>
        /// <param name="_NbChannel">Nombre de voies</param>
        /// <returns>Liste des fonctions G pour toutes les voies</returns>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Writes into the per-channel dictionaries the base returns, so the base table must
            // already hold channel 1, channel 2 and every odd channel from 3 up to _NbChannel. A
            // missing channel key makes the indexers below throw KeyNotFoundException.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> _GFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            // Staging tables: C1 is copied into channel 1, C2 into channel 2, and Cx into each odd
            // channel from 3 on.
            Dictionary<string, IInterpretableFunction> _GFunctionsC1 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> _GFunctionsC2 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> _GFunctionsCx = new Dictionary<string, IInterpretableFunction>();

            //Channel 1
            _GFunctionsC1["G001"] = new CounterSpindleWorkingGangDTMachine();

            //Channel 2
            _GFunctionsC2["G005"] = new G908_PP_BASE_ASIA_CoolantManagement();

            //Channels fraise
            _GFunctionsCx["G154"] = new G923_PP_BASE_BasicExtractor_Management();
            _GFunctionsCx["G211"] = new G945_PP_DT_CleaningBackSpindleManagement();
            _GFunctionsCx["G212"] = new ThreadMillingSetting();

            // Indexer assignment replaces any base definition with the same code on the channel
            // instead of throwing on a duplicate key.
            foreach (KeyValuePair<string, IInterpretableFunction> _Function in _GFunctionsC1)
            {
                _GFunctions[1][_Function.Key] = _Function.Value;
            }
            foreach (KeyValuePair<string, IInterpretableFunction> _Function in _GFunctionsC2)
            {
                _GFunctions[2][_Function.Key] = _Function.Value;
            }
            // Steps by 2 from 3, so only channels 3, 5, 7 and so on receive the Cx entries. With
            // _NbChannel = 6 that is channels 3 and 5; below 3 the loop does not run. The same
            // function instances are placed in each of those channels, not one per channel.
            for (int _IndexChannel = 3; _IndexChannel <= _NbChannel; _IndexChannel += 2)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> _Function in _GFunctionsCx)
                {
                    _GFunctions[_IndexChannel][_Function.Key] = _Function.Value;
                }
            }
            // Returns the same dictionary object the base call produced, now holding the entries
            // written above.
            return (_GFunctions);
        }

        /// <summary>
        /// Méthode permettant de récupérer les méthodes de décodage des fonctions G spécifiques.
        /// </summary>
        /// <returns>Liste des méthodes de décodage pour les fonctions G spécifiques.</returns>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Add, unlike the indexer, throws ArgumentException if the base table already holds a
            // decoder for one of these types, so each type can be registered only once along the
            // inheritance chain.
            Dictionary<Type, FunctionDecoder> _Functions = base.GetLanguageSpecificFunctionDecoders();
            // DecodeG904Function comes from the base class; the other three actions are the
            // private methods below.
            _Functions.Add(typeof(CounterSpindleWorkingGangDTMachine), DecodeG904Function);
            // The G908 action is registered for the type behind channel 2's G005 entry, and the
            // G923 and G945 actions for the types behind G154 and G211 on the odd channels.
            _Functions.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), G908F_PP_BASE_ASIAction);
            _Functions.Add(typeof(G923_PP_BASE_BasicExtractor_Management), G923F_PP_BASE_BasicExtractor_ManagementAction);
            _Functions.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), G945F_PP_DT_CleaningBackSpindleManagementAction);
            return (_Functions);
        }

        /// <summary>
        /// Méthode permettant de récupérer la définition des fonctions M spécifiques au machine.
        /// </summary>
        /// <param name="_NbChannel">Nombre de voies</param>
        /// <returns>Liste des fonctions M pour toutes les voies</returns>
        protected override Dictionary<int, System.Collections.Generic.IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // Unlike the G table, a channel missing from the base table is created here instead of
            // causing an exception.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> _MFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            IDictionary<string, IInterpretableFunction> _MFunctionsC1 = new Dictionary<string, IInterpretableFunction>();

            // When ExtendedMachine is true, M132, M133, M134 and M230 map to coolant functions;
            // otherwise they map to ReplacedMFunction entries. Each code gets its own instance
            // either way.
            if (_Features.ExtendedMachine == true)
            {
                _MFunctionsC1["M132"] = new TurnOnTheFlowingCoolantFltrShr();
                _MFunctionsC1["M133"] = new TurnOnTheFlowingCoolantFltrShr();
                _MFunctionsC1["M134"] = new TurnOnTheFlowingCoolantFltrShr();
                _MFunctionsC1["M230"] = new TurnOnTheFlowingCoolantFltrShr();
            }
            else
            {
                _MFunctionsC1["M132"] = new ReplacedMFunction();
                _MFunctionsC1["M133"] = new ReplacedMFunction();
                _MFunctionsC1["M134"] = new ReplacedMFunction();
                _MFunctionsC1["M230"] = new ReplacedMFunction();
            }

            // These three codes are added whatever the value of ExtendedMachine, so every channel
            // receives seven staged entries.
            _MFunctionsC1["M402"] = new LSelectCoolant();
            _MFunctionsC1["M4340"] = new CancelDesactivationCommandsButtons();
            _MFunctionsC1["M533"] = new M533GlobalProgram();

            // Every channel from 1 to _NbChannel receives the staged entries; with _NbChannel at 0
            // or below, nothing is added.
            for (int _IndexChannel = 1; _IndexChannel <= _NbChannel; _IndexChannel++)
            {
                if (_MFunctions.ContainsKey(_IndexChannel) == false)
                {
                    // A channel absent from the base gets a new dictionary copied from the staging
                    // table, so a later change to one channel's dictionary does not affect
                    // another's, although the function objects inside are shared.
                    _MFunctions[_IndexChannel] = new Dictionary<string, IInterpretableFunction>(_MFunctionsC1);
                }
                else
                {
                    // An existing channel keeps its base entries, and each staged code replaces
                    // any base entry with the same key.
                    foreach (KeyValuePair<string, IInterpretableFunction> _Function in _MFunctionsC1)
                    {
                        _MFunctions[_IndexChannel][_Function.Key] = _Function.Value;
                    }
                }
            }
            return _MFunctions;
        }
        #endregion

        #region Méthodes d'action pour les fonctions G
        /// <summary>
        /// Méthode permettant de gérer la désactivation de la gestion du liquide de refroidissement.
        /// </summary>
        /// <param name="_Function">Fonction G</param>
        /// <param name="_Parameters">Paramètres additionnels.</param>
        /// <param name="_ProgramContext">Contexte du programme.</param>
        private void G908F_PP_BASE_ASIAction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _ProgramContext)
        {
            // The decoder table links this method to G908_PP_BASE_ASIA_CoolantManagement, so the
            // cast holds for calls made through it; a function of any other type throws
            // InvalidCastException.
            G908_PP_BASE_ASIA_CoolantManagement _Function2 = (G908_PP_BASE_ASIA_CoolantManagement)_Function;
            // Each parameter name must match exactly; a composite name such as H1H2H3 is one key,
            // not three. Names that match nothing are skipped, and this method leaves their code
            // elements unmarked.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _ParameterDescriptor in _Parameters)
            {
                if (_ParameterDescriptor.Key.Equals("C"))
                {
                    // Only the first code element under the name is read. It is converted with
                    // GetFunctionParameter<int> and stored on the cycle under the same name. An
                    // empty element list makes First() throw InvalidOperationException, and any
                    // further elements are ignored.
                    _Function2.Cycle.SetParameter("C", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    // The element is marked used only after its value is stored, so if the
                    // conversion throws, the element stays unmarked.
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals("H1H2H3"))
                {
                    _Function2.Cycle.SetParameter("H1H2H3", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals("E"))
                {
                    _Function2.Cycle.SetParameter("E", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals("P50750"))
                {
                    _Function2.Cycle.SetParameter("P50750", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals("P50751P50752P50753P50754P50755P50756"))
                {
                    _Function2.Cycle.SetParameter("P50751P50752P50753P50754P50755P50756", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals("P50762"))
                {
                    _Function2.Cycle.SetParameter("P50762", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals(StringResources.ReadString(9101)))
                {
                    // Names from StringResources are fetched again for each comparison and for the
                    // SetParameter call, so the stored key is whatever text the resource returns
                    // at that point.
                    _Function2.Cycle.SetParameter(StringResources.ReadString(9101), GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals(StringResources.ReadString(9003)))
                {
                    _Function2.Cycle.SetParameter(StringResources.ReadString(9003), GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals(StringResources.ReadString(1480)))
                {
                    _Function2.Cycle.SetParameter(StringResources.ReadString(1480), GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals(StringResources.ReadString(8329)))
                {
                    // Resource 8329 is converted as int here but as double in the G923 action
                    // below, so the same parameter name yields a different numeric type depending
                    // on the function.
                    _Function2.Cycle.SetParameter(StringResources.ReadString(8329), GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals(StringResources.ReadString(8332)))
                {
                    _Function2.Cycle.SetParameter(StringResources.ReadString(8332), GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
            }
        }

        /// <summary>
        /// Méthode permettant de gérer la désactivation de l'extracteur de de la back spindle.
        /// </summary>
        /// <param name="_Function">Fonction G</param>
        /// <param name="_Parameters">Paramètres additionnels.</param>
        /// <param name="_ProgramContext">Contexte du programme.</param>
        private void G923F_PP_BASE_BasicExtractor_ManagementAction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _ProgramContext)
        {
            // Uses the same cast, match and mark pattern as the G908 action, limited to two
            // parameter names.
            G923_PP_BASE_BasicExtractor_Management _Function2 = (G923_PP_BASE_BasicExtractor_Management)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _ParameterDescriptor in _Parameters)
            {
                if (_ParameterDescriptor.Key.Equals("H1H2H3"))
                {
                    _Function2.Cycle.SetParameter("H1H2H3", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals(StringResources.ReadString(8329)))
                {
                    // Converted with GetFunctionParameter<double>, unlike the int conversion the
                    // G908 action uses for the same resource.
                    _Function2.Cycle.SetParameter(StringResources.ReadString(8329), GetFunctionParameter<double>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
            }
        }

        /// <summary>
        /// Méthode permettant de gérer le nettoyage de la back spindle.
        /// </summary>
        /// <param name="_Function">Fonction G</param>
        /// <param name="_Parameters">Paramètres additionnels.</param>
        /// <param name="_ProgramContext">Contexte du programme.</param>
        private void G945F_PP_DT_CleaningBackSpindleManagementAction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _ProgramContext)
        {
            // Reached through the decoder entry for G945_PP_DT_CleaningBackSpindleManagement,
            // which this class registers as code G211 on the odd channels from 3.
            G945_PP_DT_CleaningBackSpindleManagement _Function2 = (G945_PP_DT_CleaningBackSpindleManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _ParameterDescriptor in _Parameters)
            {
                if (_ParameterDescriptor.Key.Equals("C"))
                {
                    _Function2.Cycle.SetParameter("C", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals("P2"))
                {
                    _Function2.Cycle.SetParameter("P2", GetFunctionParameter<int>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
                else if (_ParameterDescriptor.Key.Equals(StringResources.ReadString(2876)))
                {
                    // This value is converted as double, while C and P2 above are converted as
                    // int.
                    _Function2.Cycle.SetParameter(StringResources.ReadString(2876), GetFunctionParameter<double>(_ParameterDescriptor.Key, _ParameterDescriptor.Value.First().Value));
                    _ParameterDescriptor.Value.First().IsUsed = true;
                }
            }
        }
        #endregion
    }
}
