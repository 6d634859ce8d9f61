using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Media.Imaging;

namespace TISIS.UserRights.Data.Properties
{
    /// <summary>
    ///     Resources of the user rights (file names of the secure save tools, images). The resource file
    ///     is not part of the source, so each read raises MissingManifestResourceException.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager s_ResourceManager;

        internal static ResourceManager ResourceManager =>
            s_ResourceManager = s_ResourceManager ?? new ResourceManager("TISIS.UserRights.Data.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string PSEXEC => ResourceManager.GetString(nameof(PSEXEC), Culture);

        internal static string USERRIGHTS_FILE_MANAGER => ResourceManager.GetString(nameof(USERRIGHTS_FILE_MANAGER), Culture);
    }

}

namespace TISIS.UserRights.Data
{
    using System.IO;
    using System.Resources;
    using System.Windows.Media.Imaging;
    using TISIS.UserRights.Data.Properties;

    internal static class ResourceManagerExtensions
    {
        /// <summary>
        ///     Image stored in the resources under the given name.
        /// </summary>
        internal static BitmapImage StockResourceImage(this ResourceManager _ResourceManager, string _Name)
        {
            var lImage = new BitmapImage();
            lImage.BeginInit();
            lImage.StreamSource = new MemoryStream((byte[])_ResourceManager.GetObject(_Name, Properties.Resources.Culture));
            lImage.EndInit();
            return lImage;
        }
    }
}
