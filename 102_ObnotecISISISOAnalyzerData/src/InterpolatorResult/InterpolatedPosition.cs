using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult
{
	/// <summary>
	/// Interpolator result <see cref="Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult.InterpolatedPosition"/> Class
	/// </summary>
	public class InterpolatedPosition
	{
		/// <summary>
		/// Dictionary containing the result for each axes ( acceleration,speed, value,phase )
		/// </summary>
		IDictionary<String, AxisResult> results;
		/// <summary>
		/// The current time during the movement ( time counting from 0 to Movement.duration )
		/// </summary>
		double time;
		/// <summary>
		/// The current movement to interpolate
		/// </summary>
		Movement movement;
		/// <summary>
		/// The start movement to interpolate
		/// </summary>
		Movement startMovement;
		/// <summary>
		/// The current curvilinear speed
		/// </summary>
		double curvilinearSpeed;

		/// <summary>
		/// Only Results is initialised; Movement and StartMovement remain null until assigned.
		/// </summary>
		public InterpolatedPosition()
		{
			Results = new Dictionary<String, AxisResult>();
		}

		#region Properties

		/// <summary>
		/// Keyed by axis name string, unlike the Axis-keyed positions on ISOSynchroStep.
		/// </summary>
		public IDictionary<String, AxisResult> Results
		{
			get { return this.results; }
			set { this.results = value; }
		}

		/// <summary>
		/// Time runs from 0 at the start of Movement up to that movement's duration, not from the
		/// start of the program.
		/// </summary>
		public double Time
		{
			get { return this.time; }
			set { this.time = value; }
		}

		public Movement Movement
		{
			get { return this.movement; }
			set { this.movement = value; }
		}

		/// <summary>
		/// Kept beside Movement so a position can refer back to the movement where the
		/// interpolation began.
		/// </summary>
		public Movement StartMovement
		{
			get { return this.startMovement; }
			set { this.startMovement = value; }
		}

		public double CurvilinearSpeed
		{
			get { return this.curvilinearSpeed; }
			set { this.curvilinearSpeed = value; }
		}

		#endregion
	}
}
