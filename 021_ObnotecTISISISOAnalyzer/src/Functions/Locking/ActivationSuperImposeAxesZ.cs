/*
 * Interprets a Z-axis superimpose activation. When no rocker locking is currently active, it
 * builds a RockerLocking that carries this function's code, orders the two rocker names by Baliza,
 * and interprets it. It then copies that nested interpretation's actions and end exceptions into
 * one result, which is bracketed by data snapshots taken before and after.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    public class ActivationSuperImposeAxesZ : SimpleFunction
    {

        public ActivationSuperImposeAxesZ()
            : base()
        {
        }

        #region Statement

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult resultado = new InterpreterResult();
            resultado.Function = this;
            resultado.BeginDataGetter = _InterpretationData.GetData();
            RockerLocking  Blocking = new  RockerLocking();
            Blocking.Code = this.Code;

            // A lock is only created when GetCurrentRockerLocking is empty; otherwise the result
            // holds just the two snapshots and no actions.
            if (_InterpretationData.GetCurrentRockerLocking().Count == 0)
            {
                // Baliza equal to 1 puts RockerX first, and any other value, including 0, puts
                // RockerC first.
                if (_InterpretationData.Baliza == 1)
                {
                    Blocking.Name1 = "RockerX";
                    Blocking.Name2 = "RockerC";
                }
                else
                {
                    Blocking.Name1 = "RockerC";
                    Blocking.Name2 = "RockerX";
                }
                // ToList reads the nested results once, so the action copy and the exception merge
                // below work on the same list.
                List<InterpreterResult> Enlace2 = Blocking.Interprete(_InterpretationData).ToList();
                foreach (var Last in Enlace2.SelectMany(o => o.Actions))
                    resultado.Actions.Add(Last);
                resultado.EndExceptions.AddRange(Enlace2.SelectMany(o => o.EndExceptions));
            }

            resultado.EndDataGetter = _InterpretationData.GetData();
            List<InterpreterResult> resultList = new List<InterpreterResult>();
            resultList.Add(resultado);
            return resultList;
        }

        /// <summary>
        /// Each parsed code element gets its own instance, configured through SetFromCodeElement.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ActivationSuperImposeAxesZ NewInstance = new ActivationSuperImposeAxesZ();
            NewInstance.SetFromCodeElement(_FunctionCodeElement);
            return NewInstance;
        }

        #endregion
    }

}
