/*
 * Extends the base analyser's tables with codes, macros and variables for this machine language.
 * It adds G and M auxiliary codes on every channel, cycle macros to the first channel's main G
 * table, program variable defaults, and one decoder per cycle macro type. Each GetLanguageSpecific
 * override starts from the base class's dictionary and adds to it with Add, so a code the base
 * already registered throws ArgumentException. Every decoder casts the function to its macro type,
 * parses the first element of each recognised argument key, flags that element as used, and then
 * gives each argument not found a parameter built from its key alone. SetToolParameters and
 * DecodeGeometryTool turn a tool word and an optional geometry argument into a ToolSetFunction
 * placed first among the block's auxiliary functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using InitialCutting = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle.InitialCutting;
using PartFeeding = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle.PartFeeding;
using PartPickOff = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle.PartPickOff;
using PositionCutting = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle.PositionCutting;
using PartVariables = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle.PartVariables;
using TemperatureCompensationSensing = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle.TemperatureCompensationSensing;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissST26NCE
{
    public partial class SwissST26NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// Passes the channel count and feature set straight to the base and keeps no state of its
        /// own; everything specific to this language lives in the overrides below.
        /// </summary>
        public SwissST26NCEISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }
        /// <summary>
        /// Adds handlers for G29 and G30 to every channel's auxiliary G table built by the base.
        /// Each channel in the range must already have a table in the base result, because the
        /// indexer throws KeyNotFoundException for a missing one.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            // The base result is extended in place and returned, so the base's own G codes stay in
            // each channel's table next to the two added here.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> aPreAuxFunctions = base.GetLanguageSpecificGAuxFunctions(_NbChannel);
            // One instance per code is created here, and that same instance is registered on every
            // channel, so any state held inside these function objects is shared between channels.
            Dictionary<string, IInterpretableFunction> lPreCommonFunctions = new Dictionary<string, IInterpretableFunction>();
            //PE: G29
            lPreCommonFunctions.Add("G29", new G29());
            //PE: G30
            lPreCommonFunctions.Add("G30", new Functions.Moves.Reference.MoveAxesToSecondReferenceFunction());

            // The upper bound is inclusive, so _NbChannel is used as the last channel key rather
            // than as a count past it; the range starts at CHANNEL_OFFSET and moves in steps of
            // CHANNEL_INCREMENT.
            for (int iChannel = CHANNEL_OFFSET; iChannel <= _NbChannel; iChannel += CHANNEL_INCREMENT)
            {
                // Each pair goes in through the ICollection Add that IDictionary inherits; for a
                // Dictionary this rejects a key already present, so G29 or G30 already mapped by
                // the base raises an exception.
                foreach (KeyValuePair<string, IInterpretableFunction> lFunction in lPreCommonFunctions)
                    aPreAuxFunctions[iChannel].Add(lFunction);
            }

            return aPreAuxFunctions;
        }

        /// <summary>
        /// Extends the base M auxiliary tables with tailstock and chuck codes. Unlike the G
        /// override, a channel missing from the base result does not throw here; it gets its own
        /// copy of the common table.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> aPreAuxFunctions =
                base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            // Collects the codes added to every channel: M10 to M13, M17 to M19, M30 to M33, M56
            // and M57, twelve in all.
            Dictionary<string, IInterpretableFunction> lPreCommonFunctions = new Dictionary<string, IInterpretableFunction>();
            //PE: M10
            if (_Features.IsDirectionalTailstockEnabled())
            {
                // With directional tailstock enabled, all four codes M10 to M13 map to
                // M10IncreaseTailstockForce, each with its own instance.
                lPreCommonFunctions.Add("M10", new M10IncreaseTailstockForce());
                lPreCommonFunctions.Add("M11", new M10IncreaseTailstockForce());
                lPreCommonFunctions.Add("M12", new M10IncreaseTailstockForce());
                lPreCommonFunctions.Add("M13", new M10IncreaseTailstockForce());
            }
            else
            {
                // The same four codes are registered when the feature is off, so the set of M
                // codes never depends on the feature; only the handler type does, M10Release here.
                lPreCommonFunctions.Add("M10", new M10Release());
                lPreCommonFunctions.Add("M11", new M10Release());
                lPreCommonFunctions.Add("M12", new M10Release());
                lPreCommonFunctions.Add("M13", new M10Release());
            }
            #region Macro Call
            //PE: M17
            lPreCommonFunctions.Add("M17", new M17PartCheck());
            //PE: M18
            lPreCommonFunctions.Add("M18", new M18BucketChuckOpener());
            // The chuck codes come in pairs, here and below for M30/M31, M32/M33 and M56/M57: the
            // even code maps to M18BucketChuckOpener and the following odd code to
            // M19BucketChuckRelease, each with a new instance.
            lPreCommonFunctions.Add("M19", new M19BucketChuckRelease());

            //PE: M30
            lPreCommonFunctions.Add("M30", new M18BucketChuckOpener());
            //PE: M31
            lPreCommonFunctions.Add("M31", new M19BucketChuckRelease());
            //PE: M32
            lPreCommonFunctions.Add("M32", new M18BucketChuckOpener());
            //PE: M33
            lPreCommonFunctions.Add("M33", new M19BucketChuckRelease());

            //PE: M56
            lPreCommonFunctions.Add("M56", new M18BucketChuckOpener());
            //PE: M57
            lPreCommonFunctions.Add("M57", new M19BucketChuckRelease());

            #endregion
            // Uses the same inclusive channel range as the G override.
            for (int iChannel = CHANNEL_OFFSET; iChannel <= _NbChannel; iChannel += CHANNEL_INCREMENT)
            {
                // A channel absent from the base result gets a new Dictionary copied from the
                // common table. The copy has its own key set, so a later change to one channel's
                // table does not affect another, but the function instances inside are still
                // shared.
                if (!aPreAuxFunctions.ContainsKey(iChannel))
                    aPreAuxFunctions.Add(iChannel, new Dictionary<string, IInterpretableFunction>(lPreCommonFunctions));
                else
                {
                    // A channel the base already filled keeps its entries and receives the common
                    // ones; a code the base already mapped makes the add throw.
                    foreach (KeyValuePair<string, IInterpretableFunction> lFunction in lPreCommonFunctions)
                        aPreAuxFunctions[iChannel].Add(lFunction);
                }
            }
            return aPreAuxFunctions;
        }

        /// <summary>
        /// Runs the base initialisation first and then sets the variables for this language.
        /// Because these sets come after the base, any of the indices the base also sets ends up
        /// with the value given here.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            //base programm variable
            base.InitProgramVariables(_Variables, _Unit);

            // A step of 4 over 1800 to 1804 sets only 1800 and 1804; the three indices in between
            // are left as the base set them, if at all.
            for (int lVariableIndex = 1800; lVariableIndex <= 1804; lVariableIndex += 4)
                _Variables.Set(lVariableIndex, new Interpreter.Value.ValueReal(lVariableIndex, RealVariables.INITIAL_RESET_VALUE));

            // A step of 5 over 1805 to 1820 sets 1805, 1810, 1815 and 1820.
            for (int lVariableIndex = 1805; lVariableIndex <= 1820; lVariableIndex += 5)
                _Variables.Set(lVariableIndex, new Interpreter.Value.ValueReal(lVariableIndex, RealVariables.INITIAL_RESET_VALUE));

            // A step of 4 over 1821 to 1829 sets 1821, 1825 and 1829. Across the three loops, nine
            // variables get RealVariables.INITIAL_RESET_VALUE and, unlike the ones below, no
            // description text.
            for (int lVariableIndex = 1821; lVariableIndex <= 1829; lVariableIndex += 4)
                _Variables.Set(lVariableIndex, new Interpreter.Value.ValueReal(lVariableIndex, RealVariables.INITIAL_RESET_VALUE));
            //#6205=999 ;(SAVE MAX RPM SP_1/SP_2)
            _Variables.Set(6205, new Interpreter.Value.ValueReal(6205, 999, Data.Texts.Variables.SWISS_SAVE_MAX_RPM_SP));
            //#6206=999 ;(SAVE MAX RPM SP_3)
            _Variables.Set(6206, new Interpreter.Value.ValueReal(6206, 999, Data.Texts.Variables.SWISS_SAVE_MAX_RPM_SP));
            //#6207=999 ;(SAVE MAX RPM SP_4)
            _Variables.Set(6207, new Interpreter.Value.ValueReal(6207, 999, Data.Texts.Variables.SWISS_SAVE_MAX_RPM_SP));
            //#6208=99 ;(Max RPM Pull Out SP1) ;#6069
            _Variables.Set(6208, new Interpreter.Value.ValueReal(6208, 99, Data.Texts.Variables.MAX_RPM_PULL_OUT_SP));
            //#6209=99 ;(Max RPM Pull Out SP_2) ;#6071
            _Variables.Set(6209, new Interpreter.Value.ValueReal(6209, 99, Data.Texts.Variables.MAX_RPM_PULL_OUT_SP));
            //#6210=99 ;(Max RPM Pull Out SP_3) ;#6073
            _Variables.Set(6210, new Interpreter.Value.ValueReal(6210, 99, Data.Texts.Variables.MAX_RPM_PULL_OUT_SP));
            //#6211=99 ;(Max RPM Pull Out SP_4) ;#6075
            _Variables.Set(6211, new Interpreter.Value.ValueReal(6211, 99, Data.Texts.Variables.MAX_RPM_PULL_OUT_SP));
        }
        /// <summary>
        /// Adds the cycle macros to the main G table of the first channel only, the one keyed
        /// CHANNEL_OFFSET; other channels keep only what the base gave them.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> aPreMainFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            // Both local tables are merged into the same channel dictionary in the same way.
            // Keeping them apart changes nothing in the result as long as no key repeats.
            Dictionary<string, IInterpretableFunction> lPreCommonFunctions = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lPreCurrentFunctions = new Dictionary<string, IInterpretableFunction>();

            // G280 and G285 map to the initial-cutting and position-cutting macros, whose decoders
            // read only a length and only an approach argument respectively.
            lPreCommonFunctions.Add("G280", new InitialCutting());
            lPreCommonFunctions.Add("G285", new PositionCutting());
            // These five macros are keyed by a plain name instead of a G code, and each has a
            // matching decoder in GetLanguageSpecificFunctionDecoders.
            lPreCurrentFunctions.Add("PartVariables", new PartVariables());
            lPreCurrentFunctions.Add("TemperatureCompensationSensing", new TemperatureCompensationSensing());
            lPreCurrentFunctions.Add("PartFeeding", new PartFeeding());
            lPreCurrentFunctions.Add("EndOfBarTest", new EndOfBarTest());
            lPreCurrentFunctions.Add("PartPickOff", new PartPickOff());

            // The indexer throws if the base returned no table for CHANNEL_OFFSET, and Add throws
            // ArgumentException if the base's first-channel table already holds one of these keys.
            foreach (KeyValuePair<string, IInterpretableFunction> lFunction in lPreCommonFunctions)
                aPreMainFunctions[CHANNEL_OFFSET].Add(lFunction.Key, lFunction.Value);
            // The named macros go in after the G-coded ones, into the same first-channel table.
            foreach (KeyValuePair<string, IInterpretableFunction> lFunction in lPreCurrentFunctions)
                aPreMainFunctions[CHANNEL_OFFSET].Add(lFunction.Key, lFunction.Value);

            return aPreMainFunctions;
        }

        /// <summary>
        /// Registers one decoder per cycle macro type on top of the base decoders. Each type key
        /// must match what its delegate casts to, since every decode method begins with a direct
        /// cast that throws InvalidCastException on an unrelated type. All seven types are also
        /// registered in GetLanguageSpecificGMainFunctions, under either a G code or a name.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> aPreDecoder = base.GetLanguageSpecificFunctionDecoders();

            aPreDecoder.Add(typeof(PartVariables), new FunctionDecoder(PartVariableDecode));
            aPreDecoder.Add(typeof(InitialCutting), new FunctionDecoder(InitialCuttingDecode));
            aPreDecoder.Add(typeof(PositionCutting), new FunctionDecoder(PositionCuttingDecode));
            aPreDecoder.Add(typeof(PartFeeding), new FunctionDecoder(PartFeedingDecode));
            aPreDecoder.Add(typeof(EndOfBarTest), new FunctionDecoder(EndOfBarTestDecode));
            aPreDecoder.Add(typeof(PartPickOff), new FunctionDecoder(PartPickOffDecode));
            aPreDecoder.Add(typeof(TemperatureCompensationSensing), new FunctionDecoder(TemperatureCompensationSensingDecode));
            return aPreDecoder;

        }

        /// <summary>
        /// Builds the tool-selection function for a block. The function is marked as not on the sub
        /// spindle, the raw element value becomes ToolPlace and is also parsed as an int ToolIndex,
        /// and the geometry is then read from the other code elements of the same block.
        /// </summary>
        public override void SetToolParameters(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions)
        {
            ToolSetFunction lFunction = new ToolSetFunction();
            lFunction.AssociatedBlock = _Block;
            lFunction.IsOnSubSpindle = false;
            // ToolPlace keeps the unparsed element value, while the next line parses the same
            // value into a typed parameter, so both forms travel with the function.
            lFunction.ToolPlace = _SyntaxAnalyserCodeElement.Value;
            lFunction.ToolIndex = GetFunctionParameter<int>(ValueTranslator.ToolIndex, _SyntaxAnalyserCodeElement.Value);                      //T
            // Runs after ToolIndex is set; it fills Geometry either from the block's geometry
            // element or with a default built from the key alone.
            DecodeGeometryTool(lFunction, _CodeElements, _ProgramContext);

            // Inserting at index 0 puts the tool selection ahead of every auxiliary function
            // already collected for the block, so it comes first in the list.
            _AuxFunctions.Insert(0, lFunction);
        }

        /// <summary>
        /// Reads the geometry argument for a tool selection. Only the first element under the
        /// geometry key is parsed and flagged as used, and any further elements under that key stay
        /// unused.
        /// </summary>
        public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Scans the whole element dictionary and compares each key with
            // ValueTranslator.Geometry; if no key matches, the loop changes nothing.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKeyValue in _SyntaxCodeElements)
            {
                if (lKeyValue.Key == ValueTranslator.Geometry)
                {
                    // First throws InvalidOperationException on an empty list, so each key in the
                    // element dictionary must carry at least one element. The decoders below rely
                    // on the same rule.
                    _Function.Geometry = GetFunctionParameter<int>(ValueTranslator.Geometry, lKeyValue.Value.First().Value);                       //D
                    lKeyValue.Value.First().IsUsed = true;
                }
            }
            // When no geometry element was present, Geometry gets a parameter carrying only its
            // key instead of being left as it was.
            if (!_Function.Geometry.HasValue)
            {
                _Function.Geometry = new FunctionParameter<int>(ValueTranslator.Geometry);
            }
        }

        /// <summary>
        /// Decodes the temperature compensation macro, reading temperature, approach, position,
        /// speed and distance, all as doubles. Keys it does not recognise are skipped, and their
        /// elements keep whatever IsUsed value they already had.
        /// </summary>
        private void TemperatureCompensationSensingDecode(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            TemperatureCompensationSensing lFunction = (TemperatureCompensationSensing)_Function;
            // In the else-if chain, each dictionary entry matches at most one branch. The loop
            // visits every entry, and each branch writes a different property, so the order of
            // arguments in the block does not matter.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKeyValue in _SyntaxCodeElements)
            {
                if (lKeyValue.Key == ValueTranslator.Temperature)
                {
                    lFunction.Temperature = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Approach)
                {
                    lFunction.Approach = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Position)
                {
                    lFunction.Position = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Speed)
                {
                    lFunction.Speed = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Distance)
                {
                    lFunction.Distance = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
            }
            // Defaults are filled in only after the scan, so an argument given in the block is
            // never replaced. Each of the five arguments missing from the block gets a parameter
            // holding just its key.
            if (!lFunction.Temperature.HasValue)
                lFunction.Temperature = new FunctionParameter<double>(ValueTranslator.Temperature);
            if (!lFunction.Approach.HasValue)
                lFunction.Approach = new FunctionParameter<double>(ValueTranslator.Approach);
            if (!lFunction.Position.HasValue)
                lFunction.Position = new FunctionParameter<double>(ValueTranslator.Position);
            if (!lFunction.Speed.HasValue)
                lFunction.Speed = new FunctionParameter<double>(ValueTranslator.Speed);
            if (!lFunction.Distance.HasValue)
                lFunction.Distance = new FunctionParameter<double>(ValueTranslator.Distance);
        }

        /// <summary>
        /// Decodes the part variables macro, which reads up to thirteen arguments. Position and
        /// ToolIndex are parsed as int and the other eleven as double. Geometry is a double here,
        /// whereas DecodeGeometryTool reads geometry as an int.
        /// </summary>
        private void PartVariableDecode(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PartVariables lFunction = (PartVariables)_Function;
            // Uses the same else-if matching as the other decoders: for every recognised key, the
            // first element is parsed into the property of that name and flagged as used.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKeyValue in _SyntaxCodeElements)
            {
                if (lKeyValue.Key == ValueTranslator.Position)
                {
                    lFunction.Position = GetFunctionParameter<int>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Length)
                {
                    lFunction.Length = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Diameter)
                {
                    lFunction.Diameter = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Geometry)
                {
                    lFunction.Geometry = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Feed)
                {
                    lFunction.Feed = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Speed)
                {
                    lFunction.Speed = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Distance)
                {
                    lFunction.Distance = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Safety)
                {
                    lFunction.Safety = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Time)
                {
                    lFunction.Time = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.ToolIndex)
                {
                    lFunction.ToolIndex = GetFunctionParameter<int>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Depth)
                {
                    lFunction.Depth = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Radius)
                {
                    lFunction.Radius = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Tolerance)
                {
                    lFunction.Tolerance = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
            }
            // Each of the thirteen properties not set by the scan gets a parameter built from its
            // key alone, with the type matching the parse above, int for Position and ToolIndex.
            if (!lFunction.Position.HasValue)
                lFunction.Position = new FunctionParameter<int>(ValueTranslator.Position);
            if (!lFunction.Length.HasValue)
                lFunction.Length = new FunctionParameter<double>(ValueTranslator.Length);
            if (!lFunction.Diameter.HasValue)
                lFunction.Diameter = new FunctionParameter<double>(ValueTranslator.Diameter);
            if (!lFunction.Geometry.HasValue)
                lFunction.Geometry = new FunctionParameter<double>(ValueTranslator.Geometry);
            if (!lFunction.Feed.HasValue)
                lFunction.Feed = new FunctionParameter<double>(ValueTranslator.Feed);
            if (!lFunction.Speed.HasValue)
                lFunction.Speed = new FunctionParameter<double>(ValueTranslator.Speed);
            if (!lFunction.Distance.HasValue)
                lFunction.Distance = new FunctionParameter<double>(ValueTranslator.Distance);
            if (!lFunction.Safety.HasValue)
                lFunction.Safety = new FunctionParameter<double>(ValueTranslator.Safety);
            if (!lFunction.Time.HasValue)
                lFunction.Time = new FunctionParameter<double>(ValueTranslator.Time);
            if (!lFunction.ToolIndex.HasValue)
                lFunction.ToolIndex = new FunctionParameter<int>(ValueTranslator.ToolIndex);
            if (!lFunction.Depth.HasValue)
                lFunction.Depth = new FunctionParameter<double>(ValueTranslator.Depth);
            if (!lFunction.Radius.HasValue)
                lFunction.Radius = new FunctionParameter<double>(ValueTranslator.Radius);
            if (!lFunction.Tolerance.HasValue)
                lFunction.Tolerance = new FunctionParameter<double>(ValueTranslator.Tolerance);
        }

        /// <summary>
        /// Decodes the G280 initial-cutting macro, which reads only a length argument; any other
        /// argument in the block is left unused by this decoder.
        /// </summary>
        private void InitialCuttingDecode(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            InitialCutting lFunction = (InitialCutting)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKeyValue in _SyntaxCodeElements)
            {
                if (lKeyValue.Key == ValueTranslator.Length)
                {
                    lFunction.Length = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
            }
            // Without a length argument in the block, Length gets a parameter carrying only its
            // key.
            if (!lFunction.Length.HasValue)
                lFunction.Length = new FunctionParameter<double>(ValueTranslator.Length);
        }

        /// <summary>
        /// Decodes the G285 position-cutting macro, which reads only an approach argument.
        /// </summary>
        private void PositionCuttingDecode(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PositionCutting lFunction = (PositionCutting)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKeyValue in _SyntaxCodeElements)
            {
                if (lKeyValue.Key == ValueTranslator.Approach)
                {
                    lFunction.Approach = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
            }
            // Without an approach argument, Approach gets a parameter carrying only its key.
            if (!lFunction.Approach.HasValue)
                lFunction.Approach = new FunctionParameter<double>(ValueTranslator.Approach);
        }

        /// <summary>
        /// Decodes the part feeding macro, reading approach, time, start, depth and end as doubles.
        /// </summary>
        private void PartFeedingDecode(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PartFeeding lFunction = (PartFeeding)_Function;
            // The branches here are separate if statements rather than an else-if chain. As long
            // as the ValueTranslator keys are distinct, each entry still matches at most one
            // branch, so the outcome equals the chained form used elsewhere.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKeyValue in _SyntaxCodeElements)
            {
                if (lKeyValue.Key == ValueTranslator.Approach)
                {
                    lFunction.Approach = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                if (lKeyValue.Key == ValueTranslator.Time)
                {
                    lFunction.Time = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                if (lKeyValue.Key == ValueTranslator.Start)
                {
                    lFunction.Start = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                if (lKeyValue.Key == ValueTranslator.Depth)
                {
                    lFunction.Depth = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                if (lKeyValue.Key == ValueTranslator.End)
                {
                    lFunction.End = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
            }
            // After the scan, each of the five arguments not found gets a parameter built from its
            // key alone.
            if (!lFunction.Approach.HasValue)
                lFunction.Approach = new FunctionParameter<double>(ValueTranslator.Approach);
            if (!lFunction.Time.HasValue)
                lFunction.Time = new FunctionParameter<double>(ValueTranslator.Time);
            if (!lFunction.Start.HasValue)
                lFunction.Start = new FunctionParameter<double>(ValueTranslator.Start);
            if (!lFunction.Depth.HasValue)
                lFunction.Depth = new FunctionParameter<double>(ValueTranslator.Depth);
            if (!lFunction.End.HasValue)
                lFunction.End = new FunctionParameter<double>(ValueTranslator.End);
        }

        /// <summary>
        /// Decodes the end-of-bar test macro, reading ten arguments, all as doubles. This includes
        /// Position, which PartVariableDecode parses as an int.
        /// </summary>
        private void EndOfBarTestDecode(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            EndOfBarTest lFunction = (EndOfBarTest)_Function;
            // Uses else-if matching as in the other decoders; only the first element under each
            // recognised key is read and flagged as used.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKeyValue in _SyntaxCodeElements)
            {
                if (lKeyValue.Key == ValueTranslator.Position)
                {
                    lFunction.Position = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Length)
                {
                    lFunction.Length = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Approach)
                {
                    lFunction.Approach = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Force)
                {
                    lFunction.Force = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Time)
                {
                    lFunction.Time = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Start)
                {
                    lFunction.Start = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Depth)
                {
                    lFunction.Depth = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.End)
                {
                    lFunction.End = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Angle)
                {
                    lFunction.Angle = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
                else if (lKeyValue.Key == ValueTranslator.Tolerance)
                {
                    lFunction.Tolerance = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
            }
            // Each of the ten properties the scan did not set gets a default carrying only its own
            // key.
            if (!lFunction.Position.HasValue)
                lFunction.Position = new FunctionParameter<double>(ValueTranslator.Position);
            if (!lFunction.Length.HasValue)
                lFunction.Length = new FunctionParameter<double>(ValueTranslator.Length);
            if (!lFunction.Approach.HasValue)
                lFunction.Approach = new FunctionParameter<double>(ValueTranslator.Approach);
            if (!lFunction.Force.HasValue)
                lFunction.Force = new FunctionParameter<double>(ValueTranslator.Force);
            // When no time argument is given, the default parameter is built with the Time key,
            // like the other defaults in this method.
            if (!lFunction.Time.HasValue)
                lFunction.Time = new FunctionParameter<double>(ValueTranslator.Time);
            if (!lFunction.Start.HasValue)
                lFunction.Start = new FunctionParameter<double>(ValueTranslator.Start);
            if (!lFunction.Depth.HasValue)
                lFunction.Depth = new FunctionParameter<double>(ValueTranslator.Depth);
            if (!lFunction.End.HasValue)
                lFunction.End = new FunctionParameter<double>(ValueTranslator.End);
            if (!lFunction.Angle.HasValue)
                lFunction.Angle = new FunctionParameter<double>(ValueTranslator.Angle);
            if (!lFunction.Tolerance.HasValue)
                lFunction.Tolerance = new FunctionParameter<double>(ValueTranslator.Tolerance);
        }

        /// <summary>
        /// Decodes the part pick-off macro, reading only an approach argument, the same shape as
        /// PositionCuttingDecode.
        /// </summary>
        private void PartPickOffDecode(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PartPickOff lFunction = (PartPickOff)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKeyValue in _SyntaxCodeElements)
            {
                if (lKeyValue.Key == ValueTranslator.Approach)
                {
                    lFunction.Approach = GetFunctionParameter<double>(lKeyValue.Key, lKeyValue.Value.First().Value);
                    lKeyValue.Value.First().IsUsed = true;
                }
            }
            // Without an approach argument, Approach gets a parameter carrying only its key, so
            // the decoder always leaves the property assigned.
            if (!lFunction.Approach.HasValue)
                lFunction.Approach = new FunctionParameter<double>(ValueTranslator.Approach);
        }
    }
}
