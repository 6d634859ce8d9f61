using System;

namespace TISIS.i40.ViewModel.Writers
{
	/// <summary>
	/// Gives the writer of an output type.
	/// </summary>
	public static class MachineViewModelWriterFactory
	{
		public static IMachineViewModelWriter GetWriter(EnumOutputType _OutputType)
		{
			switch (_OutputType)
			{
				case EnumOutputType.Csv:
					return new MachineViewModelCsvWriter();
				default:
					throw new ArgumentOutOfRangeException(nameof(_OutputType));
			}
		}
	}
}
