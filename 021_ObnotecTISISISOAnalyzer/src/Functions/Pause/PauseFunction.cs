using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Pause
{
    /// <summary>
    /// Class describing Kiel code G004
    /// </summary>
    [Function(Name = "ISOAnalyzerPauseFunctionName", HelpIdent = "G004")]
    public class PauseFunction: SimpleFunction
    {
        #region Constructors
        /// <summary>
        /// Constructor of PauseFunction
        /// </summary>
        public PauseFunction()
        {
            // X and U both give the pause as a time value and are resolved through
            // GetFunctionParameterValue, while P is a raw integer in tenths of a millisecond.
            Duration = new FunctionParameter<double>("X");
            OtherDuration = new FunctionParameter<double>("U");
            TenthMilliDuration = new FunctionParameter<int>("P");
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Interpretation of function
        /// </summary>
        /// <param name="_InterpretationData">Data used during interpretation</param>
        /// <returns>List of interpreted results</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult usResult = new InterpreterResult();
            usResult.Function = this;
            usResult.StartState = _InterpretationData.GenerateSnapshotState();
            //Only one parameter is possible, but test the possible combinations explicitely
            if ((Duration.HasValue && OtherDuration.HasValue)
                || (Duration.HasValue && TenthMilliDuration.HasValue)
                || (OtherDuration.HasValue && TenthMilliDuration.HasValue))
            {
                // Any two of the three parameters set together is rejected, and then no pause
                // block is emitted at all for this block.
                usResult.Errors.Add( new InterpreterException( "ISOAnalyzerExceptionInterpreterTooManyParameters" ){  Block = Block } );
            }
            else if (Duration.HasValue)
            {
                //A non default pause is defined
                ActionBlock oBlock = new ActionBlock(new MachinePause { Duration = GetFunctionParameterValue( Duration , _InterpretationData, usResult), Function = this });
                // Only one branch runs, so X wins over U and P only because the combinations were
                // already excluded above.
                usResult.ActionBlocks.Add( oBlock );
            }
            else if (OtherDuration.HasValue)
            {
                //A non default pause is defined
                ActionBlock oBlock = new ActionBlock(new MachinePause { Duration = GetFunctionParameterValue(OtherDuration, _InterpretationData, usResult), Function = this });
                usResult.ActionBlocks.Add( oBlock );
            }
            else if (TenthMilliDuration.HasValue)
            {
                //A non default pause is defined
                ActionBlock oBlock = new ActionBlock(new MachinePause { Duration = TenthMilliDuration.Value / 10000.0, Function = this });
                usResult.ActionBlocks.Add( oBlock );
            }
            else
            {
                //A default pause is defined, define in any way a block with 0 seconds wait to prevent other "translations"
                ActionBlock oBlock = new ActionBlock(new MachinePause { Duration = 0, Function = this });
                // A pause without parameters still yields a zero-length pause block, so the result
                // is never empty on the success path.
                usResult.ActionBlocks.Add( oBlock );
            }
            // The end state is taken even when an error was recorded, so start and end snapshots
            // are always both set.
            usResult.EndState = _InterpretationData.GenerateSnapshotState();
            return new List<InterpreterResult> { usResult };
        }

        /// <summary>
        /// Creates a new instance of this function
        /// </summary>
        /// <param name="_FunctionCodeElement">Code element of the created function</param>
        /// <returns>New instance of this function</returns>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            return new PauseFunction { CodeElement = _FunctionCodeElement };
        }
        #endregion

        #region Properties
        /// <summary>
        /// Pause duration
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerPauseFunctionDurationName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time)]
        public FunctionParameter<double> Duration { get; set; }
        /// <summary>
        /// Pause duration
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerPauseFunctionDurationName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Time)]
        public FunctionParameter<double> OtherDuration { get; set; }
        /// <summary>
        /// Pause duration
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerPauseFunctionDurationName", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.TenthMilliTime)]
        public FunctionParameter<int> TenthMilliDuration { get; set; }
        #endregion
    }
}
