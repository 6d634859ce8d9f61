namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>A program variable holding a real value, under the name the Fanuc A language creates it by (ISOFanucTypeA.InitProgramVariables).</summary>
    public class DoubleVariable : VariableValue
    {
        public DoubleVariable(int _LocalNumber, double _Value) : base(_LocalNumber, _Value)
        {
        }

        public DoubleVariable(int _LocalNumber, int _GlobalNumber, double _Value) : base(_LocalNumber, _GlobalNumber, _Value)
        {
        }
    }
}
