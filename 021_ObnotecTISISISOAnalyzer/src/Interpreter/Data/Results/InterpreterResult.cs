/*
 * Holds the outcome of an interpretation: the action blocks, the function, the interpreter state
 * at start and end, per-axis corrector numbers, and separate error and warning lists. The
 * constructor sets every collection to an empty one, while Function, StartState and EndState stay
 * null until assigned. Errors and warnings are stored as InterpreterException lists, and explicit
 * IInterpreterResult members convert them to and from ISOAnalyzerException lists for callers that
 * see only the interface.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    public partial class InterpreterResult : IInterpreterResult
    {
        #region Constructor

        public InterpreterResult()
        {
            this.ActionBlocks = new List<ActionBlock>();
            this.Errors = new List<InterpreterException>();
            this.Warnings = new List<InterpreterException>();
            this.CorrectorNumbers = new Dictionary<Axis, CorrectorNumberInformation>();
        }

        #endregion Constructor

        #region Public Properties

        public IList<ActionBlock> ActionBlocks { get; set; }

        public IFunction Function { get; set; }

        public InterpretationDataGeneral StartState { get; set; }
        public InterpretationDataGeneral EndState { get; set; }

        public List<InterpreterException> Errors { get; set; }

        public Dictionary<Axis, CorrectorNumberInformation> CorrectorNumbers { get; set; }

        /// <summary>
        /// The getter builds a new list on every call, so adding to the returned list leaves Errors
        /// unchanged. The setter keeps only items that are InterpreterException and replaces Errors
        /// with them, so null entries and other exception types are dropped.
        /// </summary>
        List<ISOAnalyzerException> IInterpreterResult.Errors 
        { 
            get
            { 
                return this.Errors.OfType<ISOAnalyzerException>().ToList();
            }
            set{
                var aux = new List<InterpreterException>();
                foreach (var elem in value.OfType<InterpreterException>())
                {
                    aux.Add(elem);
                }
                this.Errors = aux;
            }
        }

        public List<InterpreterException> Warnings { get; set; }

        /// <summary>
        /// Same conversion as Errors: a fresh copy on get, a filtered replacement on set.
        /// </summary>
        List<ISOAnalyzerException> IInterpreterResult.Warnings
        {
            get
            {
                return this.Warnings.OfType<ISOAnalyzerException>().ToList();
            }
            set
            {
                var aux = new List<InterpreterException>();
                foreach (var elem in value.OfType<InterpreterException>())
                {
                    aux.Add(elem);
                }
                this.Warnings = aux;
            }
        }

        #endregion Public Properties

        #region Object

        /// <summary>
        /// Equality rests only on runtime type: two instances of the same class compare equal
        /// whatever their contents, and null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            IInterpreterResult other = obj as IInterpreterResult;
            if (other == null || this.GetType() != other.GetType())
                return false;

            return true;
        }

        #endregion Object
    }
}
