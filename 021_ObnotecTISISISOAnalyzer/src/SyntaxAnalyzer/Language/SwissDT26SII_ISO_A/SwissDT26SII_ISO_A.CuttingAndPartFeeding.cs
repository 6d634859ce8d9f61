/*
 * Decodes the arguments of three functions in this language: initial cutting, G911 position
 * cutting and part feeding. Each method casts the generic function to its concrete type and scans
 * the syntax code elements, matching keys by their first letter without regard to case. For each
 * match it stores the value of the first element and sets the matching Present flag. Once the scan
 * ends, any value not given in the block is read from a macro variable of the program context, so
 * block arguments win over those variables.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using System.Windows;
using System.Windows.Threading;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {

        /// <summary>
        ///     This method reads the arguments of the initial cutting function.
        /// </summary>
        /// <param name="_Function">Grammar Generic Function</param>
        /// <param name="_SyntaxCodeElements">Current SyntaxAnalyzer Code Elements.</param>
        /// <param name="_ProgramContext">Current program context.</param>
        private void ReadInitialCuttingArguments(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException unless the function passed in really is an
            // InitialCutting.
            TMCISOLanguageBase.InitialCutting current = (TMCISOLanguageBase.InitialCutting)_Function;

            // The cutting type is set to DiameterPath before any arguments are read, whichever
            // arguments the block holds.
            current.TypeVariableCutting = VariableCutting.DiameterPath;

            //Main loop of syntaxAnalysis to get the data.
            foreach ( var item in _SyntaxCodeElements)
            {
                // Keys match by prefix, so a key such as "X12.5" still counts as X. The else-if
                // order gives each key at most one branch. Keys starting with any other letter are
                // skipped.
                const string kDiameterPath = "X";
                const string kDiameterPart = "I";
                const string kProfilingMax = "E";
                const string KDelayFactorNumerator = "F";

                if ( item.Key.IgnoreCaseStartWith(kDiameterPath))
                {
                    // Only the first element of each list is used, and First throws on an empty
                    // list. Diameters are read as double, while E and F are read as int.
                    current.DiameterPath = GetFunctionParameter<double>(item.Key, item.Value.First());
                    // Setting the flag keeps the fallback after the loop from overwriting the
                    // value taken from the block.
                    current.DiameterPathPresent = true;
                }
                else if (item.Key.IgnoreCaseStartWith(kDiameterPart))
                {
                    current.DiameterPart = GetFunctionParameter<double>(item.Key, item.Value.First());
                    current.DiameterPartPresent = true;
                }
                else if (item.Key.IgnoreCaseStartWith(kProfilingMax))
                {
                    current.ProfilingMax = GetFunctionParameter<int>(item.Key, item.Value.First());
                    current.ProfilingMaxPresent = true;
                }
                else if (item.Key.IgnoreCaseStartWith(KDelayFactorNumerator))
                {
                    // F is the only argument that the part feeding reader does not handle.
                    current.DelayFactorNumerator = GetFunctionParameter<int>(item.Key, item.Value.First());
                    current.DelayFactorNumeratorPresent = true;
                }
            }

            //This chain is ordered by priority.
            if (!current.IsPresent(x => x.DelayFactorNumerator))
                current.DelayFactorNumerator = _ProgramContext.GetObjectFromMacroVariable(ISOGlobalConstants.SFLIndex).ToIntFromDouble();

            //This chain is ordered by priority.
            if (!current.IsPresent(x => x.DiameterPath))
                current.DiameterPath = _ProgramContext.GetObjectFromMacroVariable(ISOGlobalConstants.VWDiameterPath).ToDouble();

            if (!current.IsPresent(x => x.DiameterPart))
                current.DiameterPart = _ProgramContext.GetObjectFromMacroVariable(ISOGlobalConstants.VWDiameterPart).ToDouble();

            current.DiameterPartInvalid = current.DiameterPart == 0;

            // The macro variable is converted to int with ToIntFromDouble, matching the int that E
            // gives in the block.
            if (!current.IsPresent(x => x.ProfilingMax))
                current.ProfilingMax = _ProgramContext.GetObjectFromMacroVariable(ISOGlobalConstants.GMaxProfilingSpeed).ToIntFromDouble();
        }
   
        /// <summary>
        /// This methods decode the G911 variable cutting function.
        /// </summary>
        protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Only Z is read here, and it is stored as the part length.
            PositionCutting current = (PositionCutting)_Function;

            //Main loop of syntaxAnalysis to get the data.
            foreach (var item in _SyntaxCodeElements)
            {
                const string kPartLength = "Z";

                // Any key starting with Z or z counts, and all other keys are ignored.
                if (item.Key.IgnoreCaseStartWith(kPartLength))
                {
                    current.PartLength = GetFunctionParameter<double>(item.Key, item.Value.First());
                    // Without this flag, the part length would be refilled from the PartLength
                    // macro variable after the loop.
                    current.PartLengthPresent = true;
                }
            }

            //This chain is ordered by priority.

            if (!current.IsPresent(x => x.PartLength))
                current.PartLength = _ProgramContext.GetObjectFromMacroVariable(ISOGlobalConstants.PartLength).ToDouble();
        }

        /// <summary>
        /// This method reads the arguments of the part feeding function.
        /// </summary>
        private void ReadPartFeedingArguments(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // This follows the initial cutting reader without F and without setting the cutting
            // type.
            TMCISOLanguageBase.PartFeeding current = (TMCISOLanguageBase.PartFeeding)_Function;

            //Main loop of syntaxAnalysis to get the data.
            foreach (var item in _SyntaxCodeElements)
            {
                const string kDiameterPath = "X";
                const string kDiameterPart = "I";
                const string kProfilingMax = "E";

                // The prefix matching and else-if order are the same as in the initial cutting
                // reader.
                if (item.Key.IgnoreCaseStartWith(kDiameterPath))
                {
                    current.DiameterPath = GetFunctionParameter<double>(item.Key, item.Value.First());
                    current.DiameterPathPresent = true;
                }
                else if (item.Key.IgnoreCaseStartWith(kDiameterPart))
                {
                    current.DiameterPart = GetFunctionParameter<double>(item.Key, item.Value.First());
                    current.DiameterPartPresent = true;
                }
                else if (item.Key.IgnoreCaseStartWith(kProfilingMax))
                {
                    current.ProfilingMax = GetFunctionParameter<int>(item.Key, item.Value.First());
                    current.ProfilingMaxPresent = true;
                }
            }

            //This chain is ordered by priority.

            if (!current.IsPresent(x => x.DiameterPath))
                current.DiameterPath = _ProgramContext.GetObjectFromMacroVariable(ISOGlobalConstants.VWDiameterPath).ToDouble();

            if (!current.IsPresent(x => x.DiameterPart))
                current.DiameterPart = _ProgramContext.GetObjectFromMacroVariable(ISOGlobalConstants.VWDiameterPart).ToDouble();

            // As in initial cutting, this flag is set after the fallback, so a zero from the block
            // or from the macro variable marks the diameter invalid.
            current.DiameterPartInvalid = current.DiameterPart == 0;

            // A missing E takes the maximum profiling speed variable, converted to int.
            if (!current.IsPresent(x => x.ProfilingMax))
                current.ProfilingMax = _ProgramContext.GetObjectFromMacroVariable(ISOGlobalConstants.GMaxProfilingSpeed).ToIntFromDouble();
        }
    }
}
