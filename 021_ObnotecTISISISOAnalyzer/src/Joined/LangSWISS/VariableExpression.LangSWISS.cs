// The variable SwissDT13S_ISO_C declares in its variable table (Variables[n] = new VariableExpression(n, value), an alias
// of VariableExpression<double>): a program variable of the given number holding the given value.
using System;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public class VariableExpression<T> : VariableValue
    {
        public VariableExpression(int _LocalNumber, T _Value)
            : base(_LocalNumber, Convert.ToDouble(_Value))
        {
        }
    }
}
