/*
 * Interprets unlocking for two axes through a MirrorUnlocking helper, passing string resource
 * 33620 as the first axis and 23715 as the second, the reverse of UnLockingY1Y2. Interprete stores
 * the spindle location before the helper runs and again afterwards. Between the two readings, it
 * copies the actions and exceptions of all helper results into one result, which it returns as the
 * only item of a list. CreateInstance builds a new object initialized from a code element.
 */
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    /// <summary>
    /// UnLocking Y2 & Y1
    /// </summary>
    public class UnLockingY2Y1 : SimpleFunction
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UnLockingY2Y1()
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
            // The result is bound to this function before anything else is filled in.
            InterpreterResult tInterpreterResult = new InterpreterResult();
            tInterpreterResult.SetInterpretableFunction(this);

            // General interpretation of the location
            tInterpreterResult.SetMachineLocationSpindle(GetMachineLocationSpindle(_InterpretationData));

            // The first and second axis setters receive the resources in the reverse of the Y1Y2
            // order, so this order decides which axis the helper treats as first.
            var tFACTORY = new MirrorUnlocking();
            tFACTORY.SetParameterCheck(new ParameterCheckLocking(this));
            tFACTORY.SetFirstAxis(StringResources.ReadString(33620));
            tFACTORY.SetSecondAxis(StringResources.ReadString(23715));

            // Storing the helper's results in a list keeps the two SelectMany passes from
            // enumerating its output again.
            var tResultList = tFACTORY.Interprete(_InterpretationData).ToList();

            // Actions are added one at a time onto the list that GetActions returns, so they land
            // in this result's own action list.
            foreach (var tActionBlock in tResultList.SelectMany(e => e.GetActions()))
            {
                tInterpreterResult.GetActions().Add(tActionBlock);
            }

            tInterpreterResult.GetInterpreterExceptionList().AddRange(tResultList.SelectMany(e => e.GetInterpreterExceptionList()));

            // Location after the postprocessing
            tInterpreterResult.SetPostprocessingMachineLocationSpindle(GetMachineLocationSpindle(_InterpretationData));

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
            // The new object is set up here from the given code element, and this instance is left
            // unchanged.
            var tInstance = new UnLockingY2Y1();
            tInstance.Initialize(_FunctionCodeElement);
            return tInstance;
        }
    }
}
