// Application.CheckAuthorization as the program document calls it: the application
// option rights held by RightManager (an option missing from the rights reads as not authorized).
using System.Linq;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Document
{
    internal static class ApplicationAuthorizationExtensions
    {
        extension(System.Windows.Application)
        {
            /// <summary>True when the rights grant the application option.</summary>
            public static bool CheckAuthorization(EnumApplicationOption _Option)
            {
                return RightManager.GetApplicationOption(_Option);
            }

            /// <summary>True when the rights grant every one of the application options.</summary>
            public static bool CheckAuthorization(EnumApplicationOption[] _Options)
            {
                return _Options != null && _Options.All(RightManager.GetApplicationOption);
            }
        }
    }
}
