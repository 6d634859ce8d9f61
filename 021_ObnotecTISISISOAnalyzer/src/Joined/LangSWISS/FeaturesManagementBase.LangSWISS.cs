using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features
{
    public abstract partial class FeaturesManagementBase
    {
        /// <summary>
        /// A feature set read as one switch (SwissGt26_6ISO selects its M400 functions with it): which of the switches it
        /// stands for is not shown, so the conversion throws NotSupportedException.
        /// </summary>
        public static explicit operator bool(FeaturesManagementBase _Features)
        {
            throw new NotSupportedException("FeaturesManagementBase as a switch: target not determined");
        }
    }
}
