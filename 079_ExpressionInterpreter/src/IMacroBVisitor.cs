using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

/// <summary>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="MacroBParser"/>.
/// </summary>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9")]
[System.CLSCompliant(false)]
public interface IMacroBVisitor<Result> : IParseTreeVisitor<Result>
{
	/// <summary>
	/// Visit a parse tree produced by the <c>constant</c>
	/// labeled alternative in <see cref="MacroBParser.term"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitConstant([NotNull] MacroBParser.ConstantContext context);

	/// <summary>
	/// Visit a parse tree produced by the <c>realNum</c>
	/// labeled alternative in <see cref="MacroBParser.number"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDecim([NotNull] MacroBParser.DecimContext context);

	/// <summary>
	/// Visit a parse tree produced by the <c>numb</c>
	/// labeled alternative in <see cref="MacroBParser.number"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNumber([NotNull] MacroBParser.NumberContext context);

	/// <summary>
	/// Visit a parse tree produced by <see cref="MacroBParser.term"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTerm([NotNull] MacroBParser.TermContext context);

	/// <summary>
	/// Visit a parse tree produced by <see cref="MacroBParser.simpleoperation"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSimpleoperation([NotNull] MacroBParser.SimpleoperationContext context);

	/// <summary>
	/// Visit a parse tree produced by <see cref="MacroBParser.parameters"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitParameters([NotNull] MacroBParser.ParametersContext context);

	/// <summary>
	/// Visit a parse tree produced by <see cref="MacroBParser.function"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunction([NotNull] MacroBParser.FunctionContext context);

	/// <summary>
	/// Visit a parse tree produced by <see cref="MacroBParser.expression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitExpression([NotNull] MacroBParser.ExpressionContext context);

	/// <summary>
	/// Visit a parse tree produced by <see cref="MacroBParser.operator"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitOperator([NotNull] MacroBParser.OperatorContext context);

	/// <summary>
	/// Visit a parse tree produced by <see cref="MacroBParser.file"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFile([NotNull] MacroBParser.FileContext context);
}
