/*
 * Converts the entities of a DXF drawing, read with IxMilia.Dxf, into WPF drawing objects along
 * two parallel routes: one builds stroked Shape elements, the other builds Geometry objects that
 * LoadDxfGeometries merges into a single Path. Each route is a type switch that hands lines, arcs,
 * circles, ellipses, polylines, lightweight polylines and solids to a matching Create method.
 * Block inserts are expanded by recursing over the named block's entities and wrapping each result
 * in a placement transform. Every DXF Y value is negated, because DXF Y grows upward and WPF Y
 * grows downward, and rotations are negated to match. A shared brush, replaced through SetStroke,
 * strokes what the load methods produce.
 */
using IxMilia.Dxf;
using IxMilia.Dxf.Blocks;
using IxMilia.Dxf.Entities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;

namespace ISOTracer.Controls.Background
{
    public static class DxfConversionHelpers
    {
        /// <summary>
        /// Brush shared by LoadDxf, LoadDxfGeometries and the entities inside block inserts on the
        /// shape route; it starts as a plain black brush.
        /// </summary>
        private static Brush s_Stroke = new SolidColorBrush(Colors.Black);
        /// <summary>
        /// Replaces the shared brush and freezes it when it is not already frozen. Freezing changes
        /// the caller's own brush object, so the caller can no longer modify it afterwards, and a
        /// brush that cannot be frozen makes Freeze throw. Once frozen, the brush can be used from
        /// any thread.
        /// </summary>
        internal static void SetStroke(Brush _Brush)
        {
            s_Stroke = _Brush;
            if (s_Stroke.IsFrozen == false)
            {
                s_Stroke.Freeze();
            }
        }

        /// <summary>
        /// Parses the <see cref="DxfEntity"/> to a graphics representation.
        /// </summary>
        /// <param name="_Document">DXF Document object.</param>
        /// <param name="_Entity"><see cref="DxfEntity"/>.</param>
        /// <param name="_Geometries">Resulted geometries.</param>
        internal static void ConvertDxfEntityToGeometries(DxfFile _Document, DxfEntity _Entity, IList<Geometry> _Geometries)
        {
            // Appends zero or more geometries for one entity. Polylines add one LineGeometry per
            // segment, and an insert adds everything its block yields. An entity type without a
            // case here adds nothing, and so does an insert naming no block or an empty one.
            switch (_Entity)
            {
                case DxfLine l:
                    {
                        LineGeometry line = CreateLineGeometry(l);
                        _Geometries.Add(line);
                        break;
                    }
                case DxfArc a:
                    {
                        PathGeometry path = CreateArcPathGeometry(a);
                        _Geometries.Add(path);
                        break;
                    }
                case DxfCircle circle:
                    {
                        EllipseGeometry ellipse = CreateCircleGeometry(circle);
                        _Geometries.Add(ellipse);
                        break;
                    }
                case DxfEllipse elips:
                    {
                        Geometry ellipse = CreateEllipseGeometry(elips);
                        // The ellipse is built axis-aligned and then turned here by the major axis
                        // angle about its centre in WPF coordinates. For a major axis of (0, 1),
                        // Atan2(-1, 0) gives -90 degrees, which on the downward Y axis turns the
                        // major axis to point up the screen, as it does in the drawing.
                        ellipse.Transform = new RotateTransform((180 / Math.PI) * Math.Atan2(-elips.MajorAxis.Y, elips.MajorAxis.X), elips.Center.X, -elips.Center.Y);
                        _Geometries.Add(ellipse);
                        break;
                    }
                case DxfPolyline pl:
                    {
                        CreatePolyLineGeometry(pl).ForEach(_Line => _Geometries.Add(_Line));
                        break;
                    }
                case DxfLwPolyline lwPL:
                    {
                        CreateLwPolyLineGeometry(lwPL).ForEach(_X => _Geometries.Add(_X));
                        break;
                    }
                case DxfSolid sol:
                    {
                        PathGeometry solid = CreateSolidGeometry(sol);
                        _Geometries.Add(solid);
                        break;
                    }
                case DxfInsert insert:
                    {
                        // The first block whose name matches by case-sensitive string comparison
                        // supplies the entities.
                        DxfBlock block = _Document.Blocks.FirstOrDefault(_X => _X.Name == insert.Name);
                        if (block != null && block.Entities.Count > 0)
                        {
                            // Block results go into their own list so that the placement below
                            // applies only to them.
                            IList<Geometry> blockGeometries = new List<Geometry>();
                            foreach (DxfEntity entity in block.Entities)
                            {
                                // Recursion handles inserts nested inside blocks; each inner
                                // result comes back already carrying its own placement.
                                ConvertDxfEntityToGeometries(_Document, entity, blockGeometries);
                            }

                            // The insert point is converted to WPF coordinates once and serves
                            // both as the translation and as the centre for scale and rotation.
                            double dx = insert.Location.X;
                            double dy = -insert.Location.Y;
                            foreach (Geometry blockShape in blockGeometries)
                            {
                                var translate = new TranslateTransform(dx, dy);
                                RotateTransform rotate = null;
                                ScaleTransform scale = null;
                                // A zero rotation adds no rotate child.
                                if (insert.Rotation != 0)
                                {
                                    // Rotation runs about the insert point, after the translate.
                                    // The angle is negated to match the flipped Y axis.
                                    rotate = new RotateTransform(-insert.Rotation, dx, dy);
                                }

                                // When both scale factors are zero the block is drawn at scale 1.
                                // If only one is zero it is used as given, which flattens the
                                // block along that axis.
                                if (insert.XScaleFactor != 0 || insert.YScaleFactor != 0)
                                {
                                    scale = new ScaleTransform(insert.XScaleFactor, insert.YScaleFactor, dx, dy);
                                }
                                else
                                {
                                    scale = new ScaleTransform(1, 1, dx, dy);
                                }
                                // Child order is translate, then scale, then rotate. Rotate and
                                // scale are centred on the translated insert point, so reordering
                                // the children moves the block.
                                var transformGroup = new TransformGroup();
                                // Worked example: block point (1, 0), inserted at (10, 5) with
                                // scale 2 and rotation 90, becomes (11, -5) after the translate.
                                // Scaling about (10, -5) gives (12, -5), and rotating by -90 about
                                // that centre gives (10, -7). That is (10, 7) in drawing
                                // coordinates, a quarter turn counterclockwise as expected.
                                transformGroup.Children.Add(translate);
                                if (scale != null)
                                {
                                    transformGroup.Children.Add(scale);
                                }

                                if (rotate != null)
                                {
                                    transformGroup.Children.Add(rotate);
                                }

                                // Any Transform already on the geometry, including one set by a
                                // nested insert, is kept ahead of the placement.
                                if (blockShape.Transform != null)
                                {
                                    transformGroup.Children.Insert(0, blockShape.Transform);
                                }
                                blockShape.Transform = transformGroup;
                                // The same geometry object receives the new transform and moves
                                // into the caller's list, so the block list is only a staging
                                // area.
                                _Geometries.Add(blockShape);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Parses the <see cref="DxfEntity"/> to a graphics representation.
        /// </summary>
        /// <param name="_Document">DXF Document object.</param>
        /// <param name="_Entity"><see cref="DxfEntity"/>.</param>
        /// <param name="_Shapes">Resulted shapes.</param>
        /// <param name="_Stroke">Stroke to use.</param>
        internal static void ConvertDxfEntityToShapes(DxfFile _Document, DxfEntity _Entity, IList<Shape> _Shapes, Brush _Stroke)
        {
            // Same dispatch as ConvertDxfEntityToGeometries, but it appends Shape elements stroked
            // with _Stroke. An unhandled entity type stops at the debugger when one is attached
            // and is otherwise skipped.
            switch (_Entity)
            {
                case DxfLine l:
                    {
                        Line line = CreateLine(_Stroke, l);
                        _Shapes.Add(line);
                        break;
                    }
                case DxfArc a:
                    {
                        Path path = CreateArcPath(_Stroke, a);
                        _Shapes.Add(path);
                        break;
                    }
                case DxfCircle circle:
                    {
                        Ellipse ellipse = CreateCircle(_Stroke, circle);
                        _Shapes.Add(ellipse);
                        break;
                    }
                case DxfEllipse elips:
                    {
                        Path ellipse = CreateEllipse(_Stroke, elips);
                        _Shapes.Add(ellipse);
                        break;
                    }
                case DxfPolyline pl:
                    {
                        CreatePolyLine(_Stroke, pl).ForEach(_X => _Shapes.Add(_X));
                        break;
                    }
                case DxfLwPolyline lwPL:
                    {
                        CreateLwPolyLine(_Stroke, lwPL).ForEach(_X => _Shapes.Add(_X));
                        break;
                    }
                case DxfSolid sol:
                    {
                        Path solid = CreateSolid(_Stroke, sol);
                        _Shapes.Add(solid);
                        break;
                    }
                case DxfInsert insert:
                    {
                        DxfBlock block = _Document.Blocks.FirstOrDefault(_X => _X.Name == insert.Name);
                        if (block != null && block.Entities.Count > 0)
                        {
                            IList<Shape> blockShapes = new List<Shape>();
                            foreach (DxfEntity entity in block.Entities)
                            {
                                // Entities inside the block are drawn with the shared s_Stroke
                                // brush rather than the _Stroke passed to this call.
                                ConvertDxfEntityToShapes(_Document, entity, blockShapes, s_Stroke);
                            }

                            double dx = insert.Location.X;
                            double dy = -insert.Location.Y;
                            foreach (Shape blockShape in blockShapes)
                            {
                                var translate = new TranslateTransform(dx, dy);
                                RotateTransform rotate = null;
                                ScaleTransform scale = null;
                                // Rotation and scale are always added here with the insert's
                                // stored values; the child order and centres match the geometry
                                // route.
                                rotate = new RotateTransform(-insert.Rotation, dx, dy);
                                scale = new ScaleTransform(insert.XScaleFactor, insert.YScaleFactor, dx, dy);
                                var transformGroup = new TransformGroup();
                                transformGroup.Children.Add(translate);
                                if (scale != null)
                                {
                                    transformGroup.Children.Add(scale);
                                }

                                if (rotate != null)
                                {
                                    transformGroup.Children.Add(rotate);
                                }

                                // Any transform a nested insert or CreateEllipse set on the shape
                                // is kept ahead of the placement.
                                if (blockShape.RenderTransform != null)
                                {
                                    transformGroup.Children.Insert(0, blockShape.RenderTransform);
                                }
                                // A RenderTransform acts on the element as rendered, so the
                                // placement changes neither its layout size nor its layout
                                // position.
                                blockShape.RenderTransform = transformGroup;
                                _Shapes.Add(blockShape);
                            }
                        }

                        break;
                    }
                default:
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        break;
                    }
            }
        }

        #region Shape elements

        /// <summary>
        /// Draws a solid as a path filled with the stroke brush and given zero stroke thickness, so
        /// only the filled area shows.
        /// </summary>
        internal static Path CreateSolid(Brush _Stroke, DxfSolid _Solid)
        {
            var graphics = new Path();
            PathGeometry pg = CreateSolidGeometry(_Solid);
            graphics.Data = pg;
            graphics.Fill = _Stroke;
            graphics.StrokeThickness = 0;
            return graphics;
        }

        /// <summary>
        /// The figure starts at the first corner and visits the second, fourth, third and first
        /// corners. Taking the fourth before the third follows the DXF corner order for solids, so
        /// four corners give a quadrilateral instead of a crossed bow tie. A triangle, whose third
        /// and fourth corners are equal, gets a repeated point.
        /// </summary>
        internal static PathGeometry CreateSolidGeometry(DxfSolid _Solid)
        {
            var pg = new PathGeometry();
            var pf = new PathFigure();
            var segsColl = new PathSegmentCollection();
            segsColl.Add(new LineSegment(new Point(_Solid.SecondCorner.X, -_Solid.SecondCorner.Y), true));
            segsColl.Add(new LineSegment(new Point(_Solid.FourthCorner.X, -_Solid.FourthCorner.Y), true));
            segsColl.Add(new LineSegment(new Point(_Solid.ThirdCorner.X, -_Solid.ThirdCorner.Y), true));
            segsColl.Add(new LineSegment(new Point(_Solid.FirstCorner.X, -_Solid.FirstCorner.Y), true));

            // IsFilled marks the figure as an area, so a Fill brush paints its inside.
            pf.IsFilled = true;
            pf.StartPoint = new Point(_Solid.FirstCorner.X, -_Solid.FirstCorner.Y);
            pf.Segments = segsColl;
            pg.Figures.Add(pf);
            return pg;
        }

        /// <summary>
        /// Builds one arc figure from the start-angle point to the end-angle point, with angles in
        /// degrees. Example: centre (0, 0), radius 10, start 0 and end 90 give a start of (10, 0)
        /// and an end of about (0, -10) in WPF coordinates, a quarter arc drawn counterclockwise on
        /// screen.
        /// </summary>
        internal static Path CreateArcPath(Brush _Stroke, DxfArc _Arc)
        {
            var graph = new Path() { Stroke = _Stroke };

            Point point1 = new Point(_Arc.Center.X + (Math.Cos((_Arc.EndAngle * Math.PI) / 180) * _Arc.Radius), -_Arc.Center.Y - (Math.Sin((_Arc.EndAngle * Math.PI) / 180) * _Arc.Radius));
            Point point2 = new Point(_Arc.Center.X + (Math.Cos((_Arc.StartAngle * Math.PI) / 180) * _Arc.Radius), -_Arc.Center.Y - (Math.Sin((_Arc.StartAngle * Math.PI) / 180) * _Arc.Radius));

            ArcSegment segment = new ArcSegment();

            double diff;
            // When the arc crosses zero degrees the end angle is below the start, so 360 is added.
            // Start 270 and end 90 give a span of 180, which counts as a large arc.
            if (_Arc.EndAngle < _Arc.StartAngle)
            {
                diff = 360 + _Arc.EndAngle - _Arc.StartAngle;
            }
            else
            {
                diff = Math.Abs(_Arc.EndAngle - _Arc.StartAngle);
            }

            // ArcSegment needs the large-arc flag to choose between the two arcs that join the
            // same points at this radius; spans of 180 degrees or more take the longer one.
            segment.IsLargeArc = diff >= 180;
            segment.Point = point1;
            segment.Size = new Size(_Arc.Radius, _Arc.Radius);
            // A negative extrusion Z mirrors the arc, so the sweep turns clockwise.
            segment.SweepDirection = _Arc.Normal.Z >= 0 ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
            var geometry = new PathGeometry();
            var figure = new PathFigure();
            figure.StartPoint = point2;
            figure.Segments.Add(segment);
            geometry.Figures.Add(figure);
            graph.Data = geometry;
            // Hit testing is off, so mouse input passes through the outline to whatever lies
            // beneath it.
            graph.IsHitTestVisible = false;
            return graph;
        }
        /// <summary>
        /// Same construction as CreateArcPath, returned as a bare geometry without brush or
        /// hit-test settings.
        /// </summary>
        private static PathGeometry CreateArcPathGeometry(DxfArc _Arc)
        {
            Point point1 = new Point(_Arc.Center.X + (Math.Cos((_Arc.EndAngle * Math.PI) / 180) * _Arc.Radius), -_Arc.Center.Y - (Math.Sin((_Arc.EndAngle * Math.PI) / 180) * _Arc.Radius));
            Point point2 = new Point(_Arc.Center.X + (Math.Cos((_Arc.StartAngle * Math.PI) / 180) * _Arc.Radius), -_Arc.Center.Y - (Math.Sin((_Arc.StartAngle * Math.PI) / 180) * _Arc.Radius));

            ArcSegment segment = new ArcSegment();

            double diff;
            if (_Arc.EndAngle < _Arc.StartAngle)
            {
                diff = 360 + _Arc.EndAngle - _Arc.StartAngle;
            }
            else
            {
                diff = Math.Abs(_Arc.EndAngle - _Arc.StartAngle);
            }

            segment.IsLargeArc = diff >= 180;
            segment.Point = point1;
            segment.Size = new Size(_Arc.Radius, _Arc.Radius);
            segment.SweepDirection = _Arc.Normal.Z >= 0 ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
            var geometry = new PathGeometry();
            var figure = new PathFigure();
            figure.StartPoint = point2;
            figure.Segments.Add(segment);
            geometry.Figures.Add(figure);
            return geometry;
        }

        /// <summary>
        /// Positions the Ellipse by its bounding box: centre (5, 5) and radius 2 give width and
        /// height 4, Left 3 and Top -7. Canvas.Left and Canvas.Top take effect only when the parent
        /// is a Canvas.
        /// </summary>
        internal static Ellipse CreateCircle(Brush _Stroke, DxfCircle _Circle)
        {
            var graph = new Ellipse() { Stroke = _Stroke, Width = _Circle.Radius * 2, Height = _Circle.Radius * 2, IsHitTestVisible = false };
            var center = new Point(_Circle.Center.X, _Circle.Center.Y);
            double x = center.X - _Circle.Radius;
            double y = -center.Y - _Circle.Radius;
            Canvas.SetLeft(graph, x);
            Canvas.SetTop(graph, y);
            return graph;
        }
        /// <summary>
        /// The geometry holds its centre directly, with Y negated, so it needs no Canvas placement.
        /// </summary>
        internal static EllipseGeometry CreateCircleGeometry(DxfCircle _Circle)
        {
            var center = new Point(_Circle.Center.X, -_Circle.Center.Y);
            return new EllipseGeometry() { RadiusX = _Circle.Radius, RadiusY = _Circle.Radius, Center = center };
        }
        /// <summary>
        /// The major-axis rotation becomes the Path's RenderTransform about the centre. A block
        /// insert later puts its placement after this transform rather than replacing it.
        /// </summary>
        internal static Path CreateEllipse(Brush _Stroke, DxfEllipse _Ellipse)
        {
            var graph = new Path() { Stroke = _Stroke, IsHitTestVisible = false };
            double phi = (180 / Math.PI) * Math.Atan2(-_Ellipse.MajorAxis.Y, _Ellipse.MajorAxis.X);
            graph.RenderTransform = new RotateTransform(phi, _Ellipse.Center.X, -_Ellipse.Center.Y);
            Geometry geometry = CreateEllipseGeometry(_Ellipse);
            graph.Data = geometry;
            return graph;
        }
        /// <summary>
        /// Radii come from the major axis vector: an axis of (3, 4) with ratio 0.5 gives radii 5
        /// and 2.5. The start and end parameters are radians. They are converted to degrees only to
        /// choose between an arc and a full ellipse and to size the span.
        /// </summary>
        private static Geometry CreateEllipseGeometry(DxfEllipse _Ellipse)
        {
            Geometry geometry;
            double majorRadius = Math.Sqrt(Math.Pow(_Ellipse.MajorAxis.X, 2) + Math.Pow(_Ellipse.MajorAxis.Y, 2));
            double minorRadius = majorRadius * _Ellipse.MinorAxisRatio;
            double startAngle = _Ellipse.StartParameter * 180 / Math.PI;
            double endAngle = _Ellipse.EndParameter * 180 / Math.PI;

            // Arc
            if ((endAngle - startAngle) < 360)
            {
                // Endpoints use the parameter on an axis-aligned ellipse. The major axis direction
                // is not applied here, so callers rotate the result.
                var point2 = new Point(
                    _Ellipse.Center.X + (Math.Cos(_Ellipse.EndParameter) * majorRadius),
                    -_Ellipse.Center.Y - (Math.Sin(_Ellipse.EndParameter) * minorRadius));
                var point1 = new Point(
                    _Ellipse.Center.X + (Math.Cos(_Ellipse.StartParameter) * majorRadius),
                    -_Ellipse.Center.Y - (Math.Sin(_Ellipse.StartParameter) * minorRadius));

                var segment = new ArcSegment();

                double diff;
                // Spans that wrap past zero get 360 added, as in CreateArcPath. Start 300 and end
                // 60 differ by -240, stay on this branch, and give a span of 120.
                if (endAngle < startAngle)
                {
                    diff = 360 + endAngle - startAngle;
                }
                else
                {
                    diff = Math.Abs(endAngle - startAngle);
                }

                segment.IsLargeArc = diff >= 180;
                segment.Point = point2;
                // Size gives the two radii along the unrotated X and Y axes, because the segment's
                // RotationAngle stays at zero.
                segment.Size = new Size(majorRadius, minorRadius);
                // A negative extrusion Z mirrors the elliptical arc, turning the sweep clockwise.
                segment.SweepDirection = _Ellipse.Normal.Z >= 0 ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
                var geometryTmp = new PathGeometry();
                var figure = new PathFigure();
                figure.StartPoint = point1;
                figure.Segments.Add(segment);
                geometryTmp.Figures.Add(figure);
                geometry = geometryTmp;
            }
            // Ellipse
            else
            {
                // Reached when end minus start is 360 degrees or more; the radii are computed the
                // same way as above.
                var geometryTmp = new EllipseGeometry();
                geometryTmp.Center = new Point(_Ellipse.Center.X, -_Ellipse.Center.Y);
                geometryTmp.RadiusX = Math.Sqrt(Math.Pow(_Ellipse.MajorAxis.X, 2) + Math.Pow(_Ellipse.MajorAxis.Y, 2));
                geometryTmp.RadiusY = geometryTmp.RadiusX * _Ellipse.MinorAxisRatio;
                geometry = geometryTmp;
            }

            return geometry;
        }

        /// <summary>
        /// The Line runs from P2 to P1, the reverse of CreateLineGeometry, and looks the same when
        /// stroked. Coordinates pass through float, which keeps about seven significant digits.
        /// </summary>
        internal static Line CreateLine(Brush _Stroke, DxfLine _Line)
        {
            var p1 = new Point((float)_Line.P1.X, -(float)_Line.P1.Y);
            var p2 = new Point((float)_Line.P2.X, -(float)_Line.P2.Y);
            return new Line() { Stroke = _Stroke, X1 = p2.X, X2 = p1.X, Y1 = p2.Y, Y2 = p1.Y, IsHitTestVisible = false };
        }
        /// <summary>
        /// Runs from P1 to P2 with Y negated.
        /// </summary>
        internal static LineGeometry CreateLineGeometry(DxfLine _Line)
        {
            var p1 = new Point((float)_Line.P1.X, -(float)_Line.P1.Y);
            var p2 = new Point((float)_Line.P2.X, -(float)_Line.P2.Y);
            return new LineGeometry() { StartPoint = p1, EndPoint = p2 };
        }

        internal static List<Shape> CreateLwPolyLine(Brush _Stroke, DxfLwPolyline _PolyLine)
        {
            // The closed flag bit closes the polyline, adding a segment from the last vertex
            // back to the first. Other flag bits do not affect closure.
            // Three open vertices make two segments; three closed ones make three.
            int tempCount = ((_PolyLine.Flags & 1) == 1) ? _PolyLine.Vertices.Count : _PolyLine.Vertices.Count - 1;
            var shapes = new List<Shape>();
            // An empty vertex list gives a count of -1 or 0, so nothing is drawn. A single vertex
            // on a closed polyline gives one zero-length segment from that vertex to itself.
            for (int i = 1; i <= tempCount; i++)
            {
                // The index wraps to 0 only on the closing pass of a closed polyline. For closed
                // vertices A, B and C, the passes draw A–B, B–C and C–A.
                int index = (i == _PolyLine.Vertices.Count) ? 0 : i;
                // Only X and Y are kept; each vertex is rebuilt with Z 0 before conversion.
                var p1 = new DxfPoint(_PolyLine.Vertices[index].X, _PolyLine.Vertices[index].Y, 0);
                var p2 = new DxfPoint(_PolyLine.Vertices[i - 1].X, _PolyLine.Vertices[i - 1].Y, 0);
                var point1 = new Point((float)p1.X, -(float)p1.Y);
                var point2 = new Point((float)p2.X, -(float)p2.Y);
                var poly = new Line() { Stroke = _Stroke, X1 = point2.X, X2 = point1.X, Y1 = point2.Y, Y2 = point1.Y, IsHitTestVisible = false };
                shapes.Add(poly);
            }
            return shapes;
        }

        /// <summary>
        /// Same closing rule and segment walk as CreateLwPolyLine, but each LineGeometry starts at
        /// the later vertex and ends at the earlier one.
        /// </summary>
        internal static List<LineGeometry> CreateLwPolyLineGeometry(DxfLwPolyline _PolyLine)
        {
            int tempCount = ((_PolyLine.Flags & 1) == 1) ? _PolyLine.Vertices.Count : _PolyLine.Vertices.Count - 1;
            var shapes = new List<LineGeometry>();
            for (int i = 1; i <= tempCount; i++)
            {
                int index = (i == _PolyLine.Vertices.Count) ? 0 : i;
                var p1 = new DxfPoint(_PolyLine.Vertices[index].X, _PolyLine.Vertices[index].Y, 0);
                var p2 = new DxfPoint(_PolyLine.Vertices[i - 1].X, _PolyLine.Vertices[i - 1].Y, 0);
                var point1 = new Point((float)p1.X, -(float)p1.Y);
                var point2 = new Point((float)p2.X, -(float)p2.Y);
                var poly = new LineGeometry() { StartPoint = point1, EndPoint = point2 };
                shapes.Add(poly);
            }
            return shapes;
        }

        /// <summary>
        /// Uses the same closing bit and segment walk as the lightweight version, reading each
        /// vertex's Location and ignoring its Z.
        /// </summary>
        internal static List<Shape> CreatePolyLine(Brush _Stroke, DxfPolyline _PolyLine)
        {
            int tempCount = ((_PolyLine.Flags & 1) == 1) ? _PolyLine.Vertices.Count : _PolyLine.Vertices.Count - 1;
            var shapes = new List<Shape>();
            for (int i = 1; i <= tempCount; i++)
            {
                DxfVertex v1 = (i == _PolyLine.Vertices.Count) ? _PolyLine.Vertices[0] : _PolyLine.Vertices[i];
                DxfVertex v2 = _PolyLine.Vertices[i - 1];
                var point1 = new Point((float)v1.Location.X, -(float)v1.Location.Y);
                var point2 = new Point((float)v2.Location.X, -(float)v2.Location.Y);
                var poly = new Line() { Stroke = _Stroke, X1 = point2.X, X2 = point1.X, Y1 = point2.Y, Y2 = point1.Y, IsHitTestVisible = false };
                shapes.Add(poly);
            }
            return shapes;
        }
        /// <summary>
        /// Geometry form of CreatePolyLine; each segment starts at the later vertex of the pair and
        /// ends at the earlier one.
        /// </summary>
        internal static List<LineGeometry> CreatePolyLineGeometry(DxfPolyline _PolyLine)
        {
            int tempCount = ((_PolyLine.Flags & 1) == 1) ? _PolyLine.Vertices.Count : _PolyLine.Vertices.Count - 1;
            var shapes = new List<LineGeometry>();
            for (int i = 1; i <= tempCount; i++)
            {
                DxfVertex v1 = (i == _PolyLine.Vertices.Count) ? _PolyLine.Vertices[0] : _PolyLine.Vertices[i];
                DxfVertex v2 = _PolyLine.Vertices[i - 1];
                var point1 = new Point((float)v1.Location.X, -(float)v1.Location.Y);
                var point2 = new Point((float)v2.Location.X, -(float)v2.Location.Y);
                var poly = new LineGeometry() { StartPoint = point1, EndPoint = point2 };
                shapes.Add(poly);
            }
            return shapes;
        }
        #endregion // Shape elements

        #region Load and parse

        /// <summary>
        /// Reads the file and converts its top-level entities to shapes stroked with the shared
        /// brush. A missing file returns (null, null), so callers check the result before using it.
        /// File.Exists also returns false for a null or malformed name, so such names take the same
        /// path. Under an attached debugger each failure also breaks.
        /// </summary>
        public static (DxfFile Document, IList<Shape> Shapes) LoadDxf(string _FileName)
        {
            if (File.Exists(_FileName))
            {
                var doc = ReadDxf(_FileName);
                // Only top-level entities count, so a file whose content sits only in block
                // definitions returns (null, null).
                if (doc.Entities.Count > 0)
                {
                    IList<Shape> shapes = new List<Shape>();
                    foreach (var entity in doc.Entities)
                    {
                        ConvertDxfEntityToShapes(doc, entity, shapes, s_Stroke);
                    }
                    return (doc, shapes);
                }
                else
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
            else
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            return (null, null);
        }

        /// <summary>
        /// Same checks and null results as LoadDxf. Here every geometry is merged into one
        /// GeometryGroup held by a single Path stroked with the shared brush, so the whole drawing
        /// is one element.
        /// </summary>
        public static (DxfFile Document, Path Path) LoadDxfGeometries(string _FileName)
        {
            if (File.Exists(_FileName))
            {
                var doc = ReadDxf(_FileName);
                if (doc.Entities.Count > 0)
                {
                    IList<Geometry> geos = new List<Geometry>();
                    foreach (var entity in doc.Entities)
                    {
                        ConvertDxfEntityToGeometries(doc, entity, geos);
                    }

                    var geo = new GeometryGroup();
                    foreach (var item in geos)
                    {
                        geo.Children.Add(item);
                    }

                    var path = new Path()
                    {
                        Data = geo,
                        Stroke = s_Stroke
                    };
                    return (doc, path);
                }
                else
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
            else
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            return (null, null);
        }

        /// <summary>
        /// Plain wrapper around DxfFile.Load with no handling, so any exception it throws passes to
        /// the caller.
        /// </summary>
        public static DxfFile ReadDxf(string _FileName)
        {
            var ret = DxfFile.Load(_FileName);
            return ret;
        }

        #endregion // Load and parse
    }
}
