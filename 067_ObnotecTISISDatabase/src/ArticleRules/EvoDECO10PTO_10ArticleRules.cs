/*
 * Declares an article-rules type that adds no members or overrides, so every behaviour and all
 * state come from ArticleRulesBase. Both constructors only forward to it.
 */
namespace Obnotec.TISIS.Database.ArticleRules
{
	using System.Collections.ObjectModel;
	using Obnotec.DNCLib.Part.Data;
	using Obnotec.TISIS.Database.Model;

	public class EvoDECO10PTO_10ArticleRules : ArticleRulesBase
	{
		public EvoDECO10PTO_10ArticleRules() : base()
		{
		}
		/// <summary>
		/// Hands all six arguments to the base constructor unchanged and in the same order. No
		/// checks are made here.
		/// </summary>
		public EvoDECO10PTO_10ArticleRules(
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
