/*
 * Sets feed values for circular moves that run on a spindle channel. InitializeFeed takes the
 * first spindle channel, writes plane axes into the movement and, for catch moves, derives an
 * inverse-time feed from the lowest active feed among the computed axes. SetSpindleFeed turns the
 * spindle's recorded speed into a constant-rate feed scaled by move length, or logs a zero-feed
 * error. CheckFeed later lowers an inverse-time feed to the slowest segment axis, and
 * ActivateSpindleAxis rejects rapid omitted axes in some planes before handing over to the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
	public abstract partial class CircularMoveFunction : MoveFunction
	{
		public void InitializeFeed(Movement _Movement, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
		{
            // Picks the first channel whose type is Spindle; the spindle data below is read from
            // that channel, whatever channel the move itself is on.
            var _ChannelNumber = _InterpretationData.Channels.FirstOrDefault(c => c.Value.Channel.Type == EnumChannelType.Spindle).Key;
            InterpretationDataChannel _SpindleInterpretationData = _InterpretationData.GetInterpretationData(_ChannelNumber);
            // When the active plane names a spindle plane axis, its parameter value is written
            // both to the movement and to the spindle channel's data; otherwise the spindle
            // channel's horizontal plane axis is used instead.
            if (!string.IsNullOrWhiteSpace(_InterpretationData.ActivePlane?.SpindlePlaneAxis)){
                _Movement.SetValue(GetFunctionParameterValue<double>(_InterpretationData.ActivePlane.SpindlePlaneAxis, _InterpretationData, _Result));
                _SpindleInterpretationData.SetValue(_InterpretationData.ActivePlane.SpindlePlaneAxis, GetFunctionParameterValue<double>(_InterpretationData.ActivePlane.SpindlePlaneAxis, _InterpretationData, _Result));
            }
            else {
                _Movement.SetValue(_SpindleInterpretationData.ActivePlane.SpindleHorizontalPlaneAxis);
            }
            _Movement.SetValue(_SpindleInterpretationData.ActivePlane.SpindleVerticalPlaneAxis);
            if (MoveType == EnumMoveType.Catch)
            {
                double _Ratio = 360000;
                if (_SpindleInterpretationData.SpindleNumber == 8) //Cabezal contrario tiene el sentido contrario
                {
                    _Ratio = -360000;
                }
                double _DividerFeed = 10000;
                // Keeps the smallest ComputedActiveFeed among axes that have a computed value,
                // starting from 10000. An axis not found by its key is retried under the name
                // without its execution channel.
                foreach (var _AxisParameterValue in m_ComputedAxisValues)
                {
                    if (_AxisParameterValue.Value != null){
                        var _Axis = _SpindleInterpretationData.GetAxis(_AxisParameterValue.Key);
                        if (_Axis != null)
                        {
                            if (_DividerFeed > _Axis.Item2.ComputedActiveFeed)
                                _DividerFeed = _Axis.Item2.ComputedActiveFeed;
                        }
                        else
                        {
                            _Axis = _SpindleInterpretationData.GetAxis(Common.Channels.Axis.GetAxisNameWithNoExecutionChannel(_AxisParameterValue.Key));
                            // If the retry also finds no axis, the lifted comparison with null is
                            // false, so the divider is left unchanged.
                            if (_DividerFeed > _Axis?.Item2.ComputedActiveFeed)
                                _DividerFeed = _Axis.Item2.ComputedActiveFeed;
                        }
                    }
                }
                // A divider still at 10000 means no axis gave a lower feed, so 100 is used
                // instead.
                if (_DividerFeed == 10000)
                {
                    _DividerFeed = 100;
                }
                // Example: a lowest axis feed of 5000 gives 5000 / 360000, or 5000 / -360000 on
                // spindle 8.
                _Movement.SetValue(_DividerFeed / _Ratio);
                _Movement.SetValue(EnumFeedMode.InverseTime);
                _Movement.SetValue(MoveType != EnumMoveType.Catch);
            }
        }

		private void SetSpindleFeed(Movement _Movement, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
		{
			Spindle _Spindle = _Movement.Channel.Spindle;
			double _SpindleSpeed = 0;
			if (_Spindle != null)
			{
				if (_Result.State.SpindlesSpeeds.Count > 0)
				{
					if (_Result.State.SpindlesSpeeds.ContainsKey(_Spindle))
					{
						_SpindleSpeed = _Result.State.SpindlesSpeeds[_Spindle].Speed.RevolutionsPerMinute;
					}
				}
				// Example: SpindleRatio 0.5 at 1000 rpm gives 500, and a length of 2 sets a feed
				// of 1000. With no spindle speed recorded, the speed stays 0.
				double _FeedValue = _Movement.Channel.SpindleRatio * _SpindleSpeed;
				if (_FeedValue != 0)
				{
					_Movement.SetValue(Math.Abs(_Movement.Length * _FeedValue));
					_Movement.SetValue(EnumFeedMode.ConstantRate);
					return;
				}
				// A zero product sets no feed and no feed mode; only an exception carrying the
				// block's line number is added. A null spindle does nothing at all.
				List<InterpreterException> _Exceptions = _Result.Exceptions;
				InterpreterException _Exception = new InterpreterException(Messages.WorkingWithFeedZero, null);
				_Exception.UpdateLineNumber(_Movement.Block.LineNumber);
				_Exceptions.Add(_Exception);
			}
		}

		public override bool CheckFeed(InterpretationDataGeneral _InterpretationData, Movement _Movement)
		{
			bool _FeedComputed = true;
			// Only inverse-time moves are checked; any other mode always returns true.
			if (_Movement.FeedMode == EnumFeedMode.InverseTime)
			{
				// Example: segment feeds 200 and 500 with length 300 set the feed to 200 and
				// return false. With no segments the value stays at MaxValue, so the result is
				// true.
				double _CircularFeed = double.MaxValue;
				foreach (AxisSegment _Segment in _Movement.Segments)
				{
					if (_CircularFeed > _Segment.Axis.ComputedActiveFeed)
					{
						_CircularFeed = _Segment.Axis.ComputedActiveFeed;
					}
				}
				if (_CircularFeed < _Movement.Length)
				{
					_Movement.SetValue(_CircularFeed);
					_FeedComputed = false;
				}
			}
			return _FeedComputed;
		}

		protected override void ActivateSpindleAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, Movement _Movement, AxisSegment _AxisSegment)
		{
			if (_AxisSegment.Axis.AxisKindOfMove == EnumAxisKindOfMove.Rapid)
			{
				// Rapid moves on omitted axes in these four planes record the current block as
				// ErrorBlock, add an Omit exception and return without activating the axis.
				if (_AxisSegment.Axis.AxisMode == EnumAxisMode.Omit)
				{
	                switch (_InterpretationData.Channels[_InterpretationData.ChannelNumber].CodesPlane){
	                    case EnumISOPlane.G17_Plane:
	                    case EnumISOPlane.G176_Plane:
	                    case EnumISOPlane.Plane_XZC:
	                    case EnumISOPlane.Plane_XZC_LateralCarro:
	                        List<InterpreterException> _Exceptions = _Result.Exceptions;
	                        Block _Block;
	                        ErrorBlock = _Block = CurrentBlock;
	                        _Exceptions.Add(new InterpreterException(Messages.Omit, _Block, null));
	                        return;
	                }
				}
			}
			// Every axis is activated, rapid or not, unless the omitted-axis error above returned.
			base.ActivateSpindleAxis(_InterpretationData, _Result, _Movement, _AxisSegment);
		}
	}
}
