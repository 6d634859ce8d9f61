/*
 * Abstract linear move that adds an optional angle parameter, a polyline flag and a rotary axis to
 * MoveFunction, and leaves chamfer checks, auxiliary parameters and feed setup to subclasses.
 * ResumeInterpretation lets the base class decide unless the channel's internal data holds a
 * pending chamfer segment. In that case the move resumes only if it is a polyline.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        #region Constants
        private const double ComparisonTolerance = 0.0001;
        #endregion

        private bool isPolyLine;

        private Axis rotaryAxis;

        private FunctionParameter<double> angleParameter;


        public LinearMoveFunction ()
            : base ()
        {
            // The name key passed here matches the Name in the attribute on Angle.
            Angle = new FunctionParameter<double> ("ISOAnalyzerLinearMoveFunctionAngleName");
            IsPolyLine = false;
			
            RotaryAxis = null;
        }

        public bool IsPolyLine {
            get {
                return isPolyLine;
            }
            set {
                isPolyLine = value;
            }
        }


        public Axis RotaryAxis {
            get {
                return rotaryAxis;
            }
            set {
                rotaryAxis = value;
            }
        }

        /// <summary>
        /// Marked optional with angle units, so a block may leave the angle out.
        /// </summary>
        [FunctionParameter (IsOptional = true, UnitType = EnumUnitType.Angle, Name = "ISOAnalyzerLinearMoveFunctionAngleName")]
        public FunctionParameter<double> Angle {
            get {
                return angleParameter;
            }
            set {
                angleParameter = value;
            }
        }


        public abstract void ProcessAuxiliaryParameters (InterpretationDataGeneral _InterpretationData, InterpreterResult _Result,
            double _DefaultChamferFeed);

        public abstract bool IsChamferExist ();

        public abstract void InitializeFeed (Movement _Movement, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result);

        public override bool ResumeInterpretation (InterpretationDataChannel _InterpretationData)
        {
            // With no pending chamfer segment, the base rule applies. With one pending, the result
            // depends only on the polyline flag.
            if (_InterpretationData.DataInternal.CurrentChamferSegment == null)
                return base.ResumeInterpretation (_InterpretationData);

            return isPolyLine == true;
        }
    }
}
