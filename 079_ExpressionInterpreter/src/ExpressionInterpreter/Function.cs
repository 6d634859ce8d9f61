/*
 * Turns a function name from the expression text into a FunctionEnum value. The match ignores
 * case, several names share one value, and an unknown name becomes NOT_DEFINED, which
 * Utilities.ApplyFunction rejects with an InvalidOperationException when the call is evaluated.
 */
using System;

namespace ExpressionInterpreter
{
    internal class Function
    {
        public Function(string _Content) 
        {
            // ToUpperInvariant makes the match independent of case and culture, so "sqrt", "Sqrt"
            // and "SQRT" all give SQRT.
            switch (_Content.ToUpperInvariant())
            {
                case "SIN":
                    FunctionType = FunctionEnum.SIN;
                    break;

                case "COS":
                    FunctionType = FunctionEnum.COS;
                    break;

                case "TAN":
                    FunctionType = FunctionEnum.TAN;
                    break;

                case "ASIN":
                    FunctionType = FunctionEnum.ASIN;
                    break;

                case "ACOS":
                    FunctionType = FunctionEnum.ACOS;
                    break;

                case "ATAN":
                    FunctionType = FunctionEnum.ATAN;
                    break;

                case "ROUND":
                case "RND":
                    FunctionType = FunctionEnum.ROUND;
                    break;

                case "SQRT":
                    FunctionType = FunctionEnum.SQRT;
                    break;

                // CEI is a second name for FUP, which ApplyFunction evaluates with Math.Ceiling,
                // so 2.1 gives 3.
                case "FUP":
                case "CEI":
                    FunctionType = FunctionEnum.FUP;
                    break;

                case "LN":
                    FunctionType = FunctionEnum.LN;
                    break;

                case "EXP":
                    FunctionType = FunctionEnum.EXP;
                    break;

                case "POW":
                    FunctionType = FunctionEnum.POW;
                    break;

                case "ADP":
                    FunctionType = FunctionEnum.ADP;
                    break;

                case "ABS":
                    FunctionType = FunctionEnum.ABS;
                    break;

                // INT and FIX both map to FIX, which is evaluated with Math.Floor, so -2.5 gives
                // -3 rather than -2.
                case "INT":
                case "FIX":
                    FunctionType = FunctionEnum.FIX;
                    break;

                // An unknown name does not throw here; the failure waits until the function is
                // applied.
                default:
                    FunctionType = FunctionEnum.NOT_DEFINED;
                    break;
            }
        }

        public FunctionEnum FunctionType { get; set; }
    }
}
