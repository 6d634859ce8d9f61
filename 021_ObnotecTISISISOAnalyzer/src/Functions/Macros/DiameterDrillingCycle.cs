/*
 * Builds the motion steps of a diameter (X-axis) drilling cycle that derived classes put together.
 * InitializeData copies the interpreted parameters into the channel's DrillingParameter. The other
 * helpers each create a temporary move or pause function, point it at this function's Reference,
 * interpret it, and append its action blocks to the shared InterpreterResult. Because every helper
 * appends to the same result list, the order in which a derived class calls them is the order of
 * the generated machine actions. HolePosition and InitializeData read the parameters directly. The
 * other movement helpers take the values they need as arguments.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    using System;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Data;
    using Interpreter.Data;
    using Interpreter.Data.Results;
    using Moves;
    using Pause;

    [Function(Name = "ISOAnalyzerDiameterDrillingCycleFunctionName",
        ShortName = "ISOAnalyzerDiameterDrillingCycleFunctionShortName",
        Description = "ISOAnalyzerDiameterDrillingCycleFunctionDescription")
    ]
    public abstract partial class DiameterDrillingCycle : SimpleFunction
    {
        /// <summary>
        /// Every parameter object is created here with its axis name or resource key, so each
        /// property is non-null and HasReference can be asked on it without a null check. Whether a
        /// value was actually supplied is only known later, through HasReference.
        /// </summary>
        protected DiameterDrillingCycle()
        {
            StartedZPosition = new FunctionParameter<double>(AxisNames.Z);
            StartedWPosition = new FunctionParameter<double>(AxisNames.W);
            StartedCPosition = new FunctionParameter<double>(AxisNames.C);
            StartedHPosition = new FunctionParameter<double>(AxisNames.H);
            
            // X and U both give the hole position. InitializeData takes X when both are referenced
            // and puts either one into the same HolePositionX field.
            HolePositionX = new FunctionParameter<double>(AxisNames.X);
            HolePositionU = new FunctionParameter<double>(AxisNames.U);

            // Feed is the only one of these five that is not marked optional in its attribute.
            // ValueOneStroke is also required, while the remaining three may be left out.
            Feed = new FunctionParameter<double>("ISOAnalyzerMoveFunctionFeedName");
            MoveFromInitialPosition = new FunctionParameter<double>("ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionName");
            BottomHoleDwell = new FunctionParameter<int>("ISOAnalyzerFrontDrillingCycleBottomHoleDwellName");
            ValueOneStroke = new FunctionParameter<int>("ISOAnalyzerFrontDrillingCycleValueOnePassName");
            RepetitionNumber = new FunctionParameter<int>("ISOAnalyzerFrontDrillingCycleRepetitionNumberName");
        }

        /// <summary>
        /// Gets or sets the started Z position.
        /// </summary>
        /// <value>
        /// The started Z position.
        /// </value>
        [FunctionParameter(Name = AxisNames.Z, UnitType = EnumUnitType.Feed, IsOptional = true, Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription")]
        public FunctionParameter<double> StartedZPosition
        {
            // In HolePosition, Z takes priority over W when both are referenced. The value is
            // converted together with XPosition, unlike the angular axes.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the started axis W position.
        /// </summary>
        /// <value>
        /// The started W position.
        /// </value>
        [FunctionParameter(Name = AxisNames.W, UnitType = EnumUnitType.Feed, IsOptional = true, Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription")]
        public FunctionParameter<double> StartedWPosition
        {
            // Used by HolePosition only when StartedZPosition has no reference.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the started CPosition.
        /// </summary>
        /// <value>
        /// The started CPosition.
        /// </value>
        [FunctionParameter(Name = AxisNames.C, UnitType = EnumUnitType.Angle, IsOptional = true, Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription")]
        public FunctionParameter<double> StartedCPosition
        {
            // In HolePosition, C takes priority over H. Both angles are converted with a null
            // second argument.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the started HPosition.
        /// </summary>
        /// <value>
        /// The startedHPosition.
        /// </value>
        [FunctionParameter(Name = AxisNames.H, UnitType = EnumUnitType.Angle, IsOptional = true, Description = "ISOAnalyzerFrontDrillingCycleStartedPositionDescription")]
        public FunctionParameter<double> StartedHPosition
        {
            // Used by HolePosition only when StartedCPosition has no reference.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hole position X.
        /// </summary>
        /// <value>
        /// The hole position X.
        /// </value>
        [FunctionParameter(Name = "X", UnitType = EnumUnitType.Feed, Description = "ISOAnalyzerFrontDrillingCycleHolePositionZDescription")]
        public FunctionParameter<double> HolePositionX
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hole position U.
        /// </summary>
        /// <value>
        /// The hole position U.
        /// </value>
        [FunctionParameter(Name = "U", UnitType = EnumUnitType.Feed, Description = "ISOAnalyzerFrontDrillingCycleHolePositionZDescription")]
        public FunctionParameter<double> HolePositionU
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the drilling feed.
        /// </summary>
        /// <value>
        ///   The drilling feed.
        /// </value>
        [FunctionParameter(Name = "ISOAnalyzerMoveFunctionFeedName", UnitType = EnumUnitType.FeedG95)]
        public FunctionParameter<double> Feed
        {
            // Copied into DrillingParameter.Feed, which DrillingMovement then sets as the feed of
            // its linear move.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the move from the initial position.
        /// </summary>
        /// <value>
        /// The move from the initial position.
        /// </value>
        [FunctionParameter(Name = "ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionName", UnitType = EnumUnitType.Feed, IsOptional = true,
            Description = "ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionDescription")]
        public FunctionParameter<double> MoveFromInitialPosition
        {
            // MovementFromInitialPosition moves only when the absolute value of this offset
            // exceeds TisisNumbers.ZeroPosition, so negative offsets also move.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bottom hole dwell.
        /// </summary>
        /// <value>
        /// The bottom hole dwell.
        /// </value>
        [FunctionParameter(Name = "ISOAnalyzerFrontDrillingCycleBottomHoleDwellName", UnitType = EnumUnitType.Time, IsOptional = true, 
            Description = "ISOAnalyzerFrontDrillingCycleBottomHoleDwellDescription")]
        public FunctionParameter<int> BottomHoleDwell
        {
            // EndingDrillingFunction emits a pause only when this value is above
            // TisisNumbers.ZeroPosition.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the spindle value for 1 pass
        /// </summary>
        /// <value>
        /// The value one stroke.
        /// </value>
        [FunctionParameter(Name = "ISOAnalyzerFrontDrillingCycleValueOnePassName", UnitType = EnumUnitType.Feed, Description = 
            "ISOAnalyzerFrontDrillingCycleValueOnePassDescription")]
        public FunctionParameter<int> ValueOneStroke
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the repetition number.
        /// </summary>
        /// <value>
        /// The repetition number.
        /// </value>
        [FunctionParameter(Name = "ISOAnalyzerFrontDrillingCycleRepetitionNumberName", IsOptional = true, 
            Description = "ISOAnalyzerFrontDrillingCycleRepetitionNumberDescription")]
        public FunctionParameter<int> RepetitionNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes the data.
        /// </summary>
        protected void InitializeData(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // Picks the entry of the currently active channel. The code assumes such an entry
            // exists, because the next line reads its Value directly.
            var vChannel = _InterpretationData.FirstOrDefault(_Channel => _Channel.Key == _InterpretationData.Channel);

            DrillingParameter vDrillingData = vChannel.Value.GetFunctionData<DrillingParameter>();
            // Each optional field is written only when its parameter is referenced, so an
            // unreferenced parameter leaves the field as GetFunctionData returned it.
            if (MoveFromInitialPosition.HasReference())
            {
                vDrillingData.MoveFromInitialPosition = GetFunctionParameterValue(MoveFromInitialPosition, _InterpretationData, _Result);
            }
            if (BottomHoleDwell.HasReference())
            {
                vDrillingData.BottomHoleDwell = GetFunctionParameterValue(BottomHoleDwell, _InterpretationData, _Result);
            }
            if (ValueOneStroke.HasReference())
            {
                vDrillingData.ValueOneStroke = GetFunctionParameterValue(ValueOneStroke, _InterpretationData, _Result);
            }
            if (RepetitionNumber.HasReference())
            {
                vDrillingData.RepetitionNumber = GetFunctionParameterValue(RepetitionNumber, _InterpretationData, _Result);
            }
            
            // X wins over U. If neither is referenced, both HolePositionX and BothAxes stay
            // untouched.
            if (HolePositionX.HasReference())
            {
                vDrillingData.HolePositionX = GetFunctionParameterValue(HolePositionX, _InterpretationData, _Result);
                // BothAxes is set from comparing the two TrueExpression constants, not from the
                // interpreted hole position. It gets the same result in both branches.
                vDrillingData.BothAxes = LanguageStrings.TrueExpression == TisisStrings.TrueExpression;
            }
            else if (HolePositionU.HasReference())
            {
                vDrillingData.HolePositionX = GetFunctionParameterValue(HolePositionU, _InterpretationData, _Result);
                vDrillingData.BothAxes = LanguageStrings.TrueExpression == TisisStrings.TrueExpression;
            }
            if (Feed.HasReference())
            {
                vDrillingData.Feed = GetFunctionParameterValue(Feed, _InterpretationData, _Result);
            }
        }


        /// <summary>
        /// hole positionning cycle
        /// </summary>
        protected void HolePosition(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // If none of the four start axes is referenced, no positioning move is produced and
            // _Result is left unchanged.
            if ((StartedZPosition.HasReference()) || (StartedWPosition.HasReference()) || (StartedCPosition.HasReference()) || (StartedHPosition.HasReference()))
            {
                RapidMoveFunction vRapidFunction = new RapidMoveFunction();
                // As in every helper here, the temporary function gets this function's Reference
                // before it is interpreted.
                vRapidFunction.SetReference(Reference);

                if (StartedZPosition.HasReference())
                {
                    // Only one linear axis is set: Z when present, otherwise W. A program giving
                    // both moves only Z.
                    vRapidFunction.Address.SetNewParameterValue(AxisNames.Z, ConvertAxisPosition(AxisNames.Z, GetFunctionParameterValue(StartedZPosition, _InterpretationData, _Result), XPosition));
                }
                else if (StartedWPosition.HasReference())
                {
                    vRapidFunction.Address.SetNewParameterValue(AxisNames.W, ConvertAxisPosition(AxisNames.W, GetFunctionParameterValue(StartedWPosition, _InterpretationData, _Result), XPosition));
                }
                // The rotary axis is chosen separately from the linear one, so a single rapid move
                // can carry one linear and one rotary target.
                if (StartedCPosition.HasReference())
                {
                    vRapidFunction.Address.SetNewParameterValue(AxisNames.C, ConvertAxisPosition(AxisNames.C, GetFunctionParameterValue(StartedCPosition, _InterpretationData, _Result), null));
                }
                else if (StartedHPosition.HasReference())
                {
                    vRapidFunction.Address.SetNewParameterValue(AxisNames.H, ConvertAxisPosition(AxisNames.H, GetFunctionParameterValue(StartedHPosition, _InterpretationData, _Result), null));
                }

                // The helper's results are flattened into their action blocks and appended in
                // order to the caller's result, so the caller keeps a single action list.
                foreach (ActionBlock vActionBlock in vRapidFunction.GetInterpreterResults(_InterpretationData).SelectMany(_Result1 => _Result1.GetActions()))
                {
                    _Result.GetActions().Add(vActionBlock); 
                }
            }
        }

        /// <summary>
        /// Returns the current position of the axis in _Direction on the active channel. It prefers
        /// the channel's axis register and otherwise falls back to the axis's stored position
        /// scaled by a decimal divisor.
        /// </summary>
        protected double GetAxisPosition(InterpretationDataGeneral _InterpretationData, EnumAxisDirection _Direction)
        {
            double vValue, vNumberOfDecimals;
            Tuple<int, Axis> vAxis = null;
            AxisRegister vData = null;
            var vChannel = _InterpretationData.FirstOrDefault(_Channel => _Channel.Key == _InterpretationData.Channel);
            var vCurrentChannelData = vChannel.Value;
            // This default is always overwritten by one of the two branches below.
            vValue = TisisDecimals.DefaultValue;
            vNumberOfDecimals = DataConstants.MathAxisNumberofDecimals;
            // The divisor depends on the machine type. A lathe uses LatheAxisNumberofDecimals and
            // any other type uses MathAxisNumberofDecimals.
            if (_InterpretationData.Machine.InterpretationType == EnumInterpretationType.Lathe)
            {
                vNumberOfDecimals = DataConstants.LatheAxisNumberofDecimals;
            }
            vData = _InterpretationData.GetAxisRegister(_InterpretationData.Channel, _Direction);
            // The axis is looked up before the null check, so an axis missing from the channel
            // affects this call even when a register exists.
            vAxis = vCurrentChannelData[_Direction];
            if (vData == null)
            {
                // With no register, the stored integer-style position is divided down. For
                // example, a stored Position P on a lathe returns P / LatheAxisNumberofDecimals.
                vValue = vAxis.Item2.Position / vNumberOfDecimals;
            }
            else
            {
                // A register, when present, takes priority. Its Current value is converted to
                // double without applying the decimal divisor.
                vValue = Convert.ToDouble(vData.Current);
            }
            return vValue;
        }

        /// <summary>
        /// Movements the from initial position.
        /// </summary>
        protected void MovementFromInitialPosition(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result)
        {
            if (Math.Abs(_DrillingParameter.MoveFromInitialPosition) > TisisNumbers.ZeroPosition)
            {
                RapidMoveFunction vRapidFunction = new RapidMoveFunction();
                vRapidFunction.SetReference(Reference);
                // The offset is passed straight to ConvertAxisPosition as an X target, with no
                // sign change and no diameter factor.
                vRapidFunction.Address.SetNewParameterValue(AxisNames.X, ConvertAxisPosition(AxisNames.X, _DrillingParameter.MoveFromInitialPosition, null));

                foreach (ActionBlock vActionBlock in vRapidFunction.GetInterpreterResults(_InterpretationData).SelectMany(_Result1 => _Result1.GetActions()))
                {
                    _Result.GetActions().Add(vActionBlock);
                }
            }
        }

        /// <summary>
        /// Retract the drilling tool
        /// </summary>
        /// <param name="_RetractMovement">Retract movement value.</param>
        protected void RetractMovement(InterpretationDataGeneral _InterpretationData, double _RetractMovement, int _XDirection, InterpreterResult _Result)
        {
            // Unlike MovementFromInitialPosition, the retract uses the raw value and not its
            // absolute value. Zero and negative retract distances produce no move.
            if (_RetractMovement > TisisNumbers.ZeroPosition)
            {
                RapidMoveFunction vRapidFunction = new RapidMoveFunction();
                vRapidFunction.SetReference(Reference);
                // The target is the retract distance times _XDirection times
                // -TisisNumbers.NegativeValue. DrillingMovement scales its distance by _XDirection
                // alone, so this extra factor sets the retract's sign relative to the drilling
                // stroke.
                vRapidFunction.Address.SetNewParameterValue(AxisNames.X, ConvertAxisPosition(AxisNames.X, -TisisNumbers.NegativeValue * _XDirection * _RetractMovement, null));

                foreach (ActionBlock vActionBlock in vRapidFunction.GetInterpreterResults(_InterpretationData).SelectMany(_Result1 => _Result1.GetActions()))
                {
                    _Result.GetActions().Add(vActionBlock);
                }
            }
        }

        /// <summary>
        /// Drilling movement.
        /// </summary>
        protected void DrillingMovement(InterpretationDataGeneral _InterpretationData,  DrillingParameter _DrillingParameter, int _XDirection, double _DrillingValue, InterpreterResult _Result)
        {
            // No threshold check is made here, unlike the rapid helpers. A zero _DrillingValue
            // still builds and interprets a linear move.
            var vDrillingSLinearMove = new NormalLinearMove();
            vDrillingSLinearMove.SetReference(Reference);
            // The move uses the feed from _DrillingParameter, so InitializeData must have filled
            // it, or the caller must have set it, before this call.
            vDrillingSLinearMove.Feed.SetNewParameterValue(_DrillingParameter.Feed);
            vDrillingSLinearMove.Address.SetNewParameterValue(AxisNames.X,
                                                  ConvertAxisPosition(AxisNames.X, _XDirection * _DrillingValue, null));
            foreach (ActionBlock vActionBlock in vDrillingSLinearMove.GetInterpreterResults(_InterpretationData).SelectMany(_Result1 => _Result1.GetActions()))
            {
                _Result.GetActions().Add(vActionBlock);
            }

        }

        /// <summary >
        /// Retraction function in the end of drilling cycle
        /// </summary>
        protected void EndingDrillingFunction(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result, int _XDirection, 
            double _StartAxisXPosition, double _Diameter)
        {
            // The bottom dwell is optional. A value at or below ZeroPosition skips the pause but
            // still lets the retract below run.
            if (_DrillingParameter.BottomHoleDwell > TisisNumbers.ZeroPosition)
            {
                PauseFunctionIsoC vPauseFunction = new PauseFunctionIsoC();
                vPauseFunction.SetReference(Reference);
                // The dwell is divided by TisisNumbers.Thousand before being given to the pause
                // function's Pause parameter.
                vPauseFunction.Pause.SetNewParameterValue(_DrillingParameter.BottomHoleDwell/TisisNumbers.Thousand);

                foreach (ActionBlock vActionBlock in vPauseFunction.GetInterpreterResults(_InterpretationData).SelectMany(_Result1 => _Result1.GetActions()))
                {
                    _Result.GetActions().Add(vActionBlock);
                }
            }
            
            // The final retract always runs, on the U axis, with no threshold check.
            RapidMoveFunction vRetractRapidMove = new RapidMoveFunction();
            vRetractRapidMove.SetReference(Reference);
            // The U target is the sign factor times _XDirection times the start X position times
            // _Diameter. For example, _XDirection = 1, _StartAxisXPosition = 5 and _Diameter = 2
            // give 10 before the -TisisNumbers.NegativeValue factor is applied.
            vRetractRapidMove.Address.SetNewParameterValue(AxisNames.U, ConvertAxisPosition(AxisNames.U, -TisisNumbers.NegativeValue * _XDirection * _StartAxisXPosition * _Diameter, null));
            
            // Appended after any dwell actions, so the pause always comes before the retract in
            // _Result.
            foreach (ActionBlock vActionBlock in vRetractRapidMove.GetInterpreterResults(_InterpretationData).SelectMany(_Result1 => _Result1.GetActions()))
            {
                _Result.GetActions().Add(vActionBlock);
            }
        }
    }
}
