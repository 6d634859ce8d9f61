/*
 * Folding type for post-processing zones that adds only a parameterless constructor to
 * FoldingBase.
 */
namespace ISOTextEditor.PostProcessing
{
	using global::ISOTextEditor.Data;
	using global::ISOTextEditor.Foldings;

	public class PostProcessingFolding : FoldingBase
	{
		#region Public Constructors

		public PostProcessingFolding()
			: base()
		{
		}

		#endregion Public Constructors
	}
}
