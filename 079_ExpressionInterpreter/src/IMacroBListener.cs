using System;
using System.CodeDom.Compiler;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="MacroBParser"/>.
/// </summary>
[GeneratedCodeAttribute("ANTLR", "4.9")]
[CLSCompliant(false)]
public interface IMacroBListener : IParseTreeListener
{
	/// <summary>
	/// Enter a parse tree produced by the <c>constant</c>
	/// labeled alternative in <see cref="MacroBParser.term"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterConstant([NotNull] MacroBParser.ConstantContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>constant</c>
	/// labeled alternative in <see cref="MacroBParser.term"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitConstant([NotNull] MacroBParser.ConstantContext context);

	/// <summary>
	/// Enter a parse tree produced by the <c>realNum</c>
	/// labeled alternative in <see cref="MacroBParser.number"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDecim([NotNull] MacroBParser.DecimContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>realNum</c>
	/// labeled alternative in <see cref="MacroBParser.number"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDecim([NotNull] MacroBParser.DecimContext context);

	/// <summary>
	/// Enter a parse tree produced by the <c>numb</c>
	/// labeled alternative in <see cref="MacroBParser.number"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNumber([NotNull] MacroBParser.NumberContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>numb</c>
	/// labeled alternative in <see cref="MacroBParser.number"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNumber([NotNull] MacroBParser.NumberContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MacroBParser.term"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTerm([NotNull] MacroBParser.TermContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MacroBParser.term"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTerm([NotNull] MacroBParser.TermContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MacroBParser.simpleoperation"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSimpleoperation([NotNull] MacroBParser.SimpleoperationContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MacroBParser.simpleoperation"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSimpleoperation([NotNull] MacroBParser.SimpleoperationContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MacroBParser.parameters"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterParameters([NotNull] MacroBParser.ParametersContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MacroBParser.parameters"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitParameters([NotNull] MacroBParser.ParametersContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MacroBParser.function"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFunction([NotNull] MacroBParser.FunctionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MacroBParser.function"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFunction([NotNull] MacroBParser.FunctionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MacroBParser.expression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterExpression([NotNull] MacroBParser.ExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MacroBParser.expression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitExpression([NotNull] MacroBParser.ExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MacroBParser.operator"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOperator([NotNull] MacroBParser.OperatorContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MacroBParser.operator"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOperator([NotNull] MacroBParser.OperatorContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="MacroBParser.file"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFile([NotNull] MacroBParser.FileContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="MacroBParser.file"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFile([NotNull] MacroBParser.FileContext context);
}
