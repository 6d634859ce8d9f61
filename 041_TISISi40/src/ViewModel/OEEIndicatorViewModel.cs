/*
 * Holds one OEE indicator period as read-only values (planned and actual time, theoretical and
 * actual output, OEE and its local start and end), built by MachineViewModel from client Indicator
 * data.
 */
using System;

namespace TISIS.i40.ViewModel
{
	public class OEEIndicatorViewModel : ViewModelBase
	{
		/// <summary>
		/// Every value is set once here; the properties have no setters and raise no change
		/// notifications.
		/// </summary>
		public OEEIndicatorViewModel(int _PlannedProductionTime, int _ActualProductionTime, int _TheoreticalOutput,
			int                           _ActualOutput, Double _OEEValue, DateTime _StartTime,
			DateTime                      _EndTime)
		{
			PlannedProductionTime = _PlannedProductionTime;
			ActualProductionTime = _ActualProductionTime;
			TheoreticalOutput = _TheoreticalOutput;
			ActualOutput = _ActualOutput;
			OEEValue = _OEEValue;
			StartTime = _StartTime;
			EndTime = _EndTime;
		}

		public int PlannedProductionTime { get; }

		public int ActualProductionTime { get; }

		public int TheoreticalOutput { get; }

		public int ActualOutput { get; }

		public Double OEEValue { get; }

		public DateTime StartTime { get; }

		public DateTime EndTime { get; }
	}
}
