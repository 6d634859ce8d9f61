using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult
{
	/// <summary>
	/// Interpolated state of one axis at one instant: position, speed, acceleration and phase.
	/// </summary>
	public class AxisResult : ICloneable
	{
		/// <summary>
		/// The current acceleration for the axis
		/// </summary>
		private double acceleration;
		/// <summary>
		/// The current speed for the axis
		/// </summary>
		private double speed;
		/// <summary>
		/// The current ipo phase of the axis
		/// see <see cref="EnumInterpolatorPhase"/>
		/// </summary>
		private EnumInterpolatorPhase phase;
		/// <summary>
		/// The current value of the axis
		/// </summary>
		private double value;

		public AxisResult()
		{
			// A new result starts in the ConstantSpeed phase, not the enum's default value.
			Phase = EnumInterpolatorPhase.Cruise;
		}

		#region Properties
		public double Acceleration
		{
			get { return this.acceleration; }
			set { this.acceleration = value; }
		}

		public double Speed
		{
			get { return this.speed; }
			set { this.speed = value; }
		}

		public EnumInterpolatorPhase Phase
		{
			get { return this.phase; }
			set { this.phase = value; }
		}

		public double Value
		{
			get { return this.value; }
			set { this.value = value; }
		}
		#endregion

		#region ICloneable implementation

		/// <summary>
		/// Field-by-field copy; every member is a value type, so the clone shares nothing with the
		/// source.
		/// </summary>
		public object Clone()
		{
			AxisResult result = new AxisResult();
			result.Acceleration = this.Acceleration;
			result.Speed = this.Speed;
			result.Phase = this.Phase;
			result.Value = this.Value;

			return result;
		}
		#endregion
	}
}
