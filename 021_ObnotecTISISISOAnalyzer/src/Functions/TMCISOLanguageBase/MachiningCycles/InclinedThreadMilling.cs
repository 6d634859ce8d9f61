/*
 * Interprets an inclined thread milling cycle by turning its parameters into machine action
 * blocks. CheckParameters reads the parameters into private fields and reports any missing
 * required one. Only when it succeeds does Interprete build the geometry. Interprete creates other
 * functions (a three-M-code function, rapid moves and normal linear moves), interprets each one,
 * and appends their action blocks in order to a single InterpreterResult. The thread path is a run
 * of circular passes, advanced along a lead that the machining angle splits into two components,
 * and each point becomes three separate relative linear moves. The channel's feed mode and
 * machining C mode are switched at the start and restored at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    using FunctionParameter = Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>;
    /// <summary>
    /// The inclined threaded function.
    /// </summary>
    [Function(HelpIdent = "G960", Name = "ISOAnalyzerIncliningThreadMillingName")]
    public partial class InclinedThreadMilling : SimpleFunction
    {
        /// <summary>
        /// The working plane.
        /// </summary>
        private int _WorkingPlane;

        /// <summary>
        /// The machining angle in degrees
        /// </summary>
        private double _MachiningAngle;

        /// <summary>
        /// The radius.
        /// </summary>
        private double _Radius;

        /// <summary>
        /// The number of threads we will finish
        /// </summary>
        private int _PitchesNumber;

        /// <summary>
        /// The thread pitch
        /// </summary>
        private double _ThreadPitch;

        /// <summary>
        /// The tool speed
        /// </summary>
        private double _ToolSpeed;

        /// <summary>
        /// The number of points that the compiler will create for each thread pass
        /// </summary>
        private int _CirclePointsNumber = EmbeddedDataReader.GetInt(114012);

        /// <summary>
        /// Creates the function with its parameters
        /// </summary>
        public InclinedThreadMilling()
        {
            // Each parameter name comes from a StringResources message id. CheckParameters reuses
            // the same ids when it reports a missing parameter, so a user sees the same name in
            // both places.
            WorkingPlane = new FunctionParameter<int>(StringResources.GetMessage(4852));
            MachiningAngle = new FunctionParameter<double>(StringResources.GetMessage(4855));
            Radius = new FunctionParameter<double>(StringResources.GetMessage(2876));
            PitchNumber = new FunctionParameter<int>(StringResources.GetMessage(9000));
            CirclePointsNumber = new FunctionParameter<int>(StringResources.GetMessage(9089));
            ThreadPitch = new FunctionParameter<double>(StringResources.GetMessage(8338));
            ToolSpeed = new FunctionParameter<double>(StringResources.GetMessage(9074));
        }

        /// <summary>
        /// The working direction
        /// </summary>
        [FunctionParameter(LineOrder = 1, Description = "ISOAnalyzerInclinedThreadMillingWorkingDirectionDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_A_ALL.png", IsOptional = true, Name = "ISOAnalyzerInclinedThreadMillingWorkingDirectionName")]
        public FunctionParameter<int> WorkingPlane { get; set; }

        /// <summary>
        /// The machining angle in degrees
        /// </summary>
        [FunctionParameter(LineOrder = 2, Description = "ISOAnalyzerInclinedThreadMillingMachiningAngleDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_B_ALL.png", UnitType = EnumUnitType.Angle, Name = "ISOAnalyzerInclinedThreadMillingMachiningAngleName")]
        public FunctionParameter<double> MachiningAngle { get; set; }

        /// <summary>
        /// The circle radius in millimeters
        /// </summary>
        [FunctionParameter(LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_C_ISO.png", UnitType = EnumUnitType.Length, Name = "ISOAnalyzerInclinedThreadMillingRadiusName")]
        public FunctionParameter<double> Radius { get; set; }

        /// <summary>
        /// The number of threads we will finish
        /// </summary>
        [FunctionParameter(LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_D_ALL.png", Name = "ISOAnalyzerInclinedThreadMillingPitchNumberName")]
        public FunctionParameter<int> PitchNumber { get; set; }

        /// <summary>
        /// The number of points that the compiler will create for each thread pass
        /// </summary>
        [FunctionParameter(LineOrder = 5, Description = "ISOAnalyzerInclinedThreadMillingCirclePointNumberDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_E_ALL.png", IsOptional = true, Name = "ISOAnalyzerInclinedThreadMillingCirclePointNumberName")]
        public FunctionParameter<int> CirclePointsNumber { get; set; }

        /// <summary>
        /// The thread pitch in millimeters per pitch
        /// </summary>
        [FunctionParameter(LineOrder = 6, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_F_ISO.png", UnitType = EnumUnitType.Length, Name = "ISOAnalyzerInclinedThreadMillingThreadPitchName")]
        public FunctionParameter<double> ThreadPitch { get; set; }

        /// <summary>
        /// The tool speed in revolutions per minute
        /// </summary>
        [FunctionParameter(LineOrder = 7, Description = "ISOAnalyzerInclinedThreadMillingToolSpeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_H_ALL.png", UnitType = EnumUnitType.SpindleSpeed, Name = "ISOAnalyzerInclinedThreadMillingToolSpeedName")]
        public FunctionParameter<double> ToolSpeed { get; set; }

        /// <summary>
        /// Interpretes the function
        /// </summary>
        /// <param name="_InterpretationData">General interpretation data (for the current interpretation)</param>
        /// <returns>Results for each interpretation</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            //Get the machining channel (for movements)
            InterpretationDataChannel _InterpretationChannel = _InterpretationData.Channels.FirstOrDefault(_ChannelItem => _ChannelItem.Key == _InterpretationData.ToolOwnerChannelNumber).Value;

            //Get an interpreter result
            InterpreterResult _InterpreterResult = new InterpreterResult();
            // The result is tied to this function and stamped with the current time before any
            // move is interpreted, so StartTime marks the state before the cycle.
            _InterpreterResult.InterpretedFunction = this;
            _InterpreterResult.StartTime = _InterpretationData.CurrentTime;

            // CheckParameters fills every private field used below. If it returns false, no blocks
            // are produced and the result carries only the exceptions it recorded.
            if (CheckParameters(_InterpretationData, _InterpreterResult))
            {
                //Create the moves

                //Set the machining c axis

                _InterpretationChannel.SetFeedMode((EnumFeedMode)EmbeddedDataReader.GetInt(113700));
                // Feed mode and machining C mode are set on the tool owner's channel before any
                // sub-function is interpreted, because those functions read the channel. Both
                // modes are put back after the last move.
                _InterpretationChannel.SetMachiningCMode(EmbeddedDataReader.GetInt(113704) != 0);
                // This sub-function is set up entirely from embedded values and shares this
                // function's CodeElement. Its blocks therefore come first in the list and point
                // back to the same source code.
                ThreeMCodeFunctionISO _CMove = new ThreeMCodeFunctionISO();
                _CMove.CodeElement = CodeElement;
                _CMove.SetMCode(EmbeddedDataReader.GetInt(113708));
                _CMove.SetParameterAddress(EmbeddedDataReader.GetInt(113712));
                _CMove.SetCCodeAddress(EmbeddedDataReader.GetInt(113716));
                _CMove.SetValue(EmbeddedDataReader.GetDouble(113720));

                // Each sub-function returns its own results. Only their action blocks are taken
                // and flattened into this one result, so the caller sees the whole cycle as a
                // single interpretation.
                foreach (ActionBlock _ActionBlockItem in _CMove.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                {
                    _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                }

                // The working plane is only compared with 0. Because CheckParameters takes its
                // absolute value, any other value picks the second pair of dividers. These
                // dividers turn absolute coordinates into the values passed to each move.
                int _FirstAxisDivider = _WorkingPlane == 0 ? EmbeddedDataReader.GetInt(113732) : EmbeddedDataReader.GetInt(113728);
                int _SecondAxisDivider = _WorkingPlane == 0 ? EmbeddedDataReader.GetInt(113740) : EmbeddedDataReader.GetInt(113736);

                // This is an exact floating-point comparison of the radius with an embedded value.
                // A match replaces the point count that CheckParameters set for this
                // interpretation.
                if (_Radius == EmbeddedDataReader.GetDouble(113744))
                {
                    _CirclePointsNumber = EmbeddedDataReader.GetInt(113752);
                }

                // The angle field is rescaled in place by a ratio of two embedded values. The
                // result is only used as an argument to Math.Cos and Math.Sin, which take radians.
                _MachiningAngle = _MachiningAngle * EmbeddedDataReader.GetDouble(113756) / EmbeddedDataReader.GetDouble(113764);

                // The feed is the square root of a radius-squared term, scaled by three embedded
                // factors, plus the squared pitch, times the tool speed. For example, with the
                // radius term at zero, pitch 2 and speed 100 give sqrt(0 + 4) * 100 = 200. This
                // one feed is used for every linear move in the cycle.
                double _Feed = Math.Sqrt(EmbeddedDataReader.GetDouble(113772) * _Radius * EmbeddedDataReader.GetDouble(113780) * EmbeddedDataReader.GetDouble(113788) * _Radius + _ThreadPitch * _ThreadPitch) * _ToolSpeed;
                // Rounding and Math.Abs make the diameter a non-negative whole number even when
                // the radius is negative. The diameter is both the amplitude of the sine
                // coordinate and the value each pass starts and ends on.
                double _Diameter = Math.Abs(Math.Round(_Radius * EmbeddedDataReader.GetDouble(113796)));
                // The circle terms split the radius between two components by the cosine and sine
                // of the angle. The lead terms below split the pitch the same way, so together
                // they tilt the circular path along the inclined axis.
                double _CircleCosValue = Math.Cos(_MachiningAngle) * -_Radius * EmbeddedDataReader.GetDouble(113804);
                double _CircleSinValue = Math.Sin(_MachiningAngle) * _Radius * EmbeddedDataReader.GetDouble(113812);
                double _LeadCosValue = Math.Cos(_MachiningAngle) * _ThreadPitch * EmbeddedDataReader.GetDouble(113820);
                // The end values are the per-pitch lead times the pitch count, rounded once. The
                // loop's last point and both rapids use these same numbers.
                double _LeadCosEndValue = Math.Round(_LeadCosValue * _PitchesNumber);
                // This is the second lead component. As with the first, its end value is rounded
                // once from the per-pitch lead times the pitch count.
                double _LeadSinValue = Math.Sin(_MachiningAngle) * _ThreadPitch * EmbeddedDataReader.GetDouble(113828);
                double _LeadSinEndValue = Math.Round(_LeadSinValue * _PitchesNumber);

                // The pitch keeps its sign, so a pitch at or below this embedded threshold skips
                // both rapid moves. The same check with the same end values appears again after
                // the loop.
                if (_ThreadPitch > EmbeddedDataReader.GetDouble(113836))
                {
                    // Both rapids move by the negated end values over the same divisors used later
                    // in the loop. The blocks before and after the loop therefore cover the same
                    // distance as the loop's total lead.
                    RapidMoveFunction _RapidFunction = new RapidMoveFunction();
                    _RapidFunction.CodeElement = CodeElement;
                    _RapidFunction.Parameters.Add(StringResources.GetMessage(2879), new FunctionParameter(StringResources.GetMessage(2879), -_LeadCosEndValue / _FirstAxisDivider, null));
                    foreach (ActionBlock _ActionBlockItem in _RapidFunction.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                    {
                        _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                    }

                    RapidMoveFunction _RapidFunction2 = new RapidMoveFunction();
                    _RapidFunction2.CodeElement = CodeElement;
                    _RapidFunction2.Parameters.Add(StringResources.GetMessage(3165), new FunctionParameter(StringResources.GetMessage(2879), -_LeadSinEndValue / EmbeddedDataReader.GetDouble(113844), null));
                    foreach (ActionBlock _ActionBlockItem in _RapidFunction2.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                    {
                        _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                    }
                }

                // One linear move over the diameter on the second axis, at the computed feed. It
                // brings the tool onto the starting point of the first pass, which is why
                // _LastCoordMove starts at the diameter.
                NormalLinearMove _NormalLinearMove = new NormalLinearMove();
                _NormalLinearMove.CodeElement = CodeElement;
                _NormalLinearMove.Parameters.Add(StringResources.GetMessage(2873), new FunctionParameter(StringResources.GetMessage(2873), _Diameter / _SecondAxisDivider, null));
                _NormalLinearMove.Feed = new FunctionParameter(StringResources.GetMessage(8338), _Feed, null);
                foreach (ActionBlock _ActionBlockItem in _NormalLinearMove.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                {
                    _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                }

                // The last-point state starts here. Every later point is emitted as the difference
                // from these values, so they must match where the tool already is.
                double _LastZ = EmbeddedDataReader.GetDouble(113852);
                double _LastCoordMove = _Diameter;
                double _LastLead = EmbeddedDataReader.GetDouble(113860);
                // _FactorPitch is how far _ActualPitch advances per point, so a larger point count
                // gives smaller steps around each pass. The point count divides here.
                double _FactorPitch = EmbeddedDataReader.GetDouble(113868) / _CirclePointsNumber;
                double _ActualPitch = EmbeddedDataReader.GetDouble(113876);
                int _colcount = EmbeddedDataReader.GetInt(113884);

                // Each iteration computes an absolute target point and then emits it as three
                // relative moves. _ActualPitch drives both the progress along the lead and the
                // stop condition.
                while (_ActualPitch <= _PitchesNumber)
                {
                    double _Actualz;
                    double _ActualCoordMove;
                    double _ActualLead;

                    // Points inside a pass follow the circle. When _colcount reaches the point
                    // count, the else branch closes the pass and resets the counter.
                    if (_colcount < _CirclePointsNumber)
                    {
                        // _absx grows linearly with _colcount. Its sine, scaled by the diameter,
                        // gives the coordinate on the second axis.
                        double _absx = _FactorPitch * EmbeddedDataReader.GetDouble(113888) * _colcount;
                        _ActualCoordMove = Math.Round(Math.Sin(_absx * EmbeddedDataReader.GetDouble(113896) / EmbeddedDataReader.GetDouble(113904)) * _Diameter);
                        // _ActualPitch is advanced before z and lead are computed, so each point's
                        // linear lead already includes this step.
                        _ActualPitch += _FactorPitch;

                        // z and lead each combine linear progress along the pitch with a cosine
                        // circle component. Both are rounded, so each target is a whole number.
                        _Actualz = Math.Round(_ActualPitch * _LeadCosValue + Math.Cos(_absx * EmbeddedDataReader.GetDouble(113912) / EmbeddedDataReader.GetDouble(113920)) * _CircleSinValue);
                        _ActualLead = Math.Round(_ActualPitch * _LeadSinValue + Math.Cos(_absx * EmbeddedDataReader.GetDouble(113928) / EmbeddedDataReader.GetDouble(113936)) * _CircleCosValue);

                        // Moves to the next point of the pass.
                        _colcount += EmbeddedDataReader.GetInt(113944);
                    }
                    else
                    {
                        // The counter is reset first, so the next iteration starts a new pass from
                        // its first point.
                        _colcount = EmbeddedDataReader.GetInt(113948);
                        // Between passes the point lands exactly on the pass start. The coordinate
                        // is the diameter and the circle terms are dropped, leaving only the
                        // linear lead for the new pitch value.
                        if (_ActualPitch < _PitchesNumber)
                        {
                            _ActualPitch += EmbeddedDataReader.GetDouble(113952);
                            _Actualz = Math.Round(_ActualPitch * _LeadCosValue);
                            _ActualCoordMove = _Diameter;
                            _ActualLead = Math.Round(_ActualPitch * _LeadSinValue);
                        }
                        else
                        {
                            // The final point uses the same rounded end values as the rapids, so
                            // the loop ends exactly where the closing rapids expect. _ActualPitch
                            // is moved past the count by the same step as the branch above, so the
                            // while test can stop the loop.
                            _Actualz = _LeadCosEndValue;
                            _ActualCoordMove = _Diameter;
                            _ActualLead = _LeadSinEndValue;
                            _ActualPitch = _PitchesNumber + EmbeddedDataReader.GetDouble(113952);
                        }
                    }

                    // Each move is the difference between this rounded absolute target and the
                    // previous one. Rounding the absolute values rather than the steps keeps
                    // rounding errors from building up over many points.
                    double _canvisec = (_Actualz - _LastZ) / _FirstAxisDivider;
                    double _canvisec2 = (_ActualCoordMove - _LastCoordMove) / _SecondAxisDivider;
                    double _canvisec3 = (_ActualLead - _LastLead) / EmbeddedDataReader.GetDouble(113960);
                    // The last values are updated before the moves are built. The next iteration's
                    // differences then start from this point, whether or not these moves add any
                    // blocks.
                    _LastZ = _Actualz;
                    _LastCoordMove = _ActualCoordMove;
                    _LastLead = _ActualLead;

                    // The first of three linear moves for this point. Each axis delta becomes its
                    // own move, all at the same feed, appended in a fixed order.
                    NormalLinearMove _NormalLinearMove1 = new NormalLinearMove();
                    _NormalLinearMove1.CodeElement = CodeElement;
                    _NormalLinearMove1.Parameters.Add(StringResources.GetMessage(2879), new FunctionParameter(StringResources.GetMessage(2879), _canvisec, null));
                    _NormalLinearMove1.Feed = new FunctionParameter(StringResources.GetMessage(8338), _Feed, null);
                    foreach (ActionBlock _ActionBlockItem in _NormalLinearMove1.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                    {
                        _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                    }

                    // Carries the second-axis delta, which comes from the sine coordinate, across
                    // the same divider used by the first linear move.
                    NormalLinearMove _NormalLinearMove2 = new NormalLinearMove();
                    _NormalLinearMove2.CodeElement = CodeElement;
                    _NormalLinearMove2.Parameters.Add(StringResources.GetMessage(2873), new FunctionParameter(StringResources.GetMessage(2873), _canvisec2, null));
                    _NormalLinearMove2.Feed = new FunctionParameter(StringResources.GetMessage(8338), _Feed, null);
                    foreach (ActionBlock _ActionBlockItem in _NormalLinearMove2.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                    {
                        _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                    }

                    // Carries the lead delta over the embedded divider. It is emitted last of the
                    // three for each point.
                    NormalLinearMove _NormalLinearMove3 = new NormalLinearMove();
                    _NormalLinearMove3.CodeElement = CodeElement;
                    _NormalLinearMove3.Parameters.Add(StringResources.GetMessage(3165), new FunctionParameter(StringResources.GetMessage(3165), _canvisec3, null));
                    _NormalLinearMove3.Feed = new FunctionParameter(StringResources.GetMessage(8338), _Feed, null);
                    foreach (ActionBlock _ActionBlockItem in _NormalLinearMove3.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                    {
                        _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                    }
                }

                // The closing rapids repeat the opening ones with the same negated end values.
                // This check uses its own embedded threshold.
                if (_ThreadPitch > EmbeddedDataReader.GetDouble(113968))
                {
                    // Same distance on the first axis as the opening rapid.
                    RapidMoveFunction _RapidFunction3 = new RapidMoveFunction();
                    _RapidFunction3.CodeElement = CodeElement;
                    _RapidFunction3.Parameters.Add(StringResources.GetMessage(2879), new FunctionParameter(StringResources.GetMessage(2879), -_LeadCosEndValue / _FirstAxisDivider, null));
                    foreach (ActionBlock _ActionBlockItem in _RapidFunction3.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                    {
                        _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                    }

                    // Same lead distance as the second opening rapid, divided by its own embedded
                    // value.
                    RapidMoveFunction _RapidFunction4 = new RapidMoveFunction();
                    _RapidFunction4.CodeElement = CodeElement;
                    _RapidFunction4.Parameters.Add(StringResources.GetMessage(3165), new FunctionParameter(StringResources.GetMessage(2879), -_LeadSinEndValue / EmbeddedDataReader.GetDouble(113976), null));
                    foreach (ActionBlock _ActionBlockItem in _RapidFunction4.Interprete(_InterpretationData).SelectMany(_InterpreterResultItem => _InterpreterResultItem.ActionBlockList))
                    {
                        _InterpreterResult.ActionBlockList.Add(_ActionBlockItem);
                    }
                }

                //Restore the feed mode and the machining C axis mode as they were before
                _InterpretationChannel.SetFeedMode(_InterpreterResult.StartInterpretationData.Channels[_InterpretationData.ToolOwnerChannelNumber].GetFeedMode());

                // The restored modes are read from the result's StartInterpretationData for the
                // tool owner's channel, not from the values set at the start.
                _InterpretationChannel.SetMachiningCMode(_InterpreterResult.StartInterpretationData.Channels[_InterpretationData.ToolOwnerChannelNumber].GetMachiningCMode());
            }

            //Return the interpreter result
            _InterpreterResult.EndTime = _InterpretationData.CurrentTime;
            // A single result is always returned. When the parameter check fails, it holds only
            // exceptions and timestamps, and no action blocks.
            List<InterpreterResult> _Results = new List<InterpreterResult>();
            _Results.Add(_InterpreterResult);
            return _Results;
        }

        /// <summary>
        /// Checks the functionparameters and determine whether a function could be executed
        /// </summary>
        private bool CheckParameters(InterpretationDataGeneral _InterpretationData, InterpreterResult _CurrentInterpreterResult)
        {
            // The outcome starts from an embedded flag. Each missing required parameter replaces
            // it with another embedded flag and adds an exception, and checking continues so every
            // missing parameter is reported in one pass.
            bool _ParametersAreCorrect = EmbeddedDataReader.GetInt(113984) != 0;

            //Check the machining direction
            if (_IsParameterDefined(WorkingPlane))
            {
                // The absolute value means a negative plane selects the same dividers as its
                // positive counterpart.
                _WorkingPlane = Math.Abs(GetFunctionParameterValue<int>(WorkingPlane, _InterpretationData, _CurrentInterpreterResult));
            }

            //Check the machining angle
            if (_IsParameterDefined(MachiningAngle))
            {
                // The angle is stored as an absolute value, so the sign of the given angle has no
                // effect on the geometry.
                _MachiningAngle = Math.Abs(GetFunctionParameterValue<double>(MachiningAngle, _InterpretationData, _CurrentInterpreterResult));
            }
            else
            {
                // A missing angle does not stop the other checks. It only changes the returned
                // flag and records an exception.
                _ParametersAreCorrect = EmbeddedDataReader.GetInt(113988) != 0;

                List<object> _Parameters = new List<object>();
                _Parameters.Add(StringResources.GetMessage(4855));
                List<object> _Params = _Parameters;
                List<InterpreterException> _Exceptions = _CurrentInterpreterResult.InterpreterExceptions;
                // The exception uses message 13587 with this parameter's name. Setting CodeElement
                // ties the error to this call's source.
                InterpreterException _Exception = _CreateParameterOutOfRangeException(StringResources.GetMessage(13587), _GetParameterNumberAsString(_Params));
                _Exception.CodeElement = CodeElement;
                _Exceptions.Add(_Exception);
            }

            //Check the radius in millimeters
            if (_IsParameterDefined(Radius))
            {
                // Unlike the angle, the radius keeps its sign. It reaches the cosine circle term
                // as -_Radius, while the diameter takes its absolute value.
                _Radius = GetFunctionParameterValue<double>(Radius, _InterpretationData, _CurrentInterpreterResult);
            }
            else
            {
                // Same pattern as for the angle: the flag is replaced and an exception naming the
                // radius is added.
                _ParametersAreCorrect = EmbeddedDataReader.GetInt(113992) != 0;

                List<object> _Parameters = new List<object>();
                _Parameters.Add(StringResources.GetMessage(2876));
                List<object> _Params2 = _Parameters;
                List<InterpreterException> _Exceptions2 = _CurrentInterpreterResult.InterpreterExceptions;
                InterpreterException _Exception2 = _CreateParameterOutOfRangeException(StringResources.GetMessage(13587), _GetParameterNumberAsString(_Params2));
                _Exception2.CodeElement = CodeElement;
                _Exceptions2.Add(_Exception2);
            }

            //Check the number of pitches
            if (_IsParameterDefined(PitchNumber))
            {
                // The pitch count is made non-negative. It bounds the main loop and multiplies the
                // lead end values.
                _PitchesNumber = Math.Abs(GetFunctionParameterValue<int>(PitchNumber, _InterpretationData, _CurrentInterpreterResult));
            }
            else
            {
                // A missing pitch count is reported the same way as the other required parameters.
                _ParametersAreCorrect = EmbeddedDataReader.GetInt(113996) != 0;

                List<object> _Parameters = new List<object>();
                _Parameters.Add(StringResources.GetMessage(9000));
                List<object> _Params3 = _Parameters;
                List<InterpreterException> _Exceptions3 = _CurrentInterpreterResult.InterpreterExceptions;
                InterpreterException _Exception3 = _CreateParameterOutOfRangeException(StringResources.GetMessage(13587), _GetParameterNumberAsString(_Params3));
                _Exception3.CodeElement = CodeElement;
                _Exceptions3.Add(_Exception3);
            }

            //Check the number of points for each thread pass
            if (_IsParameterDefined(CirclePointsNumber))
            {
                // The field initializer also reads an embedded value, but this branch or the
                // default below always overwrites it before Interprete uses it.
                _CirclePointsNumber = Math.Abs(GetFunctionParameterValue<int>(CirclePointsNumber, _InterpretationData, _CurrentInterpreterResult));
            }
            else
            {
                // The point count is optional, so leaving it out uses an embedded default and adds
                // no exception.
                _CirclePointsNumber = EmbeddedDataReader.GetInt(114000);
            }

            //Check whether pitch in mm per revolution has been defined
            if (_IsParameterDefined(ThreadPitch))
            {
                // The pitch keeps its sign, which decides whether the rapid-move thresholds in
                // Interprete are passed.
                _ThreadPitch = GetFunctionParameterValue<double>(ThreadPitch, _InterpretationData, _CurrentInterpreterResult);
            }
            else
            {
                // A missing pitch is reported the same way as the other required parameters.
                _ParametersAreCorrect = EmbeddedDataReader.GetInt(114004) != 0;

                List<object> _Parameters = new List<object>();
                _Parameters.Add(StringResources.GetMessage(8338));
                List<object> _Params4 = _Parameters;
                List<InterpreterException> _Exceptions4 = _CurrentInterpreterResult.InterpreterExceptions;
                InterpreterException _Exception4 = _CreateParameterOutOfRangeException(StringResources.GetMessage(13587), _GetParameterNumberAsString(_Params4));
                _Exception4.CodeElement = CodeElement;
                _Exceptions4.Add(_Exception4);
            }

            //Check whether tool speed has been defined
            if (_IsParameterDefined(ToolSpeed))
            {
                // The tool speed is made non-negative, and it scales the feed directly.
                _ToolSpeed = Math.Abs(GetFunctionParameterValue<double>(ToolSpeed, _InterpretationData, _CurrentInterpreterResult));
            }
            else
            {
                // A missing tool speed is reported the same way as the other required parameters.
                _ParametersAreCorrect = EmbeddedDataReader.GetInt(114008) != 0;

                List<object> _Parameters = new List<object>();
                _Parameters.Add(StringResources.GetMessage(9074));
                List<object> _Params5 = _Parameters;
                List<InterpreterException> _Exceptions5 = _CurrentInterpreterResult.InterpreterExceptions;
                InterpreterException _Exception5 = _CreateParameterOutOfRangeException(StringResources.GetMessage(13587), _GetParameterNumberAsString(_Params5));
                _Exception5.CodeElement = CodeElement;
                _Exceptions5.Add(_Exception5);
            }

            // The returned flag decides whether Interprete builds any moves.
            return _ParametersAreCorrect;
        }

        /// <summary>
        /// Creates a instance of the interpolator function
        /// </summary>
        /// <param name="_FunctionCodeElement">The codeelement that represents the function</param>
        /// <returns>The instance</returns>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own object, because CheckParameters and Interprete keep
            // per-call values in instance fields.
            InclinedThreadMilling _Result = new InclinedThreadMilling();
            // The new instance is filled from the code element, which is how it later reads its
            // parameters.
            _Result.CopyFormCodeElement(_FunctionCodeElement);
            return _Result;
        }
    }
}
