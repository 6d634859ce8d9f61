/*
 * Lists comparison, logical and arithmetic operator kinds; the visitor treats NOT_DEFINED as no
 * usable operator.
 */
namespace ExpressionInterpreter
{
  internal enum OperatorEnum
  {
    EQ,
    NE,
    LE,
    GT,
    GE,
    LT,
    ANDOP,
    OROP,
    XOROP,
    PLUS,
    MINUS,
    MULT,
    DIVIDE,
    NOT_DEFINED
  }
}
