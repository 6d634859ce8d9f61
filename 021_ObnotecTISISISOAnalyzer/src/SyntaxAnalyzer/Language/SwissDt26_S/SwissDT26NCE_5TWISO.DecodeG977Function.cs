using MachiningCycles = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using ExpressionInterpreter;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        #region G functions
        /// <summary>
        /// Decodes drilling cycle functions
        /// </summary>
        /// <param name="_Function">function</param>
        /// <param name="_SyntaxCodeElements">syntax elements</param>
        /// <param name="_ProgramContext">program context</param>
        public void DecodeG977Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the caller passes any function other than a
            // pecking cycle, so this decoder must only be bound to G977.
            MachiningCycles.Pecking Peck = (MachiningCycles.Pecking)_Function;

            // Keys are compared in lower case only; a key in another case, or any letter outside
            // this list, matches no branch and its element keeps its current IsValid state.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> Pair in _SyntaxCodeElements)
            {
                if (Pair.Key == "x")
                {
                    // Only the first element under a key is read and marked valid; if the same
                    // address word appears more than once in the block, the later elements are
                    // left untouched.
                    Peck.X = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["x"].First().IsValid = true;
                }
                else if (Pair.Key == "y")
                {
                    Peck.Y = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["y"].First().IsValid = true;
                }
                else if (Pair.Key == "z")
                {
                    Peck.Z = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["z"].First().IsValid = true;
                }
                else if (Pair.Key == "a")
                {
                    Peck.A = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["a"].First().IsValid = true;
                }
                else if (Pair.Key == "b")
                {
                    Peck.B = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["b"].First().IsValid = true;
                }
                else if (Pair.Key == "c")
                {
                    Peck.C = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["c"].First().IsValid = true;
                }
                else if (Pair.Key == "r")
                {
                    Peck.R = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["r"].First().IsValid = true;
                }
                else if (Pair.Key == "f")
                {
                    Peck.FeedRate = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["f"].First().IsValid = true;
                }
                else if (Pair.Key == "q")
                {
                    Peck.Q = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["q"].First().IsValid = true;
                }
                else if (Pair.Key == "e")
                {
                    // E, M and J are read as integers while every other word is read as a double,
                    // so changing one of these types also changes how its default below must be
                    // built.
                    Peck.E = GetFunctionParameter<int>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["e"].First().IsValid = true;
                }
                else if (Pair.Key == "m")
                {
                    // The M word fills MachiningCycleAdvance rather than a property named after
                    // the letter; a maintainer searching for an M property will not find one.
                    Peck.MachiningCycleAdvance = GetFunctionParameter<int>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["m"].First().IsValid = true;
                }
                else if (Pair.Key == "d")
                {
                    Peck.D = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["d"].First().IsValid = true;
                }
                else if (Pair.Key == "g")
                {
                    Peck.G = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["g"].First().IsValid = true;
                }
                else if (Pair.Key == "h")
                {
                    Peck.H = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["h"].First().IsValid = true;
                }
                else if (Pair.Key == "j")
                {
                    Peck.J = GetFunctionParameter<int>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["j"].First().IsValid = true;
                }
                else if (Pair.Key == "k")
                {
                    Peck.K = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["k"].First().IsValid = true;
                }
                else if (Pair.Key == "i")
                {
                    Peck.I = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["i"].First().IsValid = true;
                }
                else if (Pair.Key == "p")
                {
                    Peck.P = GetFunctionParameter<double>(Pair.Key, _SyntaxCodeElements[Pair.Key].First().Content);
                    _SyntaxCodeElements["p"].First().IsValid = true;
                }
            }

            // Defaults are applied only after the loop, so a word present in the block always wins
            // over a default; a parameter counts as set once the loop has assigned it, whatever
            // value the word carried.
            if (!Peck.X.IsInitialized)
            {
                // X, Y, Z and the other coordinate and depth words default to zero, so an omitted
                // word is indistinguishable later from one written explicitly as zero.
                Peck.X = GetFunctionParameter<double>(0);
            }

            if (!Peck.Y.IsInitialized)
            {
                Peck.Y = GetFunctionParameter<double>(0);
            }

            if (!Peck.Z.IsInitialized)
            {
                Peck.Z = GetFunctionParameter<double>(0);
            }

            if (!Peck.A.IsInitialized)
            {
                Peck.A = GetFunctionParameter<double>(0);
            }

            if (!Peck.B.IsInitialized)
            {
                Peck.B = GetFunctionParameter<double>(0);
            }

            if (!Peck.C.IsInitialized)
            {
                Peck.C = GetFunctionParameter<double>(0);
            }

            if (!Peck.R.IsInitialized)
            {
                Peck.R = GetFunctionParameter<double>(0);
            }

            if (!Peck.FeedRate.IsInitialized)
            {
                // An omitted F word gives a feed rate of zero rather than inheriting a modal feed;
                // any modal carry-over has to happen elsewhere.
                Peck.FeedRate = GetFunctionParameter<double>(0);
            }

            if (!Peck.Q.IsInitialized)
            {
                Peck.Q = GetFunctionParameter<double>(0);
            }

            if (!Peck.E.IsInitialized)
            {
                // E is the one parameter that does not default to zero; an unset E becomes 9999,
                // so code reading E cannot tell an omitted word from one written as 9999.
                Peck.E = GetFunctionParameter<int>(9999);
            }

            if (!Peck.MachiningCycleAdvance.IsInitialized)
            {
                // MachiningCycleAdvance, J and E take integer defaults to match the integer type
                // used when they are read from the block.
                Peck.MachiningCycleAdvance = GetFunctionParameter<int>(0);
            }

            if (!Peck.D.IsInitialized)
            {
                Peck.D = GetFunctionParameter<double>(0);
            }

            if (!Peck.G.IsInitialized)
            {
                Peck.G = GetFunctionParameter<double>(0);
            }

            if (!Peck.H.IsInitialized)
            {
                Peck.H = GetFunctionParameter<double>(0);
            }

            if (!Peck.J.IsInitialized)
            {
                Peck.J = GetFunctionParameter<int>(0);
            }

            if (!Peck.K.IsInitialized)
            {
                Peck.K = GetFunctionParameter<double>(0);
            }

            if (!Peck.I.IsInitialized)
            {
                Peck.I = GetFunctionParameter<double>(0);
            }

            if (!Peck.P.IsInitialized)
            {
                Peck.P = GetFunctionParameter<double>(0);
            }
        }

        #endregion
    }
}
