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
		Purcent
	}
}
