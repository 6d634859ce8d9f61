// Stand-ins for the resource strings the macros read (Properties/Resources.resx of the data part,
// Functions/UI string table): their texts are not part of the source, so every read throws
// NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Properties
{
    internal static class Resources
    {
        internal static string DivisionByZero { get { throw NotAvailable("DivisionByZero"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    internal static partial class Resources
    {
        /// <summary>Manager of the resource texts (Properties/Resources.resx), which are not part of the source.</summary>
        internal static System.Resources.ResourceManager ResourceManager
        {
            get { throw new NotSupportedException("Resource manager of Properties/Resources.resx is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.UI
{
    internal static class StringTable
    {
        internal static string FrontDrillingCycleNoDrillIncrement { get { throw NotAvailable("FrontDrillingCycleNoDrillIncrement"); } }

        internal static string FrontDrillingCycleNoCutDepth { get { throw NotAvailable("FrontDrillingCycleNoCutDepth"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    internal static class Resources
    {
        internal static string SetGeometryFunctionErrorGeneric { get { throw new NotSupportedException("Resource SetGeometryFunctionErrorGeneric is not available."); } }
    }
}

namespace Obnotec.TISIS.IXML.Resources
{
    internal static class XmlResources
    {
        internal static string ZZCorrectorName { get { throw new NotSupportedException("Resource ZZCorrectorName is not available."); } }
    }
}
