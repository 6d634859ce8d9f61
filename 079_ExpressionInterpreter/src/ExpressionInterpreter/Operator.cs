/*
 * Turns an operator token from the expression text into an OperatorEnum value, which
 * Utilities.Operate later evaluates. Arithmetic uses symbols, while comparison and bitwise
 * operators use letter keywords.
 */
using System;

namespace ExpressionInterpreter
{
    internal class Operator
    {
        public Operator(string _Content) 
        {
            // ToUpper lets keywords match in any case, so "eq" and "Eq" both give EQ; the symbols
            // are unchanged by it.
            switch (_Content.ToUpper())
            {
                case "+":
                    OperatorType = OperatorEnum.PLUS;
                    break;
                case "-":
                    OperatorType = OperatorEnum.MINUS;
                    break;
                case "*":
                    OperatorType = OperatorEnum.MULT;
                    break;
                case "/":
                    OperatorType = OperatorEnum.DIVIDE;
                    break;
                // Comparison keywords yield 1.0 for true and 0.0 for false when evaluated.
                case "EQ":
                    OperatorType = OperatorEnum.EQ;
                    break;
                case "NE":
                    OperatorType = OperatorEnum.NE;
                    break;
                case "GT":
                    OperatorType = OperatorEnum.GT;
                    break;
                case "GE":
                    OperatorType = OperatorEnum.GE;
                    break;
                case "LT":
                    OperatorType = OperatorEnum.LT;
                    break;
                // AND, OR and XOR work on the bits of the operands truncated to int, so 6 AND 3 is
                // 2.
                case "AND":
                    OperatorType = OperatorEnum.ANDOP;
                    break;
                case "OR":
                    OperatorType = OperatorEnum.OROP;
                    break;
                case "XOR":
                    OperatorType = OperatorEnum.XOROP;
                    break;
                case "LE":
                    OperatorType = OperatorEnum.LE;
                    break;
                // Unknown text becomes NOT_DEFINED, which Operate rejects by throwing.
                default:
                    OperatorType = OperatorEnum.NOT_DEFINED;
                    break;
            }
        }

        public OperatorEnum OperatorType { get; set; }
    }
}
