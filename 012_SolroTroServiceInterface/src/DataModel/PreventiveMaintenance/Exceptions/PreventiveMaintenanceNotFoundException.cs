namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Exceptions
{
	using System;

	/// <summary>
	/// Defines preventive maintenance not found exception.
	/// </summary>
	public class PreventiveMaintenanceNotFoundException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PreventiveMaintenanceNotFoundException" /> class.
		/// </summary>
		public PreventiveMaintenanceNotFoundException()
		{
		}
	}
}
