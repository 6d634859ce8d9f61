using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TISIS.i40.Controls.PieChart.Parts
{
  /// <summary>
  /// One wedge of a pie (or a ring segment when InnerRadius is above 0), drawn around
  /// (CentreX, CentreY) from RotationAngle over WedgeAngle degrees, clockwise from the positive x
  /// axis, and moved out from the centre along its middle by PushOut.
  /// </summary>
  public class PieSlice : Shape
  {
    #region Dependency properties

    public static readonly DependencyProperty RadiusProperty = Register(nameof(Radius));
    public static readonly DependencyProperty InnerRadiusProperty = Register(nameof(InnerRadius));
    public static readonly DependencyProperty CentreXProperty = Register(nameof(CentreX));
    public static readonly DependencyProperty CentreYProperty = Register(nameof(CentreY));
    public static readonly DependencyProperty PushOutProperty = Register(nameof(PushOut));
    public static readonly DependencyProperty WedgeAngleProperty = Register(nameof(WedgeAngle));
    public static readonly DependencyProperty RotationAngleProperty = Register(nameof(RotationAngle));

    /// <summary>
    /// Every property changes the geometry, so each one re-renders and re-measures the shape.
    /// </summary>
    private static DependencyProperty Register(string _Name)
    {
      return DependencyProperty.Register(_Name, typeof(double), typeof(PieSlice),
        new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure));
    }

    public double Radius { get { return (double)GetValue(RadiusProperty); } set { SetValue(RadiusProperty, value); } }

    public double InnerRadius { get { return (double)GetValue(InnerRadiusProperty); } set { SetValue(InnerRadiusProperty, value); } }

    public double CentreX { get { return (double)GetValue(CentreXProperty); } set { SetValue(CentreXProperty, value); } }

    public double CentreY { get { return (double)GetValue(CentreYProperty); } set { SetValue(CentreYProperty, value); } }

    public double PushOut { get { return (double)GetValue(PushOutProperty); } set { SetValue(PushOutProperty, value); } }

    public double WedgeAngle { get { return (double)GetValue(WedgeAngleProperty); } set { SetValue(WedgeAngleProperty, value); } }

    public double RotationAngle { get { return (double)GetValue(RotationAngleProperty); } set { SetValue(RotationAngleProperty, value); } }

    #endregion

    #region Geometry

    /// <summary>
    /// The point at the middle angle of the wedge, at the given fraction of the way from the inner
    /// to the outer radius (1 is the outer edge), pushed out like the wedge.
    /// </summary>
    public Point CalculateLabelPoint(double _RadiusRatio)
    {
      double middleAngle = RotationAngle + WedgeAngle / 2;
      double distance = InnerRadius + (Radius - InnerRadius) * _RadiusRatio + PushOut;
      Point offset = Utils.ComputeCartesianCoordinate(middleAngle, distance);
      return new Point(CentreX + offset.X, CentreY + offset.Y);
    }

    protected override Geometry DefiningGeometry
    {
      get
      {
        var geometry = new StreamGeometry { FillRule = FillRule.EvenOdd };
        using (StreamGeometryContext context = geometry.Open())
        {
          DrawWedge(context);
        }
        geometry.Freeze();
        return geometry;
      }
    }

    private void DrawWedge(StreamGeometryContext _Context)
    {
      // A full circle cannot be drawn as one arc, so the angle stays just below 360 degrees.
      double wedgeAngle = WedgeAngle >= 360 ? 359.99 : WedgeAngle;

      Point pushOutOffset = Utils.ComputeCartesianCoordinate(RotationAngle + wedgeAngle / 2, PushOut);
      var centre = new Point(CentreX + pushOutOffset.X, CentreY + pushOutOffset.Y);

      Point innerArcStart = Offset(centre, Utils.ComputeCartesianCoordinate(RotationAngle, InnerRadius));
      Point innerArcEnd = Offset(centre, Utils.ComputeCartesianCoordinate(RotationAngle + wedgeAngle, InnerRadius));
      Point outerArcStart = Offset(centre, Utils.ComputeCartesianCoordinate(RotationAngle, Radius));
      Point outerArcEnd = Offset(centre, Utils.ComputeCartesianCoordinate(RotationAngle + wedgeAngle, Radius));

      bool largeArc = wedgeAngle > 180.0;

      _Context.BeginFigure(innerArcStart, true, true);
      _Context.LineTo(outerArcStart, true, true);
      _Context.ArcTo(outerArcEnd, new Size(Radius, Radius), 0, largeArc, SweepDirection.Clockwise, true, true);
      _Context.LineTo(innerArcEnd, true, true);
      _Context.ArcTo(innerArcStart, new Size(InnerRadius, InnerRadius), 0, largeArc, SweepDirection.Counterclockwise, true, true);
    }

    private static Point Offset(Point _Centre, Point _Vector)
    {
      return new Point(_Centre.X + _Vector.X, _Centre.Y + _Vector.Y);
    }

    #endregion
  }
}
