/*
 * Extends the inherited per-channel tables that map M codes and G codes to interpretable
 * functions. The tables are keyed first by channel number, then by code text. Each override takes
 * the base class's table, adds this language's entries to it and returns that same table object.
 * The M-code table uses a feature check to choose which of two factories builds a fixed set of
 * codes. The G-code table sorts entries into per-channel sets and one set given to every channel.
 * Both use Dictionary.Add, so a code the base already registered for a channel throws
 * ArgumentException.
 */
using System.Collections.Generic;

using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Adds eight M codes to every channel from 1 to _NbChannel. For example, with four
        /// channels each channel gains the same eight keys: the seven from the branch below plus
        /// M4712.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // This base table is changed in place and returned, not copied.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> functionsForChannel = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // One function object is created per code and reused for every channel, so all
            // channels share those instances.
            var applyToAll = new Dictionary<string, IInterpretableFunction>();

            // The feature check only decides which factory builds the seven codes below. The key
            // set is identical in both branches.
            if (IsChanner7GSeries(_Features))
            {
                applyToAll.Add("M4617", CreateFunctionWithD5RepetitionCountAsZero());
                applyToAll.Add("M4653", CreateFunctionWithD5RepetitionCountAsZero());
                applyToAll.Add("M4662", CreateFunctionWithD5RepetitionCountAsZero());
                applyToAll.Add("M4894", CreateFunctionWithD5RepetitionCountAsZero());
                applyToAll.Add("M4903", CreateFunctionWithD5RepetitionCountAsZero());
                applyToAll.Add("M4644", CreateFunctionWithD5RepetitionCountAsZero());
                applyToAll.Add("M4635", CreateFunctionWithD5RepetitionCountAsZero());

            }
            else
            {
                applyToAll.Add("M4617", CreateFunctionWithD5Repetition01());
                applyToAll.Add("M4653", CreateFunctionWithD5Repetition01());
                applyToAll.Add("M4662", CreateFunctionWithD5Repetition01());
                applyToAll.Add("M4894", CreateFunctionWithD5Repetition01());
                applyToAll.Add("M4903", CreateFunctionWithD5Repetition01());
                applyToAll.Add("M4644", CreateFunctionWithD5Repetition01());
                applyToAll.Add("M4635", CreateFunctionWithD5Repetition01());
            }

            // Added after the branch, so this code is present whichever factory was chosen.
            applyToAll.Add("M4712", CreateFunctionWithD0Addition6());


            for (int idChannel = 1; idChannel <= _NbChannel; idChannel += 1)
            {
                // A channel missing from the base table receives the applyToAll dictionary itself,
                // not a copy. Any later change to its entries is therefore seen by every other
                // channel that received the same dictionary.
                if (!functionsForChannel.ContainsKey(idChannel))
                {
                    functionsForChannel.Add(idChannel, applyToAll);
                }
                else
                {
                    foreach (var aMFunction in applyToAll)
                    {
                        // Entries are merged into the channel's existing dictionary. A key already
                        // there throws ArgumentException and stops the loop.
                        functionsForChannel[idChannel].Add(aMFunction.Key, aMFunction.Value);
                    }
                }
            }

            return functionsForChannel;
        }
        /// <summary>
        /// Relies on the base table already holding dictionaries for channels 1 to 4 and for each
        /// channel up to _NbChannel. The indexer throws KeyNotFoundException for any that is
        /// missing.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> functionsForChannel = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Each Add below calls its factory separately, so a code listed for several channels,
            // such as G4751 on channels 2, 3 and 4, gets a separate function object per channel.
            var applyToChannel1 = new Dictionary<string, IInterpretableFunction>();
            var applyToChannel2 = new Dictionary<string, IInterpretableFunction>();
            var applyToChannel3 = new Dictionary<string, IInterpretableFunction>();
            var applyToChannel4 = new Dictionary<string, IInterpretableFunction>();
            var applyToAll = new Dictionary<string, IInterpretableFunction>();

            applyToChannel1.Add("G4763", CreateFunctionWithBloquageRoueV1());
            applyToChannel1.Add("G4714", CreateFunctionWithControlRoda());
            applyToChannel2.Add("G4801", CreateFunctionWithD2NBefore());
            applyToChannel2.Add("G4782", CreateFunctionWithMoveToSafetyLocationTransformation());
            // Entries in applyToAll are single instances shared by every channel. With four
            // channels, channel 1 gains 4 specific plus 5 shared entries (9), channel 2 gains 6
            // plus 5 (11), channel 3 gains 4 plus 5 (9) and channel 4 gains 8 plus 5 (13).
            applyToAll.Add("G4827P1", CreateFunctionWithKillWork());
            applyToAll.Add("G4794P1P3", CreateFunctionWithD5RepetitionCount2());
            applyToAll.Add("G4897", CreateFunctionWithD0Addition2());
            applyToAll.Add("G4815", CreateFunctionWithD0D5DivisionChannel2Direction());
            applyToChannel1.Add("G4663", CreateFunctionWithC2DelayForWaitPiece());
            applyToChannel4.Add("G4663", CreateFunctionWithC2DelayForWaitPiece());
            applyToChannel4.Add("G4717", CreateFunctionWithD0SubtractionChannel2Direction());
            applyToChannel4.Add("G4805", CreateFunctionWithD0ChannelOffsetTransformation());
            applyToChannel1.Add("G4785", CreateFunctionWithD0D5MultiplicationChannel());
            applyToChannel4.Add("G4785", CreateFunctionWithD0D5MultiplicationChannel());
            applyToAll.Add("G4855", CreateFunctionWithD0DistanceToCut());
            applyToChannel2.Add("G4751", CreateFunctionWithD138And139Direction());
            applyToChannel3.Add("G4751", CreateFunctionWithD138And139Direction());
            applyToChannel4.Add("G4751", CreateFunctionWithD138And139Direction());
            applyToChannel2.Add("G4741", CreateFunctionWithD139Direction());
            applyToChannel3.Add("G4741", CreateFunctionWithD139Direction());
            applyToChannel4.Add("G4741", CreateFunctionWithD139Direction());
            applyToChannel2.Add("G4736NB1", CreateFunctionWithD16DistanceToCut());
            applyToChannel3.Add("G4736NB1", CreateFunctionWithD16DistanceToCut());
            applyToChannel4.Add("G4736NB1", CreateFunctionWithD16DistanceToCut());
            applyToChannel2.Add("G4812", CreateFunctionWithIgnoreOrBlockAFlagG16());
            applyToChannel3.Add("G4812", CreateFunctionWithIgnoreOrBlockAFlagG16());
            applyToChannel4.Add("G4812", CreateFunctionWithIgnoreOrBlockAFlagG16());

            foreach (var gMFunction in applyToChannel1)
            {   
                functionsForChannel[1].Add(gMFunction.Key, gMFunction.Value);                
            }

            foreach (var gMFunction in applyToChannel2)
            {   
                functionsForChannel[2].Add(gMFunction.Key, gMFunction.Value);                
            }

            foreach (var gMFunction in applyToChannel3)
            {   
                functionsForChannel[3].Add(gMFunction.Key, gMFunction.Value);                
            }

            // Shared codes are merged after channels 1 to 3 and before channel 4. Because Add
            // rejects duplicates, no shared code may also appear in a channel-specific set.
            for (int idChannel = 1; idChannel <= _NbChannel; idChannel += 1)
            {
                foreach (var gMFunction in applyToAll)
                {
                    functionsForChannel[idChannel].Add(gMFunction.Key, gMFunction.Value);
                }
            }

            // Channel 4's specific codes are added last, after the shared ones, and this step is
            // not bounded by _NbChannel.
            foreach (var gMFunction in applyToChannel4)
            {   
                functionsForChannel[4].Add(gMFunction.Key, gMFunction.Value);                
            }

            return functionsForChannel;
        }
    }
}
