/*
 * Lists the function kinds known to the interpreter, plus a NOT_DEFINED member.
 */
namespace ExpressionInterpreter
{
  internal enum FunctionEnum
  {
    SIN,
    COS,
    TAN,
    ASIN,
    ACOS,
    ATAN,
    FIX,
    ROUND,
    SQRT,
    FUP,
    LN,
    EXP,
    POW,
    ADP,
    ABS,
    NOT_DEFINED
  }
}
