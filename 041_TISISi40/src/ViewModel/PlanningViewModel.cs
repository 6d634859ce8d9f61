using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.ViewModel
{
	/// <summary>
	/// The planning of one machine: the time slots of the shown week, read through the machine's
	/// OEE client, and the insert, update, archive and exclusion of time slot specifications.
	/// Every change is sent to the machine and then the week is read again.
	/// </summary>
	public class PlanningViewModel : ViewModelBase
	{
		private MachineViewModel m_Machine;
		private DateTime m_StartDateTime;
		private DateTime m_EndDateTime;

		public PlanningViewModel()
		{
			TimeSlots = new ObservableCollection<TimeSlot>();

			// The shown week starts on the Monday of the current week, at midnight local time.
			int daysSinceMonday = ((int)DateTime.Today.DayOfWeek + 6) % 7;
			m_StartDateTime = DateTime.Today.AddDays(-daysSinceMonday);
			m_EndDateTime = m_StartDateTime.AddDays(7).AddTicks(-1);
		}

		#region Properties

		public MachineViewModel Machine
		{
			get { return m_Machine; }
			set
			{
				m_Machine = value;
				OnPropertyChanged();
				UpdateTimeSlots();
			}
		}

		/// <summary>
		/// The occurrences of the specifications in the shown range.
		/// </summary>
		public ObservableCollection<TimeSlot> TimeSlots { get; }

		public DateTime StartDateTime
		{
			get { return m_StartDateTime; }
			set
			{
				m_StartDateTime = value;
				OnPropertyChanged();
				UpdateTimeSlots();
			}
		}

		public DateTime EndDateTime
		{
			get { return m_EndDateTime; }
			set
			{
				m_EndDateTime = value;
				OnPropertyChanged();
				UpdateTimeSlots();
			}
		}

		#endregion

		#region Methods

		public void OnLoaded()
		{
			UpdateTimeSlots();
		}

		/// <summary>
		/// Reads the specifications of the range and shows their occurrences. While it runs the
		/// machine's TimeSlotsReady is false.
		/// </summary>
		public async void UpdateTimeSlots()
		{
			MachineViewModel machine = Machine;
			if (machine == null)
			{
				return;
			}

			machine.TimeSlotsReady = false;

			IList<TimeSlotSpecification> specifications = await machine.GetTimeSlots(StartDateTime, EndDateTime);

			TimeSlots.Clear();
			if (specifications != null)
			{
				foreach (TimeSlotSpecification specification in specifications)
				{
					foreach (TimeSlot timeSlot in specification.GetTimeSlotsIntersectingWithDateTimeRange(StartDateTime, EndDateTime))
					{
						TimeSlots.Add(timeSlot);
					}
				}
			}

			machine.TimeSlotsReady = true;
		}

		public async void AddTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification)
		{
			await Machine.CreateTimeSlotSpecification(_TimeSlotSpecification);
			UpdateTimeSlots();
		}

		public async void UpdateTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification)
		{
			await Machine.UpdateTimeSlotSpecification(_TimeSlotSpecification);
			UpdateTimeSlots();
		}

		/// <summary>
		/// Deleting the entire series archives its specification; deleting one occurrence excludes
		/// it from the series.
		/// </summary>
		public async void DeleteTimeSlot(TimeSlot _TimeSlot, bool _EntireSeries)
		{
			TimeSlotSpecification specification = _TimeSlot.TimeSlotSpecification;
			if (_EntireSeries)
			{
				await Machine.ArchiveTimeSlotSpecification(specification);
			}
			else
			{
				ExcludeTimeSlotOccurrence(_TimeSlot);
				await Machine.UpdateTimeSlotSpecification(specification);
			}
			UpdateTimeSlots();
		}

		/// <summary>
		/// Adds the occurrence's span to the exclusions of its specification; the caller stores the
		/// specification.
		/// </summary>
		public void ExcludeTimeSlotOccurrence(TimeSlot _TimeSlot)
		{
			_TimeSlot.TimeSlotSpecification.AddExclusion(
				new TimeSlotSpecificationExclusion(_TimeSlot.StartDateTime, _TimeSlot.EndDateTime));
		}

		/// <summary>
		/// Splits a series that has already begun at the given occurrence: the original series ends
		/// where the occurrence starts, and the returned copy (a new specification) starts with the
		/// occurrence and runs to the original's end of validity.
		/// </summary>
		public TimeSlotSpecification CreateTimeSlotSpecificationSeriesToEdit(TimeSlot _TimeSlot)
		{
			TimeSlotSpecification original = _TimeSlot.TimeSlotSpecification;
			TimeSlotSpecification copy = new TimeSlotSpecification(original);
			copy.Id = 0;

			// The copy keeps the time of day and length of the series from this occurrence on.
			TimeSpan duration = original.EndDateTime - original.StartDateTime;
			copy.StartDateTime = new DateTimeOffset(_TimeSlot.StartDateTime);
			copy.EndDateTime = copy.StartDateTime + duration;
			copy.ValidFrom = _TimeSlot.StartDateTime;
			foreach (TimeSlotSpecificationExclusion exclusion in copy.Exclusions)
			{
				exclusion.TimeSlotSpecificationId = 0;
			}

			original.ValidUntil = _TimeSlot.StartDateTime;

			return copy;
		}

		/// <summary>
		/// A new, non-recurring specification spanning just this occurrence.
		/// </summary>
		public TimeSlotSpecification CreateTimeSlotSpecificationOccurenceToEdit(TimeSlot _TimeSlot)
		{
			TimeSlotSpecification original = _TimeSlot.TimeSlotSpecification;
			TimeSlotSpecification occurrence = new TimeSlotSpecification(
				new DateTimeOffset(_TimeSlot.StartDateTime), new DateTimeOffset(_TimeSlot.EndDateTime),
				EnumTimeSlotRecurrence.None, DateTime.MinValue, DateTime.MaxValue, original.Label);
			occurrence.StartTimeZoneInfo = original.StartTimeZoneInfo;
			occurrence.EndTimeZoneInfo = original.EndTimeZoneInfo;

			return occurrence;
		}

		#endregion
	}
}
