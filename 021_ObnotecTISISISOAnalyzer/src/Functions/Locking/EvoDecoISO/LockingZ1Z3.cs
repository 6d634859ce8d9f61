using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    /// <summary>
    /// Represents the function that describes the Z1Z3 rocker lock movement.
    /// </summary>
    public class LockingZ1Z3 : SimpleFunction
    {
        // Constructors. ---------------------------------------------------------------

        /// <summary>
        /// Constructor.
        /// </summary>
        public LockingZ1Z3()
            : base()
        {
        }


        // Public methods. -------------------------------------------------------------

        

        #region Implementation of IInterpretable

        /// <summary>
        /// Interprets this function and generates a collection of results.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var resultContainer = new InterpreterResult();

            resultContainer.Instruction = this;

            resultContainer.AddDataText(_InterpretationData);

            // A rocker lock is used here instead of the mirror lock used by the Y pairs, with its
            // own pair of margins.
            var rockerLocking = new RockerLocking();

            rockerLocking.IfLocked = IfLocked;
            rockerLocking.StepsMarginPlus = BasicISO.GetSteps(23742);
            rockerLocking.StepsMarginMinus = BasicISO.GetSteps(33630);

            // ToList makes the nested interpretation run once, so the two SelectMany passes below
            // see the same results.
            var operationsCollection = rockerLocking.Interprete(_InterpretationData).ToList();

            // Action blocks from all nested results are flattened into this container, keeping
            // their order. An empty nested result contributes none.
            foreach (var actionBlock in operationsCollection.SelectMany(cc => cc.ActionBlocks))
            {
                resultContainer.ActionBlocks.Add(actionBlock);
            }

            // Errors are gathered onto the result rather than thrown, so the caller sees every
            // problem the rocker lock reported.
            resultContainer.InterpreterExceptions.AddRange(operationsCollection.SelectMany(cd => cd.InterpreterExceptions));

            resultContainer.AddDataText(_InterpretationData);

            // The caller always receives exactly one combined result for this instruction.
            var results = new List<InterpreterResult>();
            results.Add(resultContainer);

            return results;
        }



        /// <summary>
        /// Used by the ISO Code interpreter to create a new instance of an instructiion.
        /// </summary>
        /// <param name="_FunctionCodeElement">The basic token containing the specific instruction code element.</param>
        /// <returns>A new instance of an instruction to be interpreted.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var result = new LockingZ1Z3();

            // Each code element gets a fresh instance, so IfLocked is never carried over between
            // instructions.
            result.ImportDataFromCodeElement(_FunctionCodeElement);

            return result;
        }



        #endregion


    }
}
