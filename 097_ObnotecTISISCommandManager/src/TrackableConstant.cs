namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Property names reported by tracked tool articles (they must match the property, which
  /// PropertyCommand sets back by name) and the defaults of a new tool article, kept as text.
  /// </summary>
  public static class TrackableConstant
  {
    public const string PROPERTY_SORT_DESCRIPTION_VALUE = "SortDescriptionValue";
    public const string PROPERTY_OPTION_NUMBER = "OptionNumber";
    public const string PROPERTY_USE_INFORMATIONS = "UseInformations";
    public const string PROPERTY_POSITION_DESCRIPTION = "PositionDescription";
    public const string PROPERTY_TOOL_SYSTEM_DESCRIPTION = "ToolSystemDescription";
    public const string PROPERTY_TEST_COMPATIBILITY = "TestCompatibility";
    public const string PROPERTY_KNOWN_ARTICLE = "KnownArticle";
    public const string PROPERTY_IS_EXPANDED = "IsExpanded";
    public const string PROPERTY_USABLE = "UsableToolArticle";
    public const string PROPERTY_PATH_NUMBER = "PathNumber";
    public const string PROPERTY_PRESETTER_CONFIG = "PresetterConfig";

    public const string TOOL_DEFAULT_POSITION = "0";
    public const string TOOL_ARTICLE_DEFAULT_USABLE = "1";
    public const string TOOL_ARTICLE_DEFAULT_TEST_COMPATIBILITY = "1";
    public const string TOOL_ARTICLE_DEFAULT_KNOWN_ARTICLE = "1";
    public const string TOOL_ARTICLE_DEFAULT_INDEX_POSITION = "0";
    public const string TOOL_ARTICLE_DEFAULT_PHYSICAL_IDENTIFIER = "0";
    public const string TOOL_ARTICLE_DEFAULT_PHYSICAL_SUPPORT_IDENTIFIER_PTO = "0";
  }
}
