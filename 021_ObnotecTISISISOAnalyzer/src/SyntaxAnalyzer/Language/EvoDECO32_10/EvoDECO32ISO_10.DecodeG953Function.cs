/*
 * Decodes a G953 block into the ThreadMillingMode passed in, changing that object in place. For
 * each address word I, J, K, F, Q, R, S or T found in the block, the first code element under that
 * word is converted to a typed parameter and flagged as used. A second pass then gives every
 * parameter that is still undefined a new parameter built from its word alone.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    using System.Collections.Generic;
    using System.Linq;


    using Obnotec.TISIS.ISOAnalyzer.Data.Properties;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

    using SyntaxAnalyserCodeElement = Data.SyntaxAnalyserCodeElement;

    /// <summary>
    /// Class EvoDECO32ISO_10
    /// </summary>
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Decodes the G953 function.
        /// </summary>
        /// <param name="_Function">The function.</param>
        /// <param name="_SyntaxCodeElements">The syntax code elements.</param>
        /// <param name="_ProgramContext">The program context.</param>
        public override void DecodeG953Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast expects the caller to pass a ThreadMillingMode for G953; any other type
            // throws InvalidCastException here.
            ThreadMillingMode lThreadMillingMode = (ThreadMillingMode)_Function;

            // Keys that match none of the eight words are skipped, and their elements stay
            // unflagged. Only the first element under a word is read and flagged, so repeats of
            // that word are ignored. An empty element list would make First() throw
            // InvalidOperationException.
            foreach (var lPair in _SyntaxCodeElements)
            {
                if (lPair.Key == Resources.WORD_I)
                {
                    // I, J, F, R and S are parsed as int. The word itself is also passed, so the
                    // resulting parameter knows which address it came from.
                    lThreadMillingMode.I = GetFunctionParameter<int>(lPair.Key, lPair.Value.First().Value);
                    // Flagging comes after parsing, so if the conversion throws, the element stays
                    // unflagged.
                    lPair.Value.First().IsUsed = true;
                }
                else if (lPair.Key == Resources.WORD_J)
                {
                    lThreadMillingMode.J = GetFunctionParameter<int>(lPair.Key, lPair.Value.First().Value);
                    lPair.Value.First().IsUsed = true;
                }
                else if (lPair.Key == Resources.WORD_K)
                {
                    // K, Q and T are parsed as double, unlike the int words around them.
                    lThreadMillingMode.K = GetFunctionParameter<double>(lPair.Key, lPair.Value.First().Value);
                    lPair.Value.First().IsUsed = true;
                }
                else if (lPair.Key == Resources.WORD_F)
                {
                    lThreadMillingMode.F = GetFunctionParameter<int>(lPair.Key, lPair.Value.First().Value);
                    lPair.Value.First().IsUsed = true;
                }
                else if (lPair.Key == Resources.WORD_Q)
                {
                    lThreadMillingMode.Q = GetFunctionParameter<double>(lPair.Key, lPair.Value.First().Value);
                    lPair.Value.First().IsUsed = true;
                }
                else if (lPair.Key == Resources.WORD_R)
                {
                    lThreadMillingMode.R = GetFunctionParameter<int>(lPair.Key, lPair.Value.First().Value);
                    lPair.Value.First().IsUsed = true;
                }
                else if (lPair.Key == Resources.WORD_S)
                {
                    lThreadMillingMode.S = GetFunctionParameter<int>(lPair.Key, lPair.Value.First().Value);
                    lPair.Value.First().IsUsed = true;
                }
                else if (lPair.Key == Resources.WORD_T)
                {
                    lThreadMillingMode.T = GetFunctionParameter<double>(lPair.Key, lPair.Value.First().Value);
                    lPair.Value.First().IsUsed = true;
                }
            }

            // This pass runs after the loop so that values taken from the block are kept. Only
            // parameters whose IsDefined is false get a placeholder. For example, a block holding
            // only K and F leaves I, J, Q, R, S and T as placeholders carrying just their word.
            if (!lThreadMillingMode.I.IsDefined)
            {
                lThreadMillingMode.I = new FunctionParameter<int>(Resources.WORD_I);
            }

            if (!lThreadMillingMode.J.IsDefined)
            {
                lThreadMillingMode.J = new FunctionParameter<int>(Resources.WORD_J);
            }

            if (!lThreadMillingMode.K.IsDefined)
            {
                // K, Q and T placeholders are double, matching the types used in the loop above.
                lThreadMillingMode.K = new FunctionParameter<double>(Resources.WORD_K);
            }

            if (!lThreadMillingMode.F.IsDefined)
            {
                lThreadMillingMode.F = new FunctionParameter<int>(Resources.WORD_F);
            }

            if (!lThreadMillingMode.Q.IsDefined)
            {
                lThreadMillingMode.Q = new FunctionParameter<double>(Resources.WORD_Q);
            }

            if (!lThreadMillingMode.R.IsDefined)
            {
                lThreadMillingMode.R = new FunctionParameter<int>(Resources.WORD_R);
            }

            if (!lThreadMillingMode.S.IsDefined)
            {
                lThreadMillingMode.S = new FunctionParameter<int>(Resources.WORD_S);
            }

            if (!lThreadMillingMode.T.IsDefined)
            {
                // The last placeholder finishes the method; nothing is returned, because all
                // results live on the function object.
                lThreadMillingMode.T = new FunctionParameter<double>(Resources.WORD_T);
            }
        }
    }
}
