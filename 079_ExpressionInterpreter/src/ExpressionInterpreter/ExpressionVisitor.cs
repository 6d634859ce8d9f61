/*
 * Evaluates a MacroB parse tree to a double with an ANTLR visitor. Each Visit method returns a
 * boxed double, an Operator, a parameter list or null. Control enters at VisitExpression and goes
 * to VisitSimpleoperation, which dispatches on child count to sign, bracket or binary handling. It
 * bottoms out in VisitTerm for numbers, decimals, constants and function calls, and binary and
 * function results come from Utilities.Operate and Utilities.ApplyFunction. Along the way the
 * instance records number, decimal and function-call values in m_Terms, except inside function
 * arguments. Nothing clears that list, so it accumulates across every visit the instance makes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace ExpressionInterpreter
{
  internal class ExpressionVisitor : MacroBBaseVisitor<object>
  {
    /// <summary>
    /// Values of visited terms in visit order, with the left operand before the right; a term whose
    /// number fails to parse is recorded as null.
    /// </summary>
    private List<object> m_Terms;
    /// <summary>
    /// True while a function's arguments are being evaluated, which keeps their terms out of
    /// m_Terms.
    /// </summary>
    private bool         m_IgnoredTerm;

    public ExpressionVisitor()
    {
      m_Terms = new List<object>();

      m_IgnoredTerm = false;
    }
    /// <summary>
    /// Wraps the live list, so it also shows terms added by later visits.
    /// </summary>
    public ReadOnlyCollection<object> Terms => new ReadOnlyCollection<object>(m_Terms);

    /// <summary>
    /// Only an expression with exactly one child that is a simpleoperation is evaluated; any other
    /// shape yields null.
    /// </summary>
    public override object VisitExpression([NotNull] MacroBParser.ExpressionContext _Context)
    {
      if(_Context.ChildCount == 1)
      {
        if(_Context.GetChild(0) is MacroBParser.SimpleoperationContext simpleOperation)
          return VisitSimpleoperation(simpleOperation);
      }

      return null;
    }

    /// <summary>
    /// Dispatches on child count: one child is a term or a nested operation, two is a sign before
    /// an operand, and three is brackets or a binary operation. Any other count falls back to the
    /// first child that is an expression, or to null.
    /// </summary>
    public override object VisitSimpleoperation([NotNull] MacroBParser.SimpleoperationContext _Context)
    {
      if(_Context.ChildCount == 1)
        return VisitSimpleOperatorWithOneChild(_Context);

      if(_Context.ChildCount == 2)
        return VisitSimpleOperatorWithTwoChild(_Context);

      if(_Context.ChildCount == 3)
        return VisitSimpleoperationThreeChildren(_Context);

      if(_Context.children != null)
      {
        foreach(IParseTree tree in _Context.children)
        {
          if(tree is MacroBParser.ExpressionContext expression)
            return VisitExpression(expression);
        }
      }

      return null;
    }
    private object VisitSimpleOperatorWithOneChild(MacroBParser.SimpleoperationContext _Context)
    {
      IParseTree child = _Context.GetChild(0);

      if(child is MacroBParser.TermContext term)
        return VisitTerm(term);

      if(child is MacroBParser.SimpleoperationContext operation)
        return VisitSimpleoperation(operation);

      return null;
    }
    /// <summary>
    /// Handles a sign before an operand: a MINUS operator negates the operand's double, PLUS
    /// returns it unchanged, and any other first child gives null.
    /// </summary>
    private object VisitSimpleOperatorWithTwoChild(MacroBParser.SimpleoperationContext _Context)
    {
      IParseTree node0 = _Context.GetChild(0);
      IParseTree node1 = _Context.GetChild(1);
      object op = null;
      object value1 = null;

      if(node0 is MacroBParser.OperatorContext virtui)
      {
        op = VisitOperator(virtui);
      }

      // This text test runs after VisitOperator and replaces its result when the first child is
      // "+" or "-".
      switch(_Context.GetChild(0)
                     .GetText())
      {
        case "+":
        {
          op = new Operator("+");
          break;
        }
        case "-":
        {
          op = new Operator("-");
          break;
        }
      }

      if(node1 is MacroBParser.SimpleoperationContext nextValue) value1 = VisitSimpleoperation(nextValue);

      if(op is Operator operation
      && (operation.OperatorType == OperatorEnum.MINUS || operation.OperatorType == OperatorEnum.PLUS))
      {
        double? rightValue = null;

        if(value1 is double v1) rightValue = v1;

        // A sign before something that did not evaluate to a double, such as a failed number,
        // throws rather than yielding null.
        if(rightValue == null)
          throw new InvalidOperationException(string.Format(" Unexpected type {0} in this sub expression", value1));

        return operation.OperatorType == OperatorEnum.MINUS ? -rightValue : rightValue;
      }

      return null;
    }
    /// <summary>
    /// Handles bracketed groups and binary operations such as "6/3", where both operands are
    /// evaluated before the operator is applied.
    /// </summary>
    private object VisitSimpleoperationThreeChildren(MacroBParser.SimpleoperationContext _Context)
    {
      IParseTree node0 = _Context.GetChild(0);
      IParseTree node1 = _Context.GetChild(1);
      IParseTree node2 = _Context.GetChild(2);

      // Parentheses and square brackets are transparent: the inner operation's value is returned unchanged.
      if((node0.GetText() == "(" && node1 is MacroBParser.SimpleoperationContext && node2.GetText() == ")")
      || (node0.GetText() == "[" && node1 is MacroBParser.SimpleoperationContext && node2.GetText() == "]")
      || (node0.GetText() == "-" && node1 is MacroBParser.SimpleoperationContext && node2.GetText() == ")"))
        return VisitSimpleoperation(node1 as MacroBParser.SimpleoperationContext);

      object value0 = null;
      object value1 = null;
      object value2 = null;

      // The left operand is visited before the right, so m_Terms records them in source order.
      if(node0 is MacroBParser.SimpleoperationContext virtuo0) value0 = VisitSimpleoperation(virtuo0);

      if(node2 is MacroBParser.SimpleoperationContext virtuo2) value2 = VisitSimpleoperation(virtuo2);

      if(node1 is MacroBParser.OperatorContext virtui)
      {
        value1 = VisitOperator(virtui);
      }

      // As in the sign case, these five symbols are mapped by their text, overriding
      // VisitOperator's result.
      switch(node1.GetText())
      {
        case "+":
        {
          value1 = new Operator("+");
          break;
        }
        case "-":
        {
          value1 = new Operator("-");
          break;
        }
        case "*":
        {
          value1 = new Operator("*");
          break;
        }
        case "/":
        {
          value1 = new Operator("/");
          break;
        }
        case "^":
        {
          value1 = new Operator("^");
          break;
        }
      }

      // An operator of type NOT_DEFINED makes the whole node yield null without checking the
      // operands.
      if(value1 is Operator virtualOperator && virtualOperator.OperatorType != OperatorEnum.NOT_DEFINED)
      {
        double? nextValue = null;
        double? currentValue = null;

        if(value0 != null && value0 is double realValue0) nextValue = Convert.ToDouble(realValue0);

        if(value2 != null && value2 is double realValue2) currentValue = Convert.ToDouble(realValue2);

        // Both operands must be doubles; a null operand, for example from an unparsed number,
        // throws here.
        if(!currentValue.HasValue || !nextValue.HasValue)
          throw new InvalidOperationException();

        // The left operand is passed first, so "6/3" calls Operate with 6 and then 3.
        return Utilities.Operate(virtualOperator, (double)nextValue.Value, (double)currentValue.Value);
      }

      return null;
    }
    /// <summary>
    /// Reads a single-child term; a term with any other child count yields null and records
    /// nothing.
    /// </summary>
    public override object VisitTerm([NotNull] MacroBParser.TermContext _Context)
    {
      object value = null;

      if(_Context.ChildCount == 1)
      {
        IParseTree child = _Context.GetChild(0);

        if(child is MacroBParser.FunctionContext virtualFunction) value = VisitFunction(virtualFunction);

        if(child is MacroBParser.NumberContext virtualNumber) value = VisitNumber(virtualNumber);

        // Visit dispatches through the node's Accept to VisitDecim.
        if(child is MacroBParser.DecimContext virtualDecim) value = Visit(virtualDecim);

        // Constants return before the recording step, so pi and e never appear in m_Terms.
        if(child is MacroBParser.ConstantContext virtualConstant) return VisitConstant(virtualConstant);

        // Recording is skipped while a function's arguments are being evaluated.
        if(m_IgnoredTerm == false)
          m_Terms.Add(value);
      }

      return value;
    }
    /// <summary>
    /// A call is taken as four children, with the name as the first and the parameters as the
    /// third; any other shape yields null.
    /// </summary>
    public override object VisitFunction([NotNull] MacroBParser.FunctionContext _Context)
    {
      if(_Context.ChildCount == 4)
      {
        if(_Context.GetChild(2) is MacroBParser.ParametersContext virtualParameter)
        {
          // The previous flag is saved and restored rather than reset to false, so a call nested
          // inside another call's arguments keeps the outer call's suppression in place.
          bool wasIgnored = m_IgnoredTerm;
          m_IgnoredTerm = true;

          List<double> parameters = (List<double>)VisitParameters(virtualParameter);
          string functionName = _Context.GetChild(0)
                                        .GetText();

          m_IgnoredTerm = wasIgnored;

          return Utilities.ApplyFunction(new Function(functionName), parameters.ToArray());
        }
      }

      return null;
    }
    /// <summary>
    /// Parameters form a right-nested list: one child is a single value, and three children are a
    /// value, a separator and the rest. For "f(1,2,3)" it collects 1, then recurses on "2,3" to
    /// give [1,2,3].
    /// </summary>
    public override object VisitParameters(MacroBParser.ParametersContext _Context)
    {
      List<double> resultParameters = new List<double>();

      if(_Context.ChildCount == 1)
      {
        double param0 = VisitParameter(_Context.GetChild(0));
        resultParameters.Add(param0);
      }

      if(_Context.ChildCount == 3)
      {
        double param0 = VisitParameter(_Context.GetChild(0));
        resultParameters.Add(param0);

        if(_Context.GetChild(2) is MacroBParser.ParametersContext secondParameter)
          resultParameters.AddRange((List<double>)VisitParameters(secondParameter));
      }

      return resultParameters;
    }
    /// <summary>
    /// An argument that is not an operation, or does not evaluate to a double, becomes NaN instead
    /// of failing.
    /// </summary>
    private double VisitParameter(IParseTree _Child)
    {
      if(_Child is MacroBParser.SimpleoperationContext simpleOperation)
      {
        object mathValue = VisitSimpleoperation(simpleOperation);

        if(mathValue is double realValue) return realValue;
      }

      return double.NaN;
    }
    public override object VisitOperator([NotNull] MacroBParser.OperatorContext _Context) =>
      new Operator(_Context.GetChild(0)
                           .GetText());
    /// <summary>
    /// Parses with the current culture's number format; text that cannot be parsed yields null.
    /// </summary>
    public override object VisitNumber([NotNull] MacroBParser.NumberContext _Context)
    {
      try
      {
        return Convert.ToDouble(_Context.GetText());
      }
      catch(Exception)
      {
      }

      return null;
    }
    /// <summary>
    /// A decimal comma becomes a point and the invariant culture is used, so "3,5" and "3.5" both
    /// give 3.5 on any machine; failures yield null.
    /// </summary>
    public override object VisitDecim([NotNull] MacroBParser.DecimContext _Context)
    {
      try
      {
        return Convert.ToDouble(_Context.GetChild(0)
                                        .GetText()
                                        .Replace(',', '.'), CultureInfo.InvariantCulture);
      }
      catch(Exception)
      {
      }

      return null;
    }

    /// <summary>
    /// Constant names match case-insensitively: "PI" and "pi" give Math.PI, "E" gives Math.E, and
    /// any other name gives null.
    /// </summary>
    public override object VisitConstant([NotNull] MacroBParser.ConstantContext _Context)
    {
      switch(_Context.GetChild(0)
                     .GetText()
                     .ToLower())
      {
        case "pi":
        {
          return Math.PI;
        }
        case "e":
        {
          return Math.E;
        }
      }

      return null;
    }
  }
}
