using System.IO;
using Obnotec.TISIS.Package;
using Obnotec.TISIS.Package.Model;

namespace TISIS.TspkManager
{
    /// <summary>
    /// Reads the .tspk packages: a .tspk is a support package as PackageManager writes it.
    /// </summary>
    internal static class TspkManagerProvider
    {
        internal static SupportPackage Deserialization(Stream _Stream)
        {
            return PackageManager.Open(_Stream);
        }
    }
}
