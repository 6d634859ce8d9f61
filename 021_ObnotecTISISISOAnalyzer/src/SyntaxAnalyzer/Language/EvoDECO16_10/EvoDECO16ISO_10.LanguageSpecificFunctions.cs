/*
 * Extends the function tables inherited from the four-channel Swiss-machine language for this
 * machine language. The M auxiliary table gets the M12XX family and M1503 on every channel, and a
 * TMC feature flag chooses the implementation behind the M12XX keys. The G main table gets five
 * groups of functions: four go under channel keys read from embedded data, and one goes under
 * every channel from 1 to the channel count. The decoder table maps function types to decoding
 * methods of this instance. Each override starts from an existing table and only adds keys with
 * Add, so a key that is already present makes the call throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <see cref="ISOLanguageBase.GetLanguageSpecificMAuxFunctions(int, Data.Features.FeaturesManagementBase)"/>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
        {
            // The base result is modified in place and returned, so anything the base registered
            // stays, and the entries below are appended to it.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> lReturnedMCode = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // One dictionary is built for all channels. A channel that has no table yet stores
            // this very instance by reference, so several such channels share it, and a later
            // change made through one of them shows on the others.
            Dictionary<string, IInterpretableFunction> M12XXFunctionsToUnlock = CreateCommandDictionnary();

            // Both branches register the same seven keys (M12XX and its _X, _U, _Y, _V, _P and _Q
            // variants), so the flag changes only the object that handles each key, never which
            // codes are accepted.
            if (_Features.GetFeatureForTMC().isGenericGMFunctionAllowed)
            {
                // 12XX generic function
                M12XXFunctionsToUnlock.Add("M12XX", new Functions.TMCISOLanguageBase.M12XXFunctions.Generic());
                // 12XX_X generic function
                M12XXFunctionsToUnlock.Add("M12XX_X", new Functions.TMCISOLanguageBase.M12XXFunctions.Generic());
                // 12XX_U generic function
                M12XXFunctionsToUnlock.Add("M12XX_U", new Functions.TMCISOLanguageBase.M12XXFunctions.Generic());
                // 12XX_Y generic function
                M12XXFunctionsToUnlock.Add("M12XX_Y", new Functions.TMCISOLanguageBase.M12XXFunctions.Generic());
                // 12XX_V generic function
                M12XXFunctionsToUnlock.Add("M12XX_V", new Functions.TMCISOLanguageBase.M12XXFunctions.Generic());
                // 12XX_P generic function
                M12XXFunctionsToUnlock.Add("M12XX_P", new Functions.TMCISOLanguageBase.M12XXFunctions.Generic());
                // 12XX_Q generic function
                M12XXFunctionsToUnlock.Add("M12XX_Q", new Functions.TMCISOLanguageBase.M12XXFunctions.Generic());
            }
            else
            {
                // Without the generic feature, every M12XX key gets its own M1202Function instance
                // instead of the generic handler.
                M12XXFunctionsToUnlock.Add("M12XX", new Functions.TMCISOLanguageBase.M1202Function());
                M12XXFunctionsToUnlock.Add("M12XX_X", new Functions.TMCISOLanguageBase.M1202Function());
                M12XXFunctionsToUnlock.Add("M12XX_U", new Functions.TMCISOLanguageBase.M1202Function());
                M12XXFunctionsToUnlock.Add("M12XX_Y", new Functions.TMCISOLanguageBase.M1202Function());
                M12XXFunctionsToUnlock.Add("M12XX_V", new Functions.TMCISOLanguageBase.M1202Function());
                M12XXFunctionsToUnlock.Add("M12XX_P", new Functions.TMCISOLanguageBase.M1202Function());
                M12XXFunctionsToUnlock.Add("M12XX_Q", new Functions.TMCISOLanguageBase.M1202Function());
            }

            // 1503 keep the spindles orientation
            M12XXFunctionsToUnlock.Add("M1503", new Functions.TMCISOLanguageBase.M1503Function());

            // Channels are numbered from 1 to _NbChannel inclusive. With _NbChannel 0 the loop
            // never runs, the dictionary built above is discarded, and the base tables come back
            // unchanged.
            for (int lCurrentChannelNumber = 1; lCurrentChannelNumber <= _NbChannel; lCurrentChannelNumber++)
            {
                // check if the key exist
                if (!lReturnedMCode.ContainsKey(lCurrentChannelNumber))
                {
                    // create the sub dictionnary
                    lReturnedMCode.Add(lCurrentChannelNumber, M12XXFunctionsToUnlock);

                }
                else
                {
                    // parse all the M12XX functions
                    foreach (KeyValuePair<string, IInterpretableFunction> lCurrentFunctionKeyValuePair in M12XXFunctionsToUnlock)
                    {
                        // Merging into a channel table that already exists throws if the base
                        // already registered one of these keys, such as "M1503". The same function
                        // objects are shared by every channel that takes this path.
                        lReturnedMCode[lCurrentChannelNumber].Add(lCurrentFunctionKeyValuePair.Key, lCurrentFunctionKeyValuePair.Value);
                    }
                }
            }

            // Returns the same object the base method produced, now holding the added entries.
            return lReturnedMCode;
        }

        /// <see cref="ISOLanguageBase.GetLanguageSpecificGMainFunctions(int)"/>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The indexers below assume this base result already contains the four keys read from
            // embedded data and every channel from 1 to _NbChannel; a missing key throws
            // KeyNotFoundException.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> lGMCodeUnlocked = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Each group below is merged into a different channel key of the table, so the group a
            // function is put into decides where it becomes available.
            Dictionary<string, IInterpretableFunction> lCommonFunctions = CreateCommandDictionnary();
            Dictionary<string, IInterpretableFunction> lSpindleFunctions = CreateCommandDictionnary();
            Dictionary<string, IInterpretableFunction> lC2X2SpindleFunctions = CreateCommandDictionnary();

            // lCTGM22Functions and lEvoDECOGM22Functions are separate groups: the first goes to
            // one key from embedded data, the second to every channel.
            Dictionary<string, IInterpretableFunction> lCTGM22Functions = CreateCommandDictionnary();
            Dictionary<string, IInterpretableFunction> lEvoDECOGM22Functions = CreateCommandDictionnary();

            // Keys are read from string resources by number. Several numbers (8551, 12232, 12246,
            // 12353) appear in more than one group, which registers that key under several channel
            // tables, each time with its own Create call.
            lCommonFunctions.Add(StringResources.GetMessage(12211), CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
            lCommonFunctions.Add(StringResources.GetMessage(12311), InstanceHolder1055.Create());
            lCommonFunctions.Add(StringResources.GetMessage(8551), InstanceHolder1048.Create());
            lCommonFunctions.Add(StringResources.GetMessage(8492), PanelHolder.Create());
            lSpindleFunctions.Add(StringResources.GetMessage(8551), InstanceHolder1048.Create());
            lSpindleFunctions.Add(StringResources.GetMessage(8464), InstanceHolder686.Create());
            lSpindleFunctions.Add(StringResources.GetMessage(8471), AxisFunctionFactory.Create());
            // The objects created for this group are added to every channel by the final loop, so
            // all channels share these same instances.
            lEvoDECOGM22Functions.Add(StringResources.GetMessage(12318), InstanceHolder0513.CreateSpecialFunction());
            lEvoDECOGM22Functions.Add(StringResources.GetMessage(12325), SingletonHolder1204.Create());
            lEvoDECOGM22Functions.Add(StringResources.GetMessage(12332), ChannelAverageFunction.Create());
            lCommonFunctions.Add(StringResources.GetMessage(12232), SelfHolder0972.Create());
            lCTGM22Functions.Add(StringResources.GetMessage(12232), SelfHolder0972.Create());
            lCTGM22Functions.Add(StringResources.GetMessage(11893), InstanceHolder93.CreateProbeFunction());
            lCTGM22Functions.Add(StringResources.GetMessage(12218), SingletonHolder0093.Create());
            lEvoDECOGM22Functions.Add(StringResources.GetMessage(12225), TokenHolder10.Create());
            lCommonFunctions.Add(StringResources.GetMessage(12246), InstanceHolder0714.Create());
            lCTGM22Functions.Add(StringResources.GetMessage(12246), InstanceHolder0714.Create());
            lSpindleFunctions.Add(StringResources.GetMessage(12353), StaticHolder0782.Create());
            lC2X2SpindleFunctions.Add(StringResources.GetMessage(12353), StaticHolder0782.Create());
            lCTGM22Functions.Add(StringResources.GetMessage(12353), StaticHolder0782.Create());
            lEvoDECOGM22Functions.Add(StringResources.GetMessage(8628), InstanceHolder0033.Create());
            lEvoDECOGM22Functions.Add(StringResources.GetMessage(8635), InstanceHolder0992.Create());
            lEvoDECOGM22Functions.Add(StringResources.GetMessage(8642), SingletonHolder0955.Create());
            // Within one group each resource key may appear only once, because a second Add with
            // the same key throws.
            lCommonFunctions.Add(StringResources.GetMessage(8649), GearFunctionFactory.Create());

            // add these functions
            foreach (KeyValuePair<string, IInterpretableFunction> lCurrentFunctionKeyValuePair in lCommonFunctions)
            {
                // The target key is read from embedded data again on each pass. An existing entry
                // with the same name in that table makes Add throw.
                lGMCodeUnlocked[EmbeddedDataReader.GetInt(34472)].Add(lCurrentFunctionKeyValuePair.Key, lCurrentFunctionKeyValuePair.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> lCurrentFunctionKeyValuePair in lSpindleFunctions)
            {
                // The spindle group goes under its own key read from embedded data, separate from
                // the common group.
                lGMCodeUnlocked[EmbeddedDataReader.GetInt(34476)].Add(lCurrentFunctionKeyValuePair.Key, lCurrentFunctionKeyValuePair.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> lCurrentFunctionKeyValuePair in lC2X2SpindleFunctions)
            {
                // This group holds a single function, also registered in the spindle and CT
                // groups, so that function is available under three keys.
                lGMCodeUnlocked[EmbeddedDataReader.GetInt(34480)].Add(lCurrentFunctionKeyValuePair.Key, lCurrentFunctionKeyValuePair.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> lCurrentFunctionKeyValuePair in lCTGM22Functions)
            {
                // The CT group goes under a fourth key read from embedded data.
                lGMCodeUnlocked[EmbeddedDataReader.GetInt(34484)].Add(lCurrentFunctionKeyValuePair.Key, lCurrentFunctionKeyValuePair.Value);
            }

            // Runs after the four merges above. If a key read from embedded data is also a channel
            // number in 1.._NbChannel, that table receives both sets, and any clash between names
            // throws.
            for (int lCurrentChannelNumber = 1; lCurrentChannelNumber <= _NbChannel; lCurrentChannelNumber++)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> lCurrentFunctionKeyValuePair in lEvoDECOGM22Functions)
                {
                    // Adds the same function instances to each channel's own inner dictionary.
                    lGMCodeUnlocked[lCurrentChannelNumber].Add(lCurrentFunctionKeyValuePair.Key, lCurrentFunctionKeyValuePair.Value);
                }
            }

            // Returns the base table with the added groups, not a copy of it.
            return lGMCodeUnlocked;
        }

        /// <see cref="ISOLanguageBase.GetLanguageSpecificFunctionDecoders"/>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Starts from the decoders provided by GetFunctionDeCoders and adds entries to that
            // dictionary; a type already present there makes Add throw.
            Dictionary<Type, FunctionDecoder> lReturnedDictionnary = GetFunctionDeCoders();

            // Each entry binds a method of this instance as the FunctionDecoder for that function
            // type, so decoding runs against this language object's state.
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.InitializePart.VariableInitializationPart), this.DecodeG800Function);
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.VariableIntializationIntergratedBarLoader), this.ApplyIntegratedBarLoaderCodes);
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.AdjustGuidebushMachine.ManagementAjustableGuideBush), this.DecodeG901Function);
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.ToolIndexing), this.ApplyToolIndexingCodes);
            lReturnedDictionnary.Add(typeof(Functions.WorkingGang.EvoDecoMachine.EvoDeco16.CounterSpindleWorkingGangEvoDeco16Machine), this.DecodeG904Function);
            // Cycle types are mapped in the same table as plain function types, so a single lookup
            // by runtime type finds the decoder for either kind.
            lReturnedDictionnary.Add(typeof(Cycles.G908_PP_EvoDECO_CoolantManagement), this.ApplyCoolantCycleParameters);
            // The two axis-switching types get separate decoders, one for calling an axis and one
            // for freeing it.
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching), this.AddAxisSwitchCalls);
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.AxisSwitching.FreeAxisForSwitching), this.ApplyAxisSwitchingCodes);
            lReturnedDictionnary.Add(typeof(Cycles.G923_PP_EvoDECO16_PartManipulatorManagement), this.ApplyPartManipulatorParameters);
            lReturnedDictionnary.Add(typeof(Cycles.G945_PP_EvoDECO_CleaningBackSpindleManagement), this.EncodeCleaningBackSpindleFunction);
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.SetToolRotation), this.DecodeG950Function);
            // The polygoning, hobbing and thread-milling modes each have their own decoding
            // method.
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.MachiningCycles.PolygoningFunction), this.DecodeG951Function);
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.MachiningCycles.HobbingMode), this.DecodeG952Function);
            lReturnedDictionnary.Add(typeof(Functions.TMCISOLanguageBase.MachiningCycles.ThreadMillingMode), this.DecodeG953Function);

            // Returns the dictionary from GetFunctionDeCoders, now holding the fourteen added
            // entries.
            return lReturnedDictionnary;
        }
    }
}
