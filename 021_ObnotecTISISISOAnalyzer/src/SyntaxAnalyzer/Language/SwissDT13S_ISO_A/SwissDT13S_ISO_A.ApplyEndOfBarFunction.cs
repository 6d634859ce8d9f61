/*
 * Fills an end-of-bar function object from the parsed parameter groups of one block, then gives
 * each parameter the block left unset its default. Each recognised key is matched against a
 * resource string, and its first code element is converted to the typed property. That element's
 * IsInterpreted flag is then set by testing a stored number against zero. Defaults are applied
 * only after the loop, so values read from the block take precedence over them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Takes the function object to fill and a map from parameter key to the code elements
        /// found for that key in the block.
        /// </summary>
        private void ApplyEndOfBarFunction(IInterpretableFunction pMCFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> pFunctionData, ProgramContext pProgramContext)
        {
            // The cast throws InvalidCastException unless pMCFunction is an EndOfBarTest, so this
            // method must only be dispatched for that type.
            var leEOB = (EndOfBarTest)pMCFunction;
            // FunctionMode comes from embedded data rather than from the block, and it is set
            // before any parameter is read.
            leEOB.FunctionMode = EmbeddedDataReader.ReadInt32(56196);

            // A key that matches none of the nine branches is skipped, and its elements keep
            // whatever IsInterpreted state they already had.
            foreach (var fdata in pFunctionData)
            {
                // string.Equals compares ordinally and case-sensitively. Only the first element of
                // a matched list is used, and First() throws if that list is empty.
                if (fdata.Key.Equals(StringResources.ReadString(4852)))
                {
                    // The key is passed along with the raw element value to GetFunctionParameter,
                    // whose typed result is stored in the nullable property.
                    leEOB.DryRunOption = GetFunctionParameter<double>(fdata.Key, fdata.Value.First().Value);
                    // Each branch reads its own stored number, and any nonzero value marks the
                    // element as interpreted.
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56200) != 0;
                }
                else if (fdata.Key.Equals(StringResources.ReadString(4855)))
                {
                    leEOB.BlockSkipOption = GetFunctionParameter<double>(fdata.Key, fdata.Value.First().Value);
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56204) != 0;
                }
                else if (fdata.Key.Equals(StringResources.ReadString(2876)))
                {
                    leEOB.Stop = GetFunctionParameter<double>(fdata.Key, fdata.Value.First().Value);
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56208) != 0;
                }
                else if (fdata.Key.Equals(StringResources.ReadString(9000)))
                {
                    leEOB.Optional = GetFunctionParameter<double>(fdata.Key, fdata.Value.First().Value);
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56212) != 0;
                }
                else if (fdata.Key.Equals(StringResources.ReadString(9089)))
                {
                    leEOB.SemiFinish = GetFunctionParameter<double>(fdata.Key, fdata.Value.First().Value);
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56216) != 0;
                }
                else if (fdata.Key.Equals(StringResources.ReadString(8338)))
                {
                    leEOB.SpindleSpeed = GetFunctionParameter<double>(fdata.Key, fdata.Value.First().Value);
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56220) != 0;
                }
                else if (fdata.Key.Equals(StringResources.ReadString(9074)))
                {
                    leEOB.FeedRate = GetFunctionParameter<double>(fdata.Key, fdata.Value.First().Value);
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56224) != 0;
                }
                else if (fdata.Key.Equals(StringResources.ReadString(9080)))
                {
                    // MagazineHomePosition is the only parameter converted as int; the other eight
                    // are converted as double.
                    leEOB.MagazineHomePosition = GetFunctionParameter<int>(fdata.Key, fdata.Value.First().Value);
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56228) != 0;
                }
                else if (fdata.Key.Equals(StringResources.ReadString(9083)))
                {
                    leEOB.BarPosition = GetFunctionParameter<double>(fdata.Key, fdata.Value.First().Value);
                    fdata.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(56232) != 0;
                }
            }

            // Each property that still has no value after the loop gets the default looked up with
            // the same key string used for matching above.
            if (!leEOB.DryRunOption.HasValue)
            {
                leEOB.DryRunOption = GetDefaultValue<double>(StringResources.ReadString(4852));
            }
            if (!leEOB.BlockSkipOption.HasValue)
            {
                leEOB.BlockSkipOption = GetDefaultValue<double>(StringResources.ReadString(4855));
            }
            if (!leEOB.Stop.HasValue)
            {
                leEOB.Stop = GetDefaultValue<double>(StringResources.ReadString(2876));
            }
            if (!leEOB.Optional.HasValue)
            {
                leEOB.Optional = GetDefaultValue<double>(StringResources.ReadString(9000));
            }
            if (!leEOB.SemiFinish.HasValue)
            {
                leEOB.SemiFinish = GetDefaultValue<double>(StringResources.ReadString(9089));
            }
            if (!leEOB.SpindleSpeed.HasValue)
            {
                leEOB.SpindleSpeed = GetDefaultValue<double>(StringResources.ReadString(8338));
            }
            if (!leEOB.FeedRate.HasValue)
            {
                leEOB.FeedRate = GetDefaultValue<double>(StringResources.ReadString(9074));
            }
            if (!leEOB.MagazineHomePosition.HasValue)
            {
                // Reads the default as int to match the property's type.
                leEOB.MagazineHomePosition = GetDefaultValue<int>(StringResources.ReadString(9080));
            }
            // After this last check, all nine parameters hold a value unless GetDefaultValue
            // itself returned none.
            if (!leEOB.BarPosition.HasValue)
            {
                leEOB.BarPosition = GetDefaultValue<double>(StringResources.ReadString(9083));
            }
        }
    }
}
