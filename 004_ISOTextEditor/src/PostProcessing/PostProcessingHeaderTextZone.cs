/*
 * Data holder for a post-processing header: a read-only text segment plus start and end offsets,
 * all set by callers.
 */
namespace ISOTextEditor.PostProcessing
{
	using ICSharpCode.AvalonEdit.Document;

	public class PostProcessingHeaderTextZone
	{
		#region Public Constructors

		public PostProcessingHeaderTextZone()
			: base()
		{
		}

		#endregion Public Constructors

		#region Public Properties

		public TextSegment ReadOnlyTextSegment { get; set; }

		public int StartOffset { get; set; }

		public int EndOffset { get; set; }

		#endregion Public Properties
	}
}
