/*
 * Abstract contract for per-machine event rules: list a machine's succession events and map each
 * event to and from an integer value.
 */
using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database.EventRules
{
	public abstract class EventRulesBase
	{
		public abstract List<EnumSuccessionEvent> GetEventsForMachine();

		public abstract int GetEventValue(EnumSuccessionEvent _SuccessionEvent);

		public abstract EnumSuccessionEvent GetEventFromValue(int _EventValue);

		protected EventRulesBase()
		{
		}
	}
}
