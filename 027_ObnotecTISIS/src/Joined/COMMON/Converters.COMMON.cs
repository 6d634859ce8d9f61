// Forms the converters read machine types in: the DNC name of a DNCLib machine type is its member name.
namespace Obnotec.DNCLib
{
    public static class EnumMachineTypeExtensions
    {
        public static string DncName(this EnumMachineType _MachineType)
        {
            return _MachineType.ToString();
        }
    }
}

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// The converters' resource table: language names are texts by key (LocalizationManager); the image
    /// addresses and tile entries are not in the source and throw NotSupportedException.
    /// </summary>
    internal static partial class Resources
    {
        public static string ConverterLCIDCzech { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDCzech"); } }
        public static string ConverterLCIDDutch { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDDutch"); } }
        public static string ConverterLCIDEnglish { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDEnglish"); } }
        public static string ConverterLCIDFrench { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDFrench"); } }
        public static string ConverterLCIDGerman { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDGerman"); } }
        public static string ConverterLCIDIndonesian { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDIndonesian"); } }
        public static string ConverterLCIDItalian { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDItalian"); } }
        public static string ConverterLCIDSlovenian { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDSlovenian"); } }
        public static string ConverterLCIDSwiss { get { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString("ConverterLCIDSwiss"); } }
        public static string ImageNoPicture { get { throw NotInSource("ImageNoPicture"); } }
        public static string ImageFileExtensionFanuc { get { throw NotInSource("ImageFileExtensionFanuc"); } }
        public static string ImageFileExtensionNotSupported { get { throw NotInSource("ImageFileExtensionNotSupported"); } }
        public static string ImageFileExtensionToosunProg { get { throw NotInSource("ImageFileExtensionToosunProg"); } }
        public static string ProductionListTileGreen { get { throw NotInSource("ProductionListTileGreen"); } }
        public static string ProductionListTileGrey { get { throw NotInSource("ProductionListTileGrey"); } }
        public static string ProductionListTileOrange { get { throw NotInSource("ProductionListTileOrange"); } }
        public static string ProductionListTileRed { get { throw NotInSource("ProductionListTileRed"); } }

        private static System.NotSupportedException NotInSource(string _Name)
        {
            return new System.NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
