using System;

namespace Obnotec.DNCLib.ThpArticleModel.Parser
{
    /// <summary>
    /// Stands in for the translation table the tool-holder package parser takes its line patterns
    /// from (Localizer.GetCleanTranslation(TID.x)); the table is not in the source. Every read
    /// throws.
    /// </summary>
    internal static class Localizer
    {
        internal static string GetCleanTranslation(TID _Id)
        {
            throw new NotSupportedException("The translation table is not available.");
        }
    }

    /// <summary>
    /// Ids of the translated patterns the parser reads.
    /// </summary>
    internal enum TID
    {
        DNCParserBase_MachineTypeRegex,
        DNCParserBase_MachineSubTypeRegex,
        DNCParserBase_UnitRegex,
        DNCParserBase_AuthorRegex,
        DNCParserBase_DateRegex,
        DNCParserBase_ArticleModelLineRegex,
        DNCParserBase_ArticleRuleLineRegex,
        DNCParserBase_ArticlePresetFileRegex,
        DNCParserBase_ParamRegex
    }
}
