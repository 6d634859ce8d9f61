namespace Obnotec.TISIS.CAM.Project
{
	/// <summary>
	/// Names under which the main program's CAM project and work program documents reach the manager.
	/// </summary>
	public partial class CAMProjectManager
	{
		/// <summary>The process-wide manager (<see cref="Default"/>).</summary>
		public static CAMProjectManager GetInstance()
		{
			return Default;
		}

		/// <summary>A new, empty project (<see cref="New"/>).</summary>
		public CAMProject Create()
		{
			return New();
		}
	}
}
