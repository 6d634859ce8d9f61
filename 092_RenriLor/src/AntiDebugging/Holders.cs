using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MeldeRix;
using MeldeRix.Graphics.CameraAnimation;
using MeldeRix.Graphics.OpenGL;
using MeldeRix.Util;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using RenriLor;
using Charting;

namespace AntiDebugging
{
    // Forwarding holders of the viewer: each one reaches the member its name, argument and result
    // types and call sites point to. The older, readable generation of the viewer
    // (RenriLor/Graph.cs, GraphData.cs, Simulator.cs, OpenGL2DViewer.cs, Miscs.cs) makes the same
    // calls in clear and fixes which member each holder stands for.

    #region Points and vectors

    internal static class Token079
    {
        internal static float Call(Point2d<float> point) { return point.X; }
        internal static float Call(Vector2f vector) { return vector.X; }
    }

    internal static class Token063
    {
        internal static float Call(Point2d<float> point) { return point.Y; }
        internal static float Call(Vector2f vector) { return vector.Y; }
    }

    internal static class Token047
    {
        internal static void Call(Point2d<float> point, float x) { point.X = x; }
    }

    internal static class SelfHolder102
    {
        internal static void Call(Point2d<float> point, float y) { point.Y = y; }
    }

    internal static class PointBuilder
    {
        internal static Point2d<float> Invoke(float x, float y) { return new Point2d<float>(x, y); }
    }

    internal static class InstanceHolder023
    {
        internal static Point2d<float> Invoke(Point2d<float> point) { return new Point2d<float>(point); }
    }

    internal static class Token058
    {
        internal static float Call(Vectorf vector) { return vector.X; }
    }

    internal static class FloatMin
    {
        internal static float Call(Vectorf vector) { return vector.Y; }
    }

    internal static class Token033
    {
        internal static void Call(Vectorf vector, float x) { vector.X = x; }
    }

    internal static class InstanceHolder080
    {
        internal static void Call(Vectorf vector, float y) { vector.Y = y; }
    }

    internal static class Token059
    {
        internal static Vectorf Invoke(float x, float y, float z) { return new Vectorf(x, y, z); }
    }

    internal static class SelfHolder101
    {
        internal static Vectorf Invoke(Vectorf first, Vectorf second) { return first - second; }
    }

    internal static class InstanceHolder119
    {
        internal static Vector2f Invoke(int x, int y) { return new Vector2f(x, y); }
    }

    /// <summary>Window coordinates and depth to world coordinates through the given matrices.</summary>
    internal static class Token002
    {
        internal static Vectorf Invoke(int x, int y, float depth, double[] firstMatrix, double[] secondMatrix)
        {
            return OpenGLUtilities.Point2dToPoint3d(x, y, depth, firstMatrix, secondMatrix);
        }
    }

    internal static class Token108
    {
        internal static Vector2f Invoke(Vectorf point) { return OpenGLUtilities.Point3dToPoint2d(point); }
    }

    #endregion

    #region Arcs

    internal static class SelfHolder127
    {
        internal static Quaternion Invoke(float angle, Vectorf axis) { return new Quaternion(angle, axis); }
    }

    internal static class SelfHolder034
    {
        internal static Frame Invoke(Vectorf position, Quaternion orientation) { return new Frame(position, orientation); }
    }

    internal static class ArcInterpolatorFactory
    {
        internal static ArcInterpolator2 Invoke(Frame from, Frame to, Vectorf center, Vectorf normal)
        {
            return new ArcInterpolator2(from, to, center, normal);
        }
    }

    internal static class InstanceHolder091
    {
        internal static Frame Call(ArcInterpolator2 interpolator, float parameter) { return interpolator.GetFrame(parameter); }
    }

    internal static class InstanceHolder032
    {
        internal static Vectorf Call(Frame frame) { return frame.Position; }
    }

    #endregion

    #region Numbers and texts

    internal static class Token048
    {
        internal static double Invoke(double value) { return Math.Sqrt(value); }
    }

    internal static class Token013
    {
        internal static double Invoke(double value, int decimals) { return Math.Round(value, decimals); }
    }

    internal static class SelfHolder112
    {
        internal static double Invoke(double value) { return Math.Round(value); }
    }

    internal static class SelfHolder115
    {
        internal static float Invoke(float value) { return Math.Abs(value); }
    }

    internal static class SelfHolder129
    {
        internal static int Invoke(int value) { return Math.Abs(value); }
    }

    internal static class Token070
    {
        internal static float Invoke(float first, float second) { return Math.Min(first, second); }
    }

    internal static class FloatMax
    {
        internal static float Invoke(float first, float second) { return Math.Max(first, second); }
    }

    internal static class Token022
    {
        internal static string Invoke(ref float value, IFormatProvider provider) { return value.ToString(provider); }
    }

    internal static class Token106
    {
        internal static CultureInfo Invoke() { return CultureInfo.InvariantCulture; }
    }

    internal static class SizeWidthGetter
    {
        internal static int Invoke(ref Size size) { return size.Width; }
    }

    internal static class InstanceHolder125
    {
        internal static int Invoke(ref Size size) { return size.Height; }
    }

    internal static class InstanceHolder033
    {
        internal static float Invoke(ref SizeF size) { return size.Width; }
    }

    internal static class InstanceHolder128
    {
        internal static float Invoke(ref SizeF size) { return size.Height; }
    }

    internal static class Token104
    {
        internal static float Call(Font font) { return font.Size; }
    }

    #endregion

    #region Colours

    internal static class SelfHolder041
    {
        internal static Color Invoke() { return Color.Red; }
    }

    internal static class DefaultColorSource
    {
        internal static Color Invoke() { return Color.OrangeRed; }
    }

    internal static class SelfHolder132
    {
        internal static Color Invoke() { return Color.MediumBlue; }
    }

    internal static class SelfHolder083
    {
        internal static Color Invoke() { return Color.CornflowerBlue; }
    }

    internal static class InstanceHolder002
    {
        internal static Color Invoke() { return Color.Black; }
    }

    internal static class InstanceHolder061
    {
        internal static Color Invoke() { return Color.YellowGreen; }
    }

    internal static class SelfHolder087
    {
        internal static Color Invoke() { return Color.LightYellow; }
    }

    internal static class SelfHolder020
    {
        internal static Color Invoke() { return Color.Violet; }
    }

    #endregion

    #region Lists and events

    internal static class Token111
    {
        internal static List<Point2d<float>> Invoke(int capacity) { return new List<Point2d<float>>(capacity); }
    }

    internal static class SelfHolder131
    {
        internal static void Call(List<Point2d<float>> points, Point2d<float> point) { points.Add(point); }
    }

    internal static class Token065
    {
        internal static List<Movement> Invoke(int capacity) { return new List<Movement>(capacity); }
    }

    internal static class MovementListAdd
    {
        internal static void Call(List<Movement> movements, Movement movement) { movements.Add(movement); }
    }

    internal static class MovementRapidCheck
    {
        internal static bool Call(Movement movement) { return movement.IsRapidMove; }
    }

    internal static class SelfHolder026
    {
        internal static void Call(EventHandler handler, object sender, EventArgs e) { handler(sender, e); }
    }

    internal static class InstanceHolder042
    {
        internal static void Call(EventHandler<MovementEventArgs> handler, object sender, MovementEventArgs e) { handler(sender, e); }
    }

    #endregion

    #region Segments and their highlighting

    internal static class SelfHolder110
    {
        internal static List<Point2d<float>> Invoke(MovementSegment segment) { return segment.Points; }
        internal static List<Point2d<float>> Call(MovementSegment segment) { return segment.Points; }
    }

    internal static class SelfHolder006
    {
        internal static float Invoke(MovementSegment segment) { return segment.MovementLeft; }
    }

    internal static class MaxXAccessor
    {
        internal static float Invoke(MovementSegment segment) { return segment.MovementRight; }
    }

    internal static class InstanceHolder109
    {
        internal static float Invoke(MovementSegment segment) { return segment.MovementBottom; }
    }

    internal static class MaxYAccessor
    {
        internal static float Invoke(MovementSegment segment) { return segment.MovementTop; }
    }

    internal static class InstanceHolder136
    {
        internal static bool Call(MovementSegment segment) { return segment.IsSelected; }
    }

    internal static class SelfHolder085
    {
        internal static void Call(MovementSegment segment, bool isSelected) { segment.IsSelected = isSelected; }
    }

    internal static class InstanceHolder140
    {
        internal static HighlightSettings Call(MovementSegment segment) { return segment.Highlighting; }
    }

    internal static class SegmentMovementGetter
    {
        internal static Movement Call(MovementSegment segment) { return segment.Move; }
    }

    internal static class InstanceHolder034
    {
        internal static bool Call(HighlightSettings highlighting) { return highlighting.IsHighlighted; }
    }

    internal static class HighlightActiveSetter
    {
        internal static void Call(HighlightSettings highlighting, bool isHighlighted) { highlighting.IsHighlighted = isHighlighted; }
    }

    internal static class InstanceHolder047
    {
        internal static bool Call(HighlightSettings highlighting) { return highlighting.EndHighlightingOnMouseClick; }
    }

    internal static class InstanceHolder070
    {
        internal static void Call(HighlightSettings highlighting, bool endOnMouseClick) { highlighting.EndHighlightingOnMouseClick = endOnMouseClick; }
    }

    internal static class SelfHolder027
    {
        internal static Color Call(HighlightSettings highlighting) { return highlighting.HighlightColor; }
    }

    internal static class InstanceHolder139
    {
        internal static void Call(HighlightSettings highlighting, Color color) { highlighting.HighlightColor = color; }
    }

    #endregion

    #region Axes and glyphs

    internal static class SelfHolder028
    {
        internal static int Call(GraphAxes axes) { return axes.AxisHeadSize; }
    }

    internal static class InstanceHolder111
    {
        internal static void Call(GraphAxes axes, int size) { axes.AxisHeadSize = size; }
    }

    internal static class Token088
    {
        internal static void Call(GraphAxes axes, double[] matrix) { axes.LastProjectionMatrix = matrix; }
    }

    internal static class SelfHolder048
    {
        internal static void Call(GraphAxes axes, double[] matrix) { axes.LastModelViewMatrix = matrix; }
    }

    internal static class SelfHolder062
    {
        internal static void Call(GraphAxes axes, Font font) { axes.GraphFont = font; }
    }

    internal static class SelfHolder040
    {
        internal static string Call(GraphAxes axes) { return axes.HorizontalAxisName; }
    }

    internal static class SelfHolder130
    {
        internal static void Call(GraphAxes axes, string name) { axes.HorizontalAxisName = name; }
    }

    internal static class SelfHolder097
    {
        internal static string Call(GraphAxes axes) { return axes.VerticalAxisName; }
    }

    internal static class SelfHolder136
    {
        internal static void Call(GraphAxes axes, string name) { axes.VerticalAxisName = name; }
    }

    internal static class Token098
    {
        internal static Vectorf Call(GraphAxes axes) { return axes.ControlUpperLeft; }
    }

    internal static class AxesUpperBoundGetter
    {
        internal static Vectorf Call(GraphAxes axes) { return axes.ControlBottomRight; }
    }

    internal static class InstanceHolder031
    {
        internal static Font Call(GlyphCache glyphCache) { return glyphCache.font; }
    }

    internal static class SelfHolder008
    {
        internal static void Call(GlyphCache glyphCache) { glyphCache.Dispose(); }
    }

    #endregion

    #region The simulation (MovementGraphView's model)

    internal static class InstanceHolder123
    {
        internal static void Call(MovementSimulator simulator, float thickness) { simulator.MovementLineThickness = thickness; }
    }

    internal static class SelfHolder092
    {
        internal static void Call(MovementSimulator simulator, float thickness) { simulator.RapidMovementLineThickness = thickness; }
    }

    internal static class ModelSelectionColorGetter
    {
        internal static Color Call(MovementSimulator simulator) { return simulator.SimulationColor; }
    }

    internal static class Token069
    {
        internal static void Call(MovementSimulator simulator, Color color) { simulator.SimulationColor = color; }
    }

    internal static class SelfHolder071
    {
        internal static Color Call(MovementSimulator simulator) { return simulator.SimulationRapidColor; }
    }

    internal static class InstanceHolder097
    {
        internal static void Call(MovementSimulator simulator, Color color) { simulator.SimulationRapidColor = color; }
    }

    internal static class Token040
    {
        internal static float Call(MovementSimulator simulator) { return simulator.SimulationDotSize; }
    }

    internal static class SelfHolder052
    {
        internal static void Call(MovementSimulator simulator, float size) { simulator.SimulationDotSize = size; }
    }

    internal static class InstanceHolder131
    {
        internal static double Call(MovementSimulator simulator) { return simulator.SimulationSpeedFactor; }
    }

    internal static class SelfHolder012
    {
        internal static void Call(MovementSimulator simulator, double factor) { simulator.SimulationSpeedFactor = factor; }
    }

    internal static class InstanceHolder073
    {
        internal static bool Call(MovementSimulator simulator) { return simulator.IsStepByStepSimulation; }
    }

    internal static class Token025
    {
        internal static void Call(MovementSimulator simulator, bool isStepByStep) { simulator.IsStepByStepSimulation = isStepByStep; }
    }

    internal static class Token118
    {
        internal static void Call(MovementSimulator simulator) { simulator.Dispose(); }
    }

    #endregion

    #region The graph view's own settings

    internal static class SelfHolder096
    {
        internal static void Invoke(MovementGraphView view, Size size) { view.GraphSize = size; }
    }

    internal static class ViewSizeGetter
    {
        internal static Size Invoke(MovementGraphView view) { return view.GraphSize; }
    }

    internal static class Token072
    {
        internal static bool Invoke(MovementGraphView view) { return view.IsMultiSelectionMode; }
    }

    internal static class Token062
    {
        internal static void Invoke(MovementGraphView view, Color color) { view.MovementColor = color; }
    }

    internal static class InstanceHolder086
    {
        internal static Color Invoke(MovementGraphView view) { return view.MovementColor; }
    }

    internal static class InstanceHolder114
    {
        internal static void Invoke(MovementGraphView view, Color color) { view.CoordinateSystemColor = color; }
    }

    internal static class SelfHolder033
    {
        internal static Color Invoke(MovementGraphView view) { return view.CoordinateSystemColor; }
    }

    internal static class ViewColorSetter
    {
        internal static void Invoke(MovementGraphView view, Color color) { view.CrossHairColor = color; }
    }

    internal static class Token057
    {
        internal static Color Invoke(MovementGraphView view) { return view.CrossHairColor; }
    }

    internal static class ViewRangeSetter
    {
        internal static void Invoke(MovementGraphView view, int range) { view.MovementMagnetismRangeInWindowCoords = range; }
    }

    internal static class InstanceHolder089
    {
        internal static int Invoke(MovementGraphView view) { return view.MovementMagnetismRangeInWindowCoords; }
    }

    internal static class SelfHolder037
    {
        internal static void Invoke(MovementGraphView view, Color color) { view.MultiSelectedMovementsColor = color; }
    }

    internal static class InstanceHolder040
    {
        internal static Color Invoke(MovementGraphView view) { return view.MultiSelectedMovementsColor; }
    }

    internal static class InstanceHolder007
    {
        internal static void Invoke(MovementGraphView view, Color color) { view.MultiSelectedRapidMovementsColor = color; }
    }

    internal static class SelfHolder109
    {
        internal static Color Invoke(MovementGraphView view) { return view.MultiSelectedRapidMovementsColor; }
    }

    internal static class Token089
    {
        internal static void Invoke(MovementGraphView view, Color color) { view.MultiSelectionAreaColor = color; }
    }

    internal static class SelfHolder045
    {
        internal static Color Invoke(MovementGraphView view) { return view.MultiSelectionAreaColor; }
    }

    internal static class Token103
    {
        internal static void Invoke(MovementGraphView view, Color color) { view.NearestPointColor = color; }
    }

    internal static class SelfHolder014
    {
        internal static Color Invoke(MovementGraphView view) { return view.NearestPointColor; }
    }

    internal static class Token083
    {
        internal static void Invoke(MovementGraphView view, Color color) { view.RapidMovementColor = color; }
    }

    internal static class ViewRapidColorGetter
    {
        internal static Color Invoke(MovementGraphView view) { return view.RapidMovementColor; }
    }

    internal static class ViewAxisFlagSetter
    {
        internal static void Invoke(MovementGraphView view, bool show) { view.ShowHorizontalAxis = show; }
    }

    internal static class Token036
    {
        internal static bool Invoke(MovementGraphView view) { return view.ShowHorizontalAxis; }
    }

    internal static class SelfHolder029
    {
        internal static void Invoke(MovementGraphView view, bool show) { view.ShowVerticalAxis = show; }
    }

    internal static class ViewAxisFlagGetter
    {
        internal static bool Invoke(MovementGraphView view) { return view.ShowVerticalAxis; }
    }

    #endregion

    #region OpenGL

    internal static class Token082
    {
        internal static void Invoke(float x, float y, float z) { GL.Scale(x, y, z); }
    }

    internal static class SelfHolder120
    {
        internal static void Invoke(GLEnum capability) { GL.Enable(capability); }
    }

    internal static class GlDisableCall
    {
        internal static void Invoke(GLEnum capability) { GL.Disable(capability); }
    }

    internal static class InstanceHolder058
    {
        internal static void Invoke(GLEnum name, double[] values) { GL.GetDouble(name, values); }
    }

    internal static class Token092
    {
        internal static int Invoke(int range) { return GL.GenLists(range); }
    }

    internal static class SelfHolder019
    {
        internal static void Invoke(int list) { GL.CallList(list); }
    }

    internal static class InstanceHolder082
    {
        internal static void Invoke(int list, GLEnum mode) { GL.NewList(list, mode); }
    }

    internal static class InstanceHolder045
    {
        internal static void Invoke() { GL.EndList(); }
    }

    internal static class GlBeginCall
    {
        internal static void Invoke(GLEnum mode) { GL.Begin(mode); }
    }

    internal static class Token093
    {
        internal static void Invoke() { GL.End(); }
    }

    internal static class GlVertexCall
    {
        internal static void Invoke(Point2d<float> point) { GL.Vertex2(point.X, point.Y); }
    }

    internal static class InstanceHolder012
    {
        internal static void Invoke(float x, float y) { GL.Vertex2(x, y); }
    }

    internal static class InstanceHolder038
    {
        internal static void Invoke(float width) { GL.LineWidth(width); }
    }

    internal static class Token112
    {
        internal static void Invoke(float size) { GL.PointSize(size); }
    }

    internal static class Token073
    {
        internal static void Invoke(Color color) { GL.Color3(color); }
    }

    internal static class Token114
    {
        internal static void Invoke(GLEnum source, GLEnum destination) { GL.BlendFunc(source, destination); }
    }

    internal static class InstanceHolder095
    {
        internal static void Invoke(bool flag) { GL.DepthMask(flag); }
    }

    #endregion

    #region The camera viewer

    internal static class InstanceHolder104
    {
        internal static byte[] Invoke() { return RenriLor.Resources.TransparentCursor; }
    }

    internal static class InstanceHolder028
    {
        internal static void Invoke(OpenGLViewer viewer, int area) { viewer.MousePickingArea = area; }
    }

    internal static class FloatSettingProxy
    {
        internal static void Invoke(OpenGLViewer viewer, float scale) { viewer.MouseRotationScale = scale; }
    }

    internal static class SelfHolder049
    {
        internal static void Invoke(OpenGLViewer viewer, bool show) { viewer.ShowCheckerboard = show; }
    }

    internal static class InstanceHolder083
    {
        internal static void Invoke(OpenGLViewer viewer, bool show) { viewer.ShowCoordinateSystem = show; }
    }

    internal static class FlagSettingProxy
    {
        internal static void Invoke(OpenGLViewer viewer, bool show) { viewer.ShowGnomon = show; }
    }

    internal static class SelfHolder021
    {
        internal static void Invoke(OpenGLViewer viewer, bool enabled) { viewer.GesturesEnabled = enabled; }
    }

    internal static class InstanceHolder062
    {
        internal static void Invoke(OpenGLViewer viewer, bool allowPan, bool allowZoom, bool allowRotation) { viewer.SetAllowedGestures(allowPan, allowZoom, allowRotation); }
    }

    internal static class InstanceHolder088
    {
        internal static void Invoke(OpenGLViewer viewer, CameraModeCommand.CameraModes mode, bool animate) { viewer.SetCameraMode(mode, animate); }
    }

    internal static class InstanceHolder008
    {
        internal static Dictionary<OpenGLViewer.MouseMoveInteraction, OpenGLViewer.CurrentMouseMode> Invoke(OpenGLViewer viewer) { return viewer.InteractionsOnMouseMove; }
    }

    internal static class Token001
    {
        internal static void Call(Dictionary<OpenGLViewer.MouseMoveInteraction, OpenGLViewer.CurrentMouseMode> interactions) { interactions.Clear(); }
    }

    internal static class Token018
    {
        internal static void Call(Dictionary<OpenGLViewer.MouseMoveInteraction, OpenGLViewer.CurrentMouseMode> interactions, OpenGLViewer.MouseMoveInteraction interaction, OpenGLViewer.CurrentMouseMode mode) { interactions.Add(interaction, mode); }
    }

    internal static class SelfHolder090
    {
        internal static void Call(OpenGLViewer.MouseMoveInteraction interaction, bool pressed) { interaction.RightButtonPressed = pressed; }
    }

    internal static class SelfHolder065
    {
        internal static void Invoke(bool active) { MouseWheelRedirector.Active = active; }
    }

    internal static class CameraViewProxy
    {
        internal static CameraView Invoke(OpenGLViewer viewer) { return viewer.GetCameraView(); }
    }

    internal static class Token084
    {
        internal static float Call(CameraView view) { return view.GetVirtualWidth(); }
    }

    internal static class ViewDistanceProxy
    {
        internal static float Call(CameraView view) { return view.GetVirtualHeight(); }
    }

    internal static class Token031
    {
        internal static CameraView Call(CameraView view, float factor, Vector2f position) { return view.ZoomToPosition(factor, position); }
    }

    internal static class InstanceHolder056
    {
        internal static CameraAnimator Invoke(OpenGLViewer viewer) { return viewer.Animator; }
    }

    internal static class InstanceHolder071
    {
        internal static void Call(CameraAnimator animator, ICameraAnimatorCommand command, bool animate) { animator.AddAnimation(command, animate); }
    }

    internal static class SelfHolder082
    {
        internal static float Invoke(OpenGLViewer viewer) { return viewer.DefaultZoomFactor; }
    }

    internal static class InstanceHolder052
    {
        internal static void Invoke(OpenGLViewer viewer) { viewer.Cleanup(); }
    }

    internal static class InstanceHolder118
    {
        internal static int Invoke(Control control) { return control.Width; }
    }

    internal static class SelfHolder058
    {
        internal static int Invoke(Control control) { return control.Height; }
    }

    internal static class SelfHolder134
    {
        internal static void Invoke(Control control, MouseEventHandler handler) { control.MouseDown += handler; }
    }

    internal static class Token067
    {
        internal static void Invoke(Control control, MouseEventHandler handler) { control.MouseMove += handler; }
    }

    internal static class SelfHolder047
    {
        internal static Keys Invoke() { return Control.ModifierKeys; }
    }

    internal static class SelfHolder114
    {
        internal static MouseButtons Call(MouseEventArgs args) { return args.Button; }
    }

    internal static class Token014
    {
        internal static int Call(MouseEventArgs args) { return args.Delta; }
    }

    internal static class Token101
    {
        internal static Point Call(MouseEventArgs args) { return args.Location; }
    }

    internal static class SelfHolder089
    {
        internal static int Invoke(ref Point point) { return point.X; }
    }

    internal static class InstanceHolder075
    {
        internal static int Invoke(ref Point point) { return point.Y; }
    }

    internal static class InstanceHolder021
    {
        internal static void Call(TrajectoryViewer viewer, double zoomFactor) { viewer.ZoomFactorControl = zoomFactor; }
    }

    internal static class InstanceHolder096
    {
        internal static double Call(TrajectoryViewer viewer) { return viewer.ZoomFactorControl; }
    }

    #endregion
}
