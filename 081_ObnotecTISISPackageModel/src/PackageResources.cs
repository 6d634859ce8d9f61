// Stands in for the package resource constants (PackageResources) that give the defaults of new
// geometries and package headers; the values are not in the source, so every read throws.
using System;

namespace Obnotec.TISIS.Package.Model
{
    internal static class PackageResources
    {
        private static T Missing<T>()
        {
            throw new NotSupportedException("The package resource constants (PackageResources) are not in the source.");
        }

        internal static int GEOMETRYNUMBER { get { return Missing<int>(); } }
        internal static double GEOMETRYX { get { return Missing<double>(); } }
        internal static double GEOMETRYY { get { return Missing<double>(); } }
        internal static double GEOMETRYZ { get { return Missing<double>(); } }
        internal static double GEOMETRYAXISFOUR { get { return Missing<double>(); } }
        internal static double GEOMETRYRADIUS { get { return Missing<double>(); } }
        internal static int GEOMETRYQUADRANT { get { return Missing<int>(); } }
        internal static int SUPPORTNUMBER { get { return Missing<int>(); } }
        internal static int VERSIONNUMBER { get { return Missing<int>(); } }
    }
}
