using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  // Macro function for the G961 code, whose parameters A, B, D, E, F, H, X, Y and Z are declared
  // by these attributes. Interpreting it emits a sequence of linear moves around an ellipse whose
  // radii come from X and Y, adjusted by H and by a factor derived from the angle B.
  [Function(Name = "ISOAnalyzerG961_InclinedPinsMilling", HelpIdent = "G961")]
  [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "WorkPlane", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_A_PTO.png", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Description = "ISOAnalyzerInclinedPinsMillingWorkPlaneDescription", Name = "ISOAnalyzerInclinedPinsMillingWorkPlaneName")]
  [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "MachiningAngle", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_B_PTO.png", UnitType = EnumUnitType.Angle, IsOptional = false, ParameterType = typeof(double), Description = "ISOAnalyzerInclinedPinsMillingMachiningAngleDescription", Name = "ISOAnalyzerInclinedPinsMillingMachiningAngleName")]
  [MacroParameters(LineOrder = 3, KeyName = "D", ParameterName = "MachiningDirection", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_D_PTO.png", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Description = "ISOAnalyzerInclinedPinsMillingMachiningDirectionDescription", Name = "ISOAnalyzerInclinedPinsMillingMachiningDirectionName")]
  [MacroParameters(LineOrder = 4, KeyName = "E", ParameterName = "NPointsDescribedCircle", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_E_PTO.png", DefaultText = "120", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Description = "ISOAnalyzerInclinedPinsMillingNPointsDescribedCircleDescription", Name = "ISOAnalyzerInclinedPinsMillingNPointsDescribedCircleName")]
  [MacroParameters(LineOrder = 5, KeyName = "F", ParameterName = "FeedSpeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_F_PTO.png", UnitType = EnumUnitType.Feed, IsOptional = false, ParameterType = typeof(double), Description = "ISOAnalyzerInclinedPinsMillingFeedSpeedDescription", Name = "ISOAnalyzerInclinedPinsMillingFeedSpeedName")]
  [MacroParameters(LineOrder = 6, KeyName = "H", ParameterName = "PoorRoundingDirection", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_H_PTO.png", DefaultText = "0", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(double), Description = "ISOAnalyzerInclinedPinsMillingPoorRoundingDirectionDescription", Name = "ISOAnalyzerInclinedPinsMillingPoorRoundingDirectionName")]
  [MacroParameters(LineOrder = 7, KeyName = "X", ParameterName = "EllipseRadiusX", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_X_PTO.png", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Description = "ISOAnalyzerInclinedPinsMillingEllipseRadiusXDescription", Name = "ISOAnalyzerInclinedPinsMillingEllipseRadiusXName")]
  [MacroParameters(LineOrder = 8, KeyName = "Y", ParameterName = "EllipseRadiusY", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_Y_PTO.png", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Description = "ISOAnalyzerInclinedPinsMillingEllipseRadiusYDescription", Name = "ISOAnalyzerInclinedPinsMillingEllipseRadiusYName")]
  [MacroParameters(LineOrder = 9, KeyName = "Z", ParameterName = "StartingPositionZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_Z_PTO.png", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Description = "ISOAnalyzerInclinedPinsMillingStartingPositionZDescription", Name = "ISOAnalyzerInclinedPinsMillingStartingPositionZName")]
  public partial class G961_InclinedPinsMilling : MacroFunctionBase
  {
    #region ATTRIBUTES
    private int nWorkPlane;
    private double dMachiningAngle;
    private int nMachiningDirection;
    // Number of points on a full circle. It is read with 5, 720 and 120 passed to GetNumericValue,
    // and the last of these matches the E attribute's DefaultText of 120. It divides the angular
    // step, so more points give shorter moves.
    private int nPointsFullCircle;
    private double dFeedSpeed;
    private double dRoundness;
    private double dEllipseRadiusX;
    private double dEllipseRadiusY;
    private double dStartingPositionZ;
    // Both factors are derived once from dMachiningAngle after unit conversion: dZFactor scales
    // every emitted Z, and dProjectionFactor scales one of the two radii.
    private double dZFactor;
    private double dProjectionFactor;
    private double dAngularStep;
    // Loop state. nStep counts points, dAngleLimit bounds the angle that gets a plain move, and
    // nHalfTurn decides both the Z formula and when the loop ends. Each one is seeded from runtime
    // constants before the loop and rewritten inside it.
    private int nStep;
    private double dAngleLimit;
    private int nHalfTurn;
    // Per-point working values. They are overwritten on every pass and are fields only so that
    // they live on the instance.
    private double dAngle;
    private double dPosX;
    private double dPosY;
    private double dPosZ;
    #endregion ATTRIBUTES

    // Gives each parsed G961 occurrence its own object filled from its code element.
    // Interpretation mutates the fields above, so instances must not be shared.
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      var function = new G961_InclinedPinsMilling();
      FunctionAnalyzer.AssembleFunction(function, _FunctionCodeElement);
      return function;
    }

    #region METHODS

    // Writes the block, reads and validates the parameters, derives the radii and step, then loops
    // emitting MoveLinear calls until nHalfTurn reaches its end value, and finally writes the
    // block again with true.
    protected override void InterpreteFunction()
    {
      CodeWriter.Write(this);

      #region PARAMETERS ASSIGNMENT

      this.nWorkPlane = (int)this.GetNumericValue(AnalyzerResourcesTranslator.Message(4852), false, Machine.HasTiltingTable, Machine.HasTiltingTable, 0, 1, -1);
      this.dMachiningAngle = this.GetNumericValue(AnalyzerResourcesTranslator.Message(4855), false, Machine.HasTiltingTable, Machine.HasTiltingTable, null, null, null);
      this.nMachiningDirection = (int)this.GetNumericValue(AnalyzerResourcesTranslator.Message(9000), false, Machine.HasRotYAxis, Machine.HasRotYAxis, -1, 1, -1);
      // A D value of 0 is mapped to -1, so the direction is always nonzero. It multiplies the
      // angular step, and a zero would make every dAngle zero.
      if (this.nMachiningDirection == 0)
      {
        this.nMachiningDirection = -1;
      }
      this.nPointsFullCircle = (int)this.GetNumericValue(AnalyzerResourcesTranslator.Message(9089), false, true, true, 5, 720, 120);
      this.dFeedSpeed = this.GetNumericValue(AnalyzerResourcesTranslator.Message(8338), false, true, true, 0.0, null, null);
      this.dRoundness = this.GetNumericValue(AnalyzerResourcesTranslator.Message(9074), false, true, true, 0.0, null, null);
      this.dEllipseRadiusX = this.GetNumericValue(AnalyzerResourcesTranslator.Message(2879), false, true, true, null, null, null);
      this.dEllipseRadiusY = this.GetNumericValue(AnalyzerResourcesTranslator.Message(2873), false, true, true, null, null, null);
      // The default for Z is computed here. A T-suffixed value selects an axis number, which
      // Machine.GetNameNumber turns into an axis name, and the negated UserOrigin of that axis
      // becomes the default passed for dStartingPositionZ.
      var b = this.GetNumericValue(AnalyzerResourcesTranslator.Message(3165) + "T", true, Machine.IsLatheMachine, Machine.IsLatheMachine);
      var strName = AnalyzerResourcesTranslator.Message(3165) + Machine.GetNameNumber((int) b);
      var axisRegister = this.FindAxis(strName);
      this.dStartingPositionZ = this.GetNumericValue(AnalyzerResourcesTranslator.Message(3165), true, false, false, 0.0, null, -axisRegister.UserOrigin);

      #endregion PARAMETERS ASSIGNMENT

      #region PRELIMINAR CALCULATION
      this.dZFactor = ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.dMachiningAngle));
      this.dProjectionFactor = ServiceLocator.SingletonHolder23.Calculate(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, this.dMachiningAngle));
      // H moves the two radii toward each other by the same amount. For example, X=10, Y=8 and H=1
      // give X=9 and Y=9.
      this.dEllipseRadiusY += this.dRoundness;
      this.dEllipseRadiusX -= this.dRoundness;

      // The projection factor is applied to exactly one radius, and the work plane decides which
      // one. Any value other than the compared constant scales X.
      if (nWorkPlane != InterpreterRuntime.NumericConstants.GetInt(258948))
      {
        this.dEllipseRadiusX *= this.dProjectionFactor;
      }
      else
      {
        this.dEllipseRadiusY *= this.dProjectionFactor;
      }

      // The step equals a runtime constant divided by the point count, with its sign set by
      // direction. With E=120 and D=-1 it is that constant over 120, negated.
      this.dAngularStep = InterpreterRuntime.NumericConstants.GetDouble(258952) / this.nPointsFullCircle * this.nMachiningDirection;
      this.nStep = InterpreterRuntime.NumericConstants.GetInt(258960);
      this.dAngleLimit = InterpreterRuntime.NumericConstants.GetDouble(258964);
      this.nHalfTurn = InterpreterRuntime.NumericConstants.GetInt(258972);
      #endregion PRELIMINAR CALCULATION

      // These preparation calls run before the first move is emitted, in this order.
      InterpreterRuntime.PostStepHandler.Prepare(this);
      ServiceLocator.InstanceHolder575.Execute(this);
      ServiceLocator.InstanceHolder1039.Reset(this);

      do
      {
        // The angle is recomputed from the step count rather than accumulated. This keeps the
        // rounding error from growing over many points.
        dAngle = dAngularStep*nStep;

        // While nHalfTurn is at or below the compared constant, the Z term uses a fixed angle
        // instead of dAngle.
        if (nHalfTurn <= InterpreterRuntime.NumericConstants.GetInt(258976))
        {
          dPosZ = ServiceLocator.SingletonHolder23.Calculate(InterpreterRuntime.NumericConstants.GetDouble(258980)) * dEllipseRadiusX;
        }
        else
        {
          dPosZ = ServiceLocator.SingletonHolder23.Calculate(dAngle) * dEllipseRadiusX;
        }

        // X is taken from the raw Z term before the next lines may replace dPosZ with Y and then
        // scale and offset it. Moving this line later would change X.
        dPosX = dPosZ * InterpreterRuntime.NumericConstants.GetDouble(258988);
        dPosY = Math.Cos(dAngle) * dEllipseRadiusY;

        // On the matching work plane the Y coordinate is reused as the Z term.
        if (nWorkPlane == InterpreterRuntime.NumericConstants.GetInt(258996))
        {
          dPosZ = dPosY;
        }

        // Every point's Z is scaled by dZFactor and shifted by the starting Z, so a Z term of 0
        // lands exactly at dStartingPositionZ.
        dPosZ = dPosZ * dZFactor + dStartingPositionZ;

        // Points whose angle magnitude is inside the current limit get a plain linear move at feed
        // F.
        if (Math.Abs(dAngle) < dAngleLimit)
        {
          this.MoveLinear(
            this.dPosX,
            this.dPosY,
            this.dPosZ,
            null, null, null, null, null, null, null, null,
            this.dFeedSpeed,
            null,
            null,
            null);
        }

        else if (nHalfTurn == InterpreterRuntime.NumericConstants.GetInt(259000))
        {
          // On this transition the step, limit and half-turn state are reset and no move is
          // emitted for this point. The increment below still runs before the next angle is
          // computed.
          nStep = InterpreterRuntime.NumericConstants.GetInt(259004);
          dAngleLimit = InterpreterRuntime.NumericConstants.GetDouble(259008);
          nHalfTurn = InterpreterRuntime.NumericConstants.GetInt(259016);
        }
          
        else
        {
          // Below the compared value, nHalfTurn is advanced by a rounded increment. Otherwise it
          // may first be reassigned, then advanced, and the angle limit is widened so later points
          // fall inside it.
          if (nHalfTurn < InterpreterRuntime.NumericConstants.GetInt(259020))
          {
            nHalfTurn = (int)InterpreterRuntime.MathRounder.Round(nHalfTurn + InterpreterRuntime.NumericConstants.GetDouble(259024));
          }
          else
          {
            if (nHalfTurn == InterpreterRuntime.NumericConstants.GetInt(259032))
            {
              nHalfTurn = InterpreterRuntime.NumericConstants.GetInt(259036);
            }

            nHalfTurn = (int)InterpreterRuntime.MathRounder.Round(nHalfTurn + InterpreterRuntime.NumericConstants.GetDouble(259040));
            dAngleLimit = InterpreterRuntime.NumericConstants.GetDouble(259048) + dAngleLimit;
          }

          // In this branch the point that crossed the limit is still emitted, after the state
          // change.
          this.MoveLinear(
            this.dPosX,
            this.dPosY,
            this.dPosZ,
            null, null, null, null, null, null, null, null,
            this.dFeedSpeed,
            null,
            null,
            null);
        }

        // The increment runs on every pass, including the one that reset nStep. The reset value is
        // therefore never used directly as an angle multiplier.
        nStep += InterpreterRuntime.NumericConstants.GetInt(259056);

      } while (nHalfTurn != InterpreterRuntime.NumericConstants.GetInt(259060));

      // Second write with true, made once after the loop has emitted its last move.
      CodeWriter.Write(this, true);

    }
    #endregion METHODS

  }
}
