/*
 * Evaluates function calls and binary operators on doubles and returns the result as a boxed
 * double. A NaN input is read as 0, except that EQ and NE compare NaN on its own terms. Truth
 * values are 1.0 and 0.0. A wrong argument count or an undefined function or operator throws
 * InvalidOperationException instead of returning a value.
 */
using System;

namespace ExpressionInterpreter
{
    static class Utilities
    {
        public static object ApplyFunction(Function _Func, double[] _Parameters)
        {
            // Every function needs at least one argument, so an empty or null array fails before
            // the name is looked at.
            if (_Parameters == null || _Parameters.Length == 0)
            {
                throw new InvalidOperationException("Error: number of parameters");
            }

            // NaN arguments are overwritten with 0 in the caller's array itself, so SQRT(NaN)
            // returns 0.
            for(int i=0;i<_Parameters.Length; i++)
            {
                if (double.IsNaN(_Parameters[i]))
                {
                    _Parameters[i] = 0;
                }
            }

            // Single-argument functions read only the first element and ignore extra ones, so
            // SIN(30, 5) is SIN(30) = 0.5.
            switch (_Func.FunctionType)
            {
                case FunctionEnum.SIN:
                    return MathExtended.SinDegrees(_Parameters[0]);
                case FunctionEnum.COS:
                    return MathExtended.CosDegrees(_Parameters[0]);
                case FunctionEnum.TAN:
                    return MathExtended.TanDegrees(_Parameters[0]);
                case FunctionEnum.ASIN:
                    return MathExtended.AsinDegrees(_Parameters[0]);
                case FunctionEnum.ACOS:
                    return MathExtended.AcosDegrees(_Parameters[0]);
                case FunctionEnum.ATAN:
                    // ATAN takes one or two arguments. With two it is Atan2(y, x) in degrees, so
                    // ATAN(1, -1) is 135 while ATAN(1) is 45.
                    if (_Parameters.Length == 2)
                        return MathExtended.Atan2Degrees(_Parameters[0], _Parameters[1]);
                    if (_Parameters.Length == 1)
                        return MathExtended.AtanDegrees(_Parameters[0]);
                    throw new InvalidOperationException("Error: number of parameters");
                case FunctionEnum.FIX:
                    return Math.Floor(_Parameters[0]);
                // Math.Round with no mode rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
                case FunctionEnum.ROUND:
                    return Math.Round(_Parameters[0]);
                // Out-of-domain input is not checked: SQRT(-1) returns NaN and LN(0) returns
                // negative infinity.
                case FunctionEnum.SQRT:
                    return Math.Sqrt(_Parameters[0]);
                case FunctionEnum.FUP:
                    return Math.Ceiling(_Parameters[0]);
                case FunctionEnum.LN:
                    return Math.Log(_Parameters[0]);
                case FunctionEnum.EXP:
                    return Math.Exp(_Parameters[0]);
                case FunctionEnum.POW:
                    if(_Parameters.Length == 2)
                        return Math.Pow(_Parameters[0], _Parameters[1]);
                    throw new InvalidOperationException("Error: number of parameters");

                case FunctionEnum.ABS:
                    return Math.Abs(_Parameters[0]);
                case FunctionEnum.NOT_DEFINED:
                    throw new InvalidOperationException("Error: function undefined");
                default:
                    throw new InvalidOperationException("Error: function undefined");
            }
        }

        public static object Operate(Operator _MidOperator, double _LeftVariableDoubleValue, double _RightVariableDoubleValue)
        {
            double l = _LeftVariableDoubleValue;
            double r = _RightVariableDoubleValue;

            // EQ treats numbers closer than 1e-11 as equal, so 0.1 + 0.2 EQ 0.3 gives 1.0; NaN
            // equals only NaN.
            if (_MidOperator.OperatorType == OperatorEnum.EQ)
            {
                if (double.IsNaN(l) || double.IsNaN(r))
                {
                    return Convert.ToDouble(double.IsNaN(l) && double.IsNaN(r));
                }
                return Convert.ToDouble(Math.Abs(l - r) < 1e-11);
            }

            // NE is the opposite of EQ: one NaN side gives 1.0, and two NaN sides give 0.0.
            if (_MidOperator.OperatorType == OperatorEnum.NE)
            {
                if (double.IsNaN(l) || double.IsNaN(r))
                {
                    return Convert.ToDouble(!double.IsNaN(l) || !double.IsNaN(r));
                }
                return Convert.ToDouble(!(Math.Abs(_LeftVariableDoubleValue - _RightVariableDoubleValue) < 1e-11));
            }

            // From here on NaN counts as 0, so NaN + 5 is 5 and NaN LT 1 is 1.0.
            if(double.IsNaN(l))
            {
                l = 0.0;
            }

            if (double.IsNaN(r))
            {
                r = 0.0;
            }

            switch (_MidOperator.OperatorType)
            {
                case OperatorEnum.MINUS:
                    return l - r;
                // Division by zero does not throw; 1/0 gives infinity and 0/0 gives NaN.
                case OperatorEnum.DIVIDE:
                    return l / r;
                case OperatorEnum.MULT:
                    return l * r;
                case OperatorEnum.PLUS:
                    return l + r;
                // The casts truncate toward zero before the bitwise step, so 6.9 AND 3.2 is 6 & 3
                // = 2.
                case OperatorEnum.ANDOP:
                    return (double)((int)l & (int)r);
                case OperatorEnum.OROP:
                    return (double)((int)l | (int)r);
                case OperatorEnum.XOROP:
                    return (double)((int)l ^ (int)r);
                case OperatorEnum.LT:
                    return Convert.ToDouble(l < r);
                case OperatorEnum.LE:
                    return Convert.ToDouble(l <= r);
                case OperatorEnum.GT:
                    return Convert.ToDouble(l > r);
                case OperatorEnum.GE:
                    return Convert.ToDouble(l >= r);
                default:
                    throw new InvalidOperationException(string.Format("Error: operator undefined {0}", _MidOperator.OperatorType));
            }
        }
    }
}
