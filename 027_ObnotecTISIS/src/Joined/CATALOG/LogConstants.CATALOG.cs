using System;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// Stand-in for the packed event ids the tools view logs its drop errors under: their values are
    /// not available, so each read throws.
    /// </summary>
    internal static class LogConstants
    {
        public static int NCTOOLSMAINVIEW_TOOLCHANNELONDROPMETHODOBJECTSENDTOOLEVENTARGSEVENT
        {
            get { throw new NotSupportedException("Packed event id NCTOOLSMAINVIEW_TOOLCHANNELONDROPMETHODOBJECTSENDTOOLEVENTARGSEVENT is not available."); }
        }

        public static int NCTOOLSMAINVIEW_TOOLARTICLEELEMENTONPREVIEWDROPMETHODOBJECTSENDTOOLEVENTARGSEVENT
        {
            get { throw new NotSupportedException("Packed event id NCTOOLSMAINVIEW_TOOLARTICLEELEMENTONPREVIEWDROPMETHODOBJECTSENDTOOLEVENTARGSEVENT is not available."); }
        }
    }

    /// <summary>
    /// Stand-in for the packed event log categories of the tools view: their values are not
    /// available, so each read throws.
    /// </summary>
    internal static class LogCategories
    {
        public static int INPUT_TOOL
        {
            get { throw new NotSupportedException("Packed log category INPUT_TOOL is not available."); }
        }
    }
}
