using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region ILanguage Members

        /// <summary>
        /// Virtual, so a derived language can replace the decoding or the defaults; the caller must
        /// pass a function whose runtime type is FrontTappingCycle.
        /// </summary>
        public virtual void DecodeFrontTappingCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so any other function type throws InvalidCastException rather than
            // giving null.
            FrontTappingCycle lFunction = (FrontTappingCycle)_Function;
            // Each key is a parameter letter and its list holds the code elements written with
            // that letter.
            foreach (string letter in _SyntaxCodeElements.Keys)
            {
                //Check the parameter type
                if (letter == null || letter.Length != 1)
                {
                    // Keys that are null or longer than one character are skipped and their
                    // elements keep their IsUsed state.
                    continue;
                }

                //Decode the parameters
                switch (GetParameterLetter(letter[0]))
                {
                    case ParameterLetters.SPINDLE_SPINGUP_SPEED_1:
                        // Only the first element of the list is decoded and marked used, so a
                        // letter repeated in the call leaves its later elements untouched; an
                        // empty list makes First throw.
                        lFunction.SpindleSpinUpSpeed1 = this.GetFunctionParameter<int>(letter, _SyntaxCodeElements[letter].First().Value);
                        // Marking the element used records that this cycle consumed it.
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.SPINDLE_SPINGUP_TIME_1:
                        lFunction.SpindleSpinUpTime1 = this.GetFunctionParameter<double>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.SPINDLE_SPINGUP_SPEED_2:
                        lFunction.SpindleSpinUpSpeed2 = this.GetFunctionParameter<int>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.SPINDLE_SPINGUP_TIME_2:
                        lFunction.SpindleSpinUpTime2 = this.GetFunctionParameter<double>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.ENABLE_TOLERANCE:
                        lFunction.EnableTolerance = this.GetFunctionParameter<double>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.PEAK_TOLERANCE:
                        lFunction.PeakTolerance = this.GetFunctionParameter<double>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.FEEDRATE_FOR_Y_AXIS_APPROACH:
                        lFunction.FeedrateForYAxisApproach = this.GetFunctionParameter<double>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.SPINDLE_SREED:
                        lFunction.SpindleSpeed = this.GetFunctionParameter<double>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.SPINDLE_SPININGUP_K_SPAN_SIN1:
                        // Decoded as int, like both spin-up speeds, while the other parameters are
                        // read as double.
                        lFunction.SpindleSpinUpKspanSin1 = this.GetFunctionParameter<int>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.TAPPING_DEPTH:
                        lFunction.TappingDepth = this.GetFunctionParameter<double>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    case ParameterLetters.TAPPING_PITCH:
                        lFunction.TappingPitch = this.GetFunctionParameter<double>(letter, _SyntaxCodeElements[letter].First().Value);
                        _SyntaxCodeElements[letter].First().IsUsed = true;
                        break;
                    // Letters that map to no parameter of this cycle are ignored and their
                    // elements are not marked used.
                    default:
                        break;
                }
            }

            // Defaults are applied only where HasValue is false, so any decoded value, including
            // zero, is kept.
            if (!lFunction.SpindleSpinUpSpeed1.HasValue)
            {
                // This default comes from a literal string parsed at runtime instead of a resource
                // entry.
                lFunction.SpindleSpinUpSpeed1 = "4000".ToInt32();
            }
            if (!lFunction.SpindleSpinUpTime1.HasValue)
            {
                // Resource defaults are stored as text, so they are parsed here on every decode.
                lFunction.SpindleSpinUpTime1 = Obnotec.TISIS.ISOAnalyzer.Properties.Language.FrontTappingCycle_SpindleSpinUpTime1_Def.ToDouble();
            }
            if (!lFunction.SpindleSpinUpSpeed2.HasValue)
            {
                lFunction.SpindleSpinUpSpeed2 = Obnotec.TISIS.ISOAnalyzer.Properties.Language.FrontTappingCycle_SpindleSpeedSpinupSpeed_Def.ToInt32();
            }
            if (!lFunction.SpindleSpinUpTime2.HasValue)
            {
                lFunction.SpindleSpinUpTime2 = Obnotec.TISIS.ISOAnalyzer.Properties.Language.FrontTappingCycle_SpindleSpinUpTime2_Def.ToDouble();
            }
            if (!lFunction.EnableTolerance.HasValue)
            {
                lFunction.EnableTolerance = Obnotec.TISIS.ISOAnalyzer.Properties.Language.FrontTappingCycle_EnableTolerance_Def.ToDouble();
            }
            if (!lFunction.PeakTolerance.HasValue)
            {
                // PeakTolerance takes its default from the resource entry named
                // FrontTappingCycle_PeakTorque_Def.
                lFunction.PeakTolerance = Obnotec.TISIS.ISOAnalyzer.Properties.Language.FrontTappingCycle_PeakTorque_Def.ToDouble();
            }
            if (!lFunction.FeedrateForYAxisApproach.HasValue)
            {
                // FeedrateForYAxisApproach takes its default from the entry named
                // FrontTappingCycle_FeedrateForYContros_Def.
                lFunction.FeedrateForYAxisApproach = Obnotec.TISIS.ISOAnalyzer.Properties.Language.FrontTappingCycle_FeedrateForYContros_Def.ToDouble();
            }
            if (!lFunction.SpindleSpeed.HasValue)
            {
                lFunction.SpindleSpeed = "6.666666667".ToDouble();
            }
            if (!lFunction.SpindleSpinUpKspanSin1.HasValue)
            {
                // The K span default is the plain integer 1 with no parsing.
                lFunction.SpindleSpinUpKspanSin1 = 1;
            }
            if (!lFunction.TappingDepth.HasValue)
            {
                lFunction.TappingDepth = Obnotec.TISIS.ISOAnalyzer.Properties.Language.FrontTappingCycle_TappingDepth_Def.ToDouble();
            }
            if (!lFunction.TappingPitch.HasValue)
            {
                // After this step every one of the eleven properties holds a value, whether
                // decoded or default.
                lFunction.TappingPitch = Obnotec.TISIS.ISOAnalyzer.Properties.Language.FrontTappingCycle_TappingPitch_Def.ToDouble();
            }
        }

        #endregion
    }
}
