// Tests for 021's machine dialects (src/SyntaxAnalyzer/Language; joins in Language/Runtime and Joined/Lang*): the
// decoders a dialect registers for a cycle fill the cycle's parameters from the words of its block. The dialects
// the plug-ins create (EvoDECO16PTO_10 for 091, EvoDECO10ISO_10 for 006) and the cycles read packed codes in their
// constructors (throwing readers, no values), so both are taken without their constructors; the decoders themselves
// read none.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Xunit;

namespace TISIS.Tests
{
    public class DialectDecoderTests
    {
        private static T Uninitialized<T>()
        {
            return (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
        }

        private static List<SyntaxAnalyserCodeElement> Word(string _Address, string _Value)
        {
            var block = new Block();
            var element = new CodeElement();
            element.Key.Value = _Address;
            element.Value.Value = _Value;
            element.Block = block;
            block.CodeElements.Add(element);
            return new List<SyntaxAnalyserCodeElement> { new SyntaxAnalyserCodeElement() { CodeElement = element } };
        }

        [Fact]
        public void PtoDialect_DecodesTheG911Word_IntoTheCycleParameter()
        {
            var dialect = Uninitialized<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco16PTO_10.EvoDECO16PTO_10>();
            var cycle = new G911_PositionForCutting();
            var words = new Dictionary<string, List<SyntaxAnalyserCodeElement>> { { "C", Word("C", "3") }, { "X", Word("X", "7") } };

            typeof(PtoLanguageBase).GetMethod("DecodeG911PTOFunction", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(dialect, new object[] { cycle, words, new ProgramContext() });

            FunctionParameter c = Assert.Single(cycle.Parameters).Value;
            Assert.Equal(3, ((FunctionParameter<int>)c).Value);
            Assert.True(c.HasValue);
        }

        [Fact]
        public void TmcDialect_DecodesTheG935Words_ByTheirTypes()
        {
            var dialect = Uninitialized<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10.EvoDECO10ISO_10>();
            var cycle = Uninitialized<G935_PP_WaveTurning>();
            var words = new Dictionary<string, List<SyntaxAnalyserCodeElement>> { { "AP0", Word("AP0", "5") }, { "NP0", Word("NP0", "2.5") } };

            dialect.DecodeG935Function(cycle, words, new ProgramContext());

            Assert.Equal(5, cycle.A0.Value);
            Assert.True(cycle.A0.HasValue);
            Assert.Equal(2.5, cycle.N0.Value);
            Assert.Null(cycle.A1);
        }
    }
}
