/*
 * Adds this dialect's functions to the per-channel function tables inherited from a four-channel
 * Swiss-type ISO language. Each override first takes the base class's map, which links a channel
 * number to a dictionary from function name to interpreter. It then merges its own entries into
 * that map and returns the same map. Function names come from StringResources message ids, and the
 * channel numbers and loop bounds come from EmbeddedDataReader. The M-auxiliary table depends on a
 * feature flag. The G-main table is built in groups, each sent to its own channel or range of
 * channels.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Builds one set of motion entries plus the MFRTR entry, then merges it into each channel
        /// the loop visits, up to and including _NbChannel.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base map is changed in place and returned, so the base entries stay. A name
            // added here must not already exist in a visited channel, because Dictionary.Add
            // throws ArgumentException on a duplicate key.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> lGMainContent = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            Dictionary<string, IInterpretableFunction> lSpecificFunctions = new Dictionary<string, IInterpretableFunction>();

            // Both branches register the same seven names. Evolution machines map them to
            // MOTIONSTART, and other machines map them to the variant without spindle
            // acceleration.
            if (_Features.IsEvolutionMachine)
            {
                lSpecificFunctions.Add(StringResources.GetMessage(11176), new InterpretableFunction_MOTIONSTART());
                lSpecificFunctions.Add(StringResources.GetMessage(11212), new InterpretableFunction_MOTIONSTART());
                lSpecificFunctions.Add(StringResources.GetMessage(11221), new InterpretableFunction_MOTIONSTART());
                lSpecificFunctions.Add(StringResources.GetMessage(12293), new InterpretableFunction_MOTIONSTART());
                lSpecificFunctions.Add(StringResources.GetMessage(12302), new InterpretableFunction_MOTIONSTART());
                lSpecificFunctions.Add(StringResources.GetMessage(11203), new InterpretableFunction_MOTIONSTART());
                lSpecificFunctions.Add(StringResources.GetMessage(11194), new InterpretableFunction_MOTIONSTART());
            }
            else
            {
                lSpecificFunctions.Add(StringResources.GetMessage(11176), new InterpretableFunction_MOTION_WITHOUT_SPINDLEACCELERATION());
                lSpecificFunctions.Add(StringResources.GetMessage(11212), new InterpretableFunction_MOTION_WITHOUT_SPINDLEACCELERATION());
                lSpecificFunctions.Add(StringResources.GetMessage(11221), new InterpretableFunction_MOTION_WITHOUT_SPINDLEACCELERATION());
                lSpecificFunctions.Add(StringResources.GetMessage(12293), new InterpretableFunction_MOTION_WITHOUT_SPINDLEACCELERATION());
                lSpecificFunctions.Add(StringResources.GetMessage(12302), new InterpretableFunction_MOTION_WITHOUT_SPINDLEACCELERATION());
                lSpecificFunctions.Add(StringResources.GetMessage(11203), new InterpretableFunction_MOTION_WITHOUT_SPINDLEACCELERATION());
                lSpecificFunctions.Add(StringResources.GetMessage(11194), new InterpretableFunction_MOTION_WITHOUT_SPINDLEACCELERATION());
            }
            // This entry is added after the branch, so it is present whatever the feature flag.
            lSpecificFunctions.Add(StringResources.GetMessage(11071), new InterpretableFunction_MFRTR());

            // The start and step both come from embedded data, and the channel index is compared
            // inclusively with _NbChannel.
            for (int i = EmbeddedDataReader.GetInt(32764); i <= _NbChannel; i += EmbeddedDataReader.GetInt(32768))
            {
                // A channel missing from the base map gets the lSpecificFunctions dictionary
                // object itself, not a copy. Every such channel therefore holds the same instance.
                if (!lGMainContent.ContainsKey(i))
                {
                    lGMainContent.Add(i, lSpecificFunctions);
                    continue;
                }

                // For a channel that already exists, the entries are copied one by one into its
                // own dictionary. The interpreter objects are still the ones created above, so
                // they are shared across channels.
                foreach (KeyValuePair<string, IInterpretableFunction> pair in lSpecificFunctions)
                    lGMainContent[i].Add(pair.Key, pair.Value);
            }

            return lGMainContent;
        }
        
        /// <summary>
        /// Fills five groups of G-main functions. Four groups are each appended to one channel read
        /// from embedded data, and the vision group is appended to every channel in a stepped
        /// range.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // This method does no ContainsKey check, so each target channel must already be in the
            // base map. Otherwise the indexer throws KeyNotFoundException.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> lGMainContent = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Each group is its own dictionary, so one name can appear in several groups, such as
            // message 12232 in Support and in BothPalladium, with a separate instance per group.
            // Add throws only on a repeat within one group.
            Dictionary<string, IInterpretableFunction> lGMainContent_Support = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lGMainContent_NbCanal = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lGMainContent_Both = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lGMainContent_BothPalladium = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lGMainContent_VisionNbCanal = new Dictionary<string, IInterpretableFunction>();

            lGMainContent_Support.Add(StringResources.GetMessage(12211), new InterpretableFunction_SYSTEMVARIABLE_READ_ACKNOWLEDGED());
            lGMainContent_Support.Add(StringResources.GetMessage(12311), new InterpretableFunction_UMB());
            lGMainContent_Support.Add(StringResources.GetMessage(8551), new InterpretableFunction_KCCONTROL());

            lGMainContent_NbCanal.Add(StringResources.GetMessage(8551), new InterpretableFunction_KCCONTROL());
            lGMainContent_BothPalladium.Add(StringResources.GetMessage(12218), new InterpretableFunction_LINKGROUPCONTROL());

            lGMainContent_NbCanal.Add(StringResources.GetMessage(8464), new InterpretableFunction_ASPINDLEON());
            lGMainContent_NbCanal.Add(StringResources.GetMessage(8471), new InterpretableFunction_ASPINDLEOFF());

            lGMainContent_VisionNbCanal.Add(StringResources.GetMessage(12318), new InterpretableFunction_SEARCH());
            lGMainContent_VisionNbCanal.Add(StringResources.GetMessage(12325), new InterpretableFunction_RELEASE());
            lGMainContent_VisionNbCanal.Add(StringResources.GetMessage(12332), new InterpretableFunction_QUICKRELEASE());
            lGMainContent_BothPalladium.Add(StringResources.GetMessage(12339), new InterpretableFunction_WORKORIGIN());

            lGMainContent_VisionNbCanal.Add(StringResources.GetMessage(12225), new InterpretableFunction_GRIP());
            lGMainContent_Support.Add(StringResources.GetMessage(12232), new InterpretableFunction_CUT());
            lGMainContent_BothPalladium.Add(StringResources.GetMessage(12232), new InterpretableFunction_CUT());

            lGMainContent_BothPalladium.Add(StringResources.GetMessage(11893), new InterpretableFunction_LINKAGECONTROL());

            lGMainContent_VisionNbCanal.Add(StringResources.GetMessage(12346), new InterpretableFunction_LGS_UD_CTRL());

            lGMainContent_Support.Add(StringResources.GetMessage(12246), new InterpretableFunction_CUTOFF());
            lGMainContent_BothPalladium.Add(StringResources.GetMessage(12246), new InterpretableFunction_CUTOFF());

            // GS, HCUNLOAD, HTURN and HLOAD are each registered in three groups (NbCanal, Both and
            // BothPalladium), with a new instance each time.
            lGMainContent_NbCanal.Add(StringResources.GetMessage(12353), new InterpretableFunction_GS());
            lGMainContent_Both.Add(StringResources.GetMessage(12353), new InterpretableFunction_GS());
            lGMainContent_BothPalladium.Add(StringResources.GetMessage(12353), new InterpretableFunction_GS());

            lGMainContent_NbCanal.Add(StringResources.GetMessage(8628), new InterpretableFunction_HCUNLOAD());
            lGMainContent_Both.Add(StringResources.GetMessage(8628), new InterpretableFunction_HCUNLOAD());
            lGMainContent_BothPalladium.Add(StringResources.GetMessage(8628), new InterpretableFunction_HCUNLOAD());

            lGMainContent_NbCanal.Add(StringResources.GetMessage(8635), new InterpretableFunction_HTURN());
            lGMainContent_Both.Add(StringResources.GetMessage(8635), new InterpretableFunction_HTURN());
            lGMainContent_BothPalladium.Add(StringResources.GetMessage(8635), new InterpretableFunction_HTURN());

            lGMainContent_NbCanal.Add(StringResources.GetMessage(8642), new InterpretableFunction_HLOAD());
            lGMainContent_Both.Add(StringResources.GetMessage(8642), new InterpretableFunction_HLOAD());
            lGMainContent_BothPalladium.Add(StringResources.GetMessage(8642), new InterpretableFunction_HLOAD());

            lGMainContent_Support.Add(StringResources.GetMessage(8649), new InterpretableFunction_LUBESAMPLING());


            // Ajout des fonctions aux listes de canaux correspondantes
            foreach (KeyValuePair<string, IInterpretableFunction> _Function in lGMainContent_Support)
                lGMainContent[EmbeddedDataReader.GetInt(32772)].Add(_Function.Key, _Function.Value);

            // If two group channels resolve to the same number, their names go into one
            // dictionary. A name present in both groups, or one the base already placed there,
            // would then throw on Add.
            foreach (KeyValuePair<string, IInterpretableFunction> _Function in lGMainContent_NbCanal)
                lGMainContent[EmbeddedDataReader.GetInt(32776)].Add(_Function.Key, _Function.Value);

            foreach (KeyValuePair<string, IInterpretableFunction> _Function in lGMainContent_Both)
                lGMainContent[EmbeddedDataReader.GetInt(32780)].Add(_Function.Key, _Function.Value);

            foreach (KeyValuePair<string, IInterpretableFunction> _Function in lGMainContent_BothPalladium)
                lGMainContent[EmbeddedDataReader.GetInt(32784)].Add(_Function.Key, _Function.Value);

            // The vision group is copied into each channel from the embedded start up to
            // _NbChannel, in embedded steps. The same interpreter objects go to every channel in
            // that range. A name already placed on one of those channels by an earlier group would
            // throw.
            for (int lIdx = EmbeddedDataReader.GetInt(32788); lIdx <= _NbChannel; lIdx += EmbeddedDataReader.GetInt(32792))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> _Function in lGMainContent_VisionNbCanal)
                    lGMainContent[lIdx].Add(_Function.Key, _Function.Value);
            }

            // Returns the base map object itself, which now holds all five groups.
            return lGMainContent;
        }
    }
}
