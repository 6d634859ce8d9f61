/*
 * Maps succession events for one machine family to and from integers through the three
 * EventRulesBase overrides: the machine's event list, the integer for a channel axis-count event,
 * and the event for an integer. Every constant, whether enum or integer, comes from
 * EmbeddedBlob.ReadInt32 with a fixed argument, and the arguments step by four. Each call re-reads
 * its values, so the class caches nothing. The methods share no state and need no call order, and
 * they reject input they don't recognise with ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using DelegateBinding;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Database.EventRules
{
    /// <summary>
    /// Class that contains all the events associated to an Evolution SwissDeco specific product.
    /// </summary>
    public class EvoDecoEventRules : EventRulesBase
    {
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public EvoDecoEventRules()
        {
        }

        /// <summary>
        /// Maintains the list of events availables for a certain machine.
        /// </summary>
        public override List<EnumSuccessionEvent> GetEventsForMachine()
        {
            // A new list is built on each call, so a caller can change the result without
            // affecting what later calls return.
            List<EnumSuccessionEvent> certainSuccessionEvents = new List<EnumSuccessionEvent>();
            // The fourteen entries are read at positions 4360 through 4412, four apart, and keep
            // that order in the list. Each int is cast to EnumSuccessionEvent without checking
            // that it names a defined member.
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4360));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4364));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4368));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4372));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4376));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4380));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4384));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4388));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4392));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4396));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4400));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4404));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4408));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4412));
            return certainSuccessionEvents;
        }

        /// <summary>
        /// Maintains the list of event values.
        /// </summary>
        /// <param name="_SuccessionEvent">Event.</param>
        public override int GetEventValue(EnumSuccessionEvent _SuccessionEvent)
        {
            // Only the fourteen ChannelNNumberOfAxes members are handled; every other event falls
            // to the default branch and throws.
            switch (_SuccessionEvent)
            {
                // Channel0 reads 4420 and Channel1 reads 4416, the reverse of the ascending order
                // the other channels follow from Channel2 at 4424 to Channel13 at 4468, so edits
                // here must keep each pairing intact.
                case EnumSuccessionEvent.Channel0NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4420);
                case EnumSuccessionEvent.Channel1NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4416);
                case EnumSuccessionEvent.Channel2NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4424);
                case EnumSuccessionEvent.Channel3NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4428);
                case EnumSuccessionEvent.Channel4NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4432);
                case EnumSuccessionEvent.Channel5NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4436);
                case EnumSuccessionEvent.Channel6NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4440);
                case EnumSuccessionEvent.Channel7NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4444);
                case EnumSuccessionEvent.Channel8NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4448);
                case EnumSuccessionEvent.Channel9NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4452);
                case EnumSuccessionEvent.Channel10NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4456);
                case EnumSuccessionEvent.Channel11NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4460);
                case EnumSuccessionEvent.Channel12NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4464);
                case EnumSuccessionEvent.Channel13NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4468);
                default:
                    throw new ArgumentOutOfRangeException("_SuccessionEvent");
            }
        }

        /// <summary>
        /// Maintains the enumerate value from the integer event value.
        /// </summary>
        /// <param name="_EventValue">Event value.</param>
        public override EnumSuccessionEvent GetEventFromValue(int _EventValue)
        {
            // The first four accepted inputs are consecutive and derive from the single base read
            // here: an input equal to firstValue + 2, for example, fails the first two checks and
            // returns the event read at 4536.
            int firstValue = EmbeddedBlob.ReadInt32(4480);
            if (_EventValue == firstValue)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4532);
            if (_EventValue == firstValue + 1)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4528);
            if (_EventValue == firstValue + 2)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4536);
            if (_EventValue == firstValue + 3)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4540);
            // The checks run top to bottom and the first match wins, so if one of these separately
            // read values equals an earlier one, the earlier branch is returned and the later one
            // is never reached.
            if (_EventValue == EmbeddedBlob.ReadInt32(4484))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4556);
            if (_EventValue == EmbeddedBlob.ReadInt32(4488))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4552);
            if (_EventValue == EmbeddedBlob.ReadInt32(4492))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4560);
            if (_EventValue == EmbeddedBlob.ReadInt32(4496))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4564);
            // Compared values and returned events are not read in matching order: the value at
            // 4504 returns the event at 4576, while the value at 4508 returns 4568, so each pair
            // must be edited together.
            if (_EventValue == EmbeddedBlob.ReadInt32(4504))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4576);
            if (_EventValue == EmbeddedBlob.ReadInt32(4508))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4568);
            if (_EventValue == EmbeddedBlob.ReadInt32(4512))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4544);
            if (_EventValue == EmbeddedBlob.ReadInt32(4516))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4548);
            if (_EventValue == EmbeddedBlob.ReadInt32(4520))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4572);
            if (_EventValue == EmbeddedBlob.ReadInt32(4524))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4580);
            // Any input that matches none of the fourteen checks ends here.
            throw new ArgumentOutOfRangeException("_EventValue");
        }
    }
}
