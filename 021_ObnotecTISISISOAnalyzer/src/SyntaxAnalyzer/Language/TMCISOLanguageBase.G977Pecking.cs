/*
 * Copies the parameters of a parsed G977 pecking-cycle call onto a G977_PP_Pecking function
 * object, as one part of the TMCISOLanguageBase partial class. Each parameter key is matched
 * without regard to case against Q, K and a fixed set of numbered # variables. Each matched key
 * sets one property, with its value converted by GetFunctionParameter to int or double. Keys
 * outside this set are skipped, so the matching properties keep their earlier values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region Private Methods


        private void ApplyCycleParameters3(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters,
            ProgramContext programContext)
        {
            // A direct cast rather than "as", so a function of any other type throws
            // InvalidCastException before any property is set.
            G977_PP_Pecking g977PPPecking = (G977_PP_Pecking)function;

            // Keys are taken in the dictionary's enumeration order, so if both "q" and "Q" are
            // present, the one enumerated last wins.
            foreach (var parameter in parameters)
            {
                if (parameter.Key.Equals("Q", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first element of each value list is read and any further elements
                    // are ignored, and First() throws InvalidOperationException on an empty list.
                    g977PPPecking.ElementaryDepth = GetFunctionParameter<int>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("K", StringComparison.OrdinalIgnoreCase))
                {
                    g977PPPecking.Dwell = GetFunctionParameter<double>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("#529", StringComparison.OrdinalIgnoreCase))
                {
                    g977PPPecking.DeeperCut = GetFunctionParameter<double>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("#883", StringComparison.OrdinalIgnoreCase))
                {
                    g977PPPecking.MinReEntryDelay = GetFunctionParameter<double>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("#917", StringComparison.OrdinalIgnoreCase))
                {
                    g977PPPecking.ChipBreakSafetyDist = GetFunctionParameter<double>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("#920", StringComparison.OrdinalIgnoreCase))
                {
                    g977PPPecking.ChipBreakAccel = GetFunctionParameter<double>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("#923", StringComparison.OrdinalIgnoreCase))
                {
                    g977PPPecking.DepthDegressFactor = GetFunctionParameter<double>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("#908", StringComparison.OrdinalIgnoreCase))
                {
                    // This is read as an int rather than a double, as are Q and the other
                    // int-typed branch.
                    g977PPPecking.Disengage4kIfPara2_0 = GetFunctionParameter<int>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("#911", StringComparison.OrdinalIgnoreCase))
                {
                    g977PPPecking.FixMinEntryDelay = GetFunctionParameter<double>(parameter.Value.First().Value);
                }
                else if (parameter.Key.Equals("#914", StringComparison.OrdinalIgnoreCase))
                {
                    // No else branch follows, so an unrecognised key falls through silently rather
                    // than raising an error.
                    g977PPPecking.MinStepTimeLimit = GetFunctionParameter<double>(parameter.Value.First().Value);
                }
            }
        }

        #endregion

    }
}
