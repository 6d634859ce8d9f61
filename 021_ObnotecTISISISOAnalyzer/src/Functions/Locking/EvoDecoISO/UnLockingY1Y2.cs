/*
 * Interprets unlocking for the axis pair named by string resources 23715 (first) and 33620
 * (second) through a MirrorUnlocking helper. Interprete reads the spindle location once before and
 * once after the helper runs. It folds the actions and exceptions of every helper result into one
 * result, which it returns in a one-item list. CreateInstance makes and initializes a new object
 * of this type for a given code element.
 */
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    /// <summary>
    /// UnLocking Y1 & Y2
    /// </summary>
    public class UnLockingY1Y2 : SimpleFunction
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UnLockingY1Y2()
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
            // One result stands for this function; everything the helper produces is merged into
            // it.
            InterpreterResult tInterpreterResult = new InterpreterResult();
            tInterpreterResult.SetInterpretableFunction(this);

            // General interpretation of the location
            tInterpreterResult.SetMachineLocationSpindle(GetMachineLocationSpindle(_InterpretationData));

            // The axis order passed in here is what sets this class apart from UnLockingY2Y1,
            // which passes the same two resources the other way round.
            var tFACTORY = new MirrorUnlocking();
            tFACTORY.SetParameterCheck(new ParameterCheckLocking(this));
            tFACTORY.SetFirstAxis(StringResources.ReadString(23715));
            tFACTORY.SetSecondAxis(StringResources.ReadString(33620));

            // ToList makes the helper run its interpretation once; the two passes below then work
            // on the stored list.
            var tResultList = tFACTORY.Interprete(_InterpretationData).ToList();

            foreach (var tActionBlock in tResultList.SelectMany(e => e.GetActions()))
            {
                tInterpreterResult.GetActions().Add(tActionBlock);
            }

            // If the helper reports no exceptions, this adds nothing and the list stays as it was.
            tInterpreterResult.GetInterpreterExceptionList().AddRange(tResultList.SelectMany(e => e.GetInterpreterExceptionList()));

            // Location after the postprocessing
            tInterpreterResult.SetPostprocessingMachineLocationSpindle(GetMachineLocationSpindle(_InterpretationData));

            // Callers always receive exactly one result from this function.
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
            // The code element is applied to the new object through Initialize and not through the
            // constructor.
            var tInstance = new UnLockingY1Y2();
            tInstance.Initialize(_FunctionCodeElement);
            return tInstance;
        }
    }
}
