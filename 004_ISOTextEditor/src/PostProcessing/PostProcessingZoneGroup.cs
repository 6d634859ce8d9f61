/*
 * Groups the parts that describe one post-processing zone: its folding, read-only zone, header
 * text zone, and start and end line numbers; it holds data only.
 */
namespace ISOTextEditor.PostProcessing
{
	using global::ISOTextEditor.Foldings;

	public partial class PostProcessingZoneGroup
	{
		#region Public Constructors

		public PostProcessingZoneGroup()
		{
		}

		#endregion Public Constructors

		#region Public Properties

		public FoldingBase Folding { get; set; }

		public ReadOnlyPostProcessingZone ReadOnlyZone { get; set; }

		public PostProcessingHeaderTextZone HeaderZone { get; set; }

		public int StartLine { get; set; }

		public int EndLine { get; set; }

		#endregion Public Properties
	}
}
