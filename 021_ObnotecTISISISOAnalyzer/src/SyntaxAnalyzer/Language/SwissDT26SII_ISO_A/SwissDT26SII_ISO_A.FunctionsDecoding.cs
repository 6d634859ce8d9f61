/*
 * Fills a ThreadingCycle from the parameter words of one parsed block. Each syntax-element key is
 * matched against twelve resource-defined markers, and the first element of a matching entry is
 * parsed into the corresponding cycle field. That element's IsProcessed flag is then set from a
 * stored integer. After the scan, every field that is still zero is filled by GetFunctionValue
 * using the same marker, so values absent from the block come from that lookup instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        #region Functions Decoding

        public void DecodeG933Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements
            , ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException when the function passed in is not a
            // ThreadingCycle; no type check precedes it.
            ThreadingCycle flGop = (ThreadingCycle)_Function;

            // Keys are tested with Contains in the fixed branch order, so a key containing several
            // markers only feeds the first matching field. A key that matches no marker leaves its
            // elements untouched and their IsProcessed flags unchanged.
            foreach (var blElement in _SyntaxCodeElements)
            {
                if (blElement.Key.Contains(StringResources.GetMessage(4852)))
                {
                    // Only the first element of the entry's list is read, and First throws on an
                    // empty list. GetFunctionParameter receives the key together with the raw
                    // element value.
                    flGop.B = GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value);
                    // The processed flag becomes true exactly when the stored integer is nonzero.
                    // Every branch follows this pattern with its own distinct id.
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52264) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(4855)))
                {
                    // C, P, R and Q are written through method calls rather than property
                    // assignment, but they are parsed the same way as the other fields.
                    flGop.C(GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value));
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52268) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(2876)))
                {
                    flGop.P(GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value));
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52272) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(9000)))
                {
                    // R and S are parsed as int; every other field is parsed as double.
                    flGop.R(GetFunctionParameter<int>(blElement.Key, blElement.Value.First().Value));
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52276) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(9089)))
                {
                    flGop.S = GetFunctionParameter<int>(blElement.Key, blElement.Value.First().Value);
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52280) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(8338)))
                {
                    flGop.D5 = GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value);
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52284) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(9074)))
                {
                    flGop.M = GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value);
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52288) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(9077)))
                {
                    flGop.O = GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value);
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52292) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(9080)))
                {
                    flGop.U = GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value);
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52296) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(7801)))
                {
                    flGop.Q(GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value));
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52300) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(2879)))
                {
                    flGop.V = GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value);
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52304) != 0;
                }
                else if (blElement.Key.Contains(StringResources.GetMessage(3165)))
                {
                    flGop.X = GetFunctionParameter<double>(blElement.Key, blElement.Value.First().Value);
                    blElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(52308) != 0;
                }
            }

            // Convert.ToBoolean is false only for zero, so a field that stayed at zero gets the
            // fallback. An explicit zero in the block counts too: with B written as 0, B ends up
            // holding whatever GetFunctionValue returns for its marker.
            if (!Convert.ToBoolean(flGop.B))
                flGop.B = GetFunctionValue<double>(StringResources.GetMessage(4852));

            if (!Convert.ToBoolean(flGop.C()))
                flGop.C(GetFunctionValue<double>(StringResources.GetMessage(4855)));

            if (!Convert.ToBoolean(flGop.P()))
                flGop.P(GetFunctionValue<double>(StringResources.GetMessage(2876)));

            // The int-typed fallback keeps R consistent with the int parse used in the loop.
            if (!Convert.ToBoolean(flGop.R()))
                flGop.R(GetFunctionValue<int>(StringResources.GetMessage(9000)));

            if (!Convert.ToBoolean(flGop.S))
                flGop.S = GetFunctionValue<int>(StringResources.GetMessage(9089));

            if (!Convert.ToBoolean(flGop.D5))
                flGop.D5 = GetFunctionValue<double>(StringResources.GetMessage(8338));

            if (!Convert.ToBoolean(flGop.M))
                flGop.M = GetFunctionValue<double>(StringResources.GetMessage(9074));

            if (!Convert.ToBoolean(flGop.O))
                flGop.O = GetFunctionValue<double>(StringResources.GetMessage(9077));

            if (!Convert.ToBoolean(flGop.U))
                flGop.U = GetFunctionValue<double>(StringResources.GetMessage(9080));

            if (!Convert.ToBoolean(flGop.Q()))
                flGop.Q(GetFunctionValue<double>(StringResources.GetMessage(7801)));

            if (!Convert.ToBoolean(flGop.V))
                flGop.V = GetFunctionValue<double>(StringResources.GetMessage(2879));

            // Each fallback depends only on its own field, so the order of these checks does not
            // affect the result.
            if (!Convert.ToBoolean(flGop.X))
                flGop.X = GetFunctionValue<double>(StringResources.GetMessage(3165));
        }

        #endregion Functions Decoding

    }
}
