/*
 * Abstract base for a front drilling cycle that turns the cycle's parameters into machine action
 * blocks. InitializeData copies every supplied parameter into the DrillingParameter data of the
 * selected spindle's channel, and values that are not supplied keep what that data already holds.
 * The helpers then each build a rapid move, linear feed move or pause function on the same Block
 * and append its calculated action blocks to the shared InterpreterResult. Because every helper
 * appends to that one result, the order in which a caller invokes them is the order of the emitted
 * blocks.
 */
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using I101_Bundle = Obnotec.TISIS.ISOAnalyzer.Resources.I101;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>
    /// Base of the front drilling cycle functions: positioning, approach, drilling strokes, bottom hole dwell and return.
    /// </summary>
    [Function(
        Name = I101_Bundle.ISOAnalyzerFrontDrillingCycleFunctionName,
        ShortName = I101_Bundle.ISOAnalyzerFrontDrillingCycleFunctionShortName,
        Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleFunctionDescription,
        HelpIdent = "G083")]

    public abstract partial class FrontDrillingCycle : SimpleFunction
    {
        #region Fields
        /// <summary>
        /// DrillingMovement subtracts this clearance from each rapid re-approach, so the last 0.2
        /// of the way back is covered by the feed move instead of at rapid.
        /// </summary>
        public const double RetractValue = 0.2;
        #endregion

        #region Constructor

        /// <summary>
        /// Each wrapper is built with the same resource name that its property's attribute
        /// declares, so a parameter and its metadata carry matching names.
        /// </summary>
        protected FrontDrillingCycle()
        {
            StartedXPosition = new FunctionParameter<double>(I101_Bundle.X);
            StartedUPosition = new FunctionParameter<double>(I101_Bundle.U);
            StartedCPosition = new FunctionParameter<double>(I101_Bundle.C);
            StartedHPosition = new FunctionParameter<double>(I101_Bundle.H);
            HolePositionZ = new FunctionParameter<double>(I101_Bundle.Z);
            HolePositionW = new FunctionParameter<double>(I101_Bundle.W);
            Feed = new FunctionParameter<double>(I101_Bundle.ISOAnalyzerMoveFunctionFeedName);
            MoveFromInitialPosition = new FunctionParameter<double>(I101_Bundle.ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionName);
            BottomHoleDwell = new FunctionParameter<int>(I101_Bundle.ISOAnalyzerFrontDrillingCycleBottomHoleDwellName);
            ValueOneStroke = new FunctionParameter<int>(I101_Bundle.ISOAnalyzerFrontDrillingCycleValueOnePassName);
            RepetitionNumber = new FunctionParameter<int>(I101_Bundle.ISOAnalyzerFrontDrillingCycleRepetitionNumberName);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The X-coordinate from which the drilling cycle should start.
        /// </summary>
        [FunctionParameter(
          Name = I101_Bundle.X,
          UnitType = EnumUnitType.Length,
          IsOptional = true,
          Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleStartedPositionDescription)]
        public FunctionParameter<double> StartedXPosition { get; set; }

        /// <summary>
        /// The U-coordinate from which the drilling cycle should start.
        /// </summary>
        [FunctionParameter(
          Name = I101_Bundle.U,
          UnitType = EnumUnitType.Length,
          IsOptional = true,
          Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleStartedPositionDescription)]
        public FunctionParameter<double> StartedUPosition { get; set; }

        /// <summary>
        /// The C-coordinate from which the drilling cycle should start.
        /// </summary>
        [FunctionParameter(
          Name = I101_Bundle.C,
          UnitType = EnumUnitType.Angle,
          IsOptional = true,
          Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleStartedPositionDescription)]
        public FunctionParameter<double> StartedCPosition { get; set; }

        /// <summary>
        /// The H-coordinate from which the drilling cycle should start.
        /// </summary>
        [FunctionParameter(
            Name = I101_Bundle.H,
            UnitType = EnumUnitType.Angle,
            IsOptional = true,
            Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleStartedPositionDescription)]
        public FunctionParameter<double> StartedHPosition { get; set; }

        /// <summary>
        /// The Z-coordinate at which the drilling operation takes place.
        /// </summary>
        [FunctionParameter(
            Name = I101_Bundle.Z,
            UnitType = EnumUnitType.Length,
            Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleHolePositionZDescription)]
        public FunctionParameter<double> HolePositionZ { get; set; }

        /// <summary>
        /// The W-coordinate at which the drilling operation takes place.
        /// </summary>
        [FunctionParameter(
            Name = I101_Bundle.W,
            UnitType = EnumUnitType.Length,
            Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleHolePositionZDescription)]
        public FunctionParameter<double> HolePositionW { get; set; }

        /// <summary>
        /// Drilling feed.
        /// </summary>
        [FunctionParameter(
            Name = I101_Bundle.ISOAnalyzerMoveFunctionFeedName,
            UnitType = EnumUnitType.Feed)]
        public FunctionParameter<double> Feed { get; set; }

        /// <summary>
        /// Distance to move from the initial position.
        /// </summary>
        [FunctionParameter(
            Name = I101_Bundle.ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionName,
            UnitType = EnumUnitType.Length,
            IsOptional = true,
            Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionDescription)]
        public FunctionParameter<double> MoveFromInitialPosition { get; set; }

        /// <summary>
        /// The bottom hole dwell time
        /// </summary>
        [FunctionParameter(
            Name = I101_Bundle.ISOAnalyzerFrontDrillingCycleBottomHoleDwellName,
            UnitType = EnumUnitType.Time,
            IsOptional = true,
            Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleBottomHoleDwellDescription)]
        public FunctionParameter<int> BottomHoleDwell { get; set; }

        /// <summary>
        /// Value of one drilling stroke.
        /// </summary>
        [FunctionParameter(
            Name = I101_Bundle.ISOAnalyzerFrontDrillingCycleValueOnePassName,
            UnitType = EnumUnitType.Angle,
            IsOptional = true,
            Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleValueOnePassDescription)]
        public FunctionParameter<int> ValueOneStroke { get; set; }

        /// <summary>
        /// Number of repetition.
        /// </summary>
        [FunctionParameter(
            Name = I101_Bundle.ISOAnalyzerFrontDrillingCycleRepetitionNumberName,
            IsOptional = true,
            Description = I101_Bundle.ISOAnalyzerFrontDrillingCycleRepetitionNumberDescription)]
        public FunctionParameter<int> RepetitionNumber { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Writes the cycle's parameters into the DrillingParameter data of the selected spindle's
        /// channel. Only parameters that are set are copied, so any value left out of a later block
        /// keeps the value stored earlier.
        /// </summary>
        protected void InitializeData(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // The channel is found by matching its key to the selected spindle. All later steps
            // read and write the DrillingParameter object returned here.
            var axisRegister = _InterpretationData.SelectedMachine.FirstOrDefault(_Channel => _Channel.Key == _InterpretationData.SelectedSpindle).Value.GetFunctionData<DrillingParameter>();
            if (this.Feed.IsNotNullOrDefault()) axisRegister.DrillingSpeed = GetFunctionParameterValue<double>(Feed, _InterpretationData, _Result);
            if (this.BottomHoleDwell.IsNotNullOrDefault()) axisRegister.BottomHoleDwell = GetFunctionParameterValue<int>(BottomHoleDwell, _InterpretationData, _Result);
            if (this.ValueOneStroke.IsNotNullOrDefault()) axisRegister.ValueOneStroke = GetFunctionParameterValue<int>(ValueOneStroke, _InterpretationData, _Result);
            if (this.RepetitionNumber.IsNotNullOrDefault()) axisRegister.RepetitionNumber = GetFunctionParameterValue<int>(RepetitionNumber, _InterpretationData, _Result);
            // Z wins over W when both are given. IsZFunction records which of the two filled
            // EndZPosition, and if neither is given the stored end position and flag stay
            // unchanged.
            if (this.HolePositionZ.IsNotNullOrDefault())
            {
                axisRegister.EndZPosition = GetFunctionParameterValue<double>(HolePositionZ, _InterpretationData, _Result);
                axisRegister.IsZFunction = true;
            }
            else if (this.HolePositionW.IsNotNullOrDefault())
            {
                axisRegister.EndZPosition = GetFunctionParameterValue<double>(HolePositionW, _InterpretationData, _Result);
                axisRegister.IsZFunction = false;
            }
            // A move-from-initial value that is not set leaves the earlier one in place, and
            // MovementFromInitialPosition later reads that stored value.
            if (this.MoveFromInitialPosition.IsNotNullOrDefault()) axisRegister.MoveFromInitialPosition = GetFunctionParameterValue<double>(MoveFromInitialPosition, _InterpretationData, _Result);
        }

        /// <summary>
        /// Returns the current position of one axis of the selected spindle. A position kept in the
        /// general axis register is preferred, and otherwise the channel's system position is used
        /// after dividing it by the unit coefficient.
        /// </summary>
        protected double GetAxisPosition(InterpretationDataGeneral _InterpretationData, EnumAxisDirection _Direction)
        {
            // The coefficient starts as the degree conversion value and is reset to 1 when the
            // machine's axis unit is Length. For a Length machine the system position is therefore
            // returned unchanged.
            double axisPosition = 0d, axisCoefficient = UnitConvert_Value.Degree;
            var interpretationDataChannel = _InterpretationData.SelectedMachine.FirstOrDefault(_Channel => _Channel.Key == _InterpretationData.SelectedSpindle).Value;

            if (_InterpretationData.MachineConfiguration.AxisUnit == EnumAxisUnit.Length) axisCoefficient = 1;

            // Problem if axis does not exist
            var axisPositionDefinedInGeneral = _InterpretationData.GetAxisRegister(_InterpretationData.SelectedSpindle, _Direction);
            var currentAxisPositionDefinedInSystem = interpretationDataChannel.GetCurrentAxisPosition(_Direction);
            // NullAsDefault turns a missing position into the default value. With no stored value
            // the result is then 0 rather than an exception.
            if (axisPositionDefinedInGeneral != null) axisPosition = axisPositionDefinedInGeneral.CurrentPosition.NullAsDefault();
            else axisPosition = currentAxisPositionDefinedInSystem.Item1.NullAsDefault() / axisCoefficient;

            return axisPosition;
        }

        // Position to start drills point
        protected void HolePosition(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // Emits a rapid positioning move to the hole only when at least one start coordinate
            // is given. With none of them set, nothing is added to the result.
            if (this.StartedXPosition.IsNotNullOrDefault() ||
                this.StartedUPosition.IsNotNullOrDefault() ||
                this.StartedCPosition.IsNotNullOrDefault() ||
                this.StartedHPosition.IsNotNullOrDefault())
            {
                var rapidMoveFunction = new RapidMoveFunction();
                rapidMoveFunction.Block = this.Block;
                // X takes precedence over U, so at most one of the two enters the move. The linear
                // value goes through DiameterConverter, and the rotary values below pass null
                // instead.
                if (this.StartedXPosition.IsNotNullOrDefault()) rapidMoveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionX, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionX, this.GetFunctionParameterValue<double>(StartedXPosition, _InterpretationData, _Result), this.DiameterConverter));
                else if (this.StartedUPosition.IsNotNullOrDefault()) rapidMoveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionU, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionU, this.GetFunctionParameterValue<double>(StartedUPosition, _InterpretationData, _Result), this.DiameterConverter));

                // C takes precedence over H in the same way, so the rapid move carries at most one
                // linear and one rotary target.
                if (this.StartedCPosition.IsNotNullOrDefault()) rapidMoveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionC, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionC, this.GetFunctionParameterValue<double>(StartedCPosition, _InterpretationData, _Result), null));
                else if (this.StartedHPosition.IsNotNullOrDefault()) rapidMoveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionH, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionH, this.GetFunctionParameterValue<double>(StartedHPosition, _InterpretationData, _Result), null));

                // The rapid move shares this function's Block. Every action block it calculates is
                // appended to the caller's result in order.
                foreach (var item in rapidMoveFunction.Calculate(_InterpretationData).SelectMany(_Item => _Item.ActionBlocks)) _Result.ActionBlocks.Add(item);
            }
        }

        /// <summary>
        /// Emits a rapid W move by the stored MoveFromInitialPosition. The value is read from the
        /// DrillingParameter that InitializeData filled, not from the parameter property.
        /// </summary>
        protected void MovementFromInitialPosition(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result)
        {
            // Both signs count because the absolute value is tested. Only a value of zero skips
            // the move.
            if (Math.Abs(_DrillingParameter.MoveFromInitialPosition) > double.Epsilon)
            {
                var rapidMoveFunction = new RapidMoveFunction();
                rapidMoveFunction.Block = this.Block;
                // Unlike RetractMovement, the stored value is used with its own sign and is not
                // multiplied by a direction.
                rapidMoveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionW, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionW, _DrillingParameter.MoveFromInitialPosition, null));

                foreach (var item in rapidMoveFunction.Calculate(_InterpretationData).SelectMany(_Item => _Item.ActionBlocks)) _Result.ActionBlocks.Add(item);
            }
        }

        /// <summary>
        /// Emits a rapid W move of _RetractMovement scaled by _ZDirection. Only a strictly positive
        /// amount produces a move, so zero or negative amounts add nothing.
        /// </summary>
        protected void RetractMovement(InterpretationDataGeneral _InterpretationData, double _RetractMovement, int _ZDirection, InterpreterResult _Result)
        {
            if (_RetractMovement > double.Epsilon)
            {
                var rapidMoveFunction = new RapidMoveFunction();
                rapidMoveFunction.Block = this.Block;
                // Multiplying by 1 changes nothing, so the sign of the move comes from _ZDirection
                // alone. For example, direction -1 and retract 2.0 give W -2.0.
                rapidMoveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionW, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionW, 1 * _ZDirection * _RetractMovement, null));

                foreach (var item in rapidMoveFunction.Calculate(_InterpretationData).SelectMany(_Item => _Item.ActionBlocks)) _Result.ActionBlocks.Add(item);
            }
        }

        // Start the drilling process
        protected void DrillingMovement(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, int _ZDirection, double _DrillingValue, double _RetractValue, InterpreterResult _Result)
        {
            // The working copy shrinks below by however far the rapid re-approach travels, so that
            // the two moves together cover _DrillingValue.
            var drillingValue = _DrillingValue;
            // A zero retract value skips the rapid move, and the whole _DrillingValue is then
            // drilled at feed.
            if (Math.Abs(_RetractValue) > double.Epsilon)
            {
                var rapidMoveFunction = new RapidMoveFunction();
                rapidMoveFunction.Block = this.Block;
                // Rapid distance is the retract magnitude minus RetractValue. For example, retract
                // 2.0, direction -1 and drilling value 5.0 give a rapid W of -1.8 and then a feed
                // W of -3.2. With retract 0.1 the rapid value becomes -0.1 times the direction and
                // the feed distance grows by 0.1.
                rapidMoveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionW, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionW, _ZDirection * (Math.Abs(_RetractValue) - RetractValue), null));

                foreach (var item in rapidMoveFunction.Calculate(_InterpretationData).SelectMany(_Item => _Item.ActionBlocks)) _Result.ActionBlocks.Add(item);
                // The rapid distance is taken off the feed distance, so rapid plus feed always add
                // up to _DrillingValue along the drilling direction.
                drillingValue -= Math.Abs(_RetractValue) - RetractValue;
            }

            // The feed move uses the DrillingSpeed stored by InitializeData, so a feed set in an
            // earlier block still applies when this block gives none.
            var moveFunction = new NormalLinearMove();
            moveFunction.Block = this.Block;
            moveFunction.FeedLineaire.Value = _DrillingParameter.DrillingSpeed;
            moveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionW, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionW, _ZDirection * drillingValue, null));

            foreach (var item in moveFunction.Calculate(_InterpretationData).SelectMany(_Item => _Item.ActionBlocks)) _Result.ActionBlocks.Add(item);
        }

        /// <summary>
        /// Finishes a hole with an optional bottom dwell and then a rapid Z move back to
        /// _StartAxisZPosition. The Z return is emitted every time, whatever IsZFunction says.
        /// </summary>
        protected void EndingDrillingFunction(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result, int _ZDirection, double _StartAxisZPosition)
        {
            // A dwell of zero or less adds no pause block.
            if (_DrillingParameter.BottomHoleDwell > default(int))
            {
                var pauseFunction = new PauseFunctionIsoC();
                pauseFunction.Block = this.Block;
                // The dwell is divided by 1000 before it is handed to the pause function. For
                // example, a stored 500 becomes 0.5.
                pauseFunction.ParameterX.Value = _DrillingParameter.BottomHoleDwell / 1000d;

                foreach (var item in pauseFunction.Calculate(_InterpretationData).SelectMany(_Item => _Item.ActionBlocks))
                {
                    _Result.ActionBlocks.Add(item);
                }
            }

            var rapidMoveFunction = new RapidMoveFunction();
            rapidMoveFunction.Block = this.Block;
            // Z here is given the absolute start position rather than a direction-scaled distance
            // like the W moves above. The caller must therefore pass the position it captured
            // before drilling, for example from GetAxisPosition.
            rapidMoveFunction.FunctionParameters.Add(ISOIdent.ISOAnalyzerMoveFunctionZ, GetFunctionParameterDefinition(ISOIdent.ISOAnalyzerMoveFunctionZ, _StartAxisZPosition, null));
            foreach (var item in rapidMoveFunction.Calculate(_InterpretationData).SelectMany(_Item => _Item.ActionBlocks))
            {
                _Result.ActionBlocks.Add(item);
            }
        }
        #endregion
    }
}
