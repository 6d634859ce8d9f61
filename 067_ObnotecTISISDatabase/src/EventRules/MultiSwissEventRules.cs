using System;
using System.Collections.Generic;
using DelegateBinding;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Database.EventRules
{
    /// <summary>
    /// Class that contains all the events associated to an MultiSwiss specific product.
    /// </summary>
    public class MultiSwissEventRules : EventRulesBase
    {
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public MultiSwissEventRules()
        {
        }

        /// <summary>
        /// Maintains the list of events availables for a multiswiss machine.
        /// </summary>
        public override List<EnumSuccessionEvent> GetEventsForMachine()
        {
            // Only two events are listed for this machine. A new list is returned on each call.
            List<EnumSuccessionEvent> multiSwissSuccessionEvents = new List<EnumSuccessionEvent>();
            multiSwissSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4584));
            multiSwissSuccessionEvents.Add((EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4588));
            return multiSwissSuccessionEvents;
        }

        /// <summary>
        /// Maintains the list of event values.
        /// </summary>
        /// <param name="_SuccessionEvent">Event.</param>
        public override int GetEventValue(EnumSuccessionEvent _SuccessionEvent)
        {
            // Channel 0 is matched by its enum name, while the second supported event is matched
            // by comparing its integer value with a table entry.
            if (_SuccessionEvent == EnumSuccessionEvent.Channel0NumberOfAxes)
                return EmbeddedBlob.ReadInt32(4600);
            if ((int)_SuccessionEvent == EmbeddedBlob.ReadInt32(4592))
                return EmbeddedBlob.ReadInt32(4596);
            throw new ArgumentOutOfRangeException("_SuccessionEvent");
        }

        /// <summary>
        /// Maintains the enumerate value from the integer event value.
        /// </summary>
        /// <param name="_EventValue">Event value.</param>
        public override EnumSuccessionEvent GetEventFromValue(int _EventValue)
        {
            if (_EventValue == EmbeddedBlob.ReadInt32(4604))
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4612);
            // A literal code of 0 maps to an event. It is checked after the table code, so if the
            // table code were also 0, the first branch would win.
            if (_EventValue == 0)
                return (EnumSuccessionEvent)EmbeddedBlob.ReadInt32(4608);
            // Every other code is rejected with an error.
            throw new ArgumentOutOfRangeException("_EventValue");
        }
    }
}
