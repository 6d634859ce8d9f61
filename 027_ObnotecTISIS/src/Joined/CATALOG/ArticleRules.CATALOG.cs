using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Document.DocumentFeatures;

namespace Obnotec.TISIS
{
    /// <summary>
    /// Builds the rules the tool system view checks a part against: a fresh rule object of the part's
    /// machine, with no article or catalogue set yet (the callers set them).
    /// </summary>
    internal static class EmptyArticleRuleFactory
    {
        internal static ArticleRulesBase GetEmptyArticleRule(PartFile _Part)
        {
            ArticleRulesBase l_Rules = ArticleRulesBase.Create(_Part.MachineType);
            l_Rules.SetMachineType(_Part.MachineType);
            return l_Rules;
        }
    }

    /// <summary>
    /// The document tool manager the tool system view hands to the rules it builds (067's rules can
    /// not hold 027's type, so it is kept beside each rule object).
    /// </summary>
    internal static class ArticleRulesToolManagerCatalog
    {
        private static readonly ConditionalWeakTable<ArticleRulesBase, DocumentToolManager> s_ToolManagers = new ConditionalWeakTable<ArticleRulesBase, DocumentToolManager>();

        extension(ArticleRulesBase _Rules)
        {
            public DocumentToolManager ToolManager
            {
                get => s_ToolManagers.TryGetValue(_Rules, out DocumentToolManager l_Manager) ? l_Manager : null;
                set => s_ToolManagers.AddOrUpdate(_Rules, value);
            }
        }
    }
}
