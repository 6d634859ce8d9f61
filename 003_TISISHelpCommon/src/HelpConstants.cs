/*
 * Fixed names, extension and root folder used to find installed help, and the link configuration
 * and thumbnail inside each document folder.
 */
namespace TISIS.Help.Common
{
    public class HelpConstants
    {
        public const string HELP_ARCHIVE_EXTENSION = "htx";

        /// <summary>
        /// Built from the extension in file-dialog filter form, giving "Help Files|*.htx".
        /// </summary>
        public static string HELP_ARCHIVE_FILTER = $"Help Files|*.{HELP_ARCHIVE_EXTENSION}";

        public const string LINK_CONFIGURATION_FILE_NAME = "link_configuration.xml";

        public const string THUMBNAIL_FILE_NAME = "thumbnail.png";

        public const string TISIS_HELP_ROOT_FOLDER = @"C:\ProgramData\Fabrikam\TISIS-Help\";

        public const string TISIS_HELP_INSTALLED_FILE_NAME = "InstalledHelp.xml";
    }
}
