namespace Obnotec.TISIS.Library.NameServer.Properties
{
    /// <summary>
    /// Property names that the library data classes raise PropertyChanged with; each is the name
    /// of the property it stands for, as the library's other copy raises them.
    /// </summary>
    internal static class Resources
    {
        internal static string PROP_NAME_AUTHOR => "Author";
        internal static string PROP_NAME_CHANNEL => "Channel";
        internal static string PROP_NAME_CONTENT => "Content";
        internal static string PROP_NAME_DESCRIPTION => "Description";
        internal static string PROP_NAME_ELEMENT => "Element";
        internal static string PROP_NAME_FILE_NAME => "FileName";
        internal static string PROP_NAME_ICON => "Icon";
        internal static string PROP_NAME_ISO_CODE => "IsoCode";
        internal static string PROP_NAME_IS_LOCKED => "IsLocked";
        internal static string PROP_NAME_LAST_UPDATED => "LastUpdated";
        internal static string PROP_NAME_LISTING_STORAGE => "LibraryStorage";
        internal static string PROP_NAME_MACHINE_TYPE => "MachineType";
        internal static string PROP_NAME_NAME => "Name";
        internal static string PROP_NAME_POSITION => "Position";
        internal static string PROP_NAME_TAGS => "Tags";
        internal static string PROP_NAME_TITLE => "Title";
        internal static string PROP_NAME_TYPE => "Type";
        internal static string PROP_NAME_UNIT => "Unit";
        internal static string PROP_NAME_USED_TOOLS => "UsedTools";
        internal static string PROP_NAME_VALUE => "Value";
    }
}
