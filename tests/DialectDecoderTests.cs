// Tests for 021's machine dialects (src/SyntaxAnalyzer/Language; joins in Language/Runtime and Joined/Lang*): the
// decoders a dialect registers for a cycle fill the cycle's parameters from the words of its block. The dialects
// the plug-ins create (EvoDECO16PTO_10 for 091, EvoDECO10ISO_10 for 006) and the cycles read packed codes in their
// constructors (throwing readers, no values), so both are taken without their constructors; the decoders themselves
// read none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco16BPTO_11;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT13V3_6;
using Xunit;
using ChipsBreakerFunction = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction;

namespace TISIS.Tests
{
    public class DialectDecoderTests
    {
        private static T Uninitialized<T>()
        {
            return (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
        }

        private static List<SyntaxAnalyserCodeElement> Word(string _Address, string _Value, Block _Block = null)
        {
            var block = _Block ?? new Block();
            var element = new CodeElement();
            element.Key.Value = _Address;
            element.Value.Value = _Value;
            element.Block = block;
            block.CodeElements.Add(element);
            return new List<SyntaxAnalyserCodeElement> { new SyntaxAnalyserCodeElement() { CodeElement = element } };
        }

        private static object Call(object _Target, Type _Declaring, string _Name, params object[] _Arguments)
        {
            MethodInfo l_Method = _Declaring.GetMethod(_Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                _Arguments.Select(_Argument => _Argument.GetType()).ToArray(), null);
            try
            {
                return l_Method.Invoke(_Target, _Arguments);
            }
            catch (TargetInvocationException l_Exception)
            {
                throw l_Exception.InnerException;
            }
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

        // A G18 block selects the ZX plane.
        [Fact]
        public void G18Block_SelectsTheZXPlane()
        {
            var dialect = Uninitialized<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10.EvoDECO10ISO_10>();
            dialect.SyntaxErrors = new List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions.SyntaxException>();
            var block = new Block();
            var function = new SetZXPlaneFunction();
            function.Block = block;
            var words = new Dictionary<string, List<SyntaxAnalyserCodeElement>> { { "G18", Word("G", "18", block) } };

            dialect.DecodeG18Function(function, words, new ProgramContext());

            Assert.True(function.G18);
        }

        // A move whose inversion value is already held: decoding a further word of the block
        // keeps that value and goes on.
        [Fact]
        public void MoveWithInversionValue_KeepsItWhileDecodingTheBlock()
        {
            var dialect = Uninitialized<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10.EvoDECO10ISO_10>();
            var move = Uninitialized<Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle.MultipleThreadingCycle>();
            var inversion = new FunctionParameter<double>("Inv", 1.5, null);
            inversion.HasValue = true;
            move.aInv = inversion;

            dialect.DecodeMoveValues(move, new KeyValuePair<string, List<SyntaxAnalyserCodeElement>>("X", Word("X", "10")), new ProgramContext());

            Assert.Equal(1.5, move.aInv.Parameter.Value);
        }

        // A parameter written as an expression in braces is kept as an operation, not converted as a
        // constant (which fails and records a syntax error).
        [Fact]
        public void GetFunctionParameter_ExpressionIsKeptAsOperation()
        {
            EvoDECO16BPTO_11 l_Language = (EvoDECO16BPTO_11)RuntimeHelpers.GetUninitializedObject(typeof(EvoDECO16BPTO_11));
            l_Language.SyntaxErrors = new List<SyntaxException>();
            CodeElement l_Element = new CodeElement();
            l_Element.Value.Value = "{1+2}";
            l_Element.Value.Type = EnumTokenType.Expression;

            MethodInfo l_Method = typeof(ISOLanguageBase).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Single(_Method => _Method.Name == "GetFunctionParameter" && _Method.IsGenericMethodDefinition
                    && _Method.GetParameters().Select(_Parameter => _Parameter.ParameterType).SequenceEqual(new[] { typeof(string), typeof(CodeElement) }))
                .MakeGenericMethod(typeof(int));
            object l_Result = l_Method.Invoke(l_Language, new object[] { "X", l_Element });

            Assert.IsType<OperationParameter<int>>(l_Result);
            Assert.Empty(l_Language.SyntaxErrors);
        }

        // The PTO auxiliary G functions are given to every channel from 2 on, odd ones included.
        [Fact]
        public void PtoAuxFunctions_ThreeChannels_ChannelThreeHasTheTable()
        {
            object l_Language = RuntimeHelpers.GetUninitializedObject(typeof(EvoDECO16BPTO_11));

            var l_Tables = (Dictionary<int, IDictionary<string, IInterpretableFunction>>)Call(l_Language, typeof(EvoDECO16BPTO_11), "GetLanguageSpecificGAuxFunctions", 3);

            Assert.True(l_Tables.ContainsKey(3));
            Assert.True(l_Tables[3].ContainsKey("PAUSE_IN_ROOT"));
        }

        // The G965 chip-breaking words are read with a dot as decimal separator whatever the current culture.
        [Fact]
        public void ChipBreakingCycleReadsDotDecimalsUnderACommaCulture()
        {
            var language = (SwissGt13V3_6ISO)RuntimeHelpers.GetUninitializedObject(typeof(SwissGt13V3_6ISO));
            var cycle = (ChipsBreakerFunction)RuntimeHelpers.GetUninitializedObject(typeof(ChipsBreakerFunction));
            var elements = new Dictionary<string, List<SyntaxAnalyserCodeElement>>();
            foreach (string key in new[] { "2879", "2873", "3165", "9077", "9080", "9083", "8338" })
            {
                var element = new CodeElement();
                element.Key.Value = key;
                element.Value.Value = "1.5";
                elements[key] = new List<SyntaxAnalyserCodeElement> { new SyntaxAnalyserCodeElement { CodeElement = element } };
            }

            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                language.DecodeG965Function(cycle, elements, null);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.Equal(1.5, cycle.EndPositionX.Value);
            Assert.Equal(1.5, cycle.Feed.Value);
        }
    }
}
