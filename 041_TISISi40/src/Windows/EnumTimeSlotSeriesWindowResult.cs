/*
 * Two values a time-slot series window can return: OccurrenceOnly or EntireSeries.
 */
namespace TISIS.i40.Windows {

	public enum EnumTimeSlotSeriesWindowResult {
		OccurrenceOnly,
		EntireSeries
	}

}
