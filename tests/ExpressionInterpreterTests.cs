using System;
using System.Linq;
using ExpressionInterpreter;
using ExpressionInterpreter.Results;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// 079_ExpressionInterpreter: Macro B expressions through ExpressionManager (grammar MacroB.g4,
    /// ANTLR 4.8 lexer/parser, ExpressionVisitor).
    /// </summary>
    public class ExpressionInterpreterTests
    {
        [Fact]
        public void Interpret_EvaluatesBracketedArithmetic()
        {
            ExpressionInterpretResult<double?> result = ExpressionManager.Interpret<double?>("2*(3+4)");

            Assert.Equal(14.0, result.Value);
            Assert.Empty(result.Errors);
        }

        [Fact]
        public void IsSyntaxValid_ReportsIncompleteExpressionWithItsPosition()
        {
            ExpressionSyntaxResult result = ExpressionManager.IsSyntaxValid("1+");

            Assert.False(result.IsValid);
            Assert.Contains(result.Errors, e => e.CharPositionInLine == 2 && e.Message == "1+");
            Assert.True(ExpressionManager.IsSyntaxValid("SQRT(16) GT 3").IsValid);
        }

        // The variable number of #[...] is computed as an int (021 InterpretationDataGeneral).
        [Fact]
        public void InterpretInt_ConvertsTheComputedVariableNumber()
        {
            ExpressionInterpretResult<int> result = ExpressionManager.Interpret<int>("10+2*3");

            Assert.Equal(16, result.Value);
            Assert.Empty(result.Errors);
        }

        [Theory]
        [InlineData("2+3*4", 14.0)]            // precedence
        [InlineData("10-4-3", 3.0)]            // left to right
        [InlineData("-(2+3)*2", -10.0)]        // sign and brackets
        [InlineData("7/2", 3.5)]
        [InlineData("1.5*2", 3.0)]             // decimal number
        [InlineData("2 GT 1", 1.0)]            // comparisons give 1 or 0
        [InlineData("1 ge 2", 0.0)]
        [InlineData("0.1+0.2 EQ 0.3", 1.0)]    // equality within tolerance
        [InlineData("3 NE 3", 0.0)]
        [InlineData("1+1 LE 2", 1.0)]          // word operators bind loosest
        [InlineData("6 AND 3", 2.0)]           // bitwise on integers
        [InlineData("6 XOR 3", 5.0)]
        [InlineData("SIN(90)", 1.0)]           // degrees
        [InlineData("sqrt(16)+1", 5.0)]
        [InlineData("ATAN(1,-1)", 135.0)]      // two-argument form
        [InlineData("POW(2,3)", 8.0)]
        [InlineData("FIX(-2.5)", -3.0)]
        [InlineData("ABS(-3)+ROUND(1.4)", 4.0)]
        public void Interpret_OperatorsAndFunctions(string expression, double expected)
        {
            ExpressionInterpretResult<double?> result = ExpressionManager.Interpret<double?>(expression);

            Assert.Empty(result.Errors);
            Assert.Equal(expected, result.Value.Value, 9);
        }

        [Fact]
        public void Interpret_Constants()
        {
            Assert.Equal(2 * Math.PI, ExpressionManager.Interpret<double?>("2*PI").Value.Value, 12);
            Assert.Equal(Math.E, ExpressionManager.Interpret<double?>("e").Value.Value, 12);
        }

        // Variables (#n) are replaced by their values by the caller before interpreting; the
        // grammar itself does not accept them.
        [Theory]
        [InlineData("#1+2")]
        [InlineData("2 EQ")]
        [InlineData("SIN(")]
        [InlineData("(1+2")]
        [InlineData("[1+2)")]
        public void IsSyntaxValid_RejectsMalformedInput(string expression)
        {
            Assert.False(ExpressionManager.IsSyntaxValid(expression).IsValid);
        }

        // Well-formed but not computable (unknown function, wrong argument count), or incomplete.
        [Theory]
        [InlineData("FOO(1)")]
        [InlineData("POW(2)")]
        [InlineData("2 EQ")]
        public void Interpret_FailureGivesNoValueAndAnError(string expression)
        {
            ExpressionInterpretResult<double?> result = ExpressionManager.Interpret<double?>(expression);

            Assert.Null(result.Value);
            Assert.NotEmpty(result.Errors);
        }
    }
}
