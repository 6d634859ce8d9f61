using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    /// <summary>
    /// Represents the function that describes the Y1Y2 mirror lock movement.
    /// </summary>
    public class LockingY1Y2 : SimpleFunction
    {
        // Constructors. ---------------------------------------------------------------

        /// <summary>
        /// Constructor.
        /// </summary>
        public LockingY1Y2()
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
            // The plus and minus margins are the reverse of those in LockingY2Y1, so the two
            // directions stay mirror images only if both files change together.
            mirrorLocking.StepsMarginPlus = BasicISO.GetSteps(23715);
            mirrorLocking.StepsMarginMinus = BasicISO.GetSteps(33620);

            // ToList runs the nested interpretation once, so both SelectMany passes below read the
            // same results instead of interpreting twice.
            var operationsCollection = mirrorLocking.Interprete(_InterpretationData).ToList();

            // Action blocks from every nested result are flattened into one container in their
            // original order. An empty nested result adds nothing.
            foreach (var actionBlock in operationsCollection.SelectMany(cc => cc.ActionBlocks))
            {
                resultContainer.ActionBlocks.Add(actionBlock);
            }

            // Errors from the nested lock are collected here rather than thrown, so the caller
            // gets them on the single result this method returns.
            resultContainer.InterpreterExceptions.AddRange(operationsCollection.SelectMany(cd => cd.InterpreterExceptions));

            resultContainer.AddDataText(_InterpretationData);

            // The result is always a single-element list, however many results the nested lock
            // produced.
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
            var result = new LockingY1Y2();

            // Each code element gets its own new instance, so imported data such as IfLocked is
            // never shared between instructions.
            result.ImportDataFromCodeElement(_FunctionCodeElement);

            return result;
        }



        #endregion


    }
}
