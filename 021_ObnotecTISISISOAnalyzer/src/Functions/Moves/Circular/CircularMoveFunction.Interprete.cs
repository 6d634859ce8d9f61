/*
 * Builds a circular movement for one interpretation step and returns it inside a list of
 * interpreter results. It creates one result register and returns early if a value derived from
 * that register's exception list is above a configured limit. Otherwise it fills a
 * CircularMovement from channel state, adds one AxisSegment for each entry of
 * m_ComputedAxisValues, and adds further segments for channel axes the arc does not yet cover. It
 * then picks one of two ways of defining the arc, depending on which function parameters are
 * present, and turns the movement into action blocks on the result. Most errors are not thrown:
 * each one is appended as an InterpreterException to a list taken from the result, and processing
 * goes on. Several channel flags are set near the start and written back near the end, so the
 * order of those writes matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
    /// <summary>
    /// Base class for circular functions
    /// </summary>
    public abstract partial class CircularMoveFunction : MoveFunction
    {
        #region Methods
        /// <summary>
        /// Interpretes the function
        /// </summary>
        /// <param name="_InterpretationData">The interpretation data</param>
        /// <returns>The result registers</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The context carries the general data so that its predicate methods can be passed
            // straight to the LINQ calls below. SpeedParameter is stored on it later, before the
            // spindle lookups that compare against it.
            InterpretationContext _Context = new InterpretationContext();
            _Context.GeneralData = _InterpretationData;

            //Get parameters
            KeyValuePair<int, InterpretationDataChannel> _Channel = SingletonHolder0163.SelectMachine(_InterpretationData).FirstOrDefault(_Context.IsChannelOfGeneralData);

            // When no channel matches, FirstOrDefault returns a default KeyValuePair, and this
            // Value is null.
            InterpretationDataChannel _InterpretationDataChannel = _Channel.Value;

            // This register is the one object handed back at every return point. Errors raised
            // anywhere below are collected in its exception list, which is read through
            // SelfHolder0892.
            InterpreterResult _InterpreterResult = Lagoon2.Invoke();

            SelfInstanceHolder041.Invoke(_InterpreterResult, this);

            InstanceHolder363.Invoke(this, _InterpretationData, _InterpreterResult);

            // Early exit. When the value derived from the exception list is above the embedded
            // limit, the result is labelled and returned before any movement is built. None of the
            // channel flags further down are touched on this path.
            if (SingletonHolder0655.Invoke(SelfHolder0892.Invoke(_InterpreterResult)) > EmbeddedDataReader.GetInt(118832))
            {
                // Labelling with InstanceHolder0404 of the general data, then wrapping the
                // register in a list, is the same closing sequence used at the other two return
                // points.
                LabelHolder.Invoke(_InterpreterResult, InstanceHolder0404.Invoke(_InterpretationData));

                List<InterpreterResult> _Results = StaticHolder025.Invoke();
                InstanceHolder0953.Invoke(_Results, _InterpreterResult);

                return _Results;
            }

            // Runs only on the normal path, after the early-exit check has passed.
            InstanceHolder0415.Invoke(this, _InterpretationData, _InterpreterResult);

            //Validates the exception
            if (InstanceHolder806.Invoke(_InterpretationDataChannel) != null)
            {
                List<InterpreterException> _List = SelfHolder0892.Invoke(_InterpreterResult);

                // Each error in this method is built the same way: a message from string
                // resources, tagged with Sentinel52 of this function, then appended to the
                // result's list through ExceptionListAdder.
                InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(27433), null);

                InstanceHolder562.Invoke(_InterpreterException, Sentinel52.Invoke(this));

                ExceptionListAdder.Invoke(_List, _InterpreterException);

                SingletonHolder052.Invoke(_InterpretationDataChannel, null);
            }

            // Applied after the pending-value check, using the same InstanceHolder0404 value that
            // LabelHolder uses before each return.
            SelfInstanceHolder086.Invoke(_InterpreterResult, InstanceHolder0404.Invoke(_InterpretationData));

            // This value is written back through InstanceHolder354 near the end of the method. The
            // block just below may overwrite it with an embedded constant, so this restores the
            // channel to how it was found.
            bool _SimulatedMovement = SingletonHolder068.Invoke(_InterpretationDataChannel);

            // The same InstanceHolder095 test gates the corrector update near the end, so both
            // blocks run under one condition.
            if (InstanceHolder095.Invoke(_InterpretationDataChannel))
            {
                GroupHolder.Invoke(_InterpretationDataChannel, EmbeddedDataReader.GetInt(118836) != 0);

                InstanceHolder354.Invoke(_InterpretationDataChannel, EmbeddedDataReader.GetInt(118840) != 0);
            }

            // The flag and value of this tuple are checked after the axis checks below. Together
            // they decide whether a feed error is raised for certain channel modes.
            Tuple<bool, double> _Feed = Holder24.Invoke(this, _InterpretationData);

            // The new movement is filled from channel state in a fixed order. Later steps read
            // some of these values back, such as the compensation and the feed mode.
            CircularMovement _CircularMovement = Holder81.Invoke();
            SingletonHolder73.Invoke(_CircularMovement, this);
            // Both enum values are cast to uint before the comparison, so they are compared as
            // unsigned numbers. A negative underlying value would therefore count as larger.
            SelfHolder1142.Invoke(_CircularMovement, (uint)InstanceHolder0035.Invoke(Bridle.Invoke(_InterpretationData)) > (uint)EmbeddedDataReader.GetInt(118844));
            TokenHolder121.Invoke(_CircularMovement, ColorPalette.GetCompensation(_InterpretationDataChannel));
            MovementSetter2.Invoke(_CircularMovement, InstanceHolder975.Invoke(_InterpretationDataChannel));
            StaticHolder0042.Invoke(_CircularMovement, InstanceHolder0055.Invoke(_InterpretationDataChannel));
            InstanceHolder0703.Invoke(_CircularMovement, SingletonHolder1042.Invoke(_InterpretationDataChannel));
            Yarrow.Invoke(_CircularMovement, BothHolder65.Invoke(_InterpretationDataChannel));
            InstanceHolder0756.Invoke(_CircularMovement, InstanceHolder546.Invoke(_InterpretationDataChannel));
            InstanceHolder1146.Invoke(_CircularMovement, SingletonHolder0725.Invoke(_InterpretationData));

            InterpretationDataGeneral _InterpretationDataGeneral = _InterpretationData;
            // The movement was given the counter value just above, before this increment. It keeps
            // the value from before the counter in the general data is advanced by the embedded
            // step.
            int _Tick = SingletonHolder0725.Invoke(_InterpretationDataGeneral);
            Holder99.Invoke(_InterpretationDataGeneral, _Tick + EmbeddedDataReader.GetInt(118848));

            // The flag is true only when OrderQueue of the channel's InstanceHolder655 value
            // equals the embedded constant.
            InstanceHolder565.Invoke(_CircularMovement, OrderQueue.Invoke(InstanceHolder655.Invoke(_InterpretationDataChannel)) == EmbeddedDataReader.GetInt(118852));

            // The extra channel value is copied onto the movement only when SingletonHolder0704
            // accepts it.
            if (SingletonHolder0704.Invoke(_CircularMovement))
            {
                InstanceHolder0573.Invoke(_CircularMovement, InstanceHolder1083.Invoke(_InterpretationDataChannel));
            }

            InstanceHolder192.Invoke(_InterpretationDataChannel, EmbeddedDataReader.GetInt(118856) != 0);
            // C# evaluates the division and multiplication before the subtraction, so the result
            // is A minus (X / Y) times B, truncated toward zero by the int cast. For example, with
            // A = 100, B = 2 and channel-map values 5 and 10, this gives 100 - 0.5 * 2 = 99.
            InstanceHolder535.Invoke(_InterpretationDataChannel, (int)(EmbeddedDataReader.GetDouble(118860) - SingletonHolder1123.Invoke(InstanceHolder0515.GetChannelMap(_InterpretationData)) / InstanceHolder0103.Invoke(InstanceHolder0515.GetChannelMap(_InterpretationData)) * EmbeddedDataReader.GetDouble(118868)));

            SelfInstanceHolder061.Invoke(_CircularMovement, SingletonHolder0202.Invoke(_InterpretationDataChannel));
            InstanceHolder423.Invoke(_CircularMovement, SelfInstanceHolder020.Invoke(_InterpretationDataChannel));
            Tarn.Invoke(_CircularMovement, SliderTrack.Invoke(_InterpretationDataChannel));
            InstanceHolder596.Invoke(_CircularMovement, StaticHolder0282.Invoke(_InterpretationDataChannel));
            MovementSetter9.Invoke(_CircularMovement, Holder119.Invoke(_InterpretationDataChannel));

            // The channel gets the movement only when at least one of the two flags just copied
            // onto the movement, SliderTrack or SelfInstanceHolder020, is set on the channel.
            if (SliderTrack.Invoke(_InterpretationDataChannel) || SelfInstanceHolder020.Invoke(_InterpretationDataChannel))
            {
                InstanceHolder0462.Invoke(_InterpretationDataChannel, _CircularMovement);
            }

            // Runs after all channel state has been copied onto the movement, so
            // SingletonHolder0224 sees a fully filled movement.
            SingletonHolder0224.Invoke(this, _InterpretationData, _CircularMovement);

            // The channel parameter is passed through ParameterCloner before it is attached to the
            // movement.
            if (InstanceHolder110.Invoke(_InterpretationDataChannel) != null)
            {
                InstanceHolder0755.Invoke(_CircularMovement, ParameterCloner.Invoke(InstanceHolder110.Invoke(_InterpretationDataChannel)));
            }

            if (TokenHolder113.Invoke(_InterpretationDataChannel) != null)
            {
                double _FeedValue;

                // Chooses how the feed value is worked out. When the channel divisor is above the
                // embedded bound, the register value is divided by it: for example, 200 / 4 = 50.
                // Otherwise the divisor is not used, and the register value is scaled by the ratio
                // of two embedded constants.
                if (InstanceHolder0903.Invoke(_InterpretationDataChannel) > EmbeddedDataReader.GetDouble(118884))
                {
                    _FeedValue = TokenHolder71.Invoke(InstanceHolder395.Invoke(TokenHolder113.Invoke(_InterpretationDataChannel))) / InstanceHolder0903.Invoke(_InterpretationDataChannel);
                }
                else
                {
                    _FeedValue = TokenHolder71.Invoke(InstanceHolder395.Invoke(TokenHolder113.Invoke(_InterpretationDataChannel))) * EmbeddedDataReader.GetDouble(118892) / EmbeddedDataReader.GetDouble(118900);
                }

                FeedValueSetter.Invoke(_CircularMovement, _FeedValue);
            }

            MovementPreparer.Invoke(this, _InterpretationData, _CircularMovement, _InterpreterResult);

            // Checks each channel axis in turn. An error is added for an axis whose key Sentinel51
            // finds in m_ComputedAxisValues, or which IsCircularMoveAllowed rejects. One error is
            // added per such axis, and the loop always runs to the end.
            foreach (Axis _Axis in InstanceHolder11512.Invoke(_InterpretationDataChannel))
            {
                if (Sentinel51.Invoke(m_ComputedAxisValues, InstanceHolder345.Invoke(_Axis)) || !this.IsCircularMoveAllowed(_InterpretationDataChannel, _Axis))
                {
                    List<InterpreterException> _List = SelfHolder0892.Invoke(_InterpreterResult);

                    InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(27569), null);

                    InstanceHolder562.Invoke(_InterpreterException, Sentinel52.Invoke(this));

                    ExceptionListAdder.Invoke(_List, _InterpreterException);
                }
            }

            if (DefaultHolder91.Invoke(_Feed))
            {
                // An error is raised only when the feed flag is set, the feed value is at or below
                // the embedded bound, and the channel mode, cast to int, equals one of four
                // embedded values.
                if (Sentinel65.Invoke(_Feed) <= EmbeddedDataReader.GetDouble(118916))
                {
                    if ((int)InstanceHolder10111.Invoke(_InterpretationDataChannel) == EmbeddedDataReader.GetInt(118924) || (int)InstanceHolder10111.Invoke(_InterpretationDataChannel) == EmbeddedDataReader.GetInt(118928) || (int)InstanceHolder10111.Invoke(_InterpretationDataChannel) == EmbeddedDataReader.GetInt(118932) || (int)InstanceHolder10111.Invoke(_InterpretationDataChannel) == EmbeddedDataReader.GetInt(118936))
                    {
                        List<InterpreterException> _List = SelfHolder0892.Invoke(_InterpreterResult);

                        InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(27660), null);

                        InstanceHolder562.Invoke(_InterpreterException, Sentinel52.Invoke(this));

                        ExceptionListAdder.Invoke(_List, _InterpreterException);
                    }
                }
            }

            // When the channel's parameter set has no entry for ConstantSurfaceSpeedParameter, an
            // entry from InstanceHolder346 is added. This runs before the lookup by the same type
            // key further down.
            if (!InstanceHolder068.Invoke(StaticHolder041.Invoke(_InterpretationDataChannel), InstanceHolder982.GetTypeFromHandle2(typeof(ConstantSurfaceSpeedParameter).TypeHandle)))
            {
                PenHolder.Invoke(StaticHolder041.Invoke(_InterpretationDataChannel), InstanceHolder982.GetTypeFromHandle2(typeof(ConstantSurfaceSpeedParameter).TypeHandle), InstanceHolder346.Invoke());
            }

            InstanceHolder61.Invoke(_CircularMovement, InstanceHolder10111.Invoke(_InterpretationDataChannel));

            // The feed mode is read before InstanceHolder0744 runs. Dispatcher then receives that
            // earlier value, not one read after the call.
            EnumFeedMode _FeedMode = FeedModeGetter.Invoke(_InterpretationDataChannel);

            InstanceHolder0744.Invoke(this, _CircularMovement, _InterpretationData, _InterpreterResult);

            Dispatcher.Invoke(_InterpretationDataChannel, _FeedMode);

            // Runs only when the channel has an InstanceHolder185 value. The second call runs only
            // if SingletonHolder089 finds that value among the spindle registers of the general
            // data.
            if (InstanceHolder185.Invoke(_InterpretationDataChannel) != null)
            {
                SingletonHolder1132.Invoke(InstanceHolder0566.Invoke(_CircularMovement), InstanceHolder185.Invoke(_InterpretationDataChannel));

                if (SingletonHolder089.Invoke(InstanceHolder184.Invoke(_InterpretationData), InstanceHolder185.Invoke(_InterpretationDataChannel)))
                {
                    InstanceHolder0795.Invoke(InstanceHolder0566.Invoke(_CircularMovement), InstanceHolder96.Invoke(InstanceHolder119.Invoke(InstanceHolder184.Invoke(_InterpretationData), InstanceHolder185.Invoke(_InterpretationDataChannel))));
                }
            }

            // Stored on the context so that IsSpindleSpeedMatch and IsSpindleSpeedMatchAlt compare
            // against this parameter.
            _Context.SpeedParameter = (ConstantSurfaceSpeedParameter)ParameterSetCaster.Invoke(StaticHolder041.Invoke(_InterpretationDataChannel), InstanceHolder982.GetTypeFromHandle2(typeof(ConstantSurfaceSpeedParameter).TypeHandle));

            // The cutting-speed configuration is built only when Yucca holds and
            // InstanceHolder0966 does not. Otherwise the movement's configuration is set to null.
            // The same test also gates the spindle register update after the axis loop.
            if (Yucca.Invoke(_Context.SpeedParameter) && !InstanceHolder0966.Invoke(_Context.SpeedParameter))
            {
                AxisRegister _SelectedAxisRegister = SingletonHolder0945.Find(_InterpretationData, Sentinel5.SelectSpindle(_InterpretationData), (EnumAxisDirection)EmbeddedDataReader.GetInt(118940));

                // If no spindle entry matches, the default KeyValuePair is returned, and _Spindle
                // is null.
                KeyValuePair<Spindle, SpindleRegister> _SpindleEntry = InstanceHolder184.Invoke(_InterpretationData).FirstOrDefault(_Context.IsSpindleSpeedMatch);

                Spindle _Spindle = _SpindleEntry.Key;

                ConstantCuttingSpeedConfiguration _ConstantCuttingSpeedConfiguration = CircuitBreaker.Invoke();
                SpindleIdSetter.Invoke(_ConstantCuttingSpeedConfiguration, DefaultHolder54.Invoke(_Context.SpeedParameter));
                SpindleDataSetter.Invoke(_ConstantCuttingSpeedConfiguration, _Spindle);
                StaticHolder1062.Invoke(_ConstantCuttingSpeedConfiguration, (EnumAxisDirection)EmbeddedDataReader.GetInt(118944));
                // The stored coordinate is the sum of the offset and the InstanceHolder76 value of
                // the selected register.
                StaticHolder1052.Invoke(_ConstantCuttingSpeedConfiguration, CoordinateOffsetGetter.Invoke(_SelectedAxisRegister) + InstanceHolder76.Invoke(_SelectedAxisRegister));
                // The unit decides the divisor. Millimeter divides the speed by one embedded
                // constant, and every other unit divides it by the other.
                SingletonHolder0962.Invoke(_ConstantCuttingSpeedConfiguration, InstanceHolder0035.Invoke(Bridle.Invoke(_InterpretationData)) == EnumUnit.iMillimeter ? Sedge.Invoke(_Context.SpeedParameter) / EmbeddedDataReader.GetDouble(118956) : Sedge.Invoke(_Context.SpeedParameter) / EmbeddedDataReader.GetDouble(118948));
                SingletonHolder57.Invoke(_ConstantCuttingSpeedConfiguration, Bluff.Invoke(_CircularMovement));
                InstanceHolder0965.Invoke(_ConstantCuttingSpeedConfiguration, TokenHolder106.Invoke(_CircularMovement));
                SingletonHolder026.Invoke(_ConstantCuttingSpeedConfiguration, SpeedModeGetter.Invoke(_Context.SpeedParameter));

                InstanceHolder304.Invoke(_CircularMovement, _ConstantCuttingSpeedConfiguration);
            }
            else
            {
                InstanceHolder304.Invoke(_CircularMovement, null);
            }

            // For iPM_Unit movements, a missing InstanceHolder185 value is first filled through
            // Quill. If it is still null, an error is recorded and the method returns here. That
            // return skips the axis loops and the flag writes at the end of the method.
            if (TokenHolder106.Invoke(_CircularMovement) == EnumFeedMode.iPM_Unit)
            {
                if (InstanceHolder185.Invoke(_InterpretationDataChannel) == null)
                {
                    InstanceHolder647.Invoke(_InterpretationDataChannel, Quill.Invoke(this, _InterpretationData, InstanceHolder0515.GetChannelMap(_InterpretationData)));

                    if (InstanceHolder185.Invoke(_InterpretationDataChannel) == null)
                    {
                        List<InterpreterException> _List = SelfHolder0892.Invoke(_InterpreterResult);

                        InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(22304), null);

                        InstanceHolder562.Invoke(_InterpreterException, Sentinel52.Invoke(this));

                        ExceptionListAdder.Invoke(_List, _InterpreterException);

                        LabelHolder.Invoke(_InterpreterResult, InstanceHolder0404.Invoke(_InterpretationData));

                        List<InterpreterResult> _ErrorResults = StaticHolder025.Invoke();
                        InstanceHolder0953.Invoke(_ErrorResults, _InterpreterResult);

                        return _ErrorResults;
                    }

                    // These are the same two calls as in the block above, repeated for the value
                    // that Quill has just supplied.
                    SingletonHolder1132.Invoke(InstanceHolder0566.Invoke(_CircularMovement), InstanceHolder185.Invoke(_InterpretationDataChannel));
                    InstanceHolder0795.Invoke(InstanceHolder0566.Invoke(_CircularMovement), InstanceHolder96.Invoke(InstanceHolder119.Invoke(InstanceHolder184.Invoke(_InterpretationData), InstanceHolder185.Invoke(_InterpretationDataChannel))));
                }

                // Runs for every iPM_Unit movement, whether the value was already present or was
                // filled in just above.
                this.SetSpindleFeed(_CircularMovement, _InterpretationData, _InterpreterResult);
            }

            Holder33.Invoke(this, _InterpretationData);

            // Set from the first axis that resolves to a register, and shared by both segment
            // loops. Any later segment whose register value is the very same object takes its
            // start coordinates from this first register.
            AxisRegister _FirstAxisRegister = null;

            // One segment is built for each computed axis value, in the dictionary's enumeration
            // order. That order decides which axis becomes _FirstAxisRegister.
            foreach (KeyValuePair<string, FunctionParameter<double>> _ComputedAxisValues in m_ComputedAxisValues)
            {
                AxisRunContext _RunContext = new AxisRunContext();
                _RunContext.Segment = SegmentFactory.Invoke();
                SingletonHolder115.Invoke(_RunContext.Segment, _CircularMovement);
                InstanceHolder714.Invoke(_RunContext.Segment, _ComputedAxisValues.Value);

                // This is the default mode. It is replaced by an embedded constant when the key
                // matches one of the prefixes below.
                bool _AxisMode = SingletonHolder068.Invoke(_InterpretationDataChannel);

                string _Letter;

                // The key is tested against five string resources in turn, and the first match
                // wins. For a match, the letter is rebuilt by formatting a second resource with
                // the part of the key returned by InstanceHolder19. A key that matches none is
                // used unchanged.
                if (SelfHolder051.Invoke(_ComputedAxisValues.Key, StringResources.GetMessage(8329)))
                {
                    _Letter = SingletonHolder1074.Format(StringResources.GetMessage(2879), InstanceHolder19.Invoke(_ComputedAxisValues.Key, EmbeddedDataReader.GetInt(118964)));
                    _AxisMode = EmbeddedDataReader.GetInt(118968) != 0;
                }
                else if (SelfHolder051.Invoke(_ComputedAxisValues.Key, StringResources.GetMessage(8332)))
                {
                    _Letter = SingletonHolder1074.Format(StringResources.GetMessage(2873), InstanceHolder19.Invoke(_ComputedAxisValues.Key, EmbeddedDataReader.GetInt(118972)));
                    _AxisMode = EmbeddedDataReader.GetInt(118976) != 0;
                }
                else if (SelfHolder051.Invoke(_ComputedAxisValues.Key, StringResources.GetMessage(8335)))
                {
                    _Letter = SingletonHolder1074.Format(StringResources.GetMessage(3165), InstanceHolder19.Invoke(_ComputedAxisValues.Key, EmbeddedDataReader.GetInt(118980)));
                    _AxisMode = EmbeddedDataReader.GetInt(118984) != 0;
                }
                else if (SelfHolder051.Invoke(_ComputedAxisValues.Key, StringResources.GetMessage(9074)))
                {
                    _Letter = SingletonHolder1074.Format(StringResources.GetMessage(2876), InstanceHolder19.Invoke(_ComputedAxisValues.Key, EmbeddedDataReader.GetInt(118988)));
                    _AxisMode = EmbeddedDataReader.GetInt(118992) != 0;
                }
                else if (SelfHolder051.Invoke(_ComputedAxisValues.Key, StringResources.GetMessage(9086)))
                {
                    _Letter = SingletonHolder1074.Format(StringResources.GetMessage(4855), InstanceHolder19.Invoke(_ComputedAxisValues.Key, EmbeddedDataReader.GetInt(118996)));
                    _AxisMode = EmbeddedDataReader.GetInt(119000) != 0;
                }
                else
                {
                    _Letter = _ComputedAxisValues.Key;
                }

                // Null when the channel has no axis for this letter. In that case the else branch
                // records an error carrying the parameter's SingletonHolder0823 value, and no
                // segment is added.
                Tuple<int, Axis> _TupleAxis = InstanceHolder0245.Invoke(_InterpretationDataChannel, _Letter);

                if (_TupleAxis != null)
                {
                    MessageBus.Invoke(_RunContext.Segment, SelfInstanceHolder119.Invoke(_TupleAxis));

                    Tuple<bool, double> _AxisFeed = InstanceHolder495.Invoke(this, _InterpretationData, SelfInstanceHolder119.Invoke(_TupleAxis));
                    SelfHolder047.Invoke(_RunContext.Segment, DefaultHolder91.Invoke(_AxisFeed));
                    SingletonHolder46.Invoke(_RunContext.Segment, Sentinel65.Invoke(_AxisFeed));

                    if (InstanceHolder0818.Invoke(_RunContext.Segment))
                    {
                        // All returns true for an empty sequence, so with no spindles
                        // StaticHolder0762 runs whenever the segment test passes.
                        if (InstanceHolder526.Invoke(_InterpretationData).All(_RunContext.IsSpindleOfSegment))
                        {
                            StaticHolder0762.Invoke(this, _InterpretationData, _InterpreterResult, _CircularMovement, _RunContext.Segment);
                        }
                    }

                    // The parameter is scaled only when the axis is in either of the two channel
                    // lists and both channel flags are false. The rewritten value is the one
                    // written to the register below.
                    if (InstanceHolder0636.Invoke(InstanceHolder734.Invoke(_InterpretationDataChannel), SelfInstanceHolder119.Invoke(_TupleAxis)) || InstanceHolder0636.Invoke(SingletonHolder0102.Invoke(_InterpretationDataChannel), SelfInstanceHolder119.Invoke(_TupleAxis)))
                    {
                        if (!StaticHolder0122.Invoke(_InterpretationDataChannel))
                        {
                            if (!InstanceHolder1098.Invoke(_InterpretationDataChannel))
                            {
                                FunctionParameter<double> _Parameter = _ComputedAxisValues.Value;
                                InstanceHolder1052.Invoke(_Parameter, SingletonHolder66.Invoke(_Parameter) * EmbeddedDataReader.GetDouble(119004));
                            }
                        }
                    }

                    // The register is looked up by the key of the axis name just set on the
                    // segment, under the spindle chosen by Sentinel5.
                    AxisRegister _AxisRegister = LayoutHolder.Invoke(_InterpretationData, Sentinel5.SelectSpindle(_InterpretationData), SingletonHolder0084.GetKey(AxisNameAccessor.Invoke(_RunContext.Segment)));

                    // These two start values are cloned before the register is written below. The
                    // two values set after that write take the register's new coordinate.
                    SingletonHolder1203.Invoke(_RunContext.Segment, (AxisCoordinateValue)CoordinateCloner.Invoke(InstanceHolder395.Invoke(_AxisRegister) as AxisCoordinateValue));
                    SingletonHolder1213.Invoke(_RunContext.Segment, (AxisCoordinateValue)CoordinateCloner.Invoke(InstanceHolder395.Invoke(_AxisRegister) as AxisCoordinateValue));

                    if (_FirstAxisRegister != null)
                    {
                        // The check is ReferenceEquals, so the first register's coordinates are
                        // used only when both registers hold the same value object, not merely
                        // equal values.
                        if (ReferenceEquals(SelfHolder023.GetRegisterValue(_AxisRegister), SelfHolder023.GetRegisterValue(_FirstAxisRegister)))
                        {
                            SingletonHolder1203.Invoke(_RunContext.Segment, (AxisCoordinateValue)CoordinateCloner.Invoke(InstanceHolder395.Invoke(_FirstAxisRegister) as AxisCoordinateValue));
                            SingletonHolder1213.Invoke(_RunContext.Segment, (AxisCoordinateValue)CoordinateCloner.Invoke(InstanceHolder395.Invoke(_FirstAxisRegister) as AxisCoordinateValue));
                        }
                    }

                    if (_FirstAxisRegister == null)
                    {
                        _FirstAxisRegister = Holder14.Invoke(this, _InterpretationData, _AxisRegister, _InterpreterResult);
                    }

                    // Divides the parameter by the embedded constant only when all four tests
                    // hold: the axis kind, the channel order, the segment value bound and the unit
                    // each match.
                    if ((int)InstanceHolder0364.Invoke(SelfInstanceHolder119.Invoke(_TupleAxis)) == EmbeddedDataReader.GetInt(119012))
                    {
                        if (OrderQueue.Invoke(InstanceHolder655.Invoke(_InterpretationDataChannel)) != EmbeddedDataReader.GetInt(119016))
                        {
                            if (SingletonHolder0633.Invoke(_RunContext.Segment) > EmbeddedDataReader.GetDouble(119020))
                            {
                                if ((int)InstanceHolder0035.Invoke(Bridle.Invoke(_InterpretationData)) == EmbeddedDataReader.GetInt(119028))
                                {
                                    FunctionParameter<double> _Parameter = _ComputedAxisValues.Value;
                                    InstanceHolder1052.Invoke(_Parameter, SingletonHolder66.Invoke(_Parameter) / EmbeddedDataReader.GetDouble(119032));
                                }
                            }
                        }
                    }

                    // The register setting is put to one constant before the write, replaced by
                    // the compensation result when compensation is on, and set to another constant
                    // once the segment's end values are read. The write below uses whichever
                    // setting is in force at that moment.
                    SingletonHolder050.Invoke(_AxisRegister, EmbeddedDataReader.GetDouble(119040));

                    if (ColorPalette.GetCompensation(_InterpretationDataChannel) != EnumToolCompensation.iNone)
                    {
                        SingletonHolder050.Invoke(_AxisRegister, SingletonHolder075.Invoke(this, _InterpretationData, Steppe.Invoke(SelfHolder023.GetRegisterValue(_AxisRegister))));
                    }

                    // Four cases. _AxisMode chooses between InstanceHolder873 and
                    // InstanceHolder0215, and InstanceHolder044 on the axis decides whether the
                    // value is first divided by an embedded constant.
                    if (!_AxisMode)
                    {
                        if (InstanceHolder044.Invoke(SelfInstanceHolder119.Invoke(_TupleAxis)))
                        {
                            InstanceHolder873.Invoke(_AxisRegister, SingletonHolder66.Invoke(_ComputedAxisValues.Value) / EmbeddedDataReader.GetDouble(119048), _InterpretationDataChannel);
                        }
                        else
                        {
                            InstanceHolder873.Invoke(_AxisRegister, SingletonHolder66.Invoke(_ComputedAxisValues.Value), _InterpretationDataChannel);
                        }
                    }
                    else if (InstanceHolder044.Invoke(SelfInstanceHolder119.Invoke(_TupleAxis)))
                    {
                        InstanceHolder0215.Invoke(_AxisRegister, SingletonHolder66.Invoke(_ComputedAxisValues.Value) / EmbeddedDataReader.GetDouble(119056), _InterpretationDataChannel);
                    }
                    else
                    {
                        InstanceHolder0215.Invoke(_AxisRegister, SingletonHolder66.Invoke(_ComputedAxisValues.Value), _InterpretationDataChannel);
                    }

                    // These end coordinates are cloned after the write, so they hold the
                    // register's updated value.
                    InstanceHolder1156.Invoke(_RunContext.Segment, (AxisCoordinateValue)CoordinateCloner.Invoke(InstanceHolder395.Invoke(_AxisRegister) as AxisCoordinateValue));
                    Coral.Invoke(_RunContext.Segment, (AxisCoordinateValue)CoordinateCloner.Invoke(InstanceHolder395.Invoke(_AxisRegister) as AxisCoordinateValue));
                    SingletonHolder0975.Invoke(_RunContext.Segment, SingletonHolder0864.Invoke(_AxisRegister));

                    SingletonHolder050.Invoke(_AxisRegister, EmbeddedDataReader.GetDouble(119064));

                    // Only axes that resolved to a channel axis reach this point and add their
                    // segment to the movement.
                    TokenHolder37.Invoke(StaticHolder122.Invoke(_CircularMovement), _RunContext.Segment);

                    if ((int)SelfInstanceHolder042.Invoke(SelfInstanceHolder119.Invoke(_TupleAxis)) == EmbeddedDataReader.GetInt(119072))
                    {
                        // When the modulo is above the first bound, the position is reduced into
                        // the range 0 to modulo. A position below the second bound uses ((p % m) +
                        // m) % m, because C#'s % keeps the sign of the dividend. For example, p =
                        // -30 and m = 360 gives -30, then 330, then 330; p = 370 gives 10.
                        double _Position = SingletonHolder079.Invoke(Slate.Invoke(_RunContext.Segment));
                        double _Modulo = InstanceHolder144.Invoke(SelfInstanceHolder119.Invoke(_TupleAxis));

                        // An error is raised when the reduced position is not contained in the
                        // list. Contains on doubles uses exact equality.
                        if (!InstanceHolder012.Invoke(ForbiddenPositionsGetter.Invoke(SelfInstanceHolder119.Invoke(_TupleAxis))).Contains(_Modulo > EmbeddedDataReader.GetDouble(119076) ? (_Position >= EmbeddedDataReader.GetDouble(119084) ? _Position % _Modulo : (_Position % _Modulo + _Modulo) % _Modulo) : _Position))
                        {
                            // The reported position is scaled by one of two embedded factors,
                            // chosen by InstanceHolder044. The axis key is passed as the second
                            // message argument.
                            double _Factor = InstanceHolder044.Invoke(SelfInstanceHolder119.Invoke(_TupleAxis)) ? EmbeddedDataReader.GetDouble(119100) : EmbeddedDataReader.GetDouble(119092);

                            List<object> _Arguments = InstanceHolder1006.CreateList();
                            MapperHolder.Add(_Arguments, _Position * _Factor);
                            MapperHolder.Add(_Arguments, SingletonHolder0084.GetKey(SelfInstanceHolder119.Invoke(_TupleAxis)));

                            List<InterpreterException> _List = SelfHolder0892.Invoke(_InterpreterResult);

                            InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(27749), Holder44.Invoke(_Arguments));

                            InstanceHolder562.Invoke(_InterpreterException, Sentinel52.Invoke(this));

                            ExceptionListAdder.Invoke(_List, _InterpreterException);
                        }
                    }
                }
                else
                {
                    List<InterpreterException> _List = SelfHolder0892.Invoke(_InterpreterResult);

                    InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(13324), null);

                    DefaultHolder94.Invoke(_InterpreterException, SingletonHolder0823.Invoke(_ComputedAxisValues.Value));

                    ExceptionListAdder.Invoke(_List, _InterpreterException);
                }
            }

            // After the axis loop, the spindle register is updated from the speed axis register,
            // under the same condition that built the cutting-speed configuration.
            if (Yucca.Invoke(_Context.SpeedParameter) && !InstanceHolder0966.Invoke(_Context.SpeedParameter))
            {
                KeyValuePair<Spindle, SpindleRegister> _SpeedSpindleEntry = InstanceHolder184.Invoke(_InterpretationData).FirstOrDefault(_Context.IsSpindleSpeedMatchAlt);

                // Null when IsSpindleSpeedMatchAlt matches no entry, which skips the update.
                SpindleRegister _SpindleRegister = _SpeedSpindleEntry.Value;

                if (_SpindleRegister != null)
                {
                    if (SelfHolder113.Invoke(_CircularMovement) != null)
                    {
                        Tuple<int, Axis> _SpeedAxis = InstanceHolder275.Invoke(_InterpretationDataChannel, SingletonHolder0994.Invoke(SelfHolder113.Invoke(_CircularMovement)));

                        if (_SpeedAxis != null)
                        {
                            AxisRegister _SpeedAxisRegister = SingletonHolder0945.Find(_InterpretationData, InstanceHolder372.Invoke(_SpeedAxis), SingletonHolder0994.Invoke(SelfHolder113.Invoke(_CircularMovement)));

                            InstanceHolder752.Invoke(_SpindleRegister, InstanceHolder0376.Invoke(_Context.SpeedParameter, StaticHolder097.Invoke(InstanceHolder395.Invoke(_SpeedAxisRegister))));
                        }
                    }
                }
            }

            bool _DirectionFlag = TokenHolder6.Invoke(this, _InterpretationData);

            // The first constant is chosen when the flag is true for a CCWCircularMoveFunction, or
            // false for a CWCircularMoveFunction. For example, a CW function with the flag false
            // gets the first constant. Every other combination gets the second.
            StaticHolder0172.Invoke(_CircularMovement, (EnumCircularDirection)(_DirectionFlag && this is CCWCircularMoveFunction || !_DirectionFlag && this is CWCircularMoveFunction ? EmbeddedDataReader.GetInt(119112) : EmbeddedDataReader.GetInt(119108)));

            // Picks among three cases using SelfHolder0052.Negate on four parameters. The first
            // case applies when Negate is true for the SingletonHolder0895 parameter and false for
            // the other three. The second applies when it is false for that parameter and true for
            // at least one other. Any other mix, including true for none, records an error.
            if (SelfHolder0052.Negate(SingletonHolder0895.Invoke(this)) && !SelfHolder0052.Negate(Umbra.Invoke(this)) && !SelfHolder0052.Negate(SelfHolder067.Invoke(this)) && !SelfHolder0052.Negate(SingletonHolder087.Invoke(this)))
            {
                // The arc generation type depends on whether the parameter value is above the
                // embedded bound. The next line stores its absolute value plus a constant.
                SelfHolder0182.Invoke(_CircularMovement, (EnumArcGenerationType)(this.GetFunctionParameterValue<double>(SingletonHolder0895.Invoke(this), _InterpretationData, _InterpreterResult) > EmbeddedDataReader.GetDouble(119116) ? EmbeddedDataReader.GetInt(119128) : EmbeddedDataReader.GetInt(119124)));

                Cove.Invoke(_CircularMovement, PenRack.Abs(this.GetFunctionParameterValue<double>(SingletonHolder0895.Invoke(this), _InterpretationData, _InterpreterResult)) + EmbeddedDataReader.GetDouble(119132));

                // Validation runs after the type and magnitude are set, and RegionNames is filled
                // only afterwards.
                this.ValidateCircularMovement(_CircularMovement, _InterpretationData, _InterpreterResult);

                RegionNames.Invoke(_CircularMovement, SingletonHolder0362.Invoke(_CircularMovement));
            }
            else if ((SelfHolder0052.Negate(Umbra.Invoke(this)) || SelfHolder0052.Negate(SelfHolder067.Invoke(this)) || SelfHolder0052.Negate(SingletonHolder087.Invoke(this))) && !SelfHolder0052.Negate(SingletonHolder0895.Invoke(this)))
            {
                // The second way of defining the arc goes through ApplyCircularMove. It also ends
                // by filling RegionNames.
                this.ApplyCircularMove(_CircularMovement, _InterpretationData, _InterpreterResult);

                RegionNames.Invoke(_CircularMovement, SingletonHolder0362.Invoke(_CircularMovement));
            }
            else
            {
                List<InterpreterException> _List = SelfHolder0892.Invoke(_InterpreterResult);

                InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(27848), null);

                InstanceHolder562.Invoke(_InterpreterException, Sentinel52.Invoke(this));

                ExceptionListAdder.Invoke(_List, _InterpreterException);
            }

            // The group flag is set to an embedded constant before the remaining axes are filled
            // in. It is set again near the end.
            GroupHolder.Invoke(_InterpretationDataChannel, EmbeddedDataReader.GetInt(119140) != 0);

            // For every channel axis that has no segment of that direction in StaticHolder122, a
            // segment is added whose start and end coordinates all come from the axis register.
            // These segments go to the InstanceHolder064 collection, not StaticHolder122.
            foreach (KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> _AxisEntry in Holder67.Invoke(_InterpretationDataChannel))
            {
                AxisDirectionFilter _Filter = new AxisDirectionFilter();
                _Filter.AxisEntry = _AxisEntry;

                AxisRegister _AxisRegister = LayoutHolder.Invoke(_InterpretationData, Sentinel5.SelectSpindle(_InterpretationData), SingletonHolder0084.GetKey(SelfInstanceHolder119.Invoke(_Filter.AxisEntry.Value)));

                if (StaticHolder122.Invoke(_CircularMovement).FirstOrDefault(_Filter.IsAxisDirectionMatch) == null)
                {
                    AxisSegment _Segment = SegmentFactory.Invoke();
                    SingletonHolder115.Invoke(_Segment, _CircularMovement);
                    MessageBus.Invoke(_Segment, SelfHolder023.GetRegisterValue(_AxisRegister));
                    SelfHolder1072.Invoke(_Segment, TokenHolder71.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    StaticHolder0772.Invoke(_Segment, TokenHolder71.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(_Segment), TokenHolder71.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    StaticHolder0302.Invoke(InstanceHolder0643.Invoke(_Segment), StaticHolder097.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    SingletonHolder0505.Invoke(StaticHolder058.Invoke(_Segment), TokenHolder71.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    StaticHolder0302.Invoke(StaticHolder058.Invoke(_Segment), StaticHolder097.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    SingletonHolder0975.Invoke(_Segment, SingletonHolder0864.Invoke(_AxisRegister));

                    if (_FirstAxisRegister != null)
                    {
                        if (ReferenceEquals(SelfHolder023.GetRegisterValue(_AxisRegister), SelfHolder023.GetRegisterValue(_FirstAxisRegister)))
                        {
                            SelfHolder1072.Invoke(_Segment, TokenHolder71.Invoke(InstanceHolder395.Invoke(_FirstAxisRegister)));
                            StaticHolder0772.Invoke(_Segment, TokenHolder71.Invoke(InstanceHolder395.Invoke(_FirstAxisRegister)));
                            SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(_Segment), TokenHolder71.Invoke(InstanceHolder395.Invoke(_FirstAxisRegister)));
                            StaticHolder0302.Invoke(InstanceHolder0643.Invoke(_Segment), StaticHolder097.Invoke(InstanceHolder395.Invoke(_FirstAxisRegister)));
                            // The second coordinate set is also taken from the first
                            // register, like the other sets.
                            SingletonHolder0505.Invoke(StaticHolder058.Invoke(_Segment), TokenHolder71.Invoke(InstanceHolder395.Invoke(_FirstAxisRegister)));
                            StaticHolder0302.Invoke(StaticHolder058.Invoke(_Segment), StaticHolder097.Invoke(InstanceHolder395.Invoke(_FirstAxisRegister)));
                            SingletonHolder0975.Invoke(_Segment, SingletonHolder0864.Invoke(_FirstAxisRegister));
                        }
                    }

                    // If neither loop has set the first register yet, the first axis filled here
                    // becomes it.
                    if (_FirstAxisRegister == null)
                    {
                        _FirstAxisRegister = Holder14.Invoke(this, _InterpretationData, _AxisRegister, _InterpreterResult);
                    }

                    SingletonHolder0505.Invoke(Slate.Invoke(_Segment), TokenHolder71.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    StaticHolder0302.Invoke(Slate.Invoke(_Segment), StaticHolder097.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    SingletonHolder0505.Invoke(SingletonHolder0154.Invoke(_Segment), TokenHolder71.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    StaticHolder0302.Invoke(SingletonHolder0154.Invoke(_Segment), StaticHolder097.Invoke(InstanceHolder395.Invoke(_AxisRegister)));
                    SingletonHolder46.Invoke(_Segment, Sentinel65.Invoke(InstanceHolder495.Invoke(this, _InterpretationData, AxisNameAccessor.Invoke(_Segment))));
                    SelfHolder047.Invoke(_Segment, DefaultHolder91.Invoke(InstanceHolder495.Invoke(this, _InterpretationData, AxisNameAccessor.Invoke(_Segment))));

                    TokenHolder37.Invoke(InstanceHolder064.Invoke(_CircularMovement), _Segment);
                }

                // Adds the axis to the general data's InstanceHolder217 list only when it is not
                // already there, so the list holds each axis at most once.
                if (!InstanceHolder0636.Invoke(InstanceHolder217.Invoke(_InterpretationData), SelfInstanceHolder119.Invoke(_Filter.AxisEntry.Value)))
                {
                    SingletonHolder0603.Invoke(InstanceHolder217.Invoke(_InterpretationData), SelfInstanceHolder119.Invoke(_Filter.AxisEntry.Value));
                }
            }

            if (!SelfInstanceHolder112.Invoke(this, _InterpretationData, _CircularMovement))
            {
                // Unlike the other errors, this one is appended to the list returned by
                // InstanceHolder0286.
                List<InterpreterException> _List = InstanceHolder0286.Invoke(_InterpreterResult);

                InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(27963), null);

                InstanceHolder562.Invoke(_InterpreterException, Sentinel52.Invoke(this));

                ExceptionListAdder.Invoke(_List, _InterpreterException);
            }

            InstanceHolder11410.Invoke(_CircularMovement, StaticHolder0382.Invoke(this, _InterpretationData, _InterpreterResult, _CircularMovement));

            // The movements computed from the circular movement decide which output branch below
            // is taken.
            List<Movement> _Movements = InstanceHolder0422.Invoke(this, _InterpretationData, _CircularMovement);

            // Three outputs. If InstanceHolder1210 is set, the movement is handed to
            // InstanceHolder54 only when the InstanceHolder0293 collection has size zero;
            // otherwise an error is raised. Else, when SelfInstanceHolder020 is set and there are
            // more movements than the constant, the registers are updated and one block per
            // movement is added. Otherwise a single block is added.
            if (InstanceHolder1210.Invoke(_InterpretationDataChannel))
            {
                if (SingletonHolder020.Size(IntegerConverter.Invoke(InstanceHolder0293.Invoke(_InterpretationDataChannel))) == 0)
                {
                    InstanceHolder54.Invoke(SingletonHolder90.Invoke(InstanceHolder0293.Invoke(_InterpretationDataChannel)), _CircularMovement);
                }
                else
                {
                    List<InterpreterException> _List = SelfHolder0892.Invoke(_InterpreterResult);

                    InterpreterException _InterpreterException = Holder51.Invoke(StringResources.GetMessage(25512), null);

                    InstanceHolder562.Invoke(_InterpreterException, Sentinel52.Invoke(this));

                    ExceptionListAdder.Invoke(_List, _InterpreterException);
                }
            }
            else if (SelfInstanceHolder020.Invoke(_InterpretationDataChannel) && SingletonHolder020.Size(_Movements) > EmbeddedDataReader.GetInt(119144))
            {
                // Only the last movement's segments update the axis registers, with its
                // StaticHolder122 segments handled before its InstanceHolder064 segments.
                Movement _LastMovement = _Movements.Last();

                foreach (AxisSegment _Segment in StaticHolder122.Invoke(_LastMovement))
                {
                    AxisRegister _AxisRegister = LayoutHolder.Invoke(_InterpretationData, Sentinel5.SelectSpindle(_InterpretationData), SingletonHolder0084.GetKey(AxisNameAccessor.Invoke(_Segment)));

                    // The group flag is saved, set to a constant for the Beech call, and then
                    // restored. Each register update sees the constant, and the channel keeps its
                    // earlier flag afterwards.
                    bool _GroupState = StaticHolder0122.Invoke(_InterpretationDataChannel);
                    GroupHolder.Invoke(_InterpretationDataChannel, EmbeddedDataReader.GetInt(119148) != 0);

                    // Both the start and end values come from the segment's Slate coordinate, each
                    // passed through InstanceHolder82 with its own embedded integer.
                    double _StartValue = InstanceHolder82.Invoke(SingletonHolder079.Invoke(Slate.Invoke(_Segment)), EmbeddedDataReader.GetInt(119152));
                    double _EndValue = InstanceHolder82.Invoke(InstanceHolder0402.Invoke(Slate.Invoke(_Segment)), EmbeddedDataReader.GetInt(119156));

                    Beech.Invoke(_AxisRegister, _StartValue, _EndValue, _InterpretationDataChannel);

                    GroupHolder.Invoke(_InterpretationDataChannel, _GroupState);
                }

                foreach (AxisSegment _Segment in InstanceHolder064.Invoke(_LastMovement))
                {
                    AxisRegister _AxisRegister = LayoutHolder.Invoke(_InterpretationData, Sentinel5.SelectSpindle(_InterpretationData), SingletonHolder0084.GetKey(AxisNameAccessor.Invoke(_Segment)));

                    bool _GroupState = StaticHolder0122.Invoke(_InterpretationDataChannel);
                    GroupHolder.Invoke(_InterpretationDataChannel, EmbeddedDataReader.GetInt(119160) != 0);

                    double _StartValue = InstanceHolder82.Invoke(SingletonHolder079.Invoke(Slate.Invoke(_Segment)), EmbeddedDataReader.GetInt(119164));
                    double _EndValue = InstanceHolder82.Invoke(InstanceHolder0402.Invoke(Slate.Invoke(_Segment)), EmbeddedDataReader.GetInt(119168));

                    Beech.Invoke(_AxisRegister, _StartValue, _EndValue, _InterpretationDataChannel);

                    GroupHolder.Invoke(_InterpretationDataChannel, _GroupState);
                }

                foreach (Movement _Movement in _Movements)
                {
                    ActionBlock _ActionBlock = SingletonHolder120.Invoke(_Movement);
                    InstanceHolder0974.Invoke(InstanceHolder1183.Invoke(_InterpreterResult), _ActionBlock);
                }
            }
            else
            {
                ActionBlock _ActionBlock = SingletonHolder120.Invoke(_CircularMovement);
                InstanceHolder0974.Invoke(InstanceHolder1183.Invoke(_InterpreterResult), _ActionBlock);
            }

            InstanceHolder945.Invoke(_InterpretationDataChannel, this);

            // The group flag is written again, and the value saved before the early block is
            // restored through InstanceHolder354.
            GroupHolder.Invoke(_InterpretationDataChannel, EmbeddedDataReader.GetInt(119172) != 0);

            InstanceHolder354.Invoke(_InterpretationDataChannel, _SimulatedMovement);

            if (InstanceHolder095.Invoke(_InterpretationDataChannel))
            {
                // A foreach iteration variable is read-only and cannot be passed by ref, so each
                // pair is copied into a local that Cliff can take by ref.
                foreach (KeyValuePair<Axis, CorrectorNumberInformation> _Corrector in InstanceHolder0406.Invoke(Ginkgo.Invoke(_CircularMovement)))
                {
                    KeyValuePair<Axis, CorrectorNumberInformation> _CorrectorEntry = _Corrector;
                    InstanceHolder912.Invoke(UpdateChannel.Invoke(Ginkgo.Invoke(_CircularMovement), Cliff.Invoke(ref _CorrectorEntry)), EmbeddedDataReader.GetInt(119176));
                }

                // Runs under the same InstanceHolder095 test as the block near the start, after
                // the corrector entries are updated.
                InstanceHolder10612.Invoke(_InterpretationDataChannel, EmbeddedDataReader.GetInt(119180) != 0);
            }

            // InstanceHolder0182 runs after all channel restores and before the result is
            // labelled.
            InstanceHolder0182.Invoke(this, _InterpretationData);

            LabelHolder.Invoke(_InterpreterResult, InstanceHolder0404.Invoke(_InterpretationData));

            // Normal return: the labelled result register is wrapped in a list built the same way
            // as at the two early exits.
            List<InterpreterResult> _InterpreterResults = StaticHolder025.Invoke();
            InstanceHolder0953.Invoke(_InterpreterResults, _InterpreterResult);

            return _InterpreterResults;
        }
        #endregion Methods
    }
}
