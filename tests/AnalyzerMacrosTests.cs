// Tests for 021, the macros (src/Macros, src/Functions/Macros, src/Functions/TurboMacros).
// These need no hidden constant: the M-code splits of
// MacroFunctionBase.ShiftingAndThrustBarloader.cs are plain arithmetic on the value, and the macro's constructor only sets
// its parameter set (MacroFunctionBase.Core.cs).
//
// Not drafted, because every path reads a hidden constant or a target the source does not hold:
// the Fanuc drilling cycles and the Swiss ST26 / turbo macros (EmbeddedDataReader, StringResources,
// InterpretationDataChannel's constructor), the bar loader and G54/G55 shifting of
// MacroFunctionBase.PositionsAndZGeometry/.ShiftingAndThrustBarloader/.InFeedDeburringAndGuidebush/.ShiftingG920AndConversions (their machine model and value readers are not in the source), and
// ConvertValueToFraction (MacroFunctionBase.ShiftingG920AndConversions.cs), whose result is only observable through
// SetVariableValue, whose target is not determined.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Xunit;

namespace TISIS.Tests
{
    public class MacroMCodeSplitTests
    {
        private sealed class SplitMacro : MacroFunctionBase
        {
            protected override void InterpreteFunction()
            {
            }

            public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
            {
                return new SplitMacro();
            }

            public int Second(double _Value, int _Scale)
            {
                switch (_Scale)
                {
                    case 1000: return this.SecondMCode(_Value);
                    case 10000: return this.SecondMCodeInDixiem(_Value);
                    case 100000: return this.SecondMCodeInCentiem(_Value);
                    case 1000000: return this.SecondMCodeInMilliem(_Value);
                    default: return this.SecondMCodeInTenMilliem(_Value);
                }
            }

            public int Third(double _Value, int _Scale)
            {
                switch (_Scale)
                {
                    case 1000: return this.ThirdMCode(_Value);
                    case 10000: return this.ThirdMCodeInDixiem(_Value);
                    case 100000: return this.ThirdMCodeInCentiem(_Value);
                    case 1000000: return this.ThirdMCodeInMilliem(_Value);
                    default: return this.ThirdMCodeInTenMilliem(_Value);
                }
            }
        }

        // A packed value splits into the code above the scale and the code below it, rescaled to
        // five digits (the values are exact in binary, so no rounding shows).
        [Theory]
        [InlineData(12345.5, 1000, 34550)]
        [InlineData(123456.5, 10000, 34565)]
        [InlineData(1234567, 100000, 34567)]
        [InlineData(12345670, 1000000, 34567)]
        [InlineData(123456700, 10000000, 34567)]
        public void PackedValueSplitsIntoSecondAndThirdCode(double _Value, int _Scale, int _Third)
        {
            SplitMacro macro = new SplitMacro();

            Assert.Equal(12, macro.Second(_Value, _Scale));
            Assert.Equal(_Third, macro.Third(_Value, _Scale));
        }

        // Negative values: the second code is floored (rounds down), and the remainder keeps the
        // sign of the value, so the third code is negative.
        [Fact]
        public void NegativePackedValueFloorsTheSecondCode()
        {
            SplitMacro macro = new SplitMacro();

            Assert.Equal(-2, macro.Second(-1500, 1000));
            Assert.Equal(-50000, macro.Third(-1500, 1000));
        }

        // MacroFunctionBase.RestoreSpindleStateAndDeburring.cs: one full turn of a bar of diameter 20 is an arc of pi * 20 mm,
        // in both directions of the conversion.
        [Fact]
        public void ArcLengthAndAngleUseTheFullCircumference()
        {
            var macro = new SplitMacro();

            Assert.Equal(360.0, macro.ConvertMMToDegres(Math.PI * 20, 20), 9);
            Assert.Equal(Math.PI * 20, macro.ConvertDegresToMM(360, 20), 9);
        }
    }
}
