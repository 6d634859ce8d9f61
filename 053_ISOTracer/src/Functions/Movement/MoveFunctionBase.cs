/*
 * Provides the shared state and behaviour of two-point movement functions: the endpoints, working
 * plane and lengths, plus snapping and code text. Setting either point rewires a change handler,
 * so edits inside a point are re-raised as prefixed property names. Update stores the points and
 * recomputes both lengths; subclasses then refresh their own geometry, which they must first
 * create in Initialize or OnDeserialized. ToCode writes the code, number and plane-prefixed end
 * coordinates, omitting what the preceding function already wrote.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Media;
using System.Xml.Serialization;
using ISOTracer.Converter;
using ISOTracer.DataGrid.ItemsSource;
using ISOTracer.Data.System;
using ISOTracer.Drawing.Anchors;
using ISOTracer.Reflection.Attributes;
using ISOTracer.Reflection.Data;
using ISOTracer.Utilities;
using Obnotec.TISIS.Localization;

// ReSharper disable ExplicitCallerInfoArgument

namespace ISOTracer.Functions.Movement
{
    /// <summary>
    /// Classe de base des fonctions de mouvements.
    /// </summary>
    [Serializable]
    [DataContract(Name = "MoveFunction")]
    [KnownType(typeof(LinearMoveFunction))]
    [KnownType(typeof(CircularMoveFunction))]
    internal abstract class MoveFunctionBase : FunctionBase
    {

        /// <summary>
        /// One converter is shared by every instance and created lazily. Its Abscissa flag is
        /// changed before each Convert call, so that flag must be set right before every use.
        /// </summary>
        private static PlanToStringConverter s_PlanToStringConverter;

        private Point m_FirstPoint;
        private Point m_SecondPoint;
        private EnumPlan m_Plan;
        private double m_RealLength;

        #region Operations

        /// <summary>
        /// These abstract re-declarations force each concrete move to supply its own geometry
        /// handling and anchors.
        /// </summary>
        public abstract override IEnumerable<AnchorPointBase> GetAnchorPoints();

        protected abstract override void OnDeserialized();

        public abstract override void Initialize(Point _Point);

        public abstract override void UpdateGeometry();

        #endregion

        #region Constructors

        /// <inheritdoc cref="FunctionBase" />
        protected MoveFunctionBase()
        {
            this.Plan = EnumPlan.XY;
        }

        /// <inheritdoc cref="FunctionBase(System.String,System.Int32)" />
        protected MoveFunctionBase(string _Name, int _Number) : base(_Name, "G", _Number)
        {
            // The base constructor is given "G" as the code letter, so ToCode output starts with G
            // followed by Number, e.g. G1.
            this.Plan = EnumPlan.XY;
        }

        #endregion

        #region Propriétés de mouvement

        /// <summary>
        /// Gets or sets the plan.
        /// </summary>
        [DataMember(Name = "Plan")]
        public EnumPlan Plan
        {
            get => m_Plan;
            set
            {
                m_Plan = value;
                OnPropertyChanged("Plan");
            }
        }

        /// <summary>
        /// Unlike RealLength, Length raises no change notification.
        /// </summary>
        [DataMember(Name = "Length")]
        public double Length { get; set; }

        [DataMember(Name = "RealLength")]
        public double RealLength
        {
            get => m_RealLength;
            set
            {
                m_RealLength = value;
                OnPropertyChanged("RealLength");
            }
        }

        /// <summary>
        /// Gets or sets the first point.
        /// </summary>
        /// <value>
        /// The first point.
        /// </value>
        [DataMember(Name = "FirstPoint")]
        public Point FirstPoint
        {
            get => m_FirstPoint;
            set
            {
                // Detaching from the old point stops a replaced point from still raising
                // FirstPoint notifications on this function.
                if (m_FirstPoint != null)
                {
                    m_FirstPoint.PropertyChanged -= PointOnPropertyChanged;
                }

                m_FirstPoint = value;

                if (m_FirstPoint != null)
                {
                    m_FirstPoint.PropertyChanged += PointOnPropertyChanged;
                }

                OnPropertyChanged("FirstPoint");
            }
        }

        /// <summary>
        /// Gets or sets the second point.
        /// </summary>
        [DataMember(Name = "SecondPoint")]
        public Point SecondPoint
        {
            get => m_SecondPoint;
            set
            {
                // Same detach-then-attach rule as FirstPoint.
                if (m_SecondPoint != null)
                {
                    m_SecondPoint.PropertyChanged -= PointOnPropertyChanged;
                }

                m_SecondPoint = value;

                if (m_SecondPoint != null)
                {
                    m_SecondPoint.PropertyChanged += PointOnPropertyChanged;
                }

                OnPropertyChanged("SecondPoint");
            }
        }

        #endregion

        /// <inheritdoc cref="FunctionBase.CanAnchorItem" />
        public override bool CanAnchorItem(Point _MousePoint, out Point _AnchorPoint)
        {
            _AnchorPoint = null;

            // The mouse covers a radius of 3 and each endpoint a radius of 0.2, so a hit means the
            // centres are within about 3.2. For example, with the mouse at (0,0), a point at
            // (3.1,0) snaps and one at (4,0) does not. Both points must be set, or the
            // constructors below throw.
            EllipseGeometry _MouseEllipse = new EllipseGeometry(new System.Windows.Point(_MousePoint.X, _MousePoint.Y), 3, 3);

            EllipseGeometry _Ellipse = new EllipseGeometry(new System.Windows.Point(FirstPoint.X, FirstPoint.Y), 0.2, 0.2);
            IntersectionDetail _IntersectionDetail = _MouseEllipse.FillContainsWithDetail(_Ellipse);

            // FirstPoint is tested first, so when both endpoints are in range, FirstPoint wins.
            if (_IntersectionDetail == IntersectionDetail.FullyContains ||
                _IntersectionDetail == IntersectionDetail.Intersects)
            {
                _AnchorPoint = FirstPoint;
                return true;
            }

            _Ellipse = new EllipseGeometry(new System.Windows.Point(SecondPoint.X, SecondPoint.Y), 0.2, 0.2);
            _IntersectionDetail = _MouseEllipse.FillContainsWithDetail(_Ellipse);

            if (_IntersectionDetail == IntersectionDetail.FullyContains ||
                _IntersectionDetail == IntersectionDetail.Intersects)
            {
                _AnchorPoint = SecondPoint;
                return true;
            }

            return false;
        }

        /// <inheritdoc cref="FunctionBase.Update(Point)" />
        public override void Update(Point _SecondPoint)
        {
            // Keeps the current start and moves only the end.
            this.Update(FirstPoint, _SecondPoint);
        }

        /// <inheritdoc cref="FunctionBase.Update(Point,Point)" />
        public override void Update(Point _FirstPoint, Point _SecondPoint)
        {
            // The setters rewire change handlers and notify before the lengths are recomputed.
            // Length uses the X/Y coordinates and RealLength the RealX/RealY ones.
            FirstPoint = _FirstPoint;
            SecondPoint = _SecondPoint;

            Length = MathUtilities.GetLength(FirstPoint.X, FirstPoint.Y, SecondPoint.X, SecondPoint.Y);
            RealLength = MathUtilities.GetLength(FirstPoint.RealX, FirstPoint.RealY, SecondPoint.RealX, SecondPoint.RealY);
        }

        public override string ToCode(byte _DecimalPoint, FunctionBase precedentFunction = null)
        {
            if (s_PlanToStringConverter == null)
            {
                s_PlanToStringConverter = new PlanToStringConverter();
            }

            // Abscissa true asks for the prefix of the plane's first axis and false for the
            // second; both are then put in front of the end coordinates.
            s_PlanToStringConverter.Abscissa = true;
            string _XPlanStr = (string)s_PlanToStringConverter.Convert(Plan, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture);

            s_PlanToStringConverter.Abscissa = false;
            string _YPlanStr = (string)s_PlanToStringConverter.Convert(Plan, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture);

            // The separator is fixed to "." whatever the culture, and values are rounded to
            // _DecimalPoint places. For example, 12.3456 with 2 gives "12.35", and 12.5 gives
            // "12.5" because no trailing zeros are added.
            System.Globalization.NumberFormatInfo _NumberFormat = new System.Globalization.NumberFormatInfo();
            _NumberFormat.NumberDecimalSeparator = ".";

            if (precedentFunction == null)
            {
                // With no predecessor, the full form is always written: code, number, then both
                // prefixed end coordinates, with no trailing space.
                return $"{Code}{Number} {_XPlanStr}{Math.Round(SecondPoint.RealX, _DecimalPoint).ToString(_NumberFormat)} {_YPlanStr}{Math.Round(SecondPoint.RealY, _DecimalPoint).ToString(_NumberFormat)}";
            }

            string s = "";

            // Code and number are repeated only when the predecessor has a different Name; note
            // the trailing space.
            if (precedentFunction.Name != this.Name)
            {
                s += $"{Code}{Number} ";
            }

            if (precedentFunction is MoveFunctionBase precedentBaseMove)
            {

                s_PlanToStringConverter.Abscissa = true;
                string _XPlanStr2 = (string)s_PlanToStringConverter.Convert(precedentBaseMove.Plan, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture);

                s_PlanToStringConverter.Abscissa = false;
                string _YPlanStr2 = (string)s_PlanToStringConverter.Convert(precedentBaseMove.Plan, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture);

                // The comparison is on the formatted strings, prefixes included. A plane change
                // therefore rewrites a coordinate even if its value is the same, while values that
                // round equal are omitted. For example, 10.004 after 10.001 with 2 decimals gives
                // "10" twice and is skipped. Each written coordinate keeps a trailing space.
                var c1 = _XPlanStr + Math.Round(SecondPoint.RealX, _DecimalPoint).ToString(_NumberFormat);
                var c2 = _YPlanStr + Math.Round(SecondPoint.RealY, _DecimalPoint).ToString(_NumberFormat);


                var p1 = _XPlanStr2 + Math.Round(precedentBaseMove.SecondPoint.RealX, _DecimalPoint).ToString(_NumberFormat);
                var p2 = _YPlanStr2 + Math.Round(precedentBaseMove.SecondPoint.RealY, _DecimalPoint).ToString(_NumberFormat);


                if (p1 != c1)
                {
                    s += c1 + " ";
                }

                if (p2 != c2)
                {
                    s += c2 + " ";
                }

                return s;
            }
            else
            {
                // After a function that is not a move, no coordinates are written at all, leaving
                // only the optional code prefix or an empty string.
                return s;
            }
        }
        private void PointOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // FirstPoint is checked first, so a Point instance used for both ends reports as
            // FirstPoint. A sender that is neither point is forwarded with its property name
            // unprefixed.
            if (_Sender == FirstPoint)
            {
                this.OnPropertyChanged("FirstPoint." + _E.PropertyName);
                return;
            }

            if (_Sender == SecondPoint)
            {
                this.OnPropertyChanged("SecondPoint." + _E.PropertyName);
                return;
            }

            OnPropertyChanged(_E.PropertyName);
        }
    }
}
