using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    // Members the Swiss ST26 functions call by their bare names; none has a target the project
    // determines, so each throws NotSupportedException saying so.
    public partial class PartVariables
    {
        /// <summary>Origin given to the problems the function reports.</summary>
        private object InformationData
        {
            get { throw new NotSupportedException("The target of InformationData is not determined."); }
        }
    }

    public partial class PositionCutting
    {
        private double GetVariableValue(InterpretationDataGeneral _InterpretationData, string _Name, double _Default)
        {
            throw new NotSupportedException("The target of GetVariableValue(InterpretationDataGeneral, string, double) is not determined.");
        }
    }

    public partial class PartPickOff
    {
        private FunctionParameter<double> GetLimitValueByContext(string _Name, double _Value, object _Context)
        {
            throw new NotSupportedException("The target of GetLimitValueByContext is not determined.");
        }
    }
}
