/*
 * Defines an article-rules class with no members or overrides of its own, so every behaviour and
 * all state are inherited from ArticleRulesBase. Each constructor simply forwards to the base.
 */
namespace Obnotec.TISIS.Database.ArticleRules
{
	using System.Collections.ObjectModel;
	using Obnotec.DNCLib.Part.Data;
	using Obnotec.TISIS.Database.Model;

	public class EvoDECO10_10ArticleRules : ArticleRulesBase
	{
		public EvoDECO10_10ArticleRules() : base()
		{
		}
		/// <summary>
		/// Passes the machine, part file, catalog, article and both collections to the base
		/// constructor as given. Nothing is validated here.
		/// </summary>
		public EvoDECO10_10ArticleRules(
			MachineBase _Machine,
			PartFile _File,
			ToolCatalog _ToolCatalog,
			ToolArticle _ToolArticle,
			ObservableCollection<ToolArticle> _Articles,
			ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays)
			: base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
		{
		}
	}
}
