/*
 * Adapts a two-channel ISO language to one machine family. It sets default program variables from
 * embedded data, adds G and M functions to the per-channel tables, and registers parameter
 * decoders that are keyed by function type. Every override first calls its base method and then
 * adds entries to the collection that call returns. Any key the base already holds, for the same
 * channel or type, therefore makes Dictionary.Add throw an ArgumentException. Each decoder casts
 * the function instance it receives to one concrete type. It copies the recognised letter
 * parameters into that function's Cycle and sets each consumed code element's IsUsed from an
 * embedded flag.
 */
#region Namespaces
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.GTMachine;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;
#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGt32_6
{
	/// <summary>
	/// Inherits channel handling, base variable defaults, function tables and decoders from
	/// TMCISOLanguageAsiaMachine2Channel, and extends each of them through the overrides below.
	/// </summary>
	public class SwissGt32_6ISO : TMCISOLanguageAsiaMachine2Channel
	{   
        /// <summary>
        /// Passes the channel count and feature set unchanged to the base constructor and keeps no
        /// state of its own.
        /// </summary>
        public SwissGt32_6ISO(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
		{
		}

        /// <summary>
        /// Default variable settings for language
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // Runs the base defaults first, so the settings below are applied after the base
            // entries in the same settings store.
            base.InitProgramVariables(_Variables, _Unit);

            // Divisor for the scaled entries below: 600 * 41 = 24600 by default, replaced by 600 *
            // 49 = 29400 when the unit is metric. It is a double, so the divisions below are
            // floating point rather than integer.
            double totalMachineCodes = 600 * 41;

            // Any unit other than Metric keeps the 24600 divisor.
            if (_Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.Metric)
            {
                totalMachineCodes = 600 * 49;
            }

            // Each call reads three embedded values at consecutive offsets four bytes apart: an
            // int setting key, an int passed as the first VariableValue argument, and a double.
            // Entry blocks advance by 16 offsets, so inserting a line means shifting every
            // following offset.
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24620), new VariableValue(EmbeddedDataReader.GetInt(24624), EmbeddedDataReader.GetDouble(24628)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24636), new VariableValue(EmbeddedDataReader.GetInt(24640), EmbeddedDataReader.GetDouble(24644)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24652), new VariableValue(EmbeddedDataReader.GetInt(24656), EmbeddedDataReader.GetDouble(24660)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24668), new VariableValue(EmbeddedDataReader.GetInt(24672), EmbeddedDataReader.GetDouble(24676)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24684), new VariableValue(EmbeddedDataReader.GetInt(24688), EmbeddedDataReader.GetDouble(24692)));
            // On this and every other line ending in "/ totalMachineCodes", the stored double is
            // divided by the unit-dependent divisor. For example, a stored 49200 becomes 2 in the
            // default unit and about 1.673 (49200 / 29400) in metric. Lines without the division
            // take the double as stored.
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24700), new VariableValue(EmbeddedDataReader.GetInt(24704), EmbeddedDataReader.GetDouble(24708) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24716), new VariableValue(EmbeddedDataReader.GetInt(24720), EmbeddedDataReader.GetDouble(24724) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24732), new VariableValue(EmbeddedDataReader.GetInt(24736), EmbeddedDataReader.GetDouble(24740) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24748), new VariableValue(EmbeddedDataReader.GetInt(24752), EmbeddedDataReader.GetDouble(24756) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24764), new VariableValue(EmbeddedDataReader.GetInt(24768), EmbeddedDataReader.GetDouble(24772) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24780), new VariableValue(EmbeddedDataReader.GetInt(24784), EmbeddedDataReader.GetDouble(24788) / totalMachineCodes));
            // Unscaled entry: its double does not depend on the unit.
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24796), new VariableValue(EmbeddedDataReader.GetInt(24800), EmbeddedDataReader.GetDouble(24804)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24812), new VariableValue(EmbeddedDataReader.GetInt(24816), EmbeddedDataReader.GetDouble(24820) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24828), new VariableValue(EmbeddedDataReader.GetInt(24832), EmbeddedDataReader.GetDouble(24836)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24844), new VariableValue(EmbeddedDataReader.GetInt(24848), EmbeddedDataReader.GetDouble(24852) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24860), new VariableValue(EmbeddedDataReader.GetInt(24864), EmbeddedDataReader.GetDouble(24868)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24876), new VariableValue(EmbeddedDataReader.GetInt(24880), EmbeddedDataReader.GetDouble(24884) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24892), new VariableValue(EmbeddedDataReader.GetInt(24896), EmbeddedDataReader.GetDouble(24900)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24908), new VariableValue(EmbeddedDataReader.GetInt(24912), EmbeddedDataReader.GetDouble(24916)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24924), new VariableValue(EmbeddedDataReader.GetInt(24928), EmbeddedDataReader.GetDouble(24932) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24940), new VariableValue(EmbeddedDataReader.GetInt(24944), EmbeddedDataReader.GetDouble(24948) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24956), new VariableValue(EmbeddedDataReader.GetInt(24960), EmbeddedDataReader.GetDouble(24964) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24972), new VariableValue(EmbeddedDataReader.GetInt(24976), EmbeddedDataReader.GetDouble(24980) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(24988), new VariableValue(EmbeddedDataReader.GetInt(24992), EmbeddedDataReader.GetDouble(24996) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25004), new VariableValue(EmbeddedDataReader.GetInt(25008), EmbeddedDataReader.GetDouble(25012)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25020), new VariableValue(EmbeddedDataReader.GetInt(25024), EmbeddedDataReader.GetDouble(25028)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25036), new VariableValue(EmbeddedDataReader.GetInt(25040), EmbeddedDataReader.GetDouble(25044)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25052), new VariableValue(EmbeddedDataReader.GetInt(25056), EmbeddedDataReader.GetDouble(25060)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25068), new VariableValue(EmbeddedDataReader.GetInt(25072), EmbeddedDataReader.GetDouble(25076)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25084), new VariableValue(EmbeddedDataReader.GetInt(25088), EmbeddedDataReader.GetDouble(25092) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25100), new VariableValue(EmbeddedDataReader.GetInt(25104), EmbeddedDataReader.GetDouble(25108)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25116), new VariableValue(EmbeddedDataReader.GetInt(25120), EmbeddedDataReader.GetDouble(25124)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25132), new VariableValue(EmbeddedDataReader.GetInt(25136), EmbeddedDataReader.GetDouble(25140)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25148), new VariableValue(EmbeddedDataReader.GetInt(25152), EmbeddedDataReader.GetDouble(25156)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25164), new VariableValue(EmbeddedDataReader.GetInt(25168), EmbeddedDataReader.GetDouble(25172) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25180), new VariableValue(EmbeddedDataReader.GetInt(25184), EmbeddedDataReader.GetDouble(25188) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25196), new VariableValue(EmbeddedDataReader.GetInt(25200), EmbeddedDataReader.GetDouble(25204) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25212), new VariableValue(EmbeddedDataReader.GetInt(25216), EmbeddedDataReader.GetDouble(25220) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25228), new VariableValue(EmbeddedDataReader.GetInt(25232), EmbeddedDataReader.GetDouble(25236)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25244), new VariableValue(EmbeddedDataReader.GetInt(25248), EmbeddedDataReader.GetDouble(25252) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25260), new VariableValue(EmbeddedDataReader.GetInt(25264), EmbeddedDataReader.GetDouble(25268) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25276), new VariableValue(EmbeddedDataReader.GetInt(25280), EmbeddedDataReader.GetDouble(25284)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25292), new VariableValue(EmbeddedDataReader.GetInt(25296), EmbeddedDataReader.GetDouble(25300)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25308), new VariableValue(EmbeddedDataReader.GetInt(25312), EmbeddedDataReader.GetDouble(25316)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25324), new VariableValue(EmbeddedDataReader.GetInt(25328), EmbeddedDataReader.GetDouble(25332) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25340), new VariableValue(EmbeddedDataReader.GetInt(25344), EmbeddedDataReader.GetDouble(25348) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25356), new VariableValue(EmbeddedDataReader.GetInt(25360), EmbeddedDataReader.GetDouble(25364) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25372), new VariableValue(EmbeddedDataReader.GetInt(25376), EmbeddedDataReader.GetDouble(25380)));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25388), new VariableValue(EmbeddedDataReader.GetInt(25392), EmbeddedDataReader.GetDouble(25396) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25404), new VariableValue(EmbeddedDataReader.GetInt(25408), EmbeddedDataReader.GetDouble(25412) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25420), new VariableValue(EmbeddedDataReader.GetInt(25424), EmbeddedDataReader.GetDouble(25428) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25436), new VariableValue(EmbeddedDataReader.GetInt(25440), EmbeddedDataReader.GetDouble(25444) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25452), new VariableValue(EmbeddedDataReader.GetInt(25456), EmbeddedDataReader.GetDouble(25460) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25468), new VariableValue(EmbeddedDataReader.GetInt(25472), EmbeddedDataReader.GetDouble(25476) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25484), new VariableValue(EmbeddedDataReader.GetInt(25488), EmbeddedDataReader.GetDouble(25492) / totalMachineCodes));
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25500), new VariableValue(EmbeddedDataReader.GetInt(25504), EmbeddedDataReader.GetDouble(25508)));
            // Final entry of the block; its offsets end at 25524, and the decoders further down
            // read their flags from 25556 onward.
            _Variables.Settings.Set(EmbeddedDataReader.GetInt(25516), new VariableValue(EmbeddedDataReader.GetInt(25520), EmbeddedDataReader.GetDouble(25524) / totalMachineCodes));
        }
        #region G codes management
        /// <summary>
        /// G codes management.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, Functions.IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Starts from the base per-channel table of G functions. It must already contain keys
            // 0, SpindleChannel0 and every channel visited by the loop, or the indexers below
            // throw KeyNotFoundException.
            var lFunctionsPerChannel = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // General functions
            var lGCommonFunctions = new Dictionary<string, Functions.IInterpretableFunction>();
            // G functions added only under the SpindleChannel0 key.
            var lG95A0Functions = new Dictionary<string, Functions.IInterpretableFunction>();
            // G functions added to every channel from ChannelOffset up to _NbChannel, in
            // ChannelOffset steps.
            var lG95A1Functions = new Dictionary<string, Functions.IInterpretableFunction>();

            // The one common G function is registered under key 0 and not per channel.
            lGCommonFunctions.Add(ISOLanguage.G.Def904, new FunctionDefinitions.G904Function());
            lG95A0Functions.Add(ISOLanguage.G.Def925, new FunctionDefinitions.G925Function());
            // G923 and G945 get the handlers that DecodeG923BasicExtractor and
            // DecodeG945RightCleaningBackSpindleManagement below fill with parameters.
            lG95A1Functions.Add(ISOLanguage.G.Def923, new G923_PP_BASE_BasicExtractor_Management());
            lG95A1Functions.Add(ISOLanguage.G.Def945, new G945_PP_CTGT_CleaningBackSpindleManagement());
            lG95A1Functions.Add(ISOLanguage.G.Def948, new FunctionDefinitions.G948Function());
            lG95A1Functions.Add(ISOLanguage.G.Def949, new FunctionDefinitions.G949Function());

            // Merges the common group into key 0; a G code already defined there by the base
            // throws on Add.
            foreach (var lFunction in lGCommonFunctions)
                lFunctionsPerChannel[0].Add(lFunction.Key, lFunction.Value);

            // Merges the spindle group into the SpindleChannel0 entry.
            foreach (var lFunction in lG95A0Functions)
                lFunctionsPerChannel[ISOLanguage.G.SpindleChannel0].Add(lFunction.Key, lFunction.Value);

            // Visits ChannelOffset, 2*ChannelOffset and so on while the value is at most
            // _NbChannel. For example, with an offset of 1 and _NbChannel of 2, channels 1 and 2
            // are filled.
            for (var lChannel = ISOLanguage.ChannelOffset;
                    lChannel <= _NbChannel;
                    lChannel += ISOLanguage.ChannelOffset)
            {
                // The same instances held in lG95A1Functions are what get added for every visited
                // channel.
                foreach (var lFunction in lG95A1Functions)
                    lFunctionsPerChannel[lChannel].Add(lFunction.Key, lFunction.Value);
            }//for (lChannel = ISOLanguage.ChannelOffset; ...)

            // Returns the base table, now extended in place.
            return lFunctionsPerChannel;
        } // GetLanguageSpecificGMainFunctions
        #endregion G codes management

        /// <summary>
        /// Decoders for G-functions
        /// </summary>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Extends the base map from function type to decoder. The parser looks decoders up by
            // the function instance's type, so adding a type that the base already maps throws.
            var lDecoders = base.GetLanguageSpecificFunctionDecoders();

            // DecodeG904Function and DecodeG925Function are inherited. The type keys here differ
            // from the G904Function and G925Function classes registered above, so the decoder is
            // chosen by the key type and not by the G number.
            lDecoders.Add(typeof(CounterSpindleWorkingGangGTMachine), DecodeG904Function);
            lDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), DecodeG908CoolantManagement);
            lDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923BasicExtractor);
            // Maps BAxisFunctionSettings to the inherited G925 decoder.
            lDecoders.Add(typeof(BAxisFunctionSettings), DecodeG925Function);
            lDecoders.Add(typeof(G945_PP_CTGT_CleaningBackSpindleManagement), DecodeG945RightCleaningBackSpindleManagement);

            // Returns the extended map for the caller to merge.
            return lDecoders;
        }
        /// <summary>
        /// M codes management.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, Functions.IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
        {
            // Starts from the base M-function table, which may lack an entry for some channels;
            // the loop below creates those entries.
            var lFunctionsPerChannel = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            // Collects the M functions that every visited channel receives.
            var lCommon = new Dictionary<string, Functions.IInterpretableFunction>();        

            // A model check on the feature set picks the handler class. For the five M codes
            // below, 5501 to 5504 and 5507, it is M5501OneGangFunction when the model check passes
            // and M5501Function otherwise. Each code gets its own new instance.
            if (MachineModelUtility.IsSwissGT32One(_Features))
            {
                lCommon.Add(ISOLanguage.M.Def5501, new FunctionDefinitions.M5501OneGangFunction());
                lCommon.Add(ISOLanguage.M.Def5502, new FunctionDefinitions.M5501OneGangFunction());
                lCommon.Add(ISOLanguage.M.Def5503, new FunctionDefinitions.M5501OneGangFunction());
                lCommon.Add(ISOLanguage.M.Def5504, new FunctionDefinitions.M5501OneGangFunction());
                lCommon.Add(ISOLanguage.M.Def5507, new FunctionDefinitions.M5501OneGangFunction());
            }
            else
            {
                // Same five codes as above, with the M5501Function handler.
                lCommon.Add(ISOLanguage.M.Def5501, new FunctionDefinitions.M5501Function());
                lCommon.Add(ISOLanguage.M.Def5502, new FunctionDefinitions.M5501Function());
                lCommon.Add(ISOLanguage.M.Def5503, new FunctionDefinitions.M5501Function());
                lCommon.Add(ISOLanguage.M.Def5504, new FunctionDefinitions.M5501Function());
                lCommon.Add(ISOLanguage.M.Def5507, new FunctionDefinitions.M5501Function());
            }            

            // These M codes are registered whatever the model check returns.
            lCommon.Add(ISOLanguage.M.Def5005, new FunctionDefinitions.M5005Function());
            lCommon.Add(ISOLanguage.M.Def2876, new FunctionDefinitions.M2876CTProgram());

            // M5505 is handled by M5505CTFunction for every model.
            lCommon.Add(ISOLanguage.M.Def5505, new FunctionDefinitions.M5505CTFunction());

            // Same channel stepping as the G table: from ChannelOffset up to _NbChannel inclusive.
            for (int lChannel = ISOLanguage.ChannelOffset;
                    lChannel <= _NbChannel;
                    lChannel += ISOLanguage.ChannelOffset)
            {
                // A channel missing from the base table gets a new dictionary; an existing one is
                // extended, so the base entries are kept.
                if (!lFunctionsPerChannel.ContainsKey(lChannel))
                {
                    // The Dictionary copy constructor gives each new channel its own dictionary,
                    // so later additions to one channel do not show up in another channel or in
                    // lCommon.
                    lFunctionsPerChannel.Add(lChannel, new Dictionary<string, Functions.IInterpretableFunction>(lCommon));
                }//if (!lFunctionPerChannel.ContainsKey(lChannel))
                else
                {
                    // Adds the common codes to an existing channel; an M code that the base
                    // already defines for that channel throws ArgumentException.
                    foreach (var lFunction in lCommon)
                    {
                        lFunctionsPerChannel[lChannel].Add(lFunction.Key, lFunction.Value);
                    }//foreach (var lFunction in lCommon)
                }//else from if (!lFunctionPerChannel.ContainsKey(lChannel))
            }//for (int lChannel = ISOLanguage.ChannelOffset; ...)

            // Returns the table with the common M codes present for every visited channel.
            return lFunctionsPerChannel;
        }
        #region Specific decoders/abstract methods from ISOLanguage

        /// <summary>
        /// Decoder registered for G908_PP_BASE_ASIA_CoolantManagement. An instance of any other
        /// type fails the cast with InvalidCastException. _ProgramContext is not read here.
        /// </summary>
        private void DecodeG908CoolantManagement(Functions.IInterpretableFunction _Instance, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _FunctionParameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Parameters are written into lG908.Cycle, which the function instance holds.
            var lG908 = (G908_PP_BASE_ASIA_CoolantManagement)_Instance;

            // Each entry maps a parameter letter to the code elements parsed for it. Keys that
            // match none of the branches below are skipped, and their elements' IsUsed is left as
            // it was.
            foreach (var lFunctionParameter in _FunctionParameters)
            {
                // Only the first element of each list is read; First() throws
                // InvalidOperationException on an empty list. All eleven letters here are
                // converted with GetFunctionParameter<int>.
                if (lFunctionParameter.Key.Equals(ISOLanguage.P.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.P.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    // IsUsed comes from an embedded int and is true for any non-zero value. Each
                    // letter reads its own flag offset, from 25556 to 25596 in steps of four.
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25556) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.T.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.T.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25560) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.D.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.D.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25564) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.L.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.L.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25568) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.Q.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.Q.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25572) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.H.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.H.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25576) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.X.Id))
                {
                    // X and Z are also read as int by this decoder, unlike X in the G945 decoder,
                    // which reads a double.
                    lG908.Cycle.SetParameter(ISOLanguage.X.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25580) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.Z.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.Z.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25584) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.R.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.R.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25588) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.S.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.S.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25592) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.U.Id))
                {
                    lG908.Cycle.SetParameter(ISOLanguage.U.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    // U is the last letter handled; its flag offset, 25596, is followed directly
                    // by the G923 decoder's flags.
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25596) != 0;
                }
            }//foreach (var lFunctionParameter in _FunctionParameters)
        } //DecodeG908CoolantManagement

        /// <summary>
        /// Decoder for G923_PP_BASE_BasicExtractor_Management. It reads only L and D, with the same
        /// first-element and IsUsed rules as the G908 decoder.
        /// </summary>
        private void DecodeG923BasicExtractor(Functions.IInterpretableFunction _Instance, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _FunctionParameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the instance is not a
            // G923_PP_BASE_BasicExtractor_Management.
            var lSettight = (G923_PP_BASE_BasicExtractor_Management)_Instance;

            foreach (var lFunctionParameter in _FunctionParameters)
            {
                // L is converted as int, while D below is converted as double, so a fractional D
                // value is passed to GetFunctionParameter<double>.
                if (lFunctionParameter.Key.Equals(ISOLanguage.L.Id))
                {
                    lSettight.Cycle.SetParameter(ISOLanguage.L.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25600) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.D.Id))
                {
                    // Unlike the G908 and G945 decoders, which read D as int, this decoder reads D
                    // as double.
                    lSettight.Cycle.SetParameter(ISOLanguage.D.Id, GetFunctionParameter<double>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25604) != 0;
                }
            }//foreach (var lFunctionParameter in _FunctionParameters)
        }

        /// <summary>
        /// Decoder for G945_PP_CTGT_CleaningBackSpindleManagement. It reads P, D and X and skips
        /// other letters; _ProgramContext is not read.
        /// </summary>
        private void DecodeG945RightCleaningBackSpindleManagement(Functions.IInterpretableFunction _Instance, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _FunctionParameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the instance is of any other type.
            var lCleaning = (G945_PP_CTGT_CleaningBackSpindleManagement)_Instance;

            foreach (var lFunctionParameter in _FunctionParameters)
            {
                // P and D are converted as int, and X below as double; each reads its IsUsed flag
                // from offsets 25608 to 25616.
                if (lFunctionParameter.Key.Equals(ISOLanguage.P.Id))
                {
                    lCleaning.Cycle.SetParameter(ISOLanguage.P.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25608) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.D.Id))
                {
                    lCleaning.Cycle.SetParameter(ISOLanguage.D.Id, GetFunctionParameter<int>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25612) != 0;
                }
                else if (lFunctionParameter.Key.Equals(ISOLanguage.X.Id))
                {
                    // X is the only double-converted parameter in this decoder. Its flag at 25616
                    // is the last embedded offset read in this class.
                    lCleaning.Cycle.SetParameter(ISOLanguage.X.Id, GetFunctionParameter<double>(lFunctionParameter.Key, lFunctionParameter.Value.First().Value));
                    lFunctionParameter.Value.First().IsUsed = EmbeddedDataReader.GetInt(25616) != 0;
                }
            }//foreach (var lFunctionParameter in _FunctionParameters)
        }

        #endregion
    }
} // namespaces
