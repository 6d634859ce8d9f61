/*
 * Draws a set of movement segments as an OpenGL graph with axes, tick labels, a crosshair, a
 * snapped nearest-point marker and a selection rectangle, and answers hit-test queries against the
 * same segments. Each Draw reads the modelview and projection matrices back into two arrays, and
 * the hit tests use those arrays to turn window coordinates into graph coordinates. Any change to
 * segment styling goes through InvalidateDisplayList, which marks the cached GL display list stale
 * and also tells the MovementSimulator model; DrawMovements rebuilds the list on the next frame.
 * Events from the model are raised again with this view as the sender.
 */
using System;

using System.Collections.Generic;

using System.Drawing;

using System.Linq;

using MeldeRix;

using MeldeRix.Graphics.OpenGL;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace AntiDebugging {
    internal partial class MovementGraphView : System.IDisposable {
        private System.Drawing.Color coordinateSystemColor;
        private System.Drawing.Color crossHairColor;
        private System.Drawing.Size graphSize;
        private System.Drawing.Color movementColor;
        private float zoomLevel;
        private bool isMultiSelectionMode;
        private int movementMagnetismRange;
        private System.Drawing.Color multiSelectedMovementsColor;
        private System.Drawing.Color multiSelectedRapidMovementsColor;
        private System.Drawing.Color multiSelectionAreaColor;
        private System.Drawing.Color nearestPointColor;
        /// <summary>
        /// Public snapped point. SnapToNearestMovement sets it, FindNearestMovement compares
        /// against it to detect a change, and DrawNearestPoint draws it.
        /// </summary>
        public MeldeRix.Point2d<float> lastCursorPoint;
        private System.Drawing.Color rapidMovementColor;
        private float movementLineWidth;
        private bool showHorizontalAxis;
        private bool showVerticalAxis;
        /// <summary>
        /// False whenever segment styling has changed. DrawMovements then records the display list
        /// again instead of replaying it.
        /// </summary>
        private bool displayListValid;
        /// <summary>
        /// Zero means no display list has been allocated yet. DrawMovements allocates one on first
        /// use and keeps it from then on.
        /// </summary>
        private int displayListId;
        /// <summary>
        /// Never null after construction. It starts empty so every loop works before SetMovements,
        /// and SetMovements replaces the whole array rather than editing it.
        /// </summary>
        private MovementSegment[] segments;
        /// <summary>
        /// Null until the first FindNearestMovement call. Crosshair drawing, hit-testing and
        /// UpdateSnappedPoint all do nothing while it is null.
        /// </summary>
        private MeldeRix.Point2d<float> cursorPoint;
        private MovementSimulator model;
        /// <summary>
        /// Anchor corner of the selection rectangle, taken from cursorPoint when UpdateSnappedPoint
        /// starts a selection.
        /// </summary>
        private MeldeRix.Point2d<float> selectionStartPoint;
        private float nearestPointSize;
        private GraphAxes axes;
        private GlyphCache glyphCache;
        /// <summary>
        /// Factor that Draw passes for the first two axes. It starts at 0.12 and is recomputed by
        /// UpdateScale whenever the segments change.
        /// </summary>
        private float scale;
        /// <summary>
        /// Sixteen entries, all zero until UpdateMatrices first fills them. UpdateAxes treats
        /// all-zero as "not drawn yet". UpdateMatrices fills the array in place, so the references
        /// given to axes in the constructor still point at the live array.
        /// </summary>
        private double[] modelViewMatrix;
        private double[] projectionMatrix;

        /// <summary>
        /// The order of steps matters here. The matrix arrays must exist before they are handed to
        /// axes, and glyphCache must exist before axes is built from its font.
        /// </summary>
        public MovementGraphView(System.Drawing.Size size) {
            model = new MovementSimulator();
            // Both model events are forwarded by OnModelInvalidated and OnModelMovementChanged,
            // with this view as the sender.
            model.Completed += OnModelInvalidated;
            model.MovementChanged += OnModelMovementChanged;
            SelectionColor = SelfHolder041.Invoke();
            DefaultMovementColor = DefaultColorSource.Invoke();
            InstanceHolder114.Invoke(this, SelfHolder132.Invoke());
            ViewColorSetter.Invoke(this, SelfHolder083.Invoke());
            SelfHolder096.Invoke(this, size);
            modelViewMatrix = new double[16];
            projectionMatrix = new double[16];
            // Empty rather than null, so ClearHighlights, the hit tests and DrawMovements can loop
            // over it before any SetMovements call.
            segments = new MovementSegment[0];
            // UpdateSnappedPoint makes this same call with true, and GetSelectedMovements makes it
            // with false once Token072 reports true.
            SelfHolder111.Invoke(this, false);
            Token062.Invoke(this, InstanceHolder002.Invoke());
            // Set through the property so the model also receives the starting zoom.
            ZoomLevel = 1.0f;
            ViewRangeSetter.Invoke(this, 10);
            SelfHolder037.Invoke(this, InstanceHolder061.Invoke());
            InstanceHolder007.Invoke(this, SelfHolder087.Invoke());
            Token089.Invoke(this, InstanceHolder002.Invoke());
            Token103.Invoke(this, SelfHolder132.Invoke());
            nearestPointSize = 7.5f;
            glyphCache = new GlyphCache(new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular));
            axes = new GraphAxes(InstanceHolder031.Call(glyphCache));
            // This is the same call the Precision setter uses, so the starting Precision is 50.
            InstanceHolder111.Call(axes, 50);
            Token088.Call(axes, projectionMatrix);
            SelfHolder048.Call(axes, modelViewMatrix);
            Token083.Invoke(this, SelfHolder020.Invoke());
            // Set through the property so the model receives the width too.
            MovementLineWidth = 3.0f;
            scale = 0.12f;
            ViewAxisFlagSetter.Invoke(this, false);
            SelfHolder029.Invoke(this, false);
        }

        public int Precision {
            get {
                return SelfHolder028.Call(axes);
            }
            set {
                // Axes are laid out again only when the value actually changes, so setting the
                // same precision costs nothing.
                if (value != SelfHolder028.Call(axes)) {
                    InstanceHolder111.Call(axes, value);
                    UpdateAxes();
                }
            }
        }

        public System.Drawing.Color CoordinateSystemColor {
            get {
                return coordinateSystemColor;
            }
            set {
                coordinateSystemColor = value;
            }
        }

        public System.Drawing.Color CrossHairColor {
            get {
                return crossHairColor;
            }
            set {
                crossHairColor = value;
            }
        }

        public float FontSize {
            get {
                return Token104.Call(InstanceHolder031.Call(glyphCache));
            }
            set {
                // When the size changes, the glyph cache is resized, the new font is passed to
                // axes, and the layout is recomputed.
                if (Token104.Call(InstanceHolder031.Call(glyphCache)) != value) {
                    glyphCache.SetSize(value);
                    SelfHolder062.Call(axes, InstanceHolder031.Call(glyphCache));
                    UpdateAxes();
                }
            }
        }

        public System.Drawing.Size GraphSize {
            get {
                return graphSize;
            }
            set {
                graphSize = value;
            }
        }

        public System.Drawing.Color MovementColor {
            get {
                return movementColor;
            }
            set {
                movementColor = value;
            }
        }

        public float ZoomLevel {
            get {
                return zoomLevel;
            }
            set {
                // Besides going to the model, ZoomLevel is the line width that ApplySegmentStyle
                // uses for segments that are not rapid.
                zoomLevel = value;
                InstanceHolder123.Call(model, value);
            }
        }

        public bool IsMultiSelectionMode {
            get {
                return isMultiSelectionMode;
            }
            private set {
                isMultiSelectionMode = value;
            }
        }

        public int MovementMagnetismRangeInWindowCoords {
            get {
                return movementMagnetismRange;
            }
            set {
                movementMagnetismRange = value;
            }
        }

        public System.Drawing.Color MultiSelectedMovementsColor {
            get {
                return multiSelectedMovementsColor;
            }
            set {
                multiSelectedMovementsColor = value;
            }
        }

        public System.Drawing.Color MultiSelectedRapidMovementsColor {
            get {
                return multiSelectedRapidMovementsColor;
            }
            set {
                multiSelectedRapidMovementsColor = value;
            }
        }

        public System.Drawing.Color MultiSelectionAreaColor {
            get {
                return multiSelectionAreaColor;
            }
            set {
                multiSelectionAreaColor = value;
            }
        }

        public System.Drawing.Color NearestPointColor {
            get {
                return nearestPointColor;
            }
            set {
                nearestPointColor = value;
            }
        }

        public System.Drawing.Color RapidMovementColor {
            get {
                return rapidMovementColor;
            }
            set {
                rapidMovementColor = value;
            }
        }

        public float MovementLineWidth {
            get {
                return movementLineWidth;
            }
            set {
                movementLineWidth = value;
                // The width is stored here for rapid segments in ApplySegmentStyle and also
                // forwarded to the model.
                SelfHolder092.Call(model, value);
            }
        }

        public bool ShowHorizontalAxis {
            get {
                return showHorizontalAxis;
            }
            set {
                showHorizontalAxis = value;
            }
        }

        public bool ShowVerticalAxis {
            get {
                return showVerticalAxis;
            }
            set {
                showVerticalAxis = value;
            }
        }

        public System.Drawing.Color DefaultMovementColor {
            get {
                // The next five properties store nothing locally. They read and write through
                // model, so they must not be used after Dispose sets model to null.
                return SelfHolder071.Call(model);
            }
            set {
                InstanceHolder097.Call(model, value);
            }
        }

        public System.Drawing.Color SelectionColor {
            get {
                return ModelSelectionColorGetter.Call(model);
            }
            set {
                Token069.Call(model, value);
            }
        }

        public float AxisLineWidth {
            get {
                return Token040.Call(model);
            }
            set {
                SelfHolder052.Call(model, value);
            }
        }

        public double AxisOffset {
            get {
                return InstanceHolder131.Call(model);
            }
            set {
                SelfHolder012.Call(model, value);
            }
        }

        public bool IsAutoScale {
            get {
                return InstanceHolder073.Call(model);
            }
            set {
                Token025.Call(model, value);
            }
        }

        public string XAxisLabel {
            get {
                return SelfHolder040.Call(axes);
            }
            set {
                // The layout is recomputed on every set, even when the label is unchanged.
                SelfHolder130.Call(axes, value);
                UpdateAxes();
            }
        }

        public string YAxisLabel {
            get {
                return SelfHolder097.Call(axes);
            }
            set {
                SelfHolder136.Call(axes, value);
                UpdateAxes();
            }
        }

        public event System.EventHandler<RenriLor.MovementEventArgs> MovementChanged;

        public event System.EventHandler Invalidated;

        /// <summary>
        /// Starts a rectangle selection at the current cursor. Existing highlights are cleared
        /// first so the new selection starts clean.
        /// </summary>
        public void UpdateSnappedPoint() {
            if (cursorPoint != null) {
                ClearHighlights();
                selectionStartPoint = InstanceHolder023.Invoke(cursorPoint);
                SelfHolder111.Invoke(this, true);
            }
        }

        private void ClearHighlights() {
            bool changed = false;
            // Two kinds of state are reset: the InstanceHolder136 flag, which FindMovementAt and
            // GetSelectedMovements set through SelfHolder085, and any active highlight whose
            // InstanceHolder047 check passes.
            foreach (MovementSegment segment in segments) {
                if (InstanceHolder136.Call(segment)) {
                    SelfHolder085.Call(segment, false);
                    changed = true;
                }
                if (InstanceHolder047.Call(InstanceHolder140.Call(segment))) {
                    if (InstanceHolder034.Call(InstanceHolder140.Call(segment))) {
                        HighlightActiveSetter.Call(InstanceHolder140.Call(segment), false);
                        changed = true;
                    }
                }
            }
            // The display list is invalidated only when something was actually reset, so a call
            // with nothing highlighted keeps the cached list.
            if (changed) {
                InvalidateDisplayList();
            }
        }

        private void InvalidateDisplayList() {
            displayListValid = false;
            model.InvalidateDisplayList();
        }

        public System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement> GetSelectedMovements() {
            System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement> selectedMovements = Token065.Invoke(segments.Length);
            // With no selection pending, the list comes back empty and nothing changes. Otherwise
            // the pending state is cleared first, so each selection is consumed once.
            if (Token072.Invoke(this)) {
                SelfHolder111.Invoke(this, false);
                // The two corners are put in order, so the drag direction does not matter. For
                // example, anchor (5, 2) and cursor (1, 4) give the ranges 1..5 and 2..4.
                float minX = Token070.Invoke(Token079.Call(selectionStartPoint), Token079.Call(cursorPoint));
                float maxX = FloatMax.Invoke(Token079.Call(selectionStartPoint), Token079.Call(cursorPoint));
                float minY = Token070.Invoke(Token063.Call(selectionStartPoint), Token063.Call(cursorPoint));
                float maxY = FloatMax.Invoke(Token063.Call(selectionStartPoint), Token063.Call(cursorPoint));

                // collect all movements within the rectangle
                foreach (MovementSegment segment in segments) {
                    // Every segment that crosses the rectangle is flagged and its movement added.
                    // A movement shared by several segments can appear more than once.
                    if (segment.IntersectsRectangle(minX, maxX, minY, maxY)) {
                        SelfHolder085.Call(segment, true);
                        MovementListAdd.Call(selectedMovements, SegmentMovementGetter.Call(segment));
                        InvalidateDisplayList();
                    }
                }
            }
            return selectedMovements;
        }

        public void HighlightMovement(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement movement, bool highlighted) {
            // Picks SelfHolder109 or InstanceHolder040 depending on MovementRapidCheck.
            // ApplySegmentStyle uses the same pair of colors for flagged rapid and non-rapid
            // segments.
            System.Drawing.Color color = MovementRapidCheck.Call(movement) ? SelfHolder109.Invoke(this) : InstanceHolder040.Invoke(this);
            HighlightMovement(movement, color, highlighted);
        }

        public void HighlightMovement(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement movement, System.Drawing.Color color, bool highlighted) {
            bool found = false;
            // Segments are matched by reference to the movement, and only the first match is
            // changed. The highlight is made active even when highlighted is false; only
            // InstanceHolder070 receives that flag.
            for (int i = 0; i < segments.Length && !found; i++) {
                MovementSegment segment = segments[i];
                if (SegmentMovementGetter.Call(segment) == movement) {
                    InvalidateDisplayList();
                    found = true;
                    HighlightSettings highlight = InstanceHolder140.Call(segment);
                    InstanceHolder070.Call(highlight, highlighted);
                    InstanceHolder139.Call(highlight, color);
                    HighlightActiveSetter.Call(highlight, true);
                }
            }
        }

        public void ToggleMultiSelection(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement movement) {
            bool found = false;
            // Only turns off an active highlight. If the first matching segment has no active
            // highlight, the search goes on to later segments with the same movement, and nothing
            // is ever turned on.
            for (int i = 0; i < segments.Length && !found; i++) {
                if (SegmentMovementGetter.Call(segments[i]) == movement) {
                    if (InstanceHolder034.Call(InstanceHolder140.Call(segments[i]))) {
                        InvalidateDisplayList();
                        found = true;
                        HighlightActiveSetter.Call(InstanceHolder140.Call(segments[i]), false);
                    }
                }
            }
        }

        public void SetMovementRapid(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement movement) {
            bool found = false;
            // Clears the InstanceHolder136 flag on the first segment for this movement that has it
            // set. Segments without the flag are passed over.
            for (int i = 0; i < segments.Length && !found; i++) {
                if (SegmentMovementGetter.Call(segments[i]) == movement) {
                    if (InstanceHolder136.Call(segments[i])) {
                        InvalidateDisplayList();
                        found = true;
                        SelfHolder085.Call(segments[i], false);
                    }
                }
            }
        }

        private void UpdateAxes() {
            // Skipped while the modelview matrix is still all zero, that is, before the first Draw
            // has read the GL state back.
            if (modelViewMatrix.Any(value => (value == 0.0f) == false)) {
                GraphAxes graphAxes = axes;
                int offsetX = 80;
                int offsetY = 80;
                System.Drawing.Size size = ViewSizeGetter.Invoke(this);
                int width = SizeWidthGetter.Invoke(ref size);
                size = ViewSizeGetter.Invoke(this);
                // The axes are laid out inside the view size with an 80-unit offset on each side.
                graphAxes.DrawAxes(offsetX, offsetY, width, InstanceHolder125.Invoke(ref size));
            }
        }

        public Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement FindMovementAt(int range) {
            ClearHighlights();
            // Turns the window-space range into a graph-space vector. The hit radius is one third
            // of the value Token048 returns for that vector's squared length.
            MeldeRix.Point2d<float> rangePoint = GeometryHelper.ComputePerpendicular(range, range, projectionMatrix, modelViewMatrix);
            float radius = (float)Token048.Invoke(Token079.Call(rangePoint) * Token079.Call(rangePoint) + Token063.Call(rangePoint) * Token063.Call(rangePoint)) / 3.0f;
            MovementSegment foundSegment = null;
            float distance = 3.402823E+38f; // max float

            if (cursorPoint != null) {
                // distance is shared by reference across all segments. The last segment that
                // reports a point within that shared distance is the one kept.
                foreach (MovementSegment segment in segments) {
                    if (segment.ContainsPoint(cursorPoint, radius)) {
                        if (segment.FindPointAtDistance(cursorPoint, ref distance, radius) != null) {
                            foundSegment = segment;
                        }
                    }
                }
            }

            if (foundSegment != null) {
                // The hit segment is flagged, so the next redraw shows it in the flagged color.
                SelfHolder085.Call(foundSegment, true);
                InvalidateDisplayList();
                return SegmentMovementGetter.Call(foundSegment);
            } else {
                return null;
            }
        }

        /// <summary>
        /// The caller's array is kept as it is and also given to the model. It must not be null,
        /// because every loop in this class reads its Length.
        /// </summary>
        public void SetMovements(MovementSegment[] newSegments) {
            InvalidateDisplayList();
            segments = newSegments;
            model.SetCurrentSimulation(segments);
            UpdateScale();
        }

        private void UpdateScale() {
            float minX = 0.0f, maxX = 0.0f, minY = 0.0f, maxY = 0.0f;
            if (segments.Length > 0) {
                // The bounds are widened to include the origin, so the axes at zero are always in
                // view. For example, x values 2..10 and y values -5..3 become 0..10 and -5..3.
                var points = segments.SelectMany(segment => SelfHolder110.Call(segment));
                minX = points.Min(point => Token079.Call(point));
                maxX = points.Max(point => Token079.Call(point));
                minY = points.Min(point => Token063.Call(point));
                maxY = points.Max(point => Token063.Call(point));
                minX = minX < 0.0f ? minX : 0.0f;
                maxX = maxX > 0.0f ? maxX : 0.0f;
                maxY = maxY > 0.0f ? maxY : 0.0f;
                minY = minY < 0.0f ? minY : 0.0f;
            }
            float scaleX = 0.0f;
            float scaleY = 0.0f;
            // An axis with zero extent keeps a factor of 0 instead of dividing by zero.
            if (maxX != minX) {
                scaleX = ViewSizeGetter.Invoke(this).Width / (maxX - minX);
            }
            if (maxY != minY) {
                System.Drawing.Size size = ViewSizeGetter.Invoke(this);
                scaleY = InstanceHolder125.Invoke(ref size) / (maxY - minY);
            }
            // If one factor is 0, the other is used alone. For example, all points on y = 0 with a
            // view width of 800 and an x extent of 10 give scaleX 80 and scale 80 × 0.02 = 1.6.
            // With no segments, both factors are 0 and so is scale.
            scale = (scaleX == 0.0f ? scaleY : (scaleY == 0.0f ? scaleX : Token070.Invoke(scaleX, scaleY))) * 0.02f;
        }

        public Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement FindNearestMovement(int x, int y, ref bool snappedPointChanged) {
            // Unprojects the window position at depth 0.1 through the matrices saved by the last
            // Draw.
            MeldeRix.Vectorf worldPoint = Token002.Invoke(x, y, 0.1f, projectionMatrix, modelViewMatrix);
            cursorPoint = PointBuilder.Invoke(Token058.Call(worldPoint), FloatMin.Call(worldPoint));
            MeldeRix.Point2d<float> previousPoint = null;
            if (lastCursorPoint != null) {
                // A copy of the previous snapped point is taken before SnapToNearestMovement
                // overwrites lastCursorPoint, so the two can be compared afterwards.
                previousPoint = InstanceHolder023.Invoke(lastCursorPoint);
            }
            Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement nearestMovement = null;
            if (segments.Length > 0) {
                // Only the first component of the converted magnetism range is used as the
                // graph-space snapping distance.
                float magnetismRange = Token079.Call(GeometryHelper.ComputePerpendicular(InstanceHolder089.Invoke(this), InstanceHolder089.Invoke(this), projectionMatrix, modelViewMatrix));
                nearestMovement = SnapToNearestMovement(magnetismRange);
            }
            if (lastCursorPoint != null) {
                if (previousPoint != null) {
                    // If no segments exist, lastCursorPoint is unchanged and the result is false.
                    // If lastCursorPoint is still null, the caller's flag is left as it was.
                    snappedPointChanged = (Token079.Call(previousPoint) != Token079.Call(lastCursorPoint) || Token063.Call(previousPoint) != Token063.Call(lastCursorPoint));
                } else {
                    snappedPointChanged = true;
                }
            }
            return nearestMovement;
        }

        /// <summary>
        /// Called only when segments is non-empty. Starting distance at the float maximum lets the
        /// first segment that reports a point always win.
        /// </summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement SnapToNearestMovement(float magnetismRange) {
            float distance = 3.402823E+38f;
            MovementSegment nearestSegment = null;
            MeldeRix.Point2d<float> nearestPoint = null;
            foreach (MovementSegment segment in segments) {
                MeldeRix.Point2d<float> point = segment.FindPointAtDistance(cursorPoint, ref distance);
                if (point != null) {
                    nearestSegment = segment;
                    nearestPoint = point;
                }
            }

            // The end point is tested before the start point, so the end wins when both are in
            // range. Squared distances are compared: a range of 0.5 gives 0.25, so a point 0.4
            // from the end (0.16) snaps to the end.
            float endDistance = GeometryHelper.DistanceSquared(nearestPoint, nearestSegment.EndPoint);
            float rangeSquared = magnetismRange * magnetismRange;
            if (endDistance < rangeSquared) {
                nearestPoint = nearestSegment.EndPoint;
            } else if (GeometryHelper.DistanceSquared(nearestPoint, nearestSegment.StartPoint) < rangeSquared) {
                nearestPoint = nearestSegment.StartPoint;
            }
            lastCursorPoint = InstanceHolder023.Invoke(nearestPoint);
            return SegmentMovementGetter.Call(nearestSegment);
        }

        public void Draw() {
            // Happens before UpdateMatrices, so the matrices read back include whatever this call
            // changes, and the hit tests unproject with the same scaling.
            Token082.Invoke(scale, scale, 1.0f);
            UpdateMatrices();
            SelfHolder120.Invoke(GLEnum.GL_LINE_SMOOTH);
            SelfHolder120.Invoke(GLEnum.GL_POINT_SMOOTH);
            // Depth testing is off for the whole overlay and restored at the end. Drawing order,
            // not depth, decides what appears on top.
            GlDisableCall.Invoke(GLEnum.GL_DEPTH_TEST);
            DrawCoordinateSystem();
            DrawMovements();
            if (cursorPoint != null) {
                DrawCrossHair();
                // The snapped-point marker is hidden while a rectangle selection is pending.
                if (!Token072.Invoke(this) && lastCursorPoint != null) {
                    DrawNearestPoint();
                }
            }
            if (Token072.Invoke(this)) {
                DrawSelectionArea();
            }
            model.DrawPolyLine();
            SelfHolder120.Invoke(GLEnum.GL_DEPTH_TEST);
            GlDisableCall.Invoke(GLEnum.GL_POINT_SMOOTH);
            GlDisableCall.Invoke(GLEnum.GL_LINE_SMOOTH);
        }

        private void UpdateMatrices() {

            // Snapshots are taken so a change can be detected after the arrays are refilled in
            // place.
            double[] previousModelView = (double[])modelViewMatrix.Clone();
            double[] previousProjection = (double[])projectionMatrix.Clone();

            InstanceHolder058.Invoke(GLEnum.GL_MODELVIEW_MATRIX, modelViewMatrix);
            InstanceHolder058.Invoke(GLEnum.GL_PROJECTION_MATRIX, projectionMatrix);

            // UpdateAxes runs at most once per frame, and only when any of the 32 entries changed.
            // Otherwise the axis text layout is reused.
            for (int i = 0; i < 16; i++) {
                bool modelViewChanged = ((previousModelView[i] == modelViewMatrix[i]) == false);
                bool projectionChanged = ((previousProjection[i] == projectionMatrix[i]) == false);
                if (modelViewChanged || projectionChanged) {
                    UpdateAxes();
                    break;
                }
            }
        }

        private void DrawMovements() {
            if (displayListId == 0) {
                displayListId = Token092.Invoke(1);
            }
            // A valid list is replayed without touching any segment.
            if (displayListValid) {
                SelfHolder019.Invoke(displayListId);
                return;
            }
            // Compile-and-execute records the list while drawing it, so the frame that rebuilds
            // the list still shows the segments.
            InstanceHolder082.Invoke(displayListId, GLEnum.GL_COMPILE_AND_EXECUTE);
            foreach (MovementSegment segment in segments) {
                ApplySegmentStyle(segment);
                GlBeginCall.Invoke(GLEnum.GL_LINE_STRIP);
                foreach (MeldeRix.Point2d<float> point in SelfHolder110.Call(segment)) {
                    GlVertexCall.Invoke(point);
                }
                Token093.Invoke();
            }
            // The width is set back to 2.0 as the last step recorded in the list, so drawing after
            // the list does not inherit a segment width.
            InstanceHolder038.Invoke(2.0f);
            InstanceHolder045.Invoke();
            displayListValid = true;
        }

        private void ApplySegmentStyle(MovementSegment segment) {
            // Rapid segments use movementLineWidth and their own colors; other segments use
            // ZoomLevel as the width. In both cases the color priority is the active highlight
            // color, then the flagged color, then the default color.
            if (MovementRapidCheck.Call(SegmentMovementGetter.Call(segment))) {
                InstanceHolder038.Invoke(movementLineWidth);
                if (InstanceHolder034.Call(InstanceHolder140.Call(segment))) {
                    Token073.Invoke(SelfHolder027.Call(InstanceHolder140.Call(segment)));
                    return;
                } else if (InstanceHolder136.Call(segment)) {
                    Token073.Invoke(SelfHolder109.Invoke(this));
                    return;
                } else {
                    Token073.Invoke(ViewRapidColorGetter.Invoke(this));
                    return;
                }
            }
            InstanceHolder038.Invoke(ZoomLevel);
            if (InstanceHolder034.Call(InstanceHolder140.Call(segment))) {
                Token073.Invoke(SelfHolder027.Call(InstanceHolder140.Call(segment)));
                return;
            } else if (InstanceHolder136.Call(segment)) {
                Token073.Invoke(InstanceHolder040.Invoke(this));
                return;
            } else {
                Token073.Invoke(InstanceHolder086.Invoke(this));
                return;
            }
        }

        private void DrawCoordinateSystem() {
            // One color is set for both axes, their tick marks and their labels.
            Token073.Invoke(SelfHolder033.Invoke(this));
            if (Token036.Invoke(this)) {
                DrawHorizontalAxis();
            }
            if (ViewAxisFlagGetter.Invoke(this)) {
                DrawVerticalAxis();
            }
        }

        /// <summary>
        /// Draws the axis line, then its tick points, its label, and finally the per-tick marks and
        /// numbers through DrawHorizontalTick.
        /// </summary>
        private void DrawHorizontalAxis() {
            GlBeginCall.Invoke(GLEnum.GL_LINES);
            GlVertexCall.Invoke(axes.horizontalAxis.Start);
            GlVertexCall.Invoke(axes.horizontalAxis.End);
            Token093.Invoke();
            GlBeginCall.Invoke(GLEnum.GL_POINTS);
            foreach (MeldeRix.Point2d<float> tickPoint in axes.horizontalAxis.TickPoints) {
                GlVertexCall.Invoke(tickPoint);
            }
            Token093.Invoke();
            glyphCache.DrawText(axes.horizontalAxis.LabelPosition, XAxisLabel);
            axes.EnumerateHorizontalTicks(DrawHorizontalTick);
        }

        /// <summary>
        /// Same steps as the horizontal axis, with DrawVerticalTick as the per-tick callback.
        /// </summary>
        private void DrawVerticalAxis() {
            GlBeginCall.Invoke(GLEnum.GL_LINES);
            GlVertexCall.Invoke(axes.verticalAxis.Start);
            GlVertexCall.Invoke(axes.verticalAxis.End);
            Token093.Invoke();
            GlBeginCall.Invoke(GLEnum.GL_POINTS);
            foreach (MeldeRix.Point2d<float> tickPoint in axes.verticalAxis.TickPoints) {
                GlVertexCall.Invoke(tickPoint);
            }
            Token093.Invoke();
            glyphCache.DrawText(axes.verticalAxis.LabelPosition, YAxisLabel);
            axes.EnumerateVerticalTicks(DrawVerticalTick);
        }

        private void DrawNearestPoint() {
            float cursorDistance = GeometryHelper.DistanceSquared(cursorPoint, lastCursorPoint);
            // The marker appears only while the cursor is near the snapped point. The 200-unit
            // window threshold is converted to a squared graph distance; a vector of (3, 4) gives
            // 25, so a cursor 4 away (16) still shows it.
            MeldeRix.Point2d<float> threshold = GeometryHelper.ComputePerpendicular(200, 200, projectionMatrix, modelViewMatrix);
            float thresholdSquared = Token079.Call(threshold) * Token079.Call(threshold) + Token063.Call(threshold) * Token063.Call(threshold);
            if (cursorDistance < thresholdSquared) {
                Token073.Invoke(SelfHolder014.Invoke(this));
                Token112.Invoke(nearestPointSize);
                GlBeginCall.Invoke(GLEnum.GL_POINTS);
                GlVertexCall.Invoke(lastCursorPoint);
                Token093.Invoke();
                // Set back to 1.0 so later point drawing is not enlarged to the marker size.
                Token112.Invoke(1.0f);
            }
        }

        private void DrawCrossHair() {
            // Both lines span the axes' bounds and pass through the cursor, one at the cursor's
            // first coordinate and one at its second.
            MeldeRix.Vectorf lowerBound = Token098.Call(axes);
            MeldeRix.Vectorf upperBound = AxesUpperBoundGetter.Call(axes);
            float cursorX = Token079.Call(cursorPoint);
            float cursorY = Token063.Call(cursorPoint);
            GlDisableCall.Invoke(GLEnum.GL_DEPTH_TEST);
            Token114.Invoke(GLEnum.GL_SRC_ALPHA, GLEnum.GL_ONE_MINUS_SRC_ALPHA);
            SelfHolder120.Invoke(GLEnum.GL_BLEND);
            // InstanceHolder095 is given false here and set back to true once the lines are drawn.
            InstanceHolder095.Invoke(false);
            Token073.Invoke(Token057.Invoke(this));
            GlBeginCall.Invoke(GLEnum.GL_LINES);
            InstanceHolder012.Invoke(cursorX, FloatMin.Call(lowerBound));
            InstanceHolder012.Invoke(cursorX, FloatMin.Call(upperBound));
            InstanceHolder012.Invoke(Token058.Call(lowerBound), cursorY);
            InstanceHolder012.Invoke(Token058.Call(upperBound), cursorY);
            Token093.Invoke();
            SelfHolder120.Invoke(GLEnum.GL_DEPTH_TEST);
            GlDisableCall.Invoke(GLEnum.GL_BLEND);
            InstanceHolder095.Invoke(true);
        }

        private void DrawSelectionArea() {
            Token073.Invoke(SelfHolder045.Invoke(this));
            GlDisableCall.Invoke(GLEnum.GL_DEPTH_TEST);
            Token114.Invoke(GLEnum.GL_SRC_ALPHA, GLEnum.GL_ONE_MINUS_SRC_ALPHA);
            SelfHolder120.Invoke(GLEnum.GL_BLEND);
            // Closes a rectangle from the anchor and the cursor. The other two corners combine one
            // coordinate from each point.
            GlBeginCall.Invoke(GLEnum.GL_LINE_LOOP);
            GlVertexCall.Invoke(selectionStartPoint);
            InstanceHolder012.Invoke(Token079.Call(selectionStartPoint), Token063.Call(cursorPoint));
            GlVertexCall.Invoke(cursorPoint);
            InstanceHolder012.Invoke(Token079.Call(cursorPoint), Token063.Call(selectionStartPoint));
            Token093.Invoke();
            SelfHolder120.Invoke(GLEnum.GL_DEPTH_TEST);
            GlDisableCall.Invoke(GLEnum.GL_BLEND);
            InstanceHolder095.Invoke(true);
        }

        public void ClearModelSelection() {
            // Only forwards to model.Replay; nothing in this view changes. The next two methods
            // likewise forward to Pause and Reset.
            model.Replay();
        }

        public void SelectAllInModel() {
            model.Pause();
        }

        public void SortModel() {
            model.Reset();
        }

        public void Dispose() {
            // Each member is released once and then set to null, so a second Dispose does nothing.
            // The view must not be used afterwards, because most members go through model.
            if (glyphCache != null) {
                SelfHolder008.Call(glyphCache);
                glyphCache = null;
            }
            if (model != null) {
                Token118.Call(model);
                model = null;
            }
        }

        private void OnModelInvalidated(object sender, System.EventArgs e) {
            if (Invalidated != null) {
                // Raised again with this view as the sender. There is nothing to do when no
                // handler is attached.
                SelfHolder026.Call(Invalidated, this, e);
            }
        }

        private void OnModelMovementChanged(object sender, RenriLor.MovementEventArgs e) {
            if (MovementChanged != null) {
                InstanceHolder042.Call(MovementChanged, this, e);
            }
        }

        private void DrawHorizontalTick(float x, float y) {
            GlBeginCall.Invoke(GLEnum.GL_LINES);
            // The tick mark extends TickLength on each side of the axis point, across the
            // horizontal axis.
            InstanceHolder012.Invoke(x, y + axes.horizontalAxis.TickLength);
            InstanceHolder012.Invoke(x, y - axes.horizontalAxis.TickLength);
            Token093.Invoke();
            string text = GeometryHelper.FormatRounded(x, 3);
            System.Drawing.SizeF textSize = glyphCache.MeasureString(text);
            // The label size is measured in window units and converted to graph units, so labels
            // keep their on-screen size at any zoom.
            MeldeRix.Point2d<float> worldTextSize = GeometryHelper.ComputePerpendicular((int)InstanceHolder033.Invoke(ref textSize), (int)InstanceHolder128.Invoke(ref textSize), projectionMatrix, modelViewMatrix);
            float halfWidth = Token079.Call(worldTextSize) / 2.0f;
            float height = Token063.Call(worldTextSize);
            float tickLength = axes.horizontalAxis.TickLength;
            // The label is centred under the tick, below the mark. For example, text 0.6 wide and
            // 0.2 high, a tick length of 0.1 and a tick at (2, 0) place it at (1.7, -0.3).
            MeldeRix.Point2d<float> textPosition = PointBuilder.Invoke(x - halfWidth, y - height - tickLength);
            glyphCache.DrawText(textPosition, text);
        }

        private void DrawVerticalTick(float x, float y) {
            GlBeginCall.Invoke(GLEnum.GL_LINES);
            InstanceHolder012.Invoke(x - axes.verticalAxis.TickLength, y);
            InstanceHolder012.Invoke(x + axes.verticalAxis.TickLength, y);
            Token093.Invoke();
            string text = GeometryHelper.FormatRounded(y, 3);
            System.Drawing.SizeF textSize = glyphCache.MeasureString(text);
            MeldeRix.Point2d<float> worldTextSize = GeometryHelper.ComputePerpendicular((int)InstanceHolder033.Invoke(ref textSize), (int)InstanceHolder128.Invoke(ref textSize), projectionMatrix, modelViewMatrix);
            float halfHeight = Token063.Call(worldTextSize) / 2.0f;
            float width = Token079.Call(worldTextSize);
            float tickLength = axes.verticalAxis.TickLength;
            // The label sits to the left of the mark and is centred on it vertically. For example,
            // text 0.6 wide and 0.2 high, a tick length of 0.1 and a tick at (0, 2) place it at
            // (-0.7, 1.9).
            MeldeRix.Point2d<float> textPosition = PointBuilder.Invoke(x - width - tickLength, y - halfHeight);
            glyphCache.DrawText(textPosition, text);
        }
    }
}
