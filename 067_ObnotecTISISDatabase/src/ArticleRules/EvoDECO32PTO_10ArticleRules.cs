/*
 * Defines an article-rules class that adds nothing beyond ArticleRulesBase. It has no fields,
 * methods or overrides, and each constructor only chains to the corresponding base constructor.
 */
namespace Obnotec.TISIS.Database.ArticleRules
{
	using System.Collections.ObjectModel;
	using Obnotec.DNCLib.Part.Data;
	using Obnotec.TISIS.Database.Model;
	
	public class EvoDECO32PTO_10ArticleRules : ArticleRulesBase
	{
		public EvoDECO32PTO_10ArticleRules() : base()
		{
		}
		/// <summary>
		/// Passes the six arguments straight through to the base constructor, unchanged and in
		/// order. It does no checking of its own.
		/// </summary>
		public EvoDECO32PTO_10ArticleRules(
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
