/*
 * Computes the length of a straight movement as the Euclidean distance over its non-rotary axis
 * segments.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
	public partial class LinearMovement : Movement
	{
		public override object Clone()
		{
			LinearMovement linearMovement = new LinearMovement();
			base.CloneBase(linearMovement);
			return linearMovement;
		}

		public override double GetCurvLength()
		{
			double num = 0.0;
			// Rotary axes are skipped, so a pure rotation has length 0. X and Y deltas of 6 and 8
			// give 10.
			foreach (AxisSegment current in this.AxisSegments)
			{
				if (!current.IsRotary)
				{
					num += Math.Pow(current.EndValue - current.StartValue, 2.0);
				}
			}
			return Math.Sqrt(num);
		}
	}
}
