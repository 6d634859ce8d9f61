// Names the DT 38 article rules (ArticleRules\DT_38_ArticleRules.cs) read, joined to the article,
// catalog and position model as their sibling GT26_6ArticleRules reads the same things
// (master/slave turning-tool tables keyed by the article's pocket number, neighbour positions).
//
// Throwing members (target not determined / hidden values):
//   ToolPositionController.* (the master-position numbers; hidden, as the same keys in
//     GT26_6ArticleRules are hidden strings)
//   ToolKindDisplay.* (the position indexes of the slide table; hidden, as in GT26_6ArticleRules)
//   ToolCatalogType.ToolHead (which catalog is the tool head: target not determined)
//
// Members added on shared types (extension members): ToolArticle.MasterPosition,
// ToolArticle.ToolCatalogType, ToolCatalog.ToolCatalogType, ToolSystem.ToolCatalogType,
// ToolSystem.IsSeparator, PositionDisplay.Kind, PositionDisplay.MasterPositionKey.
using System;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

// In its own namespace, imported by DT_38_ArticleRules.cs alone (a using inside its namespace block), so that these names
// do not meet the other rules' joins of the same names (ToolCatalogType of DT_13_5_HP_).
namespace Obnotec.TISIS.Database.ArticleRules.DT_38Names
{
    /// <summary>
    /// The master positions (pocket numbers of the articles) the DT 38 rules name; the values are
    /// the product's hidden constants.
    /// </summary>
    internal static class ToolPositionController
    {
        private static int Hidden => throw HiddenValue.NotAvailable(nameof(ToolPositionController));

        internal static int Standard => Hidden;
        internal static int Controller_A => Hidden;
        internal static int Controller_B => Hidden;
        internal static int Controller_C => Hidden;
        internal static int Controller_D => Hidden;
        internal static int FrontExtPinza => Hidden;
        internal static int FrontExtST => Hidden;
        internal static int FrontTorreta => Hidden;
        internal static int BackExtPinza => Hidden;
        internal static int BackTorreta => Hidden;
        internal static int BackExtST => Hidden;
        internal static int BackTridle => Hidden;
        internal static int ToolCartridge_1 => Hidden;
        internal static int ToolCartridge_2 => Hidden;
        internal static int ToolCartridge_3 => Hidden;
        internal static int ToolCartridge_4 => Hidden;
        internal static int ToolCartridge_5 => Hidden;
        internal static int ToolCartridge_6 => Hidden;
        internal static int ToolCartridge_7 => Hidden;
        internal static int ToolCartridge_8 => Hidden;
        internal static int ToolCartridge_9 => Hidden;
        internal static int ToolCartridge_10 => Hidden;
        internal static int ToolCartridge_11 => Hidden;
        internal static int ToolCartridge_12 => Hidden;
        internal static int ToolCartridge_13 => Hidden;
        internal static int ToolCartridge_14 => Hidden;
    }

    /// <summary>
    /// The position indexes at which a master position stands without neighbour checks; the
    /// values are the product's hidden constants.
    /// </summary>
    internal static class ToolKindDisplay
    {
        private static int Hidden => throw HiddenValue.NotAvailable(nameof(ToolKindDisplay));

        internal static int NoPosition => Hidden;
        internal static int ReverseUsed => Hidden;
        internal static int StandarUsed => Hidden;
        internal static int UsedSlideAndCounterSlide => Hidden;
    }

    /// <summary>
    /// The kinds of a position the rules compare with (PositionDisplay.Kind, its state): a free
    /// position (Standard) and one covered by the holder of its neighbour (NoTool).
    /// </summary>
    internal static class PositionKind
    {
        public const EnumPositionState Standard = EnumPositionState.FREE;

        public const EnumPositionState NoTool = EnumPositionState.UNUSABLE;
    }

    /// <summary>
    /// The catalog type of a catalog, article or tool system is its path.
    /// </summary>
    internal static class ToolCatalogType
    {
        internal static int ToolHead => throw new NotSupportedException("ToolHead: target not determined");
    }

    /// <summary>
    /// The placement test of two articles the DT 38 rules run against the catalog's articles.
    /// </summary>
    internal static class ToolArticleService
    {
        internal static bool IsValidMasterPositionStandardUse(MachineBase _Machine, ToolArticle _ToolArticle, ToolArticle _CatalogArticle)
        {
            return ArticleCompatibility.AreCompatible(_ToolArticle, _CatalogArticle);
        }
    }

    /// <summary>
    /// Names under which the DT 38 rules read the article, catalog and position model.
    /// </summary>
    internal static class DT_38_ArticleRulesNames
    {
        extension(ToolArticle _Article)
        {
            /// <summary>The article's master position: its pocket (article) number.</summary>
            public int MasterPosition => _Article.Number;

            public int ToolCatalogType => _Article.PathNumber;
        }

        extension(ToolCatalog _Catalog)
        {
            public int ToolCatalogType => _Catalog.Path;
        }

        extension(ToolSystem _ToolSystem)
        {
            public int ToolCatalogType => _ToolSystem.PathNumber;

            /// <summary>A tool system that is always shown.</summary>
            public bool IsSeparator => _ToolSystem.AlwaysVisible;
        }

        extension(PositionDisplay _Position)
        {
            public EnumPositionState Kind => _Position.PositionState;

            /// <summary>The pocket (article number) held at the position.</summary>
            public string MasterPositionKey => _Position.ArticleNumber;
        }
    }
}
