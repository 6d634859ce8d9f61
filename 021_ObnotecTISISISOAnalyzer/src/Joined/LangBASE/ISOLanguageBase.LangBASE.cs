// Targets not determined (throw NotSupportedException): EnumCircularDirectionG96.CWSR, EnumCircularDirectionG96.CCWSR.
// Hidden constants (throw like the other constant readers): ISOLanguageBase.GetParameterLetter (the front tapping cycle's
// parameter letters), ISOLanguageBase.ProgramContextDefaultParameters.*.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase
    {
        /// <summary>Reads a typed parameter from an element's value expression (ISOLanguageBase.DecodeConstantSurfaceSpeedFunctionON.cs).</summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(string _Key, AnalyzedExpresion _Expression)
        {
            return GetFunctionParameter<T>(_Key, _Expression.CodeElement);
        }

        #region Front tapping cycle (ISOLanguageBase.DecodeFrontTappingCycle.cs)

        /// <summary>
        /// Meaning of a one-letter parameter address of the front tapping cycle. Which letter stands for which parameter
        /// is a hidden constant of the product, so like the other constant readers this throws.
        /// </summary>
        private static ParameterLetters GetParameterLetter(char _Letter)
        {
            throw new NotSupportedException("ParameterLetters: the parameter letters of the front tapping cycle are hidden constants; target not determined.");
        }

        /// <summary>The parameters of the front tapping cycle that the decoder reads from one-letter addresses.</summary>
        private enum ParameterLetters
        {
            SPINDLE_SPINGUP_SPEED_1,
            SPINDLE_SPINGUP_TIME_1,
            SPINDLE_SPINGUP_SPEED_2,
            SPINDLE_SPINGUP_TIME_2,
            ENABLE_TOLERANCE,
            PEAK_TOLERANCE,
            FEEDRATE_FOR_Y_AXIS_APPROACH,
            SPINDLE_SREED,
            SPINDLE_SPININGUP_K_SPAN_SIN1,
            TAPPING_DEPTH,
            TAPPING_PITCH
        }

        #endregion

        #region Constant surface speed (ISOLanguageBase.DecodeConstantSurfaceSpeedFunctionON.cs)

        /// <summary>The codes the constant surface speed decoder looks for, as their names spell them.</summary>
        private static class FunctionCode
        {
            internal const string G96 = "G96";
            internal const string G97 = "G97";
            internal const string N97 = "N97";
        }

        /// <summary>
        /// Default values of the program context the constant surface speed decoder falls back to. The values are not part
        /// of the source: every read throws.
        /// </summary>
        private static class ProgramContextDefaultParameters
        {
            internal static double DefaultSpeedSurf { get { throw NotAvailable("DefaultSpeedSurf"); } }

            internal static double DefaultMaximumRotatingSpeed { get { throw NotAvailable("DefaultMaximumRotatingSpeed"); } }

            internal static double DefaultIndexHoldingCut { get { throw NotAvailable("DefaultIndexHoldingCut"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Constant ProgramContextDefaultParameters." + _Name + " is not available.");
            }
        }

        #endregion
    }

    /// <summary>Names the constant surface speed decoder (ISOLanguageBase.DecodeConstantSurfaceSpeedFunctionON.cs) uses on the data model.</summary>
    internal static class ConstantSurfaceSpeedDecoderNames
    {
        extension(EnumCircularDirectionG96)
        {
            /// <summary>Clockwise (M03): <see cref="EnumCircularDirectionG96.Clockwise"/>.</summary>
            internal static EnumCircularDirectionG96 CW { get { return EnumCircularDirectionG96.Clockwise; } }

            /// <summary>Counter-clockwise (M04): <see cref="EnumCircularDirectionG96.CounterClockwise"/>.</summary>
            internal static EnumCircularDirectionG96 CCW { get { return EnumCircularDirectionG96.CounterClockwise; } }

            internal static EnumCircularDirectionG96 CWSR { get { throw new NotSupportedException("EnumCircularDirectionG96.CWSR: target not determined"); } }

            internal static EnumCircularDirectionG96 CCWSR { get { throw new NotSupportedException("EnumCircularDirectionG96.CCWSR: target not determined"); } }
        }

        extension(IInterpretableFunction _Function)
        {
            /// <summary>Whether the parameter holds a value.</summary>
            internal bool IsValueDefined(FunctionParameter _Parameter)
            {
                return _Parameter != null && _Parameter.HasValue;
            }

            /// <summary>Whether the decoded value holds a value.</summary>
            internal bool IsValueDefined<T>(DecodedValue<T> _Value)
            {
                return _Value != null && _Value.HasValue;
            }
        }
    }
}
