/*
 * Models an arc move between two points as a WPF PathGeometry holding one ArcSegment, which is
 * never a large arc. The radius is kept twice: Radius in drawing units and RealRadius in real
 * units, linked by the base class ratio Length / RealLength. Both radius setters raise the value
 * to at least half the chord and then round it. Initialize builds the figure with both points
 * equal. Update resets the radius to its minimum and refreshes the segment in place through
 * UpdateGeometry, and deserialization rebuilds the geometry from the stored points. ToCode appends
 * an R word and the displayed parameters to the base output.
 */
using ISOTracer.Drawing.Anchors;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace ISOTracer.Functions.Movement
{
	[Serializable]
	[DataContract(Name = "CircularMoveFunction")]
	[KnownType(typeof(SweepDirection))]
	internal class CircularMoveFunction : MoveFunctionBase
	{
		/// <summary>
		/// Radius in real units; m_Radius is the matching value in drawing units.
		/// </summary>
		private double m_RealRadius;
		private double m_Radius;
		private ArcSegment m_ArcSegment;
		private PathFigure m_PathFigure;

		public CircularMoveFunction()
		{

		}

		public CircularMoveFunction(string _Name, int _Number) : base(_Name, _Number)
		{
			Counterclockwise = SweepDirection.Counterclockwise;
		}

		/// <summary>
		/// Rebuilds the segment, figure and geometry from the serialized points and radius, since
		/// none of these are data members. If either point is missing, m_Geometry stays null and
		/// nothing is drawn or hit.
		/// </summary>
		protected override void OnDeserialized()
		{
			if (FirstPoint != null && SecondPoint != null)
			{
				m_ArcSegment = new ArcSegment();
				m_ArcSegment.Point = new Point(SecondPoint.X, SecondPoint.Y);
				m_ArcSegment.Size = new Size(Radius, Radius);
				m_ArcSegment.IsLargeArc = false;
				m_ArcSegment.SweepDirection = Counterclockwise;
				m_ArcSegment.RotationAngle = 0.0;

				m_PathFigure = new PathFigure(new Point(FirstPoint.X, FirstPoint.Y), new ArcSegment[] { m_ArcSegment }, false);

				m_Geometry = new PathGeometry(new PathFigure[] { m_PathFigure });
			}
		}

		#region PROPERTIES
		#region IMPLEMENTED PROPERTIES
		[DataMember(Name = "Counterclockwise")]
		public SweepDirection Counterclockwise { get; set; }

		[DataMember(Name = "Radius")]
		public double Radius
		{
			get
			{
				return m_Radius;
			}

			set
			{
				// The number of digits after the '.' in Length sets the rounding. Example: Length
				// 10 prints as "10", giving 0 digits, so a value of 7.3 is stored as 7; Length
				// 10.4 gives 1 digit.
				string lLengthString = Length.ToString(CultureInfo.InvariantCulture);
				int lMaxPrecision = lLengthString.SkipWhile(c => c != '.').Skip(1).Count();

				// An arc cannot span a chord longer than its diameter. A value below half the
				// chord is therefore raised to half the chord, which gives a half circle.
				if (value < Length / 2)
				{
					m_Radius = Length / 2;
				}
				else
				{
					m_Radius = value;
				}

				m_Radius = Math.Round(m_Radius, lMaxPrecision);

				OnPropertyChanged("Radius");
				OnPropertyChanged(nameof(Radius));
			}
		}

		[DataMember(Name = "RealRadius")]
		public double RealRadius
		{
			get
			{
				return m_RealRadius;
			}

			set
			{
				string lRadiusString = RealLength.ToString(CultureInfo.InvariantCulture);
				int lMaxPrecision = lRadiusString.SkipWhile(c => c != '.').Skip(1).Count();

				// The value is clamped in real units, then converted to drawing units. Example:
				// with Length 200, RealLength 50 and value 30, 30 is above 25, so m_RealRadius is
				// 30 and m_Radius is 30 * 200 / 50 = 120.
				if (value < RealLength / 2)
				{
					m_RealRadius = RealLength / 2;
					m_Radius = m_RealRadius * Length / RealLength;
				}
				else
				{
					m_RealRadius = value;
					m_Radius = value * Length / RealLength;
				}

				m_Radius = Math.Round(m_Radius, lMaxPrecision);
				m_RealRadius = Math.Round(m_RealRadius, lMaxPrecision);

				OnPropertyChanged("RealRadius");
				OnPropertyChanged(nameof(RealRadius));
			}
		}

		public PathFigure PathFigure
		{
			get
			{
				return m_PathFigure;
			}

			// Replacing the figure also replaces m_Geometry, so the new figure is what gets drawn
			// and hit-tested. m_ArcSegment is left unchanged.
			set
			{
				m_PathFigure = value;

				m_Geometry = new PathGeometry(new PathFigure[] { m_PathFigure });
			}
		}
		#endregion
		#endregion

		#region METHODES

		#region IMPLEMENTED METHODS

		/// <summary>
		/// Both points start at the same spot, so the arc has zero length until Update moves an
		/// end. UpdateGeometry needs m_ArcSegment, so it has no effect until this has run.
		/// </summary>
		public override void Initialize(Data.System.Point _Point)
		{
			FirstPoint = _Point;
			SecondPoint = _Point;

			m_ArcSegment = new ArcSegment();
			m_ArcSegment.Point = new Point(SecondPoint.X, SecondPoint.Y);
			m_ArcSegment.Size = new Size(Radius, Radius);
			m_ArcSegment.IsLargeArc = false;
			m_ArcSegment.SweepDirection = Counterclockwise;
			m_ArcSegment.RotationAngle = 0.0;

			m_PathFigure = new PathFigure(new Point(FirstPoint.X, FirstPoint.Y), new ArcSegment[] { m_ArcSegment }, false);

			m_Geometry = new PathGeometry(new PathFigure[] { m_PathFigure });
		}

		/// <summary>
		/// Requires m_Geometry to be built already, since it is cast to PathGeometry. The anchors
		/// returned are the two endpoints, each as a SegmentAnchorPoint tied to this function.
		/// </summary>
		public override IEnumerable<AnchorPointBase> GetAnchorPoints()
		{
			// Middle point
			((PathGeometry)m_Geometry).GetPointAtFractionLength(0.5, out Point middlePoint, out Point middleTangent);

			double deltaX = (SecondPoint.X - FirstPoint.X) / 2;
			double deltaY = (SecondPoint.Y - FirstPoint.Y) / 2;

			Data.System.Point pMiddlePoint = new Data.System.Point();
			pMiddlePoint.X = FirstPoint.X + deltaX;
			pMiddlePoint.Y = FirstPoint.Y + deltaY;

			Data.System.Point pMiddleTangent = new Data.System.Point(middlePoint.X, middlePoint.Y);

			Vector vMiddleTangent = pMiddleTangent.ToVector(false) - pMiddlePoint.ToVector(false);
			vMiddleTangent.Normalize();

			return new AnchorPointBase[] { new SegmentAnchorPoint(this, FirstPoint), new SegmentAnchorPoint(this, SecondPoint) };
		}

		public override void Update(Data.System.Point _Point1, Data.System.Point _Point2)
		{
			base.Update(_Point1, _Point2);

			// Assigning 0 is clamped by the RealRadius setter to half the real chord. Every update
			// therefore resets the arc to a half circle through the new points.
			RealRadius = 0.0;

			UpdateGeometry();
		}

		/// <summary>
		/// Changes the existing segment and figure in place, so m_Geometry, which wraps that
		/// figure, picks up the change. Returns early until Initialize or deserialization has built
		/// the segment.
		/// </summary>
		public override void UpdateGeometry()
		{
			if (FirstPoint == null || SecondPoint == null || m_ArcSegment == null)
			{
				return;
			}

			m_ArcSegment.Point = new Point(SecondPoint.X, SecondPoint.Y);
			m_ArcSegment.Size = new Size(Radius, Radius);

			m_PathFigure.StartPoint = new Point(FirstPoint.X, FirstPoint.Y);
		}

		/// <summary>
		/// Output is the base code, then R with RealRadius rounded to _DecimalPoint places using
		/// '.', then each displayed parameter. Example: RealRadius 12.5 with 1 decimal gives
		/// "R12.5".
		/// </summary>
		public override string ToCode(byte _DecimalPoint, FunctionBase precedentFunction = null)
		{
			NumberFormatInfo numFormatInfo = new NumberFormatInfo();
			numFormatInfo.NumberDecimalSeparator = ".";

			StringBuilder sb = new StringBuilder();
			sb.Append(base.ToCode(_DecimalPoint, precedentFunction));
			sb.Append(" ");
			sb.Append("R" + Math.Round(RealRadius, _DecimalPoint).ToString(numFormatInfo));

			IEnumerable<Parameter> parameters = Parameters.Where(a => a.IsDisplayed);

			foreach (Parameter parameter in parameters)
			{
				sb.Append(" ");
				sb.Append(parameter.ToCode(_DecimalPoint));
			}

			return sb.ToString();
		}

		public override object Clone()
		{
			// Parameters are copied one by one so the clone shares no Parameter objects with the
			// original.
			List<Parameter> lParameters = new List<Parameter>();

			foreach (Parameter parameter in Parameters)
			{
				lParameters.Add(new Parameter() { Code = parameter.Code, Name = parameter.Name, Value = parameter.Value, IsDisplayed = parameter.IsDisplayed });
			}

			CircularMoveFunction lReturn = new CircularMoveFunction() { FirstPoint = (Data.System.Point)FirstPoint?.Clone(), SecondPoint = (Data.System.Point)SecondPoint?.Clone(), Code = Code, Name = Name, Number = Number, Radius = Radius, RealRadius = RealRadius, Counterclockwise = Counterclockwise, IsVisible = IsVisible, Length = Length, Parameters = lParameters, Plan = Plan };

			if (PathFigure != null)
			{
				// The segment is cloned and wrapped in a new figure and geometry, so in-place
				// updates on one object do not move the other.
				lReturn.m_ArcSegment = m_ArcSegment.Clone();
				lReturn.m_PathFigure = new PathFigure(new Point(lReturn.FirstPoint.X, lReturn.FirstPoint.Y), new ArcSegment[] { lReturn.m_ArcSegment }, false);
				lReturn.m_Geometry = new PathGeometry(new PathFigure[] { lReturn.PathFigure });
				// Radius is set again here because, in the initializer, its setter ran before
				// Length was copied, and that setter clamps and rounds against Length.
				lReturn.Radius = m_Radius;
			}

			return lReturn;
		}

		/// <summary>
		/// Two arcs are equal when their endpoints agree to 3 decimals; radius, direction and
		/// parameters are not compared. Example: X values 1.0004 and 1.0001 both round to 1.000 and
		/// match.
		/// </summary>
		public override bool Equals(object obj)
		{
			CircularMoveFunction other = obj as CircularMoveFunction;

			if (other == null)
			{
				return false;
			}

			// When any endpoint is missing, the points are compared pairwise with == instead.
			if(other.FirstPoint == null || FirstPoint == null || other.SecondPoint == null || SecondPoint == null)
            {
				return other.FirstPoint == FirstPoint && other.SecondPoint == SecondPoint;
            }

			return Math.Round(other.FirstPoint.X, 3) == Math.Round(FirstPoint.X, 3) &&
				   Math.Round(other.FirstPoint.Y, 3) == Math.Round(FirstPoint.Y, 3) &&
				   Math.Round(other.SecondPoint.X, 3) == Math.Round(SecondPoint.X, 3) &&
				   Math.Round(other.SecondPoint.Y, 3) == Math.Round(SecondPoint.Y, 3);
		}

		#endregion
		#endregion
	}
}
