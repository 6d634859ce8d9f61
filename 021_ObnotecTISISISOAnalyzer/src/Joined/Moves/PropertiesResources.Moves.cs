// Stand-in for the analyzer's resource strings (Properties/Resources.resx) read by the move and mode functions,
// which are not part of the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    internal static partial class Resources
    {
        internal static string MoveToAxisNoAxisException
        {
            get { throw new NotSupportedException("Resource MoveToAxisNoAxisException is not available."); }
        }

        internal static string Alarm129080430
        {
            get { throw new NotSupportedException("Resource Alarm129080430 is not available."); }
        }

        internal static string ISOAnalyzerCylindricalInterpolationFunctionPartRadiusNameDefault
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerCylindricalInterpolationFunctionPartRadiusNameDefault is not available."); }
        }

        /// <summary>The resources looked up by name.</summary>
        internal static ResourceSet ApplicationNameSpace
        {
            get { return ResourceSet.Instance; }
        }

        /// <summary>Stand-in for the resources looked up by name: every read throws NotSupportedException.</summary>
        internal sealed class ResourceSet
        {
            internal static readonly ResourceSet Instance = new ResourceSet();

            internal string GetResource(string _Name)
            {
                throw new NotSupportedException("Resource " + _Name + " is not available.");
            }
        }
    }
}
