using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace TISIS.i40.ViewModel.Writers
{
	/// <summary>
	/// Writes a machine's state periods and OEE indicators as CSV: two commented header lines, a
	/// blank line, the state table (start, end, state, work order, info), a blank line, then the
	/// indicator table (start, end, planned and actual production time, theoretical and actual
	/// output, OEE). With a time resolution, each period is cut at the multiples of the resolution,
	/// so no state row spans more than one resolution step.
	/// </summary>
	public class MachineViewModelCsvWriter : IMachineViewModelWriter
	{
		#region public properties

		public string CsvDelimiter { get; set; }

		public string EscapeSequence { get; set; }

		public string NewLineSequence { get; set; }

		#endregion public properties

		#region public methods

		public MachineViewModelCsvWriter()
		{
			CsvDelimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			EscapeSequence = "\"";
			NewLineSequence = "\n";
		}

		public void Write(MachineViewModel _MachineViewModel, Stream _OutputStream, TimeSpan? _TimeResolution = null)
		{
			Write(_MachineViewModel.StatePeriods.ToList(), _MachineViewModel.OEEIndicators.ToList(), _OutputStream, _TimeResolution);
		}

		public void Write(MachineViewModel _MachineViewModel, string _OutputFilePath, TimeSpan? _TimeResolution = null)
		{
			Write(_MachineViewModel.StatePeriods.ToList(), _MachineViewModel.OEEIndicators.ToList(), _OutputFilePath, _TimeResolution);
		}

		public Task WriteAsync(MachineViewModel _MachineViewModel, Stream _OutputStream, TimeSpan? _TimeResolution = null)
		{
			// The lists are copied here, on the caller's thread, before the worker reads them.
			return WriteAsync(_MachineViewModel.StatePeriods.ToList(), _MachineViewModel.OEEIndicators.ToList(), _OutputStream, _TimeResolution);
		}

		public Task WriteAsync(MachineViewModel _MachineViewModel, string _OutputFilePath, TimeSpan? _TimeResolution = null)
		{
			return WriteAsync(_MachineViewModel.StatePeriods.ToList(), _MachineViewModel.OEEIndicators.ToList(), _OutputFilePath, _TimeResolution);
		}

		/// <summary>
		/// Writes to the stream and leaves it open.
		/// </summary>
		public void Write(IList<MachineStatePeriodViewModel> _MachineStatePeriodViewModels, IList<OEEIndicatorViewModel> _OeeIndicatorViewModels, Stream _OutputStream, TimeSpan? _TimeResolution = null)
		{
			string csv = BuildCsv(_MachineStatePeriodViewModels, _OeeIndicatorViewModels, _TimeResolution);

			using (StreamWriter writer = new StreamWriter(_OutputStream, new UTF8Encoding(false), 4096, true))
			{
				writer.Write(csv);
			}
		}

		/// <summary>
		/// Creates the file, or overwrites an existing one.
		/// </summary>
		public void Write(IList<MachineStatePeriodViewModel> _MachineStatePeriodViewModels, IList<OEEIndicatorViewModel> _OeeIndicatorViewModels, string _OutputFilePath, TimeSpan? _TimeResolution = null)
		{
			using (FileStream stream = new FileStream(_OutputFilePath, FileMode.Create, FileAccess.ReadWrite))
			{
				Write(_MachineStatePeriodViewModels, _OeeIndicatorViewModels, stream, _TimeResolution);
			}
		}

		public Task WriteAsync(IList<MachineStatePeriodViewModel> _MachineStatePeriodViewModels, IList<OEEIndicatorViewModel> _OeeIndicatorViewModels, Stream _OutputStream, TimeSpan? _TimeResolution = null)
		{
			return Task.Run(() => { Write(_MachineStatePeriodViewModels, _OeeIndicatorViewModels, _OutputStream, _TimeResolution); });
		}

		public Task WriteAsync(IList<MachineStatePeriodViewModel> _MachineStatePeriodViewModels, IList<OEEIndicatorViewModel> _OeeIndicatorViewModels, string _OutputFilePath, TimeSpan? _TimeResolution = null)
		{
			return Task.Run(() => { Write(_MachineStatePeriodViewModels, _OeeIndicatorViewModels, _OutputFilePath, _TimeResolution); });
		}

		#endregion public methods

		#region private methods

		private string BuildCsv(IList<MachineStatePeriodViewModel> _Periods, IList<OEEIndicatorViewModel> _Indicators, TimeSpan? _TimeResolution)
		{
			StringBuilder stringBuilder = new StringBuilder();

			// The covered range runs from the earliest start to the latest end of the periods. The
			// periods may come in UTC (as the OEE client gives them); like the display and the
			// indicator rows, the file shows local times.
			if (_Periods.Count > 0)
			{
				AppendField(stringBuilder, string.Format("#From {0:s}", _Periods.Min(p => p.PeriodStart).ToLocalTime()));
				AppendNewLine(stringBuilder);
				AppendField(stringBuilder, string.Format("#To {0:s}", _Periods.Max(p => p.PeriodEnd).ToLocalTime()));
				AppendNewLine(stringBuilder);
			}
			AppendNewLine(stringBuilder);

			AppendField(stringBuilder, "Start time");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "End time");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "Machine state");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "Work order");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "Info");
			AppendNewLine(stringBuilder);

			foreach (MachineStatePeriodViewModel period in _Periods)
			{
				foreach (Tuple<DateTime, DateTime> slice in Slice(period.PeriodStart.ToLocalTime(), period.PeriodEnd.ToLocalTime(), _TimeResolution))
				{
					AppendField(stringBuilder, string.Format("{0:s}", slice.Item1));
					AppendDelimiter(stringBuilder);
					AppendField(stringBuilder, string.Format("{0:s}", slice.Item2));
					AppendDelimiter(stringBuilder);
					AppendField(stringBuilder, period.MachineState.ToString());
					AppendDelimiter(stringBuilder);
					AppendField(stringBuilder, period.WorkOrderId ?? "");
					AppendDelimiter(stringBuilder);
					AppendField(stringBuilder, period.Info ?? "");
					AppendNewLine(stringBuilder);
				}
			}

			AppendNewLine(stringBuilder);

			AppendField(stringBuilder, "Start time");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "End time");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "Planned production time");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "Actual production time");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "Theoretical output");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "Actual output");
			AppendDelimiter(stringBuilder);
			AppendField(stringBuilder, "OEE");
			AppendNewLine(stringBuilder);

			foreach (OEEIndicatorViewModel indicator in _Indicators)
			{
				AppendField(stringBuilder, string.Format("{0:s}", indicator.StartTime));
				AppendDelimiter(stringBuilder);
				AppendField(stringBuilder, string.Format("{0:s}", indicator.EndTime));
				AppendDelimiter(stringBuilder);
				AppendField(stringBuilder, indicator.PlannedProductionTime.ToString());
				AppendDelimiter(stringBuilder);
				AppendField(stringBuilder, indicator.ActualProductionTime.ToString());
				AppendDelimiter(stringBuilder);
				AppendField(stringBuilder, indicator.TheoreticalOutput.ToString());
				AppendDelimiter(stringBuilder);
				AppendField(stringBuilder, indicator.ActualOutput.ToString());
				AppendDelimiter(stringBuilder);
				AppendField(stringBuilder, indicator.OEEValue.ToString(CultureInfo.CurrentCulture));
				AppendNewLine(stringBuilder);
			}

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Cuts [start, end] at every multiple of the resolution that falls inside it; without a
		/// (positive) resolution the period stays whole. For example 10:00:05 to 10:00:25 at 10 s
		/// gives 10:00:05-10:00:10, 10:00:10-10:00:20 and 10:00:20-10:00:25.
		/// </summary>
		private static IEnumerable<Tuple<DateTime, DateTime>> Slice(DateTime _Start, DateTime _End, TimeSpan? _TimeResolution)
		{
			if (_TimeResolution == null || _TimeResolution.Value <= TimeSpan.Zero || _End <= _Start)
			{
				yield return Tuple.Create(_Start, _End);
				yield break;
			}

			long step = _TimeResolution.Value.Ticks;
			DateTime sliceStart = _Start;
			while (sliceStart < _End)
			{
				DateTime nextCut = new DateTime((sliceStart.Ticks / step + 1) * step, sliceStart.Kind);
				DateTime sliceEnd = nextCut < _End ? nextCut : _End;
				yield return Tuple.Create(sliceStart, sliceEnd);
				sliceStart = sliceEnd;
			}
		}

		private void AppendField(StringBuilder _StringBuilder, string _Value)
		{
			_StringBuilder.Append(EscapeSequence);
			_StringBuilder.Append(Regex.Replace(_Value, EscapeSequence, EscapeSequence + EscapeSequence));
			_StringBuilder.Append(EscapeSequence);
		}

		private void AppendNewLine(StringBuilder _StringBuilder)
		{
			_StringBuilder.Append(NewLineSequence);
		}

		private void AppendDelimiter(StringBuilder _StringBuilder)
		{
			_StringBuilder.Append(CsvDelimiter);
		}

		#endregion private methods
	}
}
