/*
 * Extends the two-channel language class for one machine by adding to each table the base class
 * builds. It presets a block of numbered program variables, some scaled by the program's unit. It
 * registers extra G functions per channel and the decoders that copy each call's parsed parameters
 * into those function objects. It also registers auxiliary M functions, choosing one of two
 * implementations from a feature flag. Each override calls its base first and then adds entries,
 * so a key the base already holds makes Dictionary.Add throw an ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VariableExpression = Obnotec.ISIS.ISOAnalyzer.Data.VariableExpression<double>;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_C
{
    public class SwissDT13S_ISO_C : TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>
        /// Keeps no state of its own; the channel count and feature set go straight to the base
        /// constructor.
        /// </summary>
        public SwissDT13S_ISO_C(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // The base runs first, so the indexer assignments below replace any value the base
            // stored under the same variable number.
            base.InitProgramVariables(_Variables, _Unit);

            // Divisor for the entries marked "/ factor": it stays 1000 for every unit except
            // Milimetres, where it becomes 1 and leaves those values unscaled.
            double factor = 1000;

            if (_Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.Milimetres)
                factor = 1;

            // Thirteen groups follow, starting 14 numbers apart from 62335 to 62503; each group
            // sets numbers n, n+2 and n+4 from the same three base values.
            _Variables.Variables[62335] = new VariableExpression(62335, 1.1051709181e+00);
            _Variables.Variables[62337] = new VariableExpression(62337, 2.1841240400e+01);
            _Variables.Variables[62339] = new VariableExpression(62339, 8.8095300000e-02);

            // With a unit other than Milimetres, factor is 1000, so this stores 1.1051709180e+00 /
            // 1000 = 1.1051709180e-03; in millimetres it stores 1.1051709180e+00.
            _Variables.Variables[62349] = new VariableExpression(62349, 1.1051709180e+00 / factor);
            _Variables.Variables[62351] = new VariableExpression(62351, 2.1841240400e+01 / factor);
            _Variables.Variables[62353] = new VariableExpression(62353, 8.8095300000e-02 / factor);

            _Variables.Variables[62363] = new VariableExpression(62363, 1.1051709180e+00 / factor);
            _Variables.Variables[62365] = new VariableExpression(62365, 2.1841240400e+01 / factor);
            // Which entries are divided differs from group to group (here the third value is not),
            // so each line's division must be kept as it stands when editing.
            _Variables.Variables[62367] = new VariableExpression(62367, 8.8095300000e-02);

            _Variables.Variables[62377] = new VariableExpression(62377, 1.1051709180e+00);
            _Variables.Variables[62379] = new VariableExpression(62379, 2.1841240400e+01 / factor);
            _Variables.Variables[62381] = new VariableExpression(62381, 8.8095300000e-02);

            _Variables.Variables[62391] = new VariableExpression(62391, 1.1051709180e+00 / factor);
            _Variables.Variables[62393] = new VariableExpression(62393, 2.1841240400e+01 / factor);
            _Variables.Variables[62395] = new VariableExpression(62395, 8.8095300000e-02 / factor);

            // No entry in this group or the next is divided, so these values are the same for
            // every unit.
            _Variables.Variables[62405] = new VariableExpression(62405, 1.1051709180e+00);
            _Variables.Variables[62407] = new VariableExpression(62407, 2.1841240400e+01);
            _Variables.Variables[62409] = new VariableExpression(62409, 8.8095300000e-02);

            _Variables.Variables[62419] = new VariableExpression(62419, 1.1051709180e+00);
            _Variables.Variables[62421] = new VariableExpression(62421, 2.1841240400e+01);
            _Variables.Variables[62423] = new VariableExpression(62423, 8.8095300000e-02);

            _Variables.Variables[62433] = new VariableExpression(62433, 1.1051709180e+00 / factor);
            _Variables.Variables[62435] = new VariableExpression(62435, 2.1841240400e+01 / factor);
            _Variables.Variables[62437] = new VariableExpression(62437, 8.8095300000e-02 / factor);

            _Variables.Variables[62447] = new VariableExpression(62447, 1.1051709180e+00 / factor);
            _Variables.Variables[62449] = new VariableExpression(62449, 2.1841240400e+01 / factor);
            _Variables.Variables[62451] = new VariableExpression(62451, 8.8095300000e-02 / factor);

            _Variables.Variables[62461] = new VariableExpression(62461, 1.1051709180e+00 / factor);
            _Variables.Variables[62463] = new VariableExpression(62463, 2.1841240400e+01);
            _Variables.Variables[62465] = new VariableExpression(62465, 8.8095300000e-02);

            _Variables.Variables[62475] = new VariableExpression(62475, 1.1051709180e+00 / factor);
            _Variables.Variables[62477] = new VariableExpression(62477, 2.1841240400e+01 / factor);
            _Variables.Variables[62479] = new VariableExpression(62479, 8.8095300000e-02 / factor);

            _Variables.Variables[62489] = new VariableExpression(62489, 1.1051709180e+00 / factor);
            _Variables.Variables[62491] = new VariableExpression(62491, 2.1841240400e+01 / factor);
            _Variables.Variables[62493] = new VariableExpression(62493, 8.8095300000e-02 / factor);

            // Last group: only the second and third values scale with the unit.
            _Variables.Variables[62503] = new VariableExpression(62503, 1.1051709180e+00);
            _Variables.Variables[62505] = new VariableExpression(62505, 2.1841240400e+01 / factor);
            _Variables.Variables[62507] = new VariableExpression(62507, 8.8095300000e-02 / factor);
        }

        /// <summary>
        /// Builds the G-function tables keyed by channel number, then by function code.
        /// </summary>
        protected override Dictionary<Int32, Dictionary<String, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(Int32 _NbChannel)
        {
            // The indexers below need an entry for every channel from 1 to _NbChannel in this
            // table; a missing one throws KeyNotFoundException.
            Dictionary<Int32, Dictionary<String, IInterpretableFunction>> l_gFunc = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            Dictionary<String, IInterpretableFunction> l_ASIAFunc = new Dictionary<String, IInterpretableFunction>();
            Dictionary<String, IInterpretableFunction> l_NoASIAFunc = new Dictionary<String, IInterpretableFunction>();
            Dictionary<String, IInterpretableFunction> l_GeneralFunc = new Dictionary<String, IInterpretableFunction>();

            // The code maps to the named class as written: "G904" to the counter-spindle class and
            // "GA08" to the G908 coolant class.
            l_ASIAFunc.Add("G904", new CounterSpindleWorkingGangDTMachine());
            l_NoASIAFunc.Add("GA08", new G908_PP_BASE_ASIA_CoolantManagement());

            l_GeneralFunc.Add("GA23", new G923_PP_BASE_BasicExtractor_Management());
            l_GeneralFunc.Add("GD45", new G945_PP_DT_CleaningBackSpindleManagement());
            l_GeneralFunc.Add("GD46", new G946_PP_DT_CleaningBackSpindleStop());

            // These two go only into the table of the highest channel; with _NbChannel = 2, only
            // channel 2 recognises G904 and GA08.
            foreach (var item in l_ASIAFunc)
                l_gFunc[_NbChannel].Add(item.Key, item.Value);

            foreach (var item in l_NoASIAFunc)
                l_gFunc[_NbChannel].Add(item.Key, item.Value);

            // Every channel from 1 to _NbChannel gets the three general codes, and all channels
            // reference the same three function objects.
            for (Int32 i = 1; i <= _NbChannel; i++)
            {
                foreach (var item in l_GeneralFunc)
                    l_gFunc[i].Add(item.Key, item.Value);
            }

            return l_gFunc;
        }

        /// <summary>
        /// Maps each concrete function type to the method that fills its parameters; a type already
        /// present in the base table makes Add throw.
        /// </summary>
        override protected Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> l_decoders = base.GetLanguageSpecificFunctionDecoders();

            // G904
            l_decoders.Add(typeof(CounterSpindleWorkingGangDTMachine),
                           DecodeG904Function);

            //GA08
            l_decoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement),
                           DecodeGA08Function);
            //GA23
            l_decoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management),
                           DecodeGA23Function);

            // GD45
            l_decoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement),
                           DecodeGD45Function);

            return l_decoders;
        }
        /// <summary>
        /// Copies the recognised parameters of a GA08 call into its function object; keys it does
        /// not recognise are skipped.
        /// </summary>
        private void DecodeGA08Function(IInterpretableFunction _IFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameter, ProgramContext _ProgramContext)
        {
            // Throws InvalidCastException if the decoder is called with a different function type.
            G908_PP_BASE_ASIA_CoolantManagement func = (G908_PP_BASE_ASIA_CoolantManagement)_IFunction;

            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = _Parameter.GetEnumerator();

            while (enumerator.MoveNext())
            {
                KeyValuePair<String, List<SyntaxAnalyserCodeElement>> param = enumerator.Current;

                // string.Equals is ordinal and case-sensitive, so "c" does not match "C".
                if (param.Key.Equals("C"))
                {
                    // Each parameter passes both its whole element list and the first element;
                    // First() throws InvalidOperationException if the list is empty.
                    func.FunctionParameters["C"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                    // Along with the value, a validation warning is recorded at the line number of
                    // the first element for this parameter.
                    base.Compiler.AddWarningForValidation(param.Value.First().LineNumber, WarningDefinition.e_WarningDefinition.COOLANTPARAMTOTAL);
                }
                else if (param.Key.Equals("SUD"))
                {
                    // The remaining recognised keys are read as int the same way, with no warning.
                    func.FunctionParameters["SUD"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("SUD1"))
                {
                    func.FunctionParameters["SUD1"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("SUD2"))
                {
                    func.FunctionParameters["SUD2"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("SUDT"))
                {
                    func.FunctionParameters["SUDT"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("SMA.AXPAP"))
                {
                    func.FunctionParameters["SMA.AXPAP"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("SMA.AXCONT"))
                {
                    func.FunctionParameters["SMA.AXCONT"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("SMA.AXGAS"))
                {
                    func.FunctionParameters["SMA.AXGAS"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("PAP.TEMP"))
                {
                    func.FunctionParameters["PAP.TEMP"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
            }
        }

        /// <summary>
        /// Copies SUD and SUD1 of a GA23 call into its function object and ignores any other key.
        /// </summary>
        private void DecodeGA23Function(IInterpretableFunction _IFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameter, ProgramContext _ProgramContext)
        {
            G923_PP_BASE_BasicExtractor_Management func = (G923_PP_BASE_BasicExtractor_Management)_IFunction;

            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = _Parameter.GetEnumerator();

            while (enumerator.MoveNext())
            {
                KeyValuePair<String, List<SyntaxAnalyserCodeElement>> param = enumerator.Current;
                
                if (param.Key.Equals("SUD"))
                {
                    // SUD is read as an int.
                    func.FunctionParameters["SUD"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("SUD1"))
                {
                    // SUD1 is read as a double here, while the GA08 decoder reads a key of the
                    // same name as an int.
                    func.FunctionParameters["SUD1"] = GetFunctionParameter<double>(param.Value, param.Value.First());
                }
            }
        }

        /// <summary>
        /// Copies the recognised parameters of a GD45 call into its function object; other keys are
        /// ignored.
        /// </summary>
        private void DecodeGD45Function(IInterpretableFunction _IFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameter, ProgramContext _ProgramContext)
        {
            G945_PP_DT_CleaningBackSpindleManagement func = (G945_PP_DT_CleaningBackSpindleManagement)_IFunction;

            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = _Parameter.GetEnumerator();

            while (enumerator.MoveNext())
            {
                KeyValuePair<String, List<SyntaxAnalyserCodeElement>> param = enumerator.Current;

                if (param.Key.Equals("MOT"))
                {
                    // MOT is read as an int and also raises a validation warning at the line of
                    // its first element.
                    func.FunctionParameters["MOT"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                    base.Compiler.AddWarningForValidation(param.Value.First().LineNumber, WarningDefinition.e_WarningDefinition.G945_VALUEMOT);
                }
                else if (param.Key.Equals("T"))
                {
                    // T and the primed key "T'" are distinct keys, both read as int.
                    func.FunctionParameters["T"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("T'"))
                {
                    func.FunctionParameters["T'"] = GetFunctionParameter<int>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("PAS"))
                {
                    // PAS and DIST are the only GD45 parameters read as doubles.
                    func.FunctionParameters["PAS"] = GetFunctionParameter<double>(param.Value, param.Value.First());
                }
                else if (param.Key.Equals("DIST"))
                {
                    func.FunctionParameters["DIST"] = GetFunctionParameter<double>(param.Value, param.Value.First());
                }
            }
        }

        /// <summary>
        /// Builds the auxiliary M-function tables per channel and merges them into whatever the
        /// base produced.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            var l_Func = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            IDictionary<String, IInterpretableFunction> l_GeneralMFuncFunc = new Dictionary<String, IInterpretableFunction>();

            // The feature flag picks which class handles the five spindle-selection codes; both
            // branches register the same codes, so later lookups find them either way.
            if (_Features.Use_SwissDT13S_ISO_Features)
            {
                // Every code gets its own new instance, but the per-channel loop below shares each
                // instance across all channels.
                l_GeneralMFuncFunc.Add("M1500", new InvariantSelectionSpindleDT_ArmDT_SharedFunction());
                l_GeneralMFuncFunc.Add("M1501", new InvariantSelectionSpindleDT_ArmDT_SharedFunction());
                l_GeneralMFuncFunc.Add("M1502", new InvariantSelectionSpindleDT_ArmDT_SharedFunction());
                l_GeneralMFuncFunc.Add("M1503", new InvariantSelectionSpindleDT_ArmDT_SharedFunction());
                l_GeneralMFuncFunc.Add("M1261", new InvariantSelectionSpindleDT_ArmDT_SharedFunction());
            }
            else
            {
                l_GeneralMFuncFunc.Add("M1500", new InvariantSelectionSpindleDT_NoAsia());
                l_GeneralMFuncFunc.Add("M1501", new InvariantSelectionSpindleDT_NoAsia());
                l_GeneralMFuncFunc.Add("M1502", new InvariantSelectionSpindleDT_NoAsia());
                l_GeneralMFuncFunc.Add("M1503", new InvariantSelectionSpindleDT_NoAsia());
                l_GeneralMFuncFunc.Add("M1261", new InvariantSelectionSpindleDT_NoAsia());
            }

            // Registered whatever the flag is.
            l_GeneralMFuncFunc.Add("M10", new M10_EnclosureDoorControl());
            l_GeneralMFuncFunc.Add("M11", new M11_EnclosureDoorControlUnlock());
            l_GeneralMFuncFunc.Add("M2190", new M2190_LoadUnloadRobotAndBarFeederControl());

            for (Int32 i = 1; i <= _NbChannel; i++)
            {
                // A channel the base already filled gets the codes added, and a duplicate code
                // throws; a channel the base left out gets a new dictionary copied from the
                // general set, which holds references to the same function objects.
                if (l_Func.ContainsKey(i))
                {
                    foreach (var item in l_GeneralMFuncFunc)
                        l_Func[i].Add(item.Key, item.Value);
                }
                else
                    l_Func[i] = new Dictionary<String, IInterpretableFunction>(l_GeneralMFuncFunc);
            }

            // Every channel from 1 to _NbChannel is guaranteed an entry in the returned table.
            return l_Func;
        }        
    }
}
