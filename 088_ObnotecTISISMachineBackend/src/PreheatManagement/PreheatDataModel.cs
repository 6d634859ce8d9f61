/*
 * Holds one preheat entry: a time, a duration and three flags. Each setter stores its value and
 * then raises PropertyChanged, so bound listeners can refresh. The changed-property name passed
 * with the event is a string that ResourceStringReader reads by number, not the caller-name
 * default.
 */
namespace Obnotec.TISIS.MachineBackend.PreheatManagement
{
	using Holders;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	public partial class PreheatDataModel : INotifyPropertyChanged
	{
		private DateTime when;

		private bool hasCooling;

		private bool hasHighPressure;

		private bool hasProductionAfter;

		private TimeSpan duration;

		public PreheatDataModel()
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public DateTime When
		{
			get
			{
				return this.when;
			}
			set
			{
				this.when = value;
				// The field is set before the event fires, so handlers that read When see the new
				// value. The event fires even when the value has not changed.
				this.OnPropertyChanged(ResourceStringReader.ReadString(5175));
			}
		}

		public bool HasCooling
		{
			get
			{
				return this.hasCooling;
			}
			set
			{
				this.hasCooling = value;
				this.OnPropertyChanged(ResourceStringReader.ReadString(5184));
			}
		}

		public bool HasHighPressure
		{
			get
			{
				return this.hasHighPressure;
			}
			set
			{
				this.hasHighPressure = value;
				this.OnPropertyChanged(ResourceStringReader.ReadString(5205));
			}
		}

		public bool HasProductionAfter
		{
			get
			{
				return this.hasProductionAfter;
			}
			set
			{
				this.hasProductionAfter = value;
				this.OnPropertyChanged(ResourceStringReader.ReadString(5236));
			}
		}

		public TimeSpan Duration
		{
			get
			{
				return this.duration;
			}
			set
			{
				this.duration = value;
				this.OnPropertyChanged(ResourceStringReader.ReadString(5273));
			}
		}

		/// <summary>
		/// The delegate is copied to a local before the null check, so a handler removed on another
		/// thread between the check and the call cannot cause a null invocation. With no
		/// subscribers, nothing is raised.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}
	}
}
