/*
 * Rebuilds the time-indexed caches on a ProgramViewModel from the interpreted program. The
 * per-channel list of machine actions with their start times (DurationsCaches) is built first, and
 * AxesTimeCaches is derived from it. An optional machining pass then buckets machining axis
 * positions by time and derives pause, feed-rate, M-code and tool timelines. The pause, feed-rate,
 * M-code and tool builders read DurationsCaches, so that cache must be filled before them. Each
 * builder creates a fresh dictionary and assigns it to the view model in one step, replacing the
 * previous cache.
 */
using static ISOTextEditor.ProgramEditor;
using MeldeRix.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Converters;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using AxisPosition = TISIS.Generator.Data.AxisPosition;
using ISOTextEditor;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    /// Stateless helper: all input and output goes through the ProgramViewModel passed to each
    /// method.
    /// </summary>
    public static class TimeCacheUpdater
    {
        #region public methods
        /// <summary>
        /// Entry point; the machining caches are rebuilt only when _UpdateMachiningTimeCaches is
        /// true, otherwise their previous values on the view model are left untouched.
        /// </summary>
        public static void UpdateInfosByTimeCaches(ProgramViewModel _ProgramViewModel, bool _UpdateMachiningTimeCaches = false)
        {
            if (_ProgramViewModel == null)
                return;

            // Must run before every other builder, because AxesTimeCaches and the later timeline
            // builders enumerate DurationsCaches keys and entries.
            UpdateDurationTimeCaches(_ProgramViewModel);
            UpdateAxisInfosByAxesTimeCaches(_ProgramViewModel);

            if (_UpdateMachiningTimeCaches)
            {
                UpdateAxisMachiningInfosByAxesTimeCaches(_ProgramViewModel);
                UpdateToolSetMachiningInfosByToolSetTimeCaches(_ProgramViewModel);
                UpdatePauseTimeCaches(_ProgramViewModel);
                UpdateFeedRateTimeCaches(_ProgramViewModel);
                UpdateChannelMCodeFunctionInfosByFunctionsTimeCaches(_ProgramViewModel);
                UpdateChannelToolFunctionInfosByFunctionsTimeCaches(_ProgramViewModel);
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Groups every machining axis position into time buckets, then fills gaps so that every
        /// bucket holds a position for every axis that has any. The result is keyed by the integer
        /// time key, then by axis.
        /// </summary>
        private static void UpdateAxisMachiningInfosByAxesTimeCaches(ProgramViewModel _ProgramViewModel)
        {
            // Without machining positions there is nothing to bucket, and AxesMachiningTimeCaches
            // keeps its previous value.
            if (_ProgramViewModel.DocumentInfos == null || _ProgramViewModel.DocumentInfos.AxesTimeCachesForMachining == null)
                return;
            Dictionary<int, Dictionary<Axis, List<AxisPosition>>> gAxesTimeCaches = new Dictionary<int, Dictionary<Axis, List<AxisPosition>>>();
            foreach (KeyValuePair<Axis, List<AxisPosition>> aAxisPositions in _ProgramViewModel.DocumentInfos.AxesTimeCachesForMachining)
            {
                foreach (AxisPosition aAxisPosition in aAxisPositions.Value)
                {
                    // Time is scaled by 10000 and rounded, so times that round to the same
                    // ten-thousandth share a bucket: 1.23456 becomes 12345.6, which rounds to key
                    // 12346.
                    int gSafeDivider = (int)Math.Round(aAxisPosition.Time * 10000);

                    if (!gAxesTimeCaches.ContainsKey(gSafeDivider))
                        gAxesTimeCaches.Add(gSafeDivider, new Dictionary<Axis, List<AxisPosition>>());
                    if (!gAxesTimeCaches[gSafeDivider].ContainsKey(aAxisPositions.Key))
                        gAxesTimeCaches[gSafeDivider].Add(aAxisPositions.Key, new List<AxisPosition>());

                    gAxesTimeCaches[gSafeDivider][aAxisPositions.Key].Add(aAxisPosition);
                }
            }
            // Ascending time keys; the fill pass below depends on this order to carry positions
            // forward.
            List<int> gSortedFeedRateChannel = gAxesTimeCaches.Keys.OrderBy(e => e).ToList();

            // Fill pass, worked through an example: X has keys 10 and 30, Y has key 20, giving
            // sorted keys 10, 20, 30. For X, key 20 receives X's entry from key 10. For Y, the
            // start value is Y's first position, so key 10 receives Y@20 and key 30 also receives
            // Y@20.
            foreach (KeyValuePair<Axis, List<AxisPosition>> aAxisPositions in _ProgramViewModel.DocumentInfos.AxesTimeCachesForMachining)
            {
                // The first position of the axis seeds the fill, so buckets before the axis's
                // first real entry get that first position.
                AxisPosition gLastPosition = aAxisPositions.Value.FirstOrDefault();
                if (gLastPosition == null)
                    continue;

                foreach (int gFRCKey in gSortedFeedRateChannel)
                {
                    if (!gAxesTimeCaches[gFRCKey].ContainsKey(aAxisPositions.Key))
                    {
                        gAxesTimeCaches[gFRCKey].Add(aAxisPositions.Key, new List<AxisPosition>() { });
                        gAxesTimeCaches[gFRCKey][aAxisPositions.Key].Add(gLastPosition);
                    }
                    // Last() is used because a bucket can hold several positions of one axis; the
                    // latest one is what gets carried into the next empty bucket.
                    gLastPosition = gAxesTimeCaches[gFRCKey][aAxisPositions.Key].Last();
                }
            }
            _ProgramViewModel.AxesMachiningTimeCaches = gAxesTimeCaches;
        }

        /// <summary>
        /// Builds two indexes over the same machining positions: one by time key and axis, one by
        /// the movement's Function and axis. Unlike the axis pass above, it does no gap filling.
        /// </summary>
        private static void UpdateToolSetMachiningInfosByToolSetTimeCaches(ProgramViewModel _ProgramViewModel)
        {
            if (_ProgramViewModel.DocumentInfos == null || _ProgramViewModel.DocumentInfos.AxesTimeCachesForMachining == null)
                return;
            Dictionary<int, Dictionary<Axis, List<AxisPosition>>> gToolTimeCaches = new Dictionary<int, Dictionary<Axis, List<AxisPosition>>>();
            Dictionary<IFunction, Dictionary<Axis, List<AxisPosition>>> gToolSetModifiedCaches = new Dictionary<IFunction, Dictionary<Axis, List<AxisPosition>>>();
            foreach (KeyValuePair<Axis, List<AxisPosition>> aAxisPositions in _ProgramViewModel.DocumentInfos.AxesTimeCachesForMachining)
            {
                foreach (AxisPosition aAxisPosition in aAxisPositions.Value)
                {
                    // Same time key as the axis pass: Time multiplied by 10000 and rounded.
                    int gSafeDivider = (int)Math.Round(aAxisPosition.Time * 10000);

                    if (!gToolTimeCaches.ContainsKey(gSafeDivider))
                        gToolTimeCaches.Add(gSafeDivider, new Dictionary<Axis, List<AxisPosition>>());
                    if (!gToolTimeCaches[gSafeDivider].ContainsKey(aAxisPositions.Key))
                        gToolTimeCaches[gSafeDivider].Add(aAxisPositions.Key, new List<AxisPosition>());

                    // Keeps at most one position per Movement in each bucket and axis; the check
                    // is a linear scan of that list.
                    if (!gToolTimeCaches[gSafeDivider][aAxisPositions.Key].Select(e => e.Movement).Contains(aAxisPosition.Movement))
                        gToolTimeCaches[gSafeDivider][aAxisPositions.Key].Add(aAxisPosition);

                    // The second index groups positions by the function that produced their
                    // movement, so all positions from one function can be found together.
                    IFunction gToolFunction = aAxisPosition.Movement.Function;
                    if (!gToolSetModifiedCaches.ContainsKey(gToolFunction))
                        gToolSetModifiedCaches.Add(gToolFunction, new Dictionary<Axis, List<AxisPosition>>());
                    if (!gToolSetModifiedCaches[gToolFunction].ContainsKey(aAxisPositions.Key))
                        gToolSetModifiedCaches[gToolFunction].Add(aAxisPositions.Key, new List<AxisPosition>());

                    // The same one-position-per-Movement rule applies inside each function and
                    // axis group.
                    if (!gToolSetModifiedCaches[gToolFunction][aAxisPositions.Key].Select(e => e.Movement).Contains(aAxisPosition.Movement))
                        gToolSetModifiedCaches[gToolFunction][aAxisPositions.Key].Add(aAxisPosition);
                }
            }
            _ProgramViewModel.ToolSetterImpactTimeCaches = gToolTimeCaches;
            _ProgramViewModel.ModifiedToolSetterTimeCaches = gToolSetModifiedCaches;
        }

        /// <summary>
        /// Lays out each channel's machine actions on a timeline of (start time, action) pairs.
        /// </summary>
        private static void UpdateDurationTimeCaches(ProgramViewModel _ProgramViewModel)
        {
            Dictionary<int, List<Tuple<double, MachineAction>>> gDurations = new Dictionary<int, List<Tuple<double, MachineAction>>>();
            // Channels are numbered from 1 up to Channels.Count, and the list index is the number
            // minus 1. Every channel gets a list, even an empty one.
            for (int gChannelNumber = 1; gChannelNumber <= _ProgramViewModel.Channels.Count; gChannelNumber++)
            {
                gDurations.Add(gChannelNumber, new List<Tuple<double, MachineAction>>());
                // A channel whose Part channel is missing or has no lines keeps an empty list.
                var gChannel = _ProgramViewModel.Part.Channels.FirstOrDefault(e => e.ChannelNumber == gChannelNumber && e.LineCount > 0);
                if (gChannel != null)
                {
                    // Steps with no operations are skipped, since the start time comes from their
                    // first operation.
                    foreach (SynchronizedStep gSynchronizedStep in _ProgramViewModel.Channels[gChannelNumber - 1].SynchronizedSteps.Where(e => !e.Operations.IsEmpty()))
                    {
                        double gDurationBeforeAction = gSynchronizedStep.Operations.First().Duration;
                        foreach (MachineAction gMachineAction in gSynchronizedStep.Interpretation.MachineActionsForISO)
                        {
                            // A parallel group is flattened: each child is stored with the same
                            // start time as the group.
                            if (gMachineAction is ParallelMachineActions)
                            {
                                foreach (MachineAction gParallelMachineAction in ((ParallelMachineActions)gMachineAction).MachineActions)
                                {
                                    gDurations[gChannelNumber].Add(new Tuple<double, MachineAction>(gDurationBeforeAction, gParallelMachineAction));
                                }
                            }
                            else
                                gDurations[gChannelNumber].Add(new Tuple<double, MachineAction>(gDurationBeforeAction, gMachineAction));

                            gDurationBeforeAction += gMachineAction.DwelTime;
                        }
                    }
                }
            }

            _ProgramViewModel.DurationsCaches = gDurations;
        }

        /// <summary>
        /// Maps each Movement to its start time, per channel, from DurationsCaches.
        /// </summary>
        private static void UpdateAxisInfosByAxesTimeCaches(ProgramViewModel _ProgramViewModel)
        {
            Dictionary<int, Dictionary<Movement, double>> dico = new Dictionary<int, Dictionary<Movement, double>>();
            Dictionary<int, List<Tuple<double, MachineAction>>>.KeyCollection gChannels = _ProgramViewModel.DurationsCaches.Keys;
            foreach (int gChannel in gChannels)
            {
                dico.Add(gChannel, new Dictionary<Movement, double>());
                foreach (Tuple<double, MachineAction> gMachineAction in _ProgramViewModel.DurationsCaches[gChannel])
                {
                    Movement gMovement = gMachineAction.Item2 as Movement;
                    if (gMovement != null)
                    {
                        // If a movement appears more than once, the first start time in list order
                        // is kept.
                        if (!dico[gChannel].ContainsKey(gMovement))
                            dico[gChannel].Add(gMovement, gMachineAction.Item1);
                    }
                }
            }
            _ProgramViewModel.AxesTimeCaches = dico;
        }

        /// <summary>
        /// Collects (start time, dwell time) pairs for actions whose function is a
        /// PauseFunctionIsoC, per channel.
        /// </summary>
        private static void UpdatePauseTimeCaches(ProgramViewModel _ProgramViewModel)
        {
            Dictionary<int, List<Tuple<double, double>>> dico = new Dictionary<int, List<Tuple<double, double>>>();
            foreach (int gChannel in _ProgramViewModel.DurationsCaches.Keys)
            {
                dico.Add(gChannel, new List<Tuple<double, double>>());
                IEnumerable<Tuple<double, MachineAction>> gMachineActions = _ProgramViewModel.DurationsCaches[gChannel];
                foreach (Tuple<double, MachineAction> gMachineAction in gMachineActions)
                {
                    if (gMachineAction.Item2.Function is PauseFunctionIsoC)
                        dico[gChannel].Add(new Tuple<double, double>(gMachineAction.Item1, gMachineAction.Item2.DwelTime));
                }
            }
            _ProgramViewModel.PausesTimeCaches = dico;
        }

        /// <summary>
        /// Turns a unit type into its display text through the multi-value converter. The unit
        /// system is always read from the first channel's part, whichever channel is being
        /// processed.
        /// </summary>
        private static string GetFeedRateUnit(ProgramViewModel _ProgramViewModel, EnumUnitType _UnitType)
        {
            UnitTypeToStringConverter gConverter = new UnitTypeToStringConverter();
            return (string)gConverter.Convert(new object[] { _UnitType, _ProgramViewModel.Channels[0].Document.Part.UnitSystem }, null, null, null);
        }

        /// <summary>
        /// Builds per-channel feed-rate change points as (start time, feed rate, unit text), adding
        /// an entry only when the value or the unit changes.
        /// </summary>
        private static void UpdateFeedRateTimeCaches(ProgramViewModel _ProgramViewModel)
        {
            if (_ProgramViewModel.DocumentInfos == null || _ProgramViewModel.Interpreter == null)
                return;

            Dictionary<int, List<Tuple<double, double, string>>> dico = new Dictionary<int, List<Tuple<double, double, string>>>();
            foreach (int gChannel in _ProgramViewModel.DurationsCaches.Keys)
            {
                dico.Add(gChannel, new List<Tuple<double, double, string>>());
                // Tracks the last emitted rate and unit for change detection. Example: moves at
                // 0.0 F100/min, 1.5 F100/min and 3.0 F200/min yield (0,0,rev), (0.0,100,min) and
                // (3.0,200,min).
                double gFeedRateValue = 0;
                string gString = "";
                string gFeedPerMinuteUnit = GetFeedRateUnit(_ProgramViewModel, EnumUnitType.FeedRatePerMinute);
                string gFeedPerRevolutionUnit = GetFeedRateUnit(_ProgramViewModel, EnumUnitType.FeedRatePerRevolution);
                // Every channel starts with a zero per-revolution entry at time 0, even if a real
                // entry later shares that time.
                dico[gChannel].Add(new Tuple<double, double, string>(0, 0, gFeedPerRevolutionUnit));

                ISOAnalyzerChannelResult gAnalyzerChannelResult = _ProgramViewModel.Interpreter.ChannelResults.FirstOrDefault(e => e.ChannelNumber == gChannel);
                // Only movements carry feed rates; other actions are ignored here.
                IEnumerable<Tuple<double, MachineAction>> gMachineActions = _ProgramViewModel.DurationsCaches[gChannel].Where(e => e.Item2 is Movement);
                foreach (Tuple<double, MachineAction> gMachineAction in gMachineActions)
                {
                    try
                    {
                        Movement gMovement = gMachineAction.Item2 as Movement;
                        MoveFunction gMoveFunction = gMovement?.Function as MoveFunction;
                        if (gMovement != null && gMoveFunction != null)
                        {
                            // The unit follows the movement's own FeedRateMode; any mode other
                            // than PerMinute is shown as per revolution.
                            string gUnit = gMovement.FeedRateMode == FeedRateMode.PerMinute ? gFeedPerMinuteUnit : gFeedPerRevolutionUnit;
                            // Moves without an explicit FeedRate add nothing, so the previous
                            // entry stays in effect.
                            if (gMoveFunction.FeedRate.HasValue)
                            {
                                double gFeedRate = gMoveFunction.FeedRate.Value;
                                if (gFeedRateValue != gFeedRate || gString != gUnit)
                                {
                                    dico[gChannel].Add(new Tuple<double, double, string>(gMachineAction.Item1, gFeedRate, gUnit));
                                    gFeedRateValue = gFeedRate;
                                    gString = gUnit;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        InterpreterResult gInterpreterResult = gAnalyzerChannelResult.InterpreterResults.FirstOrDefault(e => e.Blocks.Any(f => f.Actions.Any(g => g.Function == gMachineAction.Item2.Function)));
                        if (gInterpreterResult != null)
                        {
                            // ChannelStates is indexed by the channel number taken from the
                            // DurationsCaches key.
                            var gChannelState = gInterpreterResult.MachineState.ChannelStates[gChannel];
                            string gUnit = gChannelState.FeedRateMode == FeedRateMode.PerMinute ? gFeedPerMinuteUnit : gFeedPerRevolutionUnit;
                            double gFeedRate = gChannelState.FeedRate;
                            if (gFeedRateValue != gFeedRate || gString != gUnit)
                            {
                                dico[gChannel].Add(new Tuple<double, double, string>(gMachineAction.Item1, gFeedRate, gUnit));
                                gFeedRateValue = gFeedRate;
                                gString = gUnit;
                            }
                        }
                    }
                }
            }
            _ProgramViewModel.FeedRatesTimeCaches = dico;
        }

        /// <summary>
        /// Records, per channel, the start time of each generic M-code action together with the
        /// chain of numbers it carries.
        /// </summary>
        private static void UpdateChannelMCodeFunctionInfosByFunctionsTimeCaches(ProgramViewModel _ProgramViewModel)
        {
            Dictionary<int, List<Tuple<double, List<int>>>> dico = new Dictionary<int, List<Tuple<double, List<int>>>>();
            foreach (int gChannel in _ProgramViewModel.DurationsCaches.Keys)
            {
                dico.Add(gChannel, new List<Tuple<double, List<int>>>());
                IEnumerable<Tuple<double, MachineAction>> gMachineActions = _ProgramViewModel.DurationsCaches[gChannel];
                foreach (Tuple<double, MachineAction> gMachineAction in gMachineActions)
                {
                    GenericMCodeAction gGenericMCode = gMachineAction.Item2 as GenericMCodeAction;
                    MCodeChannel gMChannel = gGenericMCode?.GetMCodeChannel();
                    // Actions that are not GenericMCodeAction, or that have no M-code channel, are
                    // skipped.
                    if ( gMChannel != null )
                    {
                        MCode gMCode = gGenericMCode.GetMCodeChannel().MCode;
                        if (gMCode != null)
                        {
                            List<int> gValues = new List<int>();

                            gValues.Add(gMCode.Number);
                            // Follows the FirstParameter chain until it ends. For example, number
                            // 3 whose parameter is number 8 with no further parameter gives [3,
                            // 8].
                            while (gMCode.FirstParameter != null)
                            {
                                gMCode = gMCode.FirstParameter;
                                gValues.Add(gMCode.Number);
                            }
                            dico[gChannel].Add(new Tuple<double, List<int>>(gMachineAction.Item1, gValues));
                        }
                    }
                }
            }
            _ProgramViewModel.MCodeFunctionsTimeCaches = dico;
        }

        /// <summary>
        /// Builds per-channel active-tool change points as (start time, ActiveToolValue), from
        /// actions whose function is a ToolSetFunctionBase.
        /// </summary>
        private static void UpdateChannelToolFunctionInfosByFunctionsTimeCaches(ProgramViewModel _ProgramViewModel)
        {
            if (_ProgramViewModel.DocumentInfos == null || _ProgramViewModel.Interpreter == null)
                return;
            Dictionary<int, List<Tuple<double, ActiveToolValue>>> dico = new Dictionary<int, List<Tuple<double, ActiveToolValue>>>();
            foreach (int gChannel in _ProgramViewModel.DurationsCaches.Keys)
            {
                dico.Add(gChannel, new List<Tuple<double, ActiveToolValue>>());
                int gToolNumber = 0;
                int gCorrectorNumber = 0;
                // Each channel starts with a default ActiveToolValue at time 0.
                dico[gChannel].Add(new Tuple<double, ActiveToolValue>(0, new ActiveToolValue()));
                IEnumerable<Tuple<double, MachineAction>> gMachineActions = _ProgramViewModel.DurationsCaches[gChannel].Where(e => e.Item2.Function is ToolSetFunctionBase);
                foreach (Tuple<double, MachineAction> gMachineAction in gMachineActions)
                {
                    ISOAnalyzerChannelResult gAnalyzerChannelResult = _ProgramViewModel.Interpreter.ChannelResults.FirstOrDefault(e => e.ChannelNumber == gChannel);
                    try
                    {
                        ToolSetFunctionBase gTool = gMachineAction.Item2.Function as ToolSetFunctionBase;
                        if (gTool != null && gTool.ToolNumberProperty.HasValue)
                        {
                            // A new tool number produces an entry, using the corrector if one is
                            // given and 0 otherwise. The continue skips the corrector check for
                            // this action. Example: T1 D1 at 0.5, T1 D2 at 2.0 and T2 at 4.0 give
                            // (0.5,1/1), (2.0,1/2) and (4.0,2/0).
                            if (gToolNumber != gTool.ToolNumberProperty.Value)
                            {
                                int gDefault = 0;
                                if (gTool.CorrectorNumberProperty.HasValue)
                                    gDefault = gTool.CorrectorNumberProperty.Value;
                                dico[gChannel].Add(new Tuple<double, ActiveToolValue>(gMachineAction.Item1, new ActiveToolValue() { ToolNumber = gTool.ToolNumberProperty.Value, CorrectorNumber = gDefault }));
                                gToolNumber = gTool.ToolNumberProperty.Value;
                                gCorrectorNumber = gDefault;
                                continue;
                            }
                        }
                        // A changed corrector on the current tool produces its own entry. This
                        // branch also reads ToolNumberProperty.Value, which throws when the tool
                        // number is empty, sending control to the catch below.
                        if (gTool != null && gTool.CorrectorNumberProperty.HasValue)
                        {
                            if (gCorrectorNumber != gTool.CorrectorNumberProperty.Value)
                            {
                                dico[gChannel].Add(new Tuple<double, ActiveToolValue>(gMachineAction.Item1, new ActiveToolValue() { ToolNumber = gTool.ToolNumberProperty.Value, CorrectorNumber = gTool.CorrectorNumberProperty.Value }));
                                gToolNumber = gTool.ToolNumberProperty.Value;
                                gCorrectorNumber = gTool.CorrectorNumberProperty.Value;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        InterpreterResult gInterpreterResult = gAnalyzerChannelResult.InterpreterResults.FirstOrDefault(e => e.Blocks.Any(f => f.Actions.Any(g => g.Function == gMachineAction.Item2.Function)));
                        if (gInterpreterResult != null)
                        {
                            ActiveToolValue gActiveTool = gInterpreterResult.MachineState.ChannelStates[gChannel].ActiveTool;
                            if (gCorrectorNumber != gActiveTool.CorrectorNumber || gToolNumber != gActiveTool.ToolNumber)
                            {
                                dico[gChannel].Add(new Tuple<double, ActiveToolValue>(gMachineAction.Item1, (ActiveToolValue)gActiveTool.Clone()));
                                gToolNumber = gActiveTool.ToolNumber;
                                gCorrectorNumber = gActiveTool.CorrectorNumber;
                            }
                        }
                    }
                }
            }

            // Replaces the whole tool timeline at once, like every other cache built here.
            _ProgramViewModel.ToolsTimeCaches = dico;
        }
        #endregion
    }
}
