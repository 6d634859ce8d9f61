using System;
using System.IO;
using System.Security.AccessControl;

namespace SolroTro.OEE.Database
{
    /// <summary>
    /// Calls this part makes in .NET Framework form: File.GetAccessControl/SetAccessControl moved
    /// to FileSystemAclExtensions (Windows only); these forward to them.
    /// </summary>
    internal static class FrameworkExtensions
    {
        extension(File)
        {
            public static FileSecurity GetAccessControl(string _Path)
            {
                return new FileInfo(_Path).GetAccessControl();
            }

            public static void SetAccessControl(string _Path, FileSecurity _FileSecurity)
            {
                new FileInfo(_Path).SetAccessControl(_FileSecurity);
            }
        }
    }
}
