namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Exceptions
{
	using System;

	/// <summary>
	/// Defines operation not found exception.
	/// </summary>
	public class OperationNotFoundException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OperationNotFoundException" /> class.
		/// </summary>
		public OperationNotFoundException(int _OperationIndex)
		{
			// No message or inner exception is passed to the base; the index is carried only by
			// OperationIndex.
			this.OperationIndex = _OperationIndex;
		}

		/// <summary>
		/// Gets operation index.
		/// </summary>
		/// <value>
		/// The operation index.
		/// </value>
		public int OperationIndex { get; }
	}
}
