/*
 * Enumerations whose XmlEnum attributes map each member to the text stored in XML configuration
 * files, so XmlSerializer reads and writes those strings instead of the member names.
 */
using System.Xml.Serialization;

namespace Obnotec.TISIS.Configuration
{
	public enum EnumModeDisplayGeometry
	{
		[XmlEnum("SIMPLE")]
		Simple,
		[XmlEnum("TWO_LEVEL_")]
		TwoLevel
	}

	public enum EnumModeDisplayToolArticle
	{
		[XmlEnum("ORDER_ASC_BY_CODE")]
		AscendingOrder,
		[XmlEnum("PHYSICAL_ORDER")]
		PhysicalOrder,
	}

	public enum EnumScreenSaverWait
	{
		/// <summary>
		/// Each underlying value equals the wait in minutes, so casting M5 to int gives 5.
		/// </summary>
		[XmlEnum("ONE_MINUTE")]
		M1 = 1,

		[XmlEnum("TWO_MINUTES")]
		M2 = 2,

		[XmlEnum("THREE_MINUTES")]
		M3 = 3,

		[XmlEnum("FIVE_MINUTES")]
		M5 = 5,

		[XmlEnum("TEN_MINUTES")]
		M10 = 10,

		[XmlEnum("TWENTY_MINUTES")]
		M20 = 20,

		[XmlEnum("THIRTY_MINUTES")]
		M30 = 30,

		[XmlEnum("FORTY_FIVE_MINUTES")]
		M45 = 45,

		[XmlEnum("ONE_HOURS")]
		H1 = 60,    // 60 minutes

		[XmlEnum("TWO_HOURS")]
		H2 = 120,   // 120 minutes

		[XmlEnum("FOUR_HOURS")]
		H4 = 240,   // 240 minutes

		[XmlEnum("NEVER")]
		Never = 241 // 241 minutes, never timeout
	}
}
