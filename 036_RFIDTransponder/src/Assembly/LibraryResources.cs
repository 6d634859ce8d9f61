using System;

namespace RFID.Transponder.Assembly
{
    /// <summary>
    /// Stand-in for the library's resource texts, which are not in the source: every read throws.
    /// </summary>
    public static class LibraryResources
    {
        public static string MAD_EXCEPTION_VERSION
        {
            get { throw new NotSupportedException("Resource text MAD_EXCEPTION_VERSION is not available."); }
        }
    }
}
