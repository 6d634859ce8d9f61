using System;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Data
{
	public partial class Reticle
	{
		/// <summary>
		/// The reticle time rounded to the chart's resolution (<see cref="GanttChart.GanttResolution"/>),
		/// the position the reticle is drawn at; the raw time when the chart has no resolution.
		/// </summary>
		public double SnappedTime
		{
			get
			{
				double resolution = m_GanttChart == null ? 0 : m_GanttChart.GanttResolution;
				if (resolution <= 0)
					return ReticleTime;
				return Math.Round(ReticleTime / resolution) * resolution;
			}
		}
	}
}
