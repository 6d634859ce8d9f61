using System;
using System.Collections.Generic;
using System.Linq;
using ConsumptionEstimator;
using ConsumptionEstimator.XML_model;

namespace Estimator
{
    /// <summary>
    /// Turns machine power ratings and a timed part description into energy figures. Every method
    /// is static, and only GetRefinedChannelEstimate writes to its input, setting
    /// Movement.Consumption.
    /// </summary>
    public class ConsumptionEstimator
    {
        /// <summary>
        /// Converts watts times seconds into watt-hours. For example, 1800 W for 7200 s gives 1800
        /// * 7200 / 3600 = 3600 Wh.
        /// </summary>
        private const double CORRECTOR = 1.0 / 3600;

        /// <summary>
        /// Treats every peripheral and both spindle ratings as drawing power for the whole
        /// machining time. The time is assumed to be in seconds.
        /// </summary>
        public static double GetGlobalEstimate(double _ProgramMachiningTime, Machine _Machine)
        {
            // The int sum from GetAllPowers is widened to double before the multiplication, so
            // this product cannot overflow.
            return _Machine.GetAllPowers() * _ProgramMachiningTime * CORRECTOR;
        }

        /// <summary>
        /// Calculate the consumption of the machine by using its XML part description. This method use the part description whereas 
        /// the GetGlobalEstimate(double _ProgramMachiningTime, Machine _Machine) method uses the Machine Time indicated by Sinumerik 
        /// </summary>
        /// <param name="_Part">Part description with all its movements</param>
        /// <param name="_Machine">Reference machine</param>
        /// <returns>Return a tuple containing the total consumption of the part and the machine in idle mode</returns>
        public static Tuple<double, double> GetRefinedEstimate(Part _Part, Machine _Machine)
        {
            //Calculate the channels consumption
            double consumption = 0;
            // Only Item1 of each channel is added. The idle seconds each channel reports are
            // dropped, and the idle figure comes from the part loop time instead.
            foreach (Channel channel in _Part.Channels)
            {
                // Called with no line bounds, so every movement of the channel is counted.
                Tuple<double, double> channelEstimation = GetRefinedChannelEstimate(channel, _Machine);
                consumption += channelEstimation.Item1;
            }

            // Energy of the peripherals over the part loop. It is independent of the channel
            // totals.
            double globalMachineConsumption = GetPeripheralConsumption(_Part, _Machine);

            return new Tuple<double, double>(consumption, globalMachineConsumption);
        }

        /// <summary>
        /// Sums the energy of the movements whose Line falls in [_StartLine, _EndLine], both ends
        /// inclusive. Item2 is a total of seconds, not energy.
        /// </summary>
        public static Tuple<double, double> GetRefinedChannelEstimate(Channel _Channel, Machine _Machine, int _StartLine = 0,
            int _EndLine = int.MaxValue)
        {
            double total = 0;
            double idleTotal = 0;

            // Falls back to 0 when the channel has no movements.
            double startTime = _Channel.Movements.Select(m => m.StartTime).DefaultIfEmpty().First();

            Movement lastMovement = null;
            foreach (Movement movement in _Channel.Movements)
            {
                // Foreach movement calculate its consumption with the outside machine then the inside
                if (movement.Line >= _StartLine && movement.Line <= _EndLine)
                {
                    // The previous movement is passed even when it lay outside the range. This
                    // lets the gap before the first movement in range be measured from its real
                    // predecessor.
                    Tuple<double, double> movementEstimation = GetMovementEstimate(movement, _Machine, lastMovement);

                    // Side effect: the input movement stores its own energy, and a later call with
                    // another range overwrites it.
                    movement.Consumption = movementEstimation.Item1;
                    
                    total += movementEstimation.Item1;
                    idleTotal += movementEstimation.Item2;
                }
                // Updated for every movement, including filtered ones. Without this, waiting time
                // would be measured from an earlier end and grow too large.
                lastMovement = movement;
            }

            return new Tuple<double, double>(total, idleTotal);
        }

        /// <summary>
        /// Return a dictionnary containing for each channel the consumption of the different operations according 
        /// to their start and end line. Also return the idle machine consumption
        /// </summary>
        /// <param name="_Part">The Part which will be used to calculate the estimation</param>
        /// <param name="_Machine">The reference machine</param>
        /// <returns>Tuple containing in the first item a dictionnary with a key (int) corresponding to the channel number 
        ///and a parameter which is a List of every operation consumption. The second item contain the idle machine consumption</returns>
        public static Tuple<Dictionary<int, List<double>>,double> GetGanttEstimate(Part _Part, Machine _Machine)
        {
            // Keyed by channel number. If two channels share a number, the later one replaces the
            // earlier list.
            Dictionary<int, List<double>> totalList = new Dictionary<int, List<double>>();
            foreach (Channel channel in _Part.Channels)
            {
                totalList[channel.Number] = new List<double>();
                // Each operation rescans the whole channel. Movements that fall in overlapping
                // line ranges are counted in more than one operation.
                foreach (Operation operation in channel.Operations)
                {
                    Tuple<double, double> channelEstimation =
                        GetRefinedChannelEstimate(channel, _Machine, operation.StartLine, operation.EndLine);
                    // The list order follows channel.Operations, so index i holds the energy of
                    // operation i.
                    totalList[channel.Number].Add(channelEstimation.Item1);
                }
            }

            double globalMachineConsumption = GetPeripheralConsumption(_Part, _Machine);

            return new Tuple<Dictionary<int, List<double>>, double>(totalList, globalMachineConsumption);
        }

        /// <summary>
        /// Get a Movement and calculate its consumption with the machine described.
        /// </summary>
        /// <param name="_Movement">The movement</param>
        /// <param name="_Machine">Machine's description</param>
        /// <returns>A tuple containing the power of the ACTIVE scope machinig the movement in the first item and 
        /// the power of the IDLE machine in the second item</returns>
        public static Tuple<double, double> GetMovementEstimate(Movement _Movement, Machine _Machine, Movement _LastMovement = null)
        {
            // With no previous movement the gap is measured from time 0, so a first movement
            // starting at 5 s gets 5 s of waiting.
            double lastTimeFinishedMovement = _LastMovement == null ? 0f : (_LastMovement.StartTime + _LastMovement.Duration);

            // Time calculation INSIDE and OUTSIDE
            Tuple<double, double, double> intervals = GetMovementTimeInsideOutsideMatter(_Movement, lastTimeFinishedMovement);

            // Axis calculation
            Dictionary<string, double> moovementAxisTimes = GetAxisTimes(_Movement);

            // Axis energy is the axis rating multiplied by the full movement duration for every
            // segment on that axis.
            double axisConsumption = 0f;
            foreach (string axisName in moovementAxisTimes.Keys)
            {
                // The dictionary indexer throws KeyNotFoundException when the movement names an
                // axis that the machine does not list.
                axisConsumption += _Machine.Axis[axisName] * moovementAxisTimes[axisName];
            }

            // Final operations for each movement
            double movementConsumption = (_Machine.SpindleInsideMatter * intervals.Item1
                                         + _Machine.SpindleOutsideMatter * intervals.Item2
                                         + _Machine.SpindleWaiting * intervals.Item3
                                         + axisConsumption) * CORRECTOR;
            // This adds seconds, not energy: the sum of inside, outside and waiting time.
            double movementIdleConsumption = intervals.Item1 + intervals.Item2 + intervals.Item3;

            return new Tuple<double, double>(movementConsumption, movementIdleConsumption);
        }

        private static double GetPeripheralConsumption(Part _Part, Machine _Machine)
        {
            double powerMachine = _Machine.GetAllPeripheralPowers();
            // The result is negative if LoopEndTime is earlier than LoopStartTime.
            double time = (_Part.LoopEndTime - _Part.LoopStartTime);

            return time * powerMachine * CORRECTOR;
        }

        /// <summary>
        /// Get the duration of the machining INSIDE and OUTSIDE the matter depending of the movement
        /// </summary>
        /// <param name="_Movement">Movement object in order to split his duration </param>
        /// <param name="lastTimeFinishedMovement">End time of the previous movement</param>
        /// <returns>A tuple with the time in the scope of the matter, the time outside the matter and the waiting time</returns>
        private static Tuple<double, double, double> GetMovementTimeInsideOutsideMatter(Movement _Movement, 
            double lastTimeFinishedMovement = 0f)
        {
            double insideMatterTime = 0f;
            double outsideMatterTime = 0f;
            // Negative when this movement starts before the previous one ends, which lowers the
            // waiting energy.
            double idleMachiningTime = _Movement.StartTime - lastTimeFinishedMovement;

            // A movement is either rapid, so its time counts as outside the matter, or not, so it
            // counts inside. Its time never falls in both.
            if (_Movement.IsRapidMove)
            {
                outsideMatterTime = _Movement.Duration;
            }
            else
            {
                insideMatterTime += _Movement.Duration;
            }

            return new Tuple<double, double, double>(insideMatterTime, outsideMatterTime, idleMachiningTime);
        }

        /// <summary>
        /// Parse all the axis of a specified movement and return a dictionnary of time execution for each axis
        /// </summary>
        /// <param name="_Movement">The movement to parse</param>
        private static Dictionary<string, double> GetAxisTimes(Movement _Movement)
        {
            Dictionary<string, double> axisTimes = new Dictionary<string, double>();
            foreach (AxisSegment axisMovement in _Movement.AxisSegments)
            {
                if (axisTimes.ContainsKey(axisMovement.AxisName))
                {
                    // If the same axis appears in two segments, the duration is counted twice. For
                    // example, two X segments on a 2 s move give X a time of 4 s.
                    axisTimes[axisMovement.AxisName] += _Movement.Duration;
                }
                else
                {
                    axisTimes[axisMovement.AxisName] = _Movement.Duration;
                }
            }

            return axisTimes;
        }
    }
}
