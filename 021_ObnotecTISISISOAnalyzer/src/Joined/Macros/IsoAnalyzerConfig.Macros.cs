using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Names under which the macros read the unit settings of the analysis.
    /// </summary>
    public partial class IsoAnalyzerConfig
    {
        /// <summary><see cref="Unit"/> under the name the macros use.</summary>
        public EnumUnit Units
        {
            get { return this.Unit; }
            set { this.Unit = value; }
        }

        /// <summary>Feed unit that follows the unit system: inches per minute in inch, millimetres per minute otherwise.</summary>
        public EnumFeedUnit UnitType
        {
            get { return this.Unit == EnumUnit.INCH ? EnumFeedUnit.inchesPerMinute : EnumFeedUnit.millimetersPerMinute; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Unit of a feed given per minute.
    /// </summary>
    public enum EnumFeedUnit
    {
        millimetersPerMinute,
        inchesPerMinute
    }
}
