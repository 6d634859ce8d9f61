/*
 * Extends the inherited per-channel tables of G functions and the type-to-decoder table with
 * entries for this machine. The G-function method first fills local tables for channels 1, 2 and 3
 * and a shared table for the following channels, then copies each into the channel tables returned
 * by the base class. The decoder method maps a function's runtime type to the delegate that
 * decodes it, so each function registered here can find its decoder by type.
 */
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.SwissDecoBAxis;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
    /// <summary>
    /// Machine de TISIS dédiée aux suisses
    /// </summary>
    public partial class SwissDeco36TB_10_ISO : TMCISOLanguageSwissMachine3Channel
    {
        /// <summary>
        /// Déclare les fonctions G spécifiquement à l'ISO
        /// </summary>
        protected override Dictionary<int, Dictionary<string, Functions.IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The base result is indexed by channel number, and each entry maps a function key to
            // its implementation; the entries below are written into those inherited tables.
            var toReturn = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            var _GMainFunctionsChannel1 = new Dictionary<string, Functions.IInterpretableFunction>();
            var _GMainFunctionsChannel2 = new Dictionary<string, Functions.IInterpretableFunction>();
            var _GMainFunctionsChannel3 = new Dictionary<string, Functions.IInterpretableFunction>();
            // Unlike the three tables above, this one is copied into several channels chosen by
            // the loop at the end of the method.
            var _GMainFunctionsFollowingChannels = new Dictionary<string, Functions.IInterpretableFunction>();

            _GMainFunctionsFollowingChannels.AddOrUpdateDictionary(ResourceKeyTable.G921, new G921_PP_SwissDECO_RearCoolant());
            _GMainFunctionsChannel1.AddOrUpdateDictionary(ResourceKeyTable.CallAxisForS1, new CallAxisForSwitchingSynchronizedChannel1());
            _GMainFunctionsChannel1.AddOrUpdateDictionary(ResourceKeyTable.G925, new BAxisFunctionSettingsSwissDeco());
            _GMainFunctionsChannel2.AddOrUpdateDictionary(ResourceKeyTable.CallAxisForS2, new CallAxisForSwitchingSynchronizedChannel2());
            _GMainFunctionsChannel3.AddOrUpdateDictionary(ResourceKeyTable.CallAxisForS3, new CallAxisForSwitchingSynchronizedChannel3());
            _GMainFunctionsChannel1.AddOrUpdateDictionary(ResourceKeyTable.FreeAxisForS1, new FreeAxisForSwitchingSynchronizedChannel1());
            _GMainFunctionsChannel2.AddOrUpdateDictionary(ResourceKeyTable.FreeAxisForS2, new FreeAxisForSwitchingSynchronizedChannel2());
            // Channel 2 gets a different G925 implementation from channels 1 and 3, which both use
            // BAxisFunctionSettingsSwissDeco.
            _GMainFunctionsChannel2.AddOrUpdateDictionary(ResourceKeyTable.G925, new FunctionSettingsSwissDeco36TB_10());
            _GMainFunctionsChannel3.AddOrUpdateDictionary(ResourceKeyTable.FreeAxisForS3, new FreeAxisForSwitchingSynchronizedChannel3());
            _GMainFunctionsChannel3.AddOrUpdateDictionary(ResourceKeyTable.G925, new BAxisFunctionSettingsSwissDeco());
            _GMainFunctionsChannel1.AddOrUpdateDictionary(ResourceKeyTable.G940, new G940_PP_SwissDECO_FootParallelAxis());
            _GMainFunctionsChannel3.AddOrUpdateDictionary(ResourceKeyTable.G940, new G940_PP_SwissDECO_FootParallelAxis());

            // The indexer needs the base result to already hold a table for channel 1; if it does
            // not, it throws KeyNotFoundException, and the same holds for channels 2 and 3 below.
            foreach (var _G in _GMainFunctionsChannel1)
                toReturn[1].AddOrUpdateDictionary(_G.Key, _G.Value);

            foreach (var _G in _GMainFunctionsChannel2)
                toReturn[2].AddOrUpdateDictionary(_G.Key, _G.Value);

            foreach (var _G in _GMainFunctionsChannel3)
                toReturn[3].AddOrUpdateDictionary(_G.Key, _G.Value);

            // Visits every third channel from 5 up to _NbChannel. For example, with _NbChannel =
            // 11 it visits 5, 8 and 11, and with a value below 5 it visits none. Each visited
            // channel must already have a table.
            for (int i = 5; i <= _NbChannel; i += 3)
            {
                foreach (var _G in _GMainFunctionsFollowingChannels)
                    toReturn[i].AddOrUpdateDictionary(_G.Key, _G.Value);
            }

            return toReturn;
        }

        /// <summary>
        /// Déclare les fonctions spécifique à l'ISO.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> fncDecoders = base.GetLanguageSpecificFunctionDecoders();

            // Dictionary.Add throws ArgumentException if the base table already holds the type, so
            // each type added here must be new to it.
            fncDecoders.Add(typeof(G908_PP_SwissDECO_CoolantManagement), ApplyParameterBlocks);
            fncDecoders.Add(typeof(CallAxisForSwitchingSynchronizedChannel1), ApplySwitchingFunctions);
            fncDecoders.Add(typeof(CallAxisForSwitchingSynchronizedChannel2), ApplySwitchingFunctions);
            fncDecoders.Add(typeof(CallAxisForSwitchingSynchronizedChannel3), ApplySwitchingFunctions);
            fncDecoders.Add(typeof(FreeAxisForSwitchingSynchronizedChannel1), ApplyAxisSwitchingFunctions);
            fncDecoders.Add(typeof(FreeAxisForSwitchingSynchronizedChannel2), ApplyAxisSwitchingFunctions);
            fncDecoders.Add(typeof(FreeAxisForSwitchingSynchronizedChannel3), ApplyAxisSwitchingFunctions);
            fncDecoders.Add(typeof(G923_PP_SwissDECO_PartManipulatorManagement), ApplyManipulatorParameters);
            // Decoders are looked up by runtime type, so the channel 1 and channel 3 instances
            // share DecodeG925Function. Channel 2's FunctionSettingsSwissDeco36TB_10 is a
            // different type and does not match this entry.
            fncDecoders.Add(typeof(BAxisFunctionSettingsSwissDeco), DecodeG925Function);

            return fncDecoders;
        }
    }
}
