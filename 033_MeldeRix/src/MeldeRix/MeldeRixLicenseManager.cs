/*
 * Static license bytes start null; the private constructor blocks instantiation.
 */
namespace MeldeRix
{
    public class MeldeRixLicenseManager
    {
        static byte[] licenseData = null;

        private MeldeRixLicenseManager()
        {

        }
    }
}
