using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    /// <summary>
    /// Represents the function that describes the Y2Y1 mirror lock movement.
    /// </summary>
    public class LockingY2Y1 : SimpleFunction
    {
        // Constructors. ---------------------------------------------------------------

        /// <summary>
        /// Constructor.
        /// </summary>
        public LockingY2Y1()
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

            var mirrorLocking = new MirrorLocking();
            mirrorLocking.IfLocked = this.IfLocked;
            // These margins are the same pair as in LockingY1Y2 with plus and minus swapped. Keep
            // both files in step when either value changes.
            mirrorLocking.StepsMarginPlus = BasicISO.GetSteps(33620);
            mirrorLocking.StepsMarginMinus = BasicISO.GetSteps(23715);

            // Materialised once so that the action blocks and the exceptions below come from the
            // same pass over the nested interpretation.
            var operationsCollection = mirrorLocking.Interprete(_InterpretationData).ToList();

            // All nested action blocks are merged, in order, into the one container returned to
            // the caller.
            foreach (var actionBlock in operationsCollection.SelectMany(cc => cc.ActionBlocks))
            {
                resultContainer.ActionBlocks.Add(actionBlock);
            }

            // Nested errors travel with the result instead of stopping interpretation, so a
            // failing lock still yields a result.
            resultContainer.InterpreterExceptions.AddRange(operationsCollection.SelectMany(cd => cd.InterpreterExceptions));

            resultContainer.AddDataText(_InterpretationData);

            // Always one result per instruction, whatever the nested lock returns.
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
            var result = new LockingY2Y1();

            // A new instance per code element keeps the imported IfLocked value separate for each
            // occurrence of the instruction.
            result.ImportDataFromCodeElement(_FunctionCodeElement);

            return result;
        }



        #endregion


    }
}
