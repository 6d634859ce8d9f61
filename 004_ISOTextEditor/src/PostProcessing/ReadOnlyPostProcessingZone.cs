/*
 * Read-only zone type for post-processing that adds nothing to ReadOnlyZoneBase.
 */
namespace ISOTextEditor.PostProcessing
{
	using global::ISOTextEditor.Data;

	public class ReadOnlyPostProcessingZone : ReadOnlyZoneBase
	{
		#region Public Constructors

		public ReadOnlyPostProcessingZone()
		{
		}

		#endregion Public Constructors
	}
}
