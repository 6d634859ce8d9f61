/*
 * Writer reporting SWISSST26; besides GetMachineType, it adds one per-instance StringBuilder
 * field.
 */
using System.Text;
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissST26
{
	public class SwissST26DNCWriter : DNCWriterBase
	{
		/// <summary>
		/// Created empty with each writer, so two writers returned by the factory never share its
		/// contents.
		/// </summary>
		private StringBuilder m_ToolArticle = new StringBuilder();

		public SwissST26DNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSST26;
		}
	}
}
