/*
 * Provides an article-rules class whose behaviour comes entirely from ArticleRulesBase. It
 * declares no fields, methods or overrides, and both constructors only chain to the matching base
 * constructor.
 */
namespace Obnotec.TISIS.Database.ArticleRules
{
	using System.Collections.ObjectModel;
	using Obnotec.DNCLib.Part.Data;
	using Obnotec.TISIS.Database.Model;
	
	public class EvoDECO16BPTO_11ArticleRules : ArticleRulesBase
	{
		public EvoDECO16BPTO_11ArticleRules() : base()
		{
		}
		/// <summary>
		/// Forwards its six arguments unchanged and in order to the base constructor. It does no
		/// checking or setup of its own.
		/// </summary>
		public EvoDECO16BPTO_11ArticleRules(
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
