/*
 * Supplies the event rules for one product variant through the three EventRulesBase overrides: the
 * events available on the machine, the integer for each channel axis-count event, and the event
 * for an integer. No values are kept in fields. Each method calls EmbeddedBlob.ReadInt32 with
 * fixed arguments between 4616 and 4836 every time it runs. The methods are independent of each
 * other and of call order, and they reject unknown input with ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using DelegateBinding;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Database.EventRules
{
    /// <summary>
    /// Class that contains all the events associated to an Swiss SwissDeco specific product.
    /// </summary>
    public class SwissDecoEventRules : EventRulesBase
    {
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public SwissDecoEventRules()
        {
        }

        /// <summary>
        /// Maintains the list of events availables for a certain machine.
        /// </summary>
        public override List<EnumSuccessionEvent> GetEventsForMachine()
        {
            // A fresh list is returned on every call, so changes a caller makes to it do not carry
            // over to later calls.
            List<EnumSuccessionEvent> certainSuccessionEvents = new List<EnumSuccessionEvent>();
            // Fourteen entries are read at positions 4616 through 4668, four apart, in list order.
            // The casts do not check that each int names a defined EnumSuccessionEvent member.
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4616));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4620));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4624));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4628));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4632));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4636));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4640));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4644));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4648));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4652));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4656));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4660));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4664));
            certainSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4668));
            return certainSuccessionEvents;
        }

        /// <summary>
        /// Maintains the list of event values.
        /// </summary>
        /// <param name="_SuccessionEvent">Event.</param>
        public override int GetEventValue(EnumSuccessionEvent _SuccessionEvent)
        {
            // Only the fourteen ChannelNNumberOfAxes members have a case; any other event reaches
            // the default branch and throws.
            switch (_SuccessionEvent)
            {
                // Channel0 reads 4676 and Channel1 reads 4672, swapped relative to the ascending
                // run from Channel2 at 4680 to Channel13 at 4724, so edits must keep each channel
                // paired with its own position.
                case EnumSuccessionEvent.Channel0NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4676);
                case EnumSuccessionEvent.Channel1NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4672);
                case EnumSuccessionEvent.Channel2NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4680);
                case EnumSuccessionEvent.Channel3NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4684);
                case EnumSuccessionEvent.Channel4NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4688);
                case EnumSuccessionEvent.Channel5NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4692);
                case EnumSuccessionEvent.Channel6NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4696);
                case EnumSuccessionEvent.Channel7NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4700);
                case EnumSuccessionEvent.Channel8NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4704);
                case EnumSuccessionEvent.Channel9NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4708);
                case EnumSuccessionEvent.Channel10NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4712);
                case EnumSuccessionEvent.Channel11NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4716);
                case EnumSuccessionEvent.Channel12NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4720);
                case EnumSuccessionEvent.Channel13NumberOfAxes:
                    return EmbeddedBlob.ReadInt32(4724);
                default:
                    // The exception carries only the parameter name, which tells the caller which
                    // argument was rejected.
                    throw new ArgumentOutOfRangeException("_SuccessionEvent");
            }
        }

        /// <summary>
        /// Maintains the enumerate value from the integer event value.
        /// </summary>
        /// <param name="_EventValue">Event value.</param>
        public override EnumSuccessionEvent GetEventFromValue(int _EventValue)
        {
            // The first four inputs are consecutive values built from this one base: an input of
            // firstValue + 3 fails the three earlier checks and returns the event read at 4796.
            int firstValue = EmbeddedBlob.ReadInt32(4736);
            if (_EventValue == firstValue)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4788);
            if (_EventValue == firstValue + 1)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4784);
            if (_EventValue == firstValue + 2)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4792);
            if (_EventValue == firstValue + 3)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4796);
            // The comparisons run in order and the first match wins, so if a value read here
            // equals firstValue + k or an earlier value, the later branch is never reached.
            if (_EventValue == EmbeddedBlob.ReadInt32(4740))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4812);
            if (_EventValue == EmbeddedBlob.ReadInt32(4744))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4808);
            if (_EventValue == EmbeddedBlob.ReadInt32(4748))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4816);
            if (_EventValue == EmbeddedBlob.ReadInt32(4752))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4820);
            // Compared values and returned events are not read in the same order: the value at
            // 4760 returns the event at 4832, while the value at 4764 returns 4824, so each pair
            // must be changed together.
            if (_EventValue == EmbeddedBlob.ReadInt32(4760))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4832);
            if (_EventValue == EmbeddedBlob.ReadInt32(4764))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4824);
            if (_EventValue == EmbeddedBlob.ReadInt32(4768))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4800);
            if (_EventValue == EmbeddedBlob.ReadInt32(4772))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4804);
            if (_EventValue == EmbeddedBlob.ReadInt32(4776))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4828);
            if (_EventValue == EmbeddedBlob.ReadInt32(4780))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4836);
            // An input that matches none of the fourteen checks is rejected here.
            throw new ArgumentOutOfRangeException("_EventValue");
        }
    }
}
