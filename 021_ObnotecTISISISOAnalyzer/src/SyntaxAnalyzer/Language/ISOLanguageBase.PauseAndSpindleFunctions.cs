/*
 * Decodes a pause, a cylindric interpolation and a maximal spindle speed function from syntax code
 * elements grouped by key. Each decoder casts the generic function to its concrete type and scans
 * the dictionary for the keys it knows. For a matching key it parses the first element's
 * upper-cased value with GetFunctionParameter and passes that element to LineAdvance. Only after
 * the scan does it fill each parameter still null from the language settings, using the same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Provides ISOLanguage statements implementation.
    /// Manages the  functions application and decoding
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region G4 Pause Functions

        /// <summary>
        /// Decodes the cylindric interpol.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        public void DecodeCylindricInterpol(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException unless the caller pairs this decoder with a
            // CylindricalInterpolationFunction.
            CylindricalInterpolationFunction F = (CylindricalInterpolationFunction)_Function;

            // Keys other than "L2904" are ignored. For a matching key, only the first element of
            // its list is read, and First() throws if that list is empty.
            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> SyntaxCodeElement in _SyntaxCodeElements)
            {
                if (SyntaxCodeElement.Key == "L2904")
                {
                    // The value is upper-cased before parsing, so lower-case input is parsed the
                    // same way as upper-case input.
                    F.Length = GetFunctionParameter<Double>(SyntaxCodeElement.Key, SyntaxCodeElement.Value.First().Value.ToUpper());
                    LineAdvance(SyntaxCodeElement.Value.First());
                }
            }

            // This runs after the loop, so a value parsed from the program wins. The settings
            // value is used only when no element set Length.
            if (!F.Length.HasValue)
                F.Length = Obnotec.ISIS.Settings.Language.GetValue<Double>("L2904");
        }
        
        /// <summary>
        /// Decodes the g4 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        public virtual void DecodeG4Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException unless _Function is a PauseFunctionIsoC.
            PauseFunctionIsoC F = (PauseFunctionIsoC)_Function;

            // Each of the three keys fills its own property, and each entry matches at most one
            // branch. For example, elements for "L2907" and "L9613" set Seconds and CountedEvents
            // from the code, while Revolutions later comes from settings.
            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> SyntaxCodeElement in _SyntaxCodeElements)
            {
                if (SyntaxCodeElement.Key == "L2907")
                {
                    F.Seconds = GetFunctionParameter<Double>(SyntaxCodeElement.Key, SyntaxCodeElement.Value.First().Value.ToUpper());
                    LineAdvance(SyntaxCodeElement.Value.First());
                }
                else if (SyntaxCodeElement.Key == "L8328")
                {
                    F.Revolutions = GetFunctionParameter<Double>(SyntaxCodeElement.Key, SyntaxCodeElement.Value.First().Value.ToUpper());
                    LineAdvance(SyntaxCodeElement.Value.First());
                }
                else if (SyntaxCodeElement.Key == "L9613")
                {
                    // CountedEvents is parsed as int, while the other two pause values are parsed
                    // as Double.
                    F.CountedEvents = GetFunctionParameter<int>(SyntaxCodeElement.Key, SyntaxCodeElement.Value.First().Value.ToUpper());
                    LineAdvance(SyntaxCodeElement.Value.First());
                }
            }

            // The three fallbacks are independent, so a parameter given in the code is never
            // overwritten by its setting.
            if (!F.Seconds.HasValue)
                F.Seconds = Obnotec.ISIS.Settings.Language.GetValue<Double>("L2907");
            if (!F.Revolutions.HasValue)
                F.Revolutions = Obnotec.ISIS.Settings.Language.GetValue<Double>("L8328");
            if (!F.CountedEvents.HasValue)
                F.CountedEvents = Obnotec.ISIS.Settings.Language.GetValue<Int32>("L9613");
        }

        #endregion

        #region G5 Spindle Functions

        /// <summary>
        /// Decodes the maximal spindle speed function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        public void DecodeMaximalSpindleSpeedFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException unless _Function is a SetMaximalSpindleSpeed.
            SetMaximalSpindleSpeed F = (SetMaximalSpindleSpeed)_Function;

            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> SyntaxCodeElement in _SyntaxCodeElements)
            {
                // As with the other decoders, only the first element under "L9002" is parsed.
                if (SyntaxCodeElement.Key == "L9002")
                {
                    F.SpindleSpeed = GetFunctionParameter<Double>(SyntaxCodeElement.Key, SyntaxCodeElement.Value.First().Value.ToUpper());
                    LineAdvance(SyntaxCodeElement.Value.First());
                }
            }

            // The settings value stored under the same key is used only when no element supplied a
            // speed.
            if (!F.SpindleSpeed.HasValue)
                F.SpindleSpeed = Obnotec.ISIS.Settings.Language.GetValue<Double>("L9002");
        }
        #endregion
    }
}
