using System.Runtime.CompilerServices;
using System.Text;

namespace Obnotec.DNCLib
{
    /// <summary>
    /// The DNC and ISO readers and writers read and write code page 1252, which .NET provides only
    /// once the code pages provider is registered; it is registered when this library loads.
    /// </summary>
    internal static class CodePageRegistration
    {
        [ModuleInitializer]
        internal static void Register()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }
    }
}
