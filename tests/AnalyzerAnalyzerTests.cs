// Tests for 021 (ISO analyzer): the core paths and the functions and macros.
//
// Functions: no function's interpretation runs without the hidden constants through the
// interpreter as ISOAnalyzer drives it. The few whose Interprete reads no packed constant (e.g.
// SetDistanceModeAbsoluteFunction, SetExactStopMode) need an InterpretationDataChannel, whose
// constructor reads EmbeddedDataReader; so no function test is written.
//
// Core paths that run without the product's hidden constants.
//
// Where the hidden readers stop a run (expected, see README):
// - Tokenizer: its static constructor reads StringResources and every state transition reads
//   EmbeddedDataReader, so Tokenize throws (TypeInitializationException/NotSupportedException).
// - InterpretationDataChannel's constructor reads EmbeddedDataReader, so ISOAnalyzer.AnalyzeISOPart
//   stops in getStartState for any non-empty program; the step graph (GetLinks) and the channel
//   conflict checks behind it are therefore not reached by a test.
// - 102's Axis, Channel and Spindle constructors read ArrayDimensionResolver, so no machine with
//   axes can be built.
// - Chamfer (ComputeChamfer/Vector2D) uses System.Windows.Vector/Point and so cannot run on Linux.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.Utilities;
using Xunit;

namespace TISIS.Tests
{
    public class AnalyzerTests
    {
        #region Part variables (PartVariableHelper)

        private static PartVariableValue Variable(int _Number, string _Value)
        {
            var variable = new PartVariableValue();
            variable.Number = _Number;
            variable.ValueString = _Value;
            return variable;
        }

        [Fact]
        public void PartVariable_ReferencesAreReplacedLevelByLevelAndEvaluated()
        {
            var first = Variable(1, "3");
            var second = Variable(2, "#1*2");
            var total = Variable(3, "#1+#2");
            var all = new List<PartVariableValue> { first, second, total };

            string expression = PartVariableHelper.ReplaceVariableValue(total, all);

            Assert.Equal("(3)+((3)*2)", expression);
            Assert.Equal(9.0, PartVariableHelper.CalculateVariable(total, all), 9);
        }

        [Fact]
        public void PartVariable_LongerNumberIsNotReplacedByShorterReference()
        {
            var all = new List<PartVariableValue> { Variable(1, "5"), Variable(12, "7") };

            Assert.Equal("(7)-(5)", PartVariableHelper.ReplaceVariableValue("#12-#1", Variable(99, ""), all));
        }

        [Theory]
        [InlineData("#4+1")]   // refers to itself
        [InlineData("#5+1")]   // refers to a variable that does not exist
        [InlineData("#6+1")]   // refers to a variable without a value
        public void PartVariable_UnresolvableReferencesRaiseInterpreterException(string _Expression)
        {
            var self = Variable(4, _Expression);
            var all = new List<PartVariableValue> { self, Variable(6, "") };

            Assert.Throws<InterpreterException>(() => PartVariableHelper.ReplaceVariableValue(self, all));
        }

        [Fact]
        public void PartVariable_ReservedVariableCannotBeReferenced()
        {
            var reserved = Variable(172, "4");
            reserved.Type = EnumPartVariableType.Reserved;
            var user = Variable(7, "#172+1");

            Assert.Throws<InterpreterException>(() => PartVariableHelper.ReplaceVariableValue(user, new List<PartVariableValue> { reserved, user }));
        }

        [Fact]
        public void PartVariable_ComputeAllGivesEachVariableItsValue()
        {
            var first = Variable(1, "2");
            var second = Variable(2, "#1*5");
            var all = new List<PartVariableValue> { first, second };

            PartVariableHelper.ComputeAllVariables(all);

            Assert.Equal(2.0, first.ComputedValue.Value, 9);
            Assert.Equal(10.0, second.ComputedValue.Value, 9);
        }

        [Theory]
        [InlineData("1/0")]
        [InlineData("1+")]
        public void PartVariable_InfiniteOrWrongExpressionRaisesInterpreterException(string _Expression)
        {
            Assert.Throws<InterpreterException>(() => PartVariableHelper.CalculateExpression(_Expression));
        }

        // The ISO program's Macro B groups with square brackets, for operations and function arguments.
        [Theory]
        [InlineData("[1+2]*3", 9.0)]
        [InlineData("SQRT[16]+[1]", 5.0)]
        public void PartVariable_SquareBracketsGroupAsInTheIsoProgram(string _Expression, double _Expected)
        {
            Assert.Equal(_Expected, PartVariableHelper.CalculateExpression(_Expression), 9);
        }

        #endregion

        #region Constant surface speed (movement timing)

        [Fact]
        public void ConstantSurfaceSpeed_SpindleSpeedFollowsDiameterAndIsLimited()
        {
            var css = new ConstantSurfaceSpeedParameter();
            css.ConstantSurfaceSpeedMode = true;
            css.SurfaceSpeed = 100000;   // mm/min

            Assert.Equal(100000 / (Math.PI * 50), css.CalculateSpindleSpeed(50), 6);
            Assert.Equal(100000 / (Math.PI * 50), css.CalculateSpindleSpeed(-50), 6);

            css.MaximumSpeed = 500;
            Assert.Equal(500, css.CalculateSpindleSpeed(10), 6);
            Assert.Equal(500, css.CalculateSpindleSpeed(0), 6);
        }

        #endregion

        #region Interpretation state (variables and snapshots)

        private static InterpretationDataGeneral State()
        {
            var state = new InterpretationDataGeneral();
            state.PartVariables = new Dictionary<int, PartVariableValue>();
            return state;
        }

        [Fact]
        public void Settings_UnknownNumberGoesToOneChannelGlobalsAndLocalsShadowIt()
        {
            var data = new InterpretationData();

            data.SetSettingVariableValue(new VariableSettingValue(100, 1.0));
            Assert.True(data.SettingGlobalOneChannelVariables.ContainsKey(100));
            Assert.False(data.SettingLocalVariables.ContainsKey(100));

            data.SetSettingLocalVariableValue(new VariableSettingValue(100, 2.0));
            Assert.Equal(2.0, data.GetSettingVariableValue(100));

            // Written into the first scope that holds the number: the local one.
            data.SetSettingVariableValue(new VariableSettingValue(100, 3.0));
            Assert.Equal(3.0, data.SettingLocalVariables[100].Value);
            Assert.Equal(1.0, data.SettingGlobalOneChannelVariables[100].Value);
        }

        // A number set in no scope goes into the one-channel globals; a state snapshot taken with
        // Clone must still hold it.
        [Fact]
        public void InterpretationDataClone_KeepsOneChannelAndLocalSettings()
        {
            var data = new InterpretationData();
            data.SetSettingVariableValue(new VariableSettingValue(100, 1.0));
            data.SetSettingLocalVariableValue(new VariableSettingValue(101, 2.0));

            var clone = (InterpretationData)data.Clone();

            Assert.Equal(1.0, clone.GetSettingVariableValue(100));
            Assert.Equal(2.0, clone.GetSettingVariableValue(101));
        }

        // The reference point geometry is part of the cloned register: the copy reads back the
        // same reference point and the same total geometry.
        [Fact]
        public void AxisRegisterClone_KeepsReferencePointGeometry()
        {
            var register = new AxisRegister();
            register.GeometryValue = 5.0;
            register.ReferencePointGeometry = 1.5;

            var clone = (AxisRegister)register.Clone();

            Assert.Equal(1.5, clone.ReferencePointGeometry, 9);
            Assert.Equal(6.5, clone.GeometryValue, 9);
        }

        #endregion

        #region Eccentric polygoning target (G700_PP PositionAxis)

        // Tool type 0 corrects the Z target by the tool radius: with A 30°, radius 2 and Z 10 the
        // target is sin(30°) * 10 - (2 - sin(30°) * 2) = 4, not a correction scaled by 360.
        [Fact]
        public void G700_PositionAxisZ_CorrectsByToolRadius()
        {
            var cycle = new Obnotec.TISIS.ISOAnalyzer.Cycles.G700_PP_DecenteredMovementPolygoningXYZC();
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            Type type = cycle.GetType();
            type.GetField("ArgA", flags).SetValue(cycle, 30.0);
            type.GetField("PosUnreachedZ", flags).SetValue(cycle, 10.0);
            type.GetField("_ToolType", flags).SetValue(cycle, 0);
            type.GetField("_ToolRadius", flags).SetValue(cycle, 2.0);
            type.GetField("AngleSign", flags).SetValue(cycle, 1);

            double z = (double)type.GetMethod("PositionAxis", flags).Invoke(cycle, new object[] { "Z" });

            Assert.Equal(4.0, z, 9);
        }

        #endregion

        #region Syntax analysis and action calculation (pipeline stages)

        private sealed class BlockLanguage : ILanguage
        {
            public List<int> SeenBlockSizes = new List<int>();

            public IList<SyntaxException> SyntaxErrors { get; set; } = new List<SyntaxException>();

            public IEnumerable<IInterpretableFunction> GetFunctions(Tuple<Block, List<SyntaxAnalyserCodeElement>> _BlockElement, ProgramContext _ProgramContext)
            {
                this.SeenBlockSizes.Add(_BlockElement.Item2.Count);
                if (_BlockElement.Item2.Count == 0)
                {
                    this.SyntaxErrors.Add(new SyntaxException("empty block"));
                    return Enumerable.Empty<IInterpretableFunction>();
                }
                return _BlockElement.Item2.Select(_Element => new ParallelFunctions() { Block = _BlockElement.Item1, CodeElement = _Element.CodeElement }).ToList();
            }

            public List<IInterpretableFunction> ExistingGFunction(Tuple<Block, List<SyntaxAnalyserCodeElement>> _BlockElement, ProgramContext _ProgramContext) { return new List<IInterpretableFunction>(); }

            public void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit) { }

            public void InitializeMachineDefinition(MachineDefinition _MachineDefinition) { }

            public IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> GetMainFunctions() { return null; }

            public IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> GetAuxFunctions() { return null; }
        }

        private static Block BlockOf(params string[] _Addresses)
        {
            var block = new Block();
            foreach (string address in _Addresses)
            {
                var element = new CodeElement();
                element.Key.Value = address;
                element.Block = block;
                block.CodeElements.Add(element);
            }
            return block;
        }

        [Fact]
        public void SyntaxAnalyzer_ParsesBlocksInOrderAndTakesOverTheLanguageErrors()
        {
            var language = new BlockLanguage();
            var analyzer = new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.SyntaxAnalyzer(new IsoAnalyzerConfig(), language, new IsoAnalyzerConfig());
            var first = BlockOf("G", "X");
            var second = BlockOf();
            var third = BlockOf("M");

            var functions = analyzer.ParseBlocks(new[] { first, second, third }, new ProgramContext()).ToList();

            Assert.Equal(new[] { 2, 0, 1 }, language.SeenBlockSizes.ToArray());
            Assert.Equal(new[] { first, first, third }, functions.Select(_Function => _Function.Block).ToArray());
            Assert.Single(analyzer.Errors);
            Assert.Empty(language.SyntaxErrors);

            // A second run reports only its own errors.
            analyzer.ParseBlocks(new[] { third }, new ProgramContext());
            Assert.Empty(analyzer.Errors);
        }

        #endregion
    }
}
