namespace Obnotec.DNCLib
{
	/// <summary>
	/// Values follow declaration order from None at 0, so new kinds belong at the end.
	/// </summary>
	public enum EnumUnitType
	{
		None,
		Length,
		Increment,
		Feed,
		FeedG94,
		FeedG95,
		Time,
		MilliTime,
		TenthMilliTime,
		SpindleSpeed,
		SurfaceSpindleSpeed,
		Angle,
		Purcent,

		// Named by the main program's converters. Units of measure.
		none,
		mm,
		cm,
		dm,
		m,
		km,
		mm2,
		cm2,
		dm2,
		m2,
		mm3,
		cm3,
		dm3,
		m3,
		m_deg,
		custom,

		// Named by the main program's time caches: the feeds per minute (G94) and per revolution (G95).
		FeedRatePerMinute = FeedG94,
		FeedRatePerRevolution = FeedG95
	}
}
