using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Data
{
	/// <summary>
	/// Reticle class.
	/// </summary>
	public partial class Reticle : INotifyPropertyChanged
	{
		#region Private properties

		private GanttChart m_GanttChart;

		private double m_ReticleTime;

		#endregion

		#region Constructor

		/// <summary>
		/// Default constructor of <see cref="Reticle"/> class.
		/// </summary>
		/// <param name="_Chart">The associated chart.</param>
		public Reticle(GanttChart _Chart)
		{
			// The chart must not be null, because ReticleHeight reads it on every access.
			m_GanttChart = _Chart;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the reticle time.
		/// </summary>
		public double ReticleTime
		{
			get => m_ReticleTime;
			set
			{
				m_ReticleTime = value;
				OnPropertyChanged(nameof(ReticleTime));
			}
		}

		/// <summary>
		/// The gantt chart's name for <see cref="ReticleTime"/>.
		/// </summary>
		public double Time
		{
			get => ReticleTime;
			set => ReticleTime = value;
		}

		/// <summary>
		/// The gantt control's name for <see cref="ReticleTime"/> (its position on the time line).
		/// </summary>
		public double Position => ReticleTime;

		/// <summary>
		/// Gets the height of reticle.
		/// </summary>
		public double ReticleHeight => m_GanttChart.BarHeight * m_GanttChart.GanttData.Machine.MachineStructure.Axes.Count;
		#endregion

		#region Public events

		/// <summary>
		/// Called when any property has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Protected methods

		/// <summary>
		/// Called when any property has changed.
		/// </summary>
		/// <param name="_PropertyName"></param>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion
	}
}
