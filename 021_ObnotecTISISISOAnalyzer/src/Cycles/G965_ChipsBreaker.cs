/*
 * Interprets a G965 chip-breaking cycle whose X, Y, Z, F, I, J and K words are declared by the
 * attributes on the class. InterpreteFunction runs InterpreteParameters, then InterpreteBehavior,
 * between InitDataForInterpretation and ResetAfterFunctionFinished. InterpreteParameters reads the
 * words into the private fields. For each end axis that is present, it also stores a start value
 * from the axis register and a computed end value. InterpreteBehavior reads only those fields: it
 * uses which computed end values are non-zero to choose one single-axis or two-axis chip-break
 * routine, or it reports an error.
 */
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  /// <summary>
  /// Definition of ISO function G965 Chips breaker cycle
  /// </summary>
  [Function(Name = "ISOAnalyzerChipsBreakerFunctionName", HelpIdent = "G965")]
  [MacroParameters(
    KeyName = "X",
    ParameterName = "NewPositionX",
    Name = "ISOAnalyzerChipsBreakerFunctionEndPositionXName",
    LineOrder = 1,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_X_ALL.png",
    Description = "ISOAnalyzerChipsBreakerNewPositionXDescription",
    UnitType = EnumUnitType.Length,
    IsOptional = true,
    ParameterType = typeof(double))]
  [MacroParameters(
    KeyName = "Y",
    ParameterName = "NewPositionY",
    Name = "ISOAnalyzerChipsBreakerFunctionEndPositionYName",
    LineOrder = 2,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_Y_ALL.png",
    Description = "ISOAnalyzerChipsBreakerNewPositionYDescription",
    UnitType = EnumUnitType.Length,
    IsOptional = true,
    ParameterType = typeof(double))]
  [MacroParameters(
    KeyName = "Z",
    ParameterName = "NewPositionZ",
    Name = "ISOAnalyzerChipsBreakerFunctionEndPositionZName",
    LineOrder = 3,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_Z_ALL.png",
    Description = "ISOAnalyzerChipsBreakerNewPositionZDescription",
    UnitType = EnumUnitType.Length,
    IsOptional = true,
    ParameterType = typeof(double))]
  [MacroParameters(
    KeyName = "F",
    ParameterName = "TurningFeed",
    Name = "ISOAnalyzerMoveFunctionFeedName",
    LineOrder = 4,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_F_ALL.png",
    Description = "ISOAnalyzerChipsBreakerFeedDescription",
    UnitType = EnumUnitType.Feed,
    IsOptional = true,
    ParameterType = typeof(double))]
  [MacroParameters(
    KeyName = "I",
    ParameterName = "Increment",
    Name = "ISOAnalyzerChipsBreakerFunctionIncrementName",
    LineOrder = 5,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_I_ALL.png",
    Description = "ISOAnalyzerChipsBreakerIncrementDescription",
    UnitType = EnumUnitType.Length,
    IsOptional = false,
    ParameterType = typeof(double))]
  [MacroParameters(
    KeyName = "J",
    ParameterName = "BreackingDwell",
    Name = "ISOAnalyzerChipsBreakerFunctionTimeOutName",
    LineOrder = 6,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_J_ALL.png",
    Description = "ISOAnalyzerChipsBreackerBreakingDwellDescription",
    DefaultText = "0.01",  // Default breacking dwell is 0.01 second
    UnitType = EnumUnitType.Time,
    IsOptional = true,
    ParameterType = typeof(double))]
  [MacroParameters(
    KeyName = "K",
    ParameterName = "RetractDistance",
    Name = "ISOAnalyzerChipsBreakerFunctionWithdrawalName",
    LineOrder = 7,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G965_K_ALL.png",
    Description = "ISOAnalyzerChipsBreakerRetractDistanceDescription",
    DefaultText = "0",  // Default retract distance is 0 mm
    UnitType = EnumUnitType.Length,
    IsOptional = true,
    ParameterType = typeof(double))]
  public partial class G965_ChipsBreaker : MacroFunctionBase
  {
    #region Private fields

    // Raw X value as read from the block; the break routines receive this, not _PositionXMaxAxis,
    // as their target.
    double _PositionX; // parameter: A new position for the X axis
    double _PositionZ; // parameter: A new position for the Z axis

    // Current value of the X axis register, taken as the start point of the X movement; it is only
    // set when X is present.
    double _PositionXMinAxis; // DE POSITION X EN ABS
    double _PositionZMinAxis; // DE POSITION Z EN ABS

    // End value computed from the start point and X. InterpreteBehavior uses it only as a zero or
    // non-zero test. When X is absent it keeps its initial 0, which counts as "X not moved".
    double _PositionXMaxAxis; // A POSITION X EN ABS
    double _PositionZMaxAxis; // A POSITION Z EN ABS

    double _TurningFeed; // parameter : F
    double _RetractDistance; // parameter : K Retract distance
    // Starts at 0.01, the same value as the J DefaultText and the value passed to GetTrueMoveValue
    // for J below.
    double _BreackingDwell = 0.01; // parameter : J Breaking Dwell

    double _PositionY; // parametre : Y Nouvelle position Y
    double _PositionYMinAxis; // DE POSITION Y EN ABS
    double _PositionYMaxAxis; // A POSITION Y EN ABS
    double _Increment;  // parametre : I increment
    #endregion

    #region Public methods

    /// <summary>
    /// Creation of an instance
    /// </summary>
    /// <param name="_FunctionCodeElement">instance of code element</param>
    /// <returns>Instance of code element</returns>
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      // A new instance is made per code element, so the fields start at 0 and no axis state
      // carries over from an earlier block.
      G965_ChipsBreaker _NewInstance = new G965_ChipsBreaker();
      _NewInstance.FunctionCodeElement = _FunctionCodeElement;
      return _NewInstance;
    }

    /// <summary>
    /// Fonction interpretation
    /// </summary>
    protected override void InterpreteFunction()
    {
      // Appel de la methode parent
      InitDataForInterpretation();

      // Must run before InterpreteBehavior, which only reads the fields set here; in the other
      // order every end value would still be 0 and the else error branch would be taken.
      InterpreteParameters();
      InterpreteBehavior();

      ResetAfterFunctionFinished();
    }
    #endregion

    #region Private methods
    // Reads each word into its field, warns about incompatible combinations, and fills the start
    // and end fields of each axis present. The tool compensation read first (G40/G41/G42 state of
    // the current turning channel) feeds the X and Z reads and the register lookups.
    private void InterpreteParameters()
    {
      // Vérification des paramètres
      ISIS.ISOAnalyzer.Data.Movements.EnumToolCompensation _ToolCompensation = AxisMovement.GetToolCompensationCorrection(AxisMovement.GetCurrentTurningDataChannel(this));

      // Vérifier la valeur de G40/G41/G42
      GetTrueMoveValue(this, ref _PositionX, XIdentifierFunctions.EndPositionXKeyName, true, true,
        true, true, AxisMovement.GetCurrentBetweenCenteredYAxisPositiveValue(this, (int)_ToolCompensation));

      // Z mirrors X and uses the centered Z value for the same compensation, while Y below passes
      // null in that position.
      GetTrueMoveValue(this, ref _PositionZ, XIdentifierFunctions.EndPositionZKeyName, true, true,
        true, true, AxisMovement.GetCurrentBetweenCenteredZAxisPositiveValue(this, (int)_ToolCompensation));

      GetTrueMoveValue(this, ref _PositionY, XIdentifierFunctions.EndPositionYKeyName, true, true,
        true, true, null);

      GetTrueMoveValue(this, ref _TurningFeed, XIdentifierFunctions.FeedKeyName, true, true,
        true, true, null, null, G0_G1_Not_Allowed);

      // The trailing 0 here and the 0.01 for J match the DefaultText values of K and J in the
      // attributes.
      GetTrueMoveValue(this, ref _RetractDistance, XIdentifierFunctions.PullingOutDistanceKeyName, true, true,
        true, true, 0);

      GetTrueMoveValue(this, ref _BreackingDwell, XIdentifierFunctions.DwellKeyName, true, true,
        true, true, 0.01);

      GetTrueMoveValue(this, ref _Increment, XIdentifierFunctions.IncrementKeyName);

      // Warn when a retract distance is given with an active tool compensation
      if (_ToolCompensation != default(ISIS.ISOAnalyzer.Data.Movements.EnumToolCompensation))
      {
        // The warning needs both a compensation other than the enum default and a non-zero K. With
        // the default K of 0 it is never sent.
        if (_RetractDistance != 0)
        {
          SendErrorMessage(this, RetractWithToolCompensationMessage, null);
        }
      }

      if (AxisMovement.CheckParameter(this, XIdentifierFunctions.EndPositionXKeyName))
      {
        // Register index for the X position, chosen for the current channel, the compensation, and
        // the turret and bar-end offset flags. It is appended to the end-position key name to
        // build the register identifier.
        int _XAxis = (int)AxisMovement.GetRegisterValueFromArguments(AxisMovement.GetCurrentTurningDataChannel(this), XIdentifierFunctions.PositionXKeyName, (int)_ToolCompensation, IncludeTurretOffset, IncludeBarExtremityOffset);
        string _XAxisIdentifier = StringTools.Concat(XIdentifierFunctions.EndPositionXKeyName, _XAxis);

        Interpreter.Data.AxisRegister _XaxisPosition = AxisMovement.GetXAxisRegister(this, _XAxisIdentifier);
        // Start point is the register's current target value. The end value is then derived from
        // it and the raw X word.
        _PositionXMinAxis = AxisMovement.GetTargetAxisValue(this, _XaxisPosition);
        _PositionXMaxAxis = AxisMovement.GetCalculatedTrueValue(this, _PositionXMinAxis, _PositionX);
      }

      // Same steps as for X, using the Y key names and the Y register.
      if (AxisMovement.CheckParameter(this, XIdentifierFunctions.EndPositionYKeyName))
      {
        int _YAxis = (int)AxisMovement.GetRegisterValueFromArguments(AxisMovement.GetCurrentTurningDataChannel(this), XIdentifierFunctions.PositionYKeyName, (int)_ToolCompensation, IncludeTurretOffset, IncludeBarExtremityOffset);
        string _YAxisIdentifier = StringTools.Concat(XIdentifierFunctions.EndPositionYKeyName, _YAxis);

        Interpreter.Data.AxisRegister _YAxisPosition = AxisMovement.GetYAxisRegister(this, _YAxisIdentifier);
        _PositionYMinAxis = AxisMovement.GetTargetAxisValue(this, _YAxisPosition);
        _PositionYMaxAxis = AxisMovement.GetCalculatedTrueValue(this, _PositionYMinAxis, _PositionY);
      }

      // Same steps as for X, using the Z key names and the Z register.
      if (AxisMovement.CheckParameter(this, XIdentifierFunctions.EndPositionZKeyName))
      {
        int _ZAxis = (int)AxisMovement.GetRegisterValueFromArguments(AxisMovement.GetCurrentTurningDataChannel(this), XIdentifierFunctions.PositionZKeyName, (int)_ToolCompensation, IncludeTurretOffset, IncludeBarExtremityOffset);
        string _ZAxisIdentifier = StringTools.Concat(XIdentifierFunctions.EndPositionZKeyName, _ZAxis);

        Interpreter.Data.AxisRegister _ZaxisPosition = AxisMovement.GetZAxisRegister(this, _ZAxisIdentifier);
        _PositionZMinAxis = AxisMovement.GetTargetAxisValue(this, _ZaxisPosition);
        _PositionZMaxAxis = AxisMovement.GetCalculatedTrueValue(this, _PositionZMinAxis, _PositionZ);
      }

      // Warn when the three axes are given at once
      if (AxisMovement.CheckParameter(this, XIdentifierFunctions.EndPositionXKeyName))
      {
        // The warning needs all three end axes present. Such a block then has three non-zero end
        // values, matches none of the branches in InterpreteBehavior, and also ends in its error.
        if (AxisMovement.CheckParameter(this, XIdentifierFunctions.EndPositionYKeyName))
        {
          if (AxisMovement.CheckParameter(this, XIdentifierFunctions.EndPositionZKeyName))
          {
            SendErrorMessage(this, AllAxesDefinedMessage, null);
          }
        }
      }
    }

    // Selects a routine from the zero or non-zero pattern of the three computed end values.
    // Example: X and Z given, Y absent gives X≠0, Y=0, Z≠0, so only the X and Z branch matches. No
    // axis given leaves all three at 0, which falls to the final error.
    private void InterpreteBehavior()
    {
      // Only the X axis is moved
      if (_PositionXMaxAxis != 0 && _PositionYMaxAxis == 0 && _PositionZMaxAxis == 0)
      {
        // Each routine receives feed, increment, dwell, retract distance, then the start value and
        // the raw word for each moved axis, and a final 0.
        SinglePlaneChipsBreakX(_TurningFeed, _Increment, _BreackingDwell, _RetractDistance,
          _PositionXMinAxis, _PositionX, 0);
      }
      // Only the Y axis is moved
      else if (_PositionXMaxAxis == 0 && _PositionYMaxAxis != 0 && _PositionZMaxAxis == 0)
      {
        SinglePlaneChipsBreakY(_TurningFeed, _Increment, _BreackingDwell, _RetractDistance,
          _PositionYMinAxis, _PositionY, 0);
      }
      // Only the Z axis is moved
      else if (_PositionXMaxAxis == 0 && _PositionYMaxAxis == 0 && _PositionZMaxAxis != 0)
      {
        SinglePlaneChipsBreakZ(_TurningFeed, _Increment, _BreackingDwell, _RetractDistance,
          _PositionZMinAxis, _PositionZ, 0);
      }
      // X and Y axes are moved
      else if (_PositionXMaxAxis != 0 && _PositionYMaxAxis != 0 && _PositionZMaxAxis == 0)
      {
        // The two-axis routines take their axes in the fixed order X, Y, Z: start value then raw
        // word for the first axis, then the same for the second.
        MultipleGroupChipsBreakXY(_TurningFeed, _Increment, _BreackingDwell, _RetractDistance,
          _PositionXMinAxis, _PositionX, _PositionYMinAxis, _PositionY, 0);
      }
      // X and Z axes are moved
      else if (_PositionXMaxAxis != 0 && _PositionYMaxAxis == 0 && _PositionZMaxAxis != 0)
      {
        MultipleGroupChipsBreakXZ(_TurningFeed, _Increment, _BreackingDwell, _RetractDistance,
          _PositionXMinAxis, _PositionX, _PositionZMinAxis, _PositionZ, 0);
      }
      // Y and Z axes are moved
      else if (_PositionXMaxAxis == 0 && _PositionYMaxAxis != 0 && _PositionZMaxAxis != 0)
      {
        MultipleGroupChipsBreakYZ(_TurningFeed, _Increment, _BreackingDwell, _RetractDistance,
          _PositionYMinAxis, _PositionY, _PositionZMinAxis, _PositionZ, 0);
      }
      else
      {
        // no valid combination of axes
        List<object> _ParameterList = new List<object>();
        // The error's parameter list always holds the Y end-position key name, whichever axes were
        // given.
        _ParameterList.Add(XIdentifierFunctions.EndPositionYKeyName);

        SendErrorMessage(this, T7_Error_Message_10_6, _ParameterList);
      }
    }
    #endregion
  }
}
