/*
 * Interprets an unlocking function for a pair of axes by handing the work to a MirrorUnlocking
 * helper, configured with axis names read from string resources 33615 (first) and 23696 (second).
 * Interprete records the spindle location, runs the helper, merges the helper's actions and
 * exceptions into one result of its own, and then records the location again. CreateInstance
 * returns a new object of this type, initialized from a code element.
 */
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    /// <summary>
    /// UnLocking X2 & X1
    /// </summary>
    public class UnLockingX2X1 : SimpleFunction
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UnLockingX2X1()
            : base()
        {
        }

        /// <summary>
        /// Realize the interpretation of the function.
        /// </summary>
        /// <param name="_InterpretationData">General interpretation data.</param>
        /// <returns>Interpretation result.</returns>
        override public System.Collections.Generic.IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The single result returned to the caller; it is tagged with this function so the
            // caller can tell which function produced it.
            InterpreterResult tInterpreterResult = new InterpreterResult();
            tInterpreterResult.SetInterpretableFunction(this);

            // General interpretation of the location
            tInterpreterResult.SetMachineLocationSpindle(GetMachineLocationSpindle(_InterpretationData));

            // The helper owns the unlocking logic; the parameter check wraps this function, so it
            // can check this function's parameters.
            var tFACTORY = new MirrorUnlocking();
            tFACTORY.SetParameterCheck(new ParameterCheckLocking(this));
            tFACTORY.SetFirstAxis(StringResources.ReadString(33615));
            tFACTORY.SetSecondAxis(StringResources.ReadString(23696));

            // Materializing once means both SelectMany passes below read the same results instead
            // of enumerating the helper's output twice.
            var tResultList = tFACTORY.Interprete(_InterpretationData).ToList();

            // The actions of all helper results are flattened into this one result, keeping their
            // order.
            foreach (var tActionBlock in tResultList.SelectMany(e => e.GetActions()))
            {
                tInterpreterResult.GetActions().Add(tActionBlock);
            }

            // Exceptions are merged too, so the caller still sees failures that were reported by
            // the helper.
            tInterpreterResult.GetInterpreterExceptionList().AddRange(tResultList.SelectMany(e => e.GetInterpreterExceptionList()));

            // Location after the postprocessing
            tInterpreterResult.SetPostprocessingMachineLocationSpindle(GetMachineLocationSpindle(_InterpretationData));

            // The signature allows several results, but this list only ever holds the one built
            // above.
            System.Collections.Generic.List<InterpreterResult> tINTERPRETER_RESULT_LIST = new System.Collections.Generic.List<InterpreterResult>();
            tINTERPRETER_RESULT_LIST.Add(tInterpreterResult);

            return tINTERPRETER_RESULT_LIST;
        }

        /// <summary>
        /// Create a new instance of this object
        /// </summary>
        /// <param name="_FunctionCodeElement">Function code element.</param>
        /// <returns>New instance of this object</returns>
        override public IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The object that receives the code element is a new one, not this instance.
            var tInstance = new UnLockingX2X1();
            tInstance.Initialize(_FunctionCodeElement);
            return tInstance;
        }
    }
}
