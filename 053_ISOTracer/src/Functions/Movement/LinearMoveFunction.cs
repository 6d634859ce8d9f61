/*
 * Models a straight-line move between two points and keeps a LineGeometry in step with them. The
 * base class holds the points, plane and lengths; this class builds the geometry in Initialize or
 * OnDeserialized and then mutates it in UpdateGeometry. ToCode adds the displayed parameters to
 * the base text. Clone gives a copy, and Equals compares endpoints to three decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Media;
using ISOTracer.DataGrid.ItemsSource;
using ISOTracer.Drawing.Anchors;
using ISOTracer.Reflection.Attributes;
using ISOTracer.Data.System;

namespace ISOTracer.Functions.Movement
{
    [Serializable]
    [DataContract(Name = "LinearMoveFunction")]
    internal class LinearMoveFunction : MoveFunctionBase
    {
        #region Constructors

        /// <inheritdoc cref="FunctionBase()" />
        public LinearMoveFunction()
        {
        }

        /// <inheritdoc cref="FunctionBase(System.String,System.Int32)" />
        public LinearMoveFunction(string _Name, int _Number) : base(_Name, _Number)
        {
        }

        #endregion

        /// <inheritdoc cref="FunctionBase.OnDeserialized" />
        protected override void OnDeserialized()
        {
            // The geometry is rebuilt from the restored points; if either point is missing,
            // m_Geometry is left untouched, so UpdateGeometry will have nothing valid to cast.
            if (FirstPoint != null && SecondPoint != null)
            {
                this.m_Geometry = new LineGeometry(new System.Windows.Point(FirstPoint.X, FirstPoint.Y), new System.Windows.Point(SecondPoint.X, SecondPoint.Y));
            }
        }

        #region Operations

        /// <inheritdoc cref="FunctionBase.Initialize" />
        public override void Initialize(Point _Point)
        {
            // Both ends start on the same Point instance, giving a zero-length line that a later
            // Update(point) stretches from FirstPoint.
            this.FirstPoint = _Point;
            this.SecondPoint = _Point;
            // UpdateGeometry casts m_Geometry back to LineGeometry, so this must run (or
            // OnDeserialized must) before any update.
            m_Geometry = new LineGeometry(new System.Windows.Point(FirstPoint.X, FirstPoint.Y), new System.Windows.Point(SecondPoint.X, SecondPoint.Y));
        }

        public override void Update(Point _Point1, Point _Point2)
        {
            // The base sets the points and both lengths first; the existing geometry is then moved
            // in place rather than replaced.
            base.Update(_Point1, _Point2);
            UpdateGeometry();
        }

        /// <inheritdoc cref="FunctionBase.UpdateGeometry" />
        public override void UpdateGeometry()
        {
            if (FirstPoint == null || SecondPoint == null)
            {
                return;
            }

            // Mutating the existing LineGeometry keeps any visual already bound to this instance
            // in sync.
            LineGeometry _Line = (LineGeometry)m_Geometry;
            _Line.StartPoint = new System.Windows.Point(FirstPoint.X, FirstPoint.Y);
            _Line.EndPoint = new System.Windows.Point(SecondPoint.X, SecondPoint.Y);
        }

        public override IEnumerable<AnchorPointBase> GetAnchorPoints()
        {
            // One anchor per endpoint, in FirstPoint, SecondPoint order.
            SegmentAnchorPoint _FirstSegmentAnchorPoint = new SegmentAnchorPoint(this, FirstPoint);
            SegmentAnchorPoint _SecondSegmentAnchorPoint = new SegmentAnchorPoint(this, SecondPoint);

            return new AnchorPointBase[]
                   {
                       _FirstSegmentAnchorPoint,
                       _SecondSegmentAnchorPoint,
                   };
        }

        #endregion

        /// <summary>
        /// The base text (code, number and end coordinates) comes first, then each displayed
        /// parameter prefixed by a space. With a predecessor, a parameter is written only if the
        /// predecessor's Parameters does not contain it. For example, three displayed parameters of
        /// which two are already in the predecessor give one appended parameter.
        /// </summary>
        public override string ToCode(byte _DecimalPoint, FunctionBase precedentFunction = null)
        {
            StringBuilder _StringBuilder = new StringBuilder();

            _StringBuilder.Append(base.ToCode(_DecimalPoint, precedentFunction));

            if (precedentFunction == null)
            {
                foreach (var _Parameter in Parameters.Where(a => a.IsDisplayed == true))
                {
                    _StringBuilder.Append(" ");
                    // A null result from ToCode appends nothing, but the preceding space is still
                    // written.
                    _StringBuilder.Append(_Parameter.ToCode(_DecimalPoint)?.Trim());
                }

                return _StringBuilder.ToString();
            }

            foreach (Parameter _Parameter in Parameters.Where(a => a.IsDisplayed == true))
            {
                if (!precedentFunction.Parameters.Contains(_Parameter))
                {
                    _StringBuilder.Append(" ");
                    _StringBuilder.Append(_Parameter.ToCode(_DecimalPoint)?.Trim());
                }
            }

            return _StringBuilder.ToString();
        }

        public override object Clone()
        {
            // Points and geometry are cloned, but Parameters is assigned as-is, so the clone and
            // the original share the same collection.
            return new LinearMoveFunction
            {
                FirstPoint = (Point)this.FirstPoint?.Clone(),
                SecondPoint = (Point)this.SecondPoint?.Clone(),
                Code = Code,
                Name = Name,
                Number = Number,
                IsVisible = IsVisible,

                //Propriétés de mouvements
                Length = Length,
                Parameters = Parameters,
                Plan = Plan,

                //Propriété de fonction.
                m_Geometry = m_Geometry?.Clone(),
            };
        }

        public override bool Equals(object obj)
        {
            if (!(obj is LinearMoveFunction _Function))
            {
                return false;
            }

            // When any endpoint is missing, the points are compared with == instead of by
            // coordinates.
            if (_Function.FirstPoint == null || FirstPoint == null || _Function.SecondPoint == null ||
                SecondPoint == null)
            {
                return _Function.FirstPoint == FirstPoint && _Function.SecondPoint == SecondPoint;
            }

            // Only X and Y count, each rounded to 3 decimals (Math.Round's default to-even mode).
            // For example, 1.0004 and 1.0001 both give 1.000 and match, while 1.0004 and 1.0006
            // give 1.000 and 1.001 and differ. Real coordinates, plane, name and parameters are
            // ignored.
            return Math.Round(_Function.FirstPoint.X, 3) == Math.Round(FirstPoint.X, 3) &&
                   Math.Round(_Function.FirstPoint.Y, 3) == Math.Round(FirstPoint.Y, 3) &&
                   Math.Round(_Function.SecondPoint.X, 3) == Math.Round(SecondPoint.X, 3) &&
                   Math.Round(_Function.SecondPoint.Y, 3) == Math.Round(SecondPoint.Y, 3);
        }
    }
}
