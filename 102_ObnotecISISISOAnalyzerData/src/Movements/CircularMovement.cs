/*
 * Adds a radius, a turning direction and an arc choice to the shared Movement data, and computes
 * the path length of an arc. Clone copies the shared data through CloneBase and then the three arc
 * fields. GetCurvLength sorts each axis segment's squared travel into an in-plane sum and an
 * off-plane sum according to InterpolationPlane. It turns the in-plane part into an arc length and
 * then adds the linear off-plane travel.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
	public class CircularMovement : Movement
	{
		public double Radius
		{
			get => this.radius;
			set => this.radius = value;
		}

		public EnumCircularDirection Direction
		{
			get => this.direction;
			set => this.direction = value;
		}

		public EnumArcGenerationType ArcGenerationType
		{
			get => this.arcGenerationType;
			set => this.arcGenerationType = value;
		}

		public override object Clone()
		{
			CircularMovement circularMovement = new CircularMovement();
			// The arc fields are set after CloneBase, so the clone keeps the same radius,
			// direction and arc choice.
			base.CloneBase(circularMovement);
			circularMovement.Radius = this.Radius;
			circularMovement.Direction = this.Direction;
			circularMovement.ArcGenerationType = this.ArcGenerationType;
			return circularMovement;
		}

		public override double GetCurvLength()
		{
			double result = 0.0;
			double planeDistance = 0.0;
			double offPlaneTravelSquared = 0.0;
			// In-plane axes add their squared delta to planeDistance, off-plane non-rotary axes
			// add theirs to offPlaneTravelSquared, and off-plane rotary axes are ignored. A plane
			// other than XY, ZX or YZ matches no case, which leaves both sums at zero.
			foreach (AxisSegment current in this.AxisSegments)
			{
				switch (this.InterpolationPlane)
				{
				case EnumISOPlane.XY:
					if (current.Axis.Direction == EnumAxisDirection.X || current.Axis.Direction == EnumAxisDirection.Y)
					{
						planeDistance += Math.Pow(current.EndValue - current.StartValue, 2.0);
					}
					else if (!current.IsRotary)
					{
						offPlaneTravelSquared += Math.Pow(current.EndValue - current.StartValue, 2.0);
					}
					break;
				case EnumISOPlane.ZX:
					if (current.Axis.Direction == EnumAxisDirection.Z || current.Axis.Direction == EnumAxisDirection.X)
					{
						planeDistance += Math.Pow(current.EndValue - current.StartValue, 2.0);
					}
					else if (!current.IsRotary)
					{
						offPlaneTravelSquared += Math.Pow(current.EndValue - current.StartValue, 2.0);
					}
					break;
				case EnumISOPlane.YZ:
					if (current.Axis.Direction == EnumAxisDirection.Y || current.Axis.Direction == EnumAxisDirection.Z)
					{
						planeDistance += Math.Pow(current.EndValue - current.StartValue, 2.0);
					}
					else if (!current.IsRotary)
					{
						offPlaneTravelSquared += Math.Pow(current.EndValue - current.StartValue, 2.0);
					}
					break;
				}
			}
			// planeDistance becomes the straight-line distance from start to end within the plane. For
			// example, deltas of 3 and 4 give 5.
			planeDistance = Math.Sqrt(planeDistance);
			// The in-plane distance is divided by the circumference rounded to six decimals, and
			// then its arc cosine is taken. A ratio above 1 makes Math.Acos return NaN, which
			// carries on into the result.
			double arcFactor = Math.Acos(planeDistance / Math.Round(6.2831853071795862 * this.Radius, 6));
			arcFactor = 2.0 - 2.0 * arcFactor;
			// LongestArc mirrors the factor around 2, so a factor of 1 becomes 3.
			if (this.ArcGenerationType == EnumArcGenerationType.LongestArc)
			{
				arcFactor = 4.0 - arcFactor;
			}
			result = this.Radius * arcFactor;
			// Off-plane travel makes the path a helix whose length is the hypotenuse of the arc
			// and the off-plane distance. For example, an arc of 4 and an off-plane delta of 3
			// give 5.
			if (offPlaneTravelSquared > 0.0)
			{
				result = Math.Sqrt(result * result + offPlaneTravelSquared);
			}
			return result;
		}

		private double radius;

		private EnumCircularDirection direction;

		private EnumArcGenerationType arcGenerationType;
	}
}
