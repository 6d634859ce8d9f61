/*
 * Draws a 2D tool-path graph with OpenGL: axes with tick labels, one line strip per interpreted
 * movement, a mouse crosshair, a snapped nearest point and a rubber-band selection rectangle.
 * SetMovements loads the moves and sets the scaling; Draw then renders them each frame and
 * captures the modelview and projection matrices that all mouse methods need to turn window pixels
 * into graph units. Movement lines are cached in one display list, and every selection or
 * highlight change invalidates it so colours are rebuilt. Playback is delegated to an owned
 * Simulator, whose events and style settings are passed through.
 */
using MeldeRix.Graphics.OpenGL;
using MeldeRix;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Diagnostics;
using Single = System.Single;
using System.Linq;

namespace RenriLor
{
    class Graph : IDisposable
    {
        /// <summary>
        /// Re-raised from the simulator's own event with this graph as sender.
        /// </summary>
        public event EventHandler<MovementEventArgs> StartedSimulatingMove;
        public event EventHandler SimulationChanged;

        /// <summary>
        /// Backing field; the setter also pushes the value into the simulator so both draw with the
        /// same width.
        /// </summary>
        private float _MovementLineThickness;
        /// <summary>
        /// Snapped point on the path closest to the mouse, in graph units; set by
        /// UpdateMousePosition and drawn by DrawNearestPoint.
        /// </summary>
        public Point2d<float> NearestPointToMouse;
        private float _RapidMovementLineThickness;
        
        /// <summary>
        /// False whenever the path colours or data may have changed; DrawPoints then recompiles the
        /// display list.
        /// </summary>
        private bool IsDisplayListValid = false;
        /// <summary>
        /// OpenGL display list name; 0 means none has been generated yet, so DrawPoints allocates
        /// one on first use.
        /// </summary>
        private int ToolPathDisplayList = 0;
        private InterpretedMove[] InterpretedMoves;
        /// <summary>
        /// Mouse position in graph units, null until UpdateMousePosition is first called; the
        /// selection, crosshair and hit-test code check this.
        /// </summary>
        private Point2d<float> LatestMousePosition;
        private Simulator MovementSimulator;
        /// <summary>
        /// Anchor corner of the selection rectangle; the opposite corner is always the latest mouse
        /// position.
        /// </summary>
        private Point2d<float> MultiSelectionAreaBegin;
        private float NearestPointSize;
        private GraphData OGLGraphData;
        private OpenGLText OGLText;

        /// <summary>
        /// Uniform scale applied in Draw so the data extent fills 80 % of the smaller graph
        /// dimension.
        /// </summary>
        private float ScalingFactor;

        /// <summary>
        /// Filled in place by UpdateMatrices each Draw; the same array instances are handed to
        /// GraphData, so it sees every update without reassignment.
        /// </summary>
        private double[] LastModelViewMatrix;
        private double[] LastProjectionMatrix;

        public int AxisArrowSize
        {
            get { return this.OGLGraphData.AxisHeadSize; }
            // Axis geometry depends on the head size, so a real change triggers recalculation;
            // setting the same value does nothing.
            set
            {
                if (value != this.OGLGraphData.AxisHeadSize)
                {
                    this.OGLGraphData.AxisHeadSize = value;
                    this.RecalculateData();
                }
            }
        }
        public Color CoordinateSystemColor { get; set; }
        public Color CrossHairColor { get; set; }
        public float FontSize
        {
            get
            {
                return OGLText.font.Size;
            }
            // Resizes the text renderer's font, then hands the new font to the graph data so label
            // layout is recomputed with it.
            set
            {
                if (OGLText.font.Size != value)
                {
                    OGLText.ChangeFontSize(value);
                    this.OGLGraphData.GraphFont = OGLText.font;
                    this.RecalculateData();
                }
            }
        }
        public Size GraphSize { get; set; }
        public Color MovementColor { get; set; }
        public float MovementLineThickness
        {
            get
            {
                return _MovementLineThickness;
            }
            set
            {
                // Only affects lines drawn after the display list is next rebuilt; this setter
                // does not invalidate it.
                _MovementLineThickness = value;
                MovementSimulator.MovementLineThickness = value;
            }
        }
        public bool IsMultiSelectionMode { get; private set; }
        public int MovementMagnetismRangeInWindowCoords { get; set; }
        public Color MultiSelectedMovementsColor { get; set; }
        public Color MultiSelectedRapidMovementsColor { get; set; }
        public Color MultiSelectionAreaColor { get; set; }
        public Color NearestPointColor { get; set; }
        public Color RapidMovementColor { get; set; }
        public float RapidMovementLineThickness
        {
            get
            {
                return _RapidMovementLineThickness;
            }
            set
            {
                _RapidMovementLineThickness = value;
                MovementSimulator.RapidMovementLineThickness = value;
            }
        }
        public bool ShowHorizontalAxis { get; set; }
        public bool ShowVerticalAxis { get; set; }
        public Color SimulationRapidColor
        {
            get
            {
                return MovementSimulator.SimulationRapidColor;
            }
            set
            {
                MovementSimulator.SimulationRapidColor = value;
            }
        }
        public Color SimulationColor
        {
            get
            {
                return MovementSimulator.SimulationColor;
            }
            set
            {
                MovementSimulator.SimulationColor = value;
            }
        }
        public float SimulationDotSize
        {
            get
            {
                return MovementSimulator.SimulationDotSize;
            }
            set
            {
                MovementSimulator.SimulationDotSize = value;
            }
        }
        public double SimulationSpeedFactor
        {
            get
            {
                return MovementSimulator.SimulationSpeedFactor;
            }
            set
            {
                MovementSimulator.SimulationSpeedFactor = value;
            }
        }
        public bool IsStepByStepSimulation
        {
            get
            {
                return this.MovementSimulator.IsStepByStepSimulation;
            }
            set
            {
                this.MovementSimulator.IsStepByStepSimulation = value;
            }
        }


        public string HorizontalAxisName
        {
            get { return this.OGLGraphData.HorizontalAxisName; }
            // Unlike AxisArrowSize, recalculates even when the name is unchanged.
            set
            {
                this.OGLGraphData.HorizontalAxisName = value;
                this.RecalculateData();
            }
        }
        public string VerticalAxisName
        {
            get { return this.OGLGraphData.VerticalAxisName; }
            set
            {
                this.OGLGraphData.VerticalAxisName = value;
                this.RecalculateData();
            }
        }

        /// <summary>
        /// Order matters: the simulator must exist before the thickness and simulation colour
        /// setters, which write to it, and the text renderer must exist before GraphData, which
        /// takes its font. The matrix arrays are allocated before being shared with GraphData.
        /// </summary>
        public Graph(Size GraphsSize)
        {
            this.MovementSimulator = new Simulator();
            // Forward simulator events so subscribers only need to listen to the graph.
            this.MovementSimulator.SimulationChanged += ((s, e) => this.SimulationChanged?.Invoke(this, e));
            this.MovementSimulator.StartedSimulatingMove += ((s, m) => this.StartedSimulatingMove?.Invoke(this, m));

            this.SimulationColor = Color.Red;
            this.SimulationRapidColor = Color.OrangeRed;
            this.CoordinateSystemColor = Color.MediumBlue;
            this.CrossHairColor = Color.CornflowerBlue;
            this.GraphSize = GraphsSize;
            this.LastModelViewMatrix = new double[16];
            this.LastProjectionMatrix = new double[16];

            this.InterpretedMoves = new InterpretedMove[0];
            this.IsMultiSelectionMode = false;
            this.MovementColor = Color.Black;
            this.MovementLineThickness = 1;
            this.MovementMagnetismRangeInWindowCoords = 30;
            this.MultiSelectedMovementsColor = Color.YellowGreen;
            this.MultiSelectedRapidMovementsColor = Color.LightYellow;
            this.MultiSelectionAreaColor = Color.Black;
            this.NearestPointColor = Color.MediumBlue;
            this.NearestPointSize = 10;
            // Axis names and tick labels are printed with this bold 12-point font until FontSize
            // changes it.
            this.OGLText = new OpenGLText(new Font("Microsoft Sans Serif", 12, FontStyle.Bold));
            this.OGLGraphData = new GraphData(OGLText.font);
            this.OGLGraphData.AxisHeadSize = 20;
            this.OGLGraphData.LastProjectionMatrix = this.LastProjectionMatrix;
            this.OGLGraphData.LastModelViewMatrix = this.LastModelViewMatrix;
            this.RapidMovementColor = Color.Violet;
            this.RapidMovementLineThickness = 1;
            // Placeholder scale until SetMovements calls EvaluateMinMax.
            this.ScalingFactor = 0.8f;
            this.ShowHorizontalAxis = true;
            this.ShowVerticalAxis = true;
        }

        /// <summary>
        /// Needs a known mouse position; before the first UpdateMousePosition call this does
        /// nothing and the mode stays off. Existing selections and click-ended highlights are
        /// cleared first so the new rectangle starts from a clean state.
        /// </summary>
        public void StartMovementMultiSelection()
        {
            if (this.LatestMousePosition != null)
            {
                ResetMovementSelectionAndHighlighting();

                this.MultiSelectionAreaBegin = new Point2d<float>(this.LatestMousePosition);
                this.IsMultiSelectionMode = true;
            }
        }

        /// <summary>
        /// Clears every selection, but only those highlights flagged to end on a mouse click;
        /// persistent highlights survive. The display lists are invalidated only when something
        /// actually changed, avoiding a needless recompile.
        /// </summary>
        private void ResetMovementSelectionAndHighlighting()
        {
            bool lRepaintNeeded = false;
            foreach (var interpretedMove in this.InterpretedMoves)
            {
                if (interpretedMove.IsSelected)
                {
                    interpretedMove.IsSelected = false;
                    lRepaintNeeded = true;
                }
                if (interpretedMove.Highlighting.EndHighlightingOnMouseClick && interpretedMove.Highlighting.IsHighlighted)
                {
                    interpretedMove.Highlighting.IsHighlighted = false;
                    lRepaintNeeded = true;
                }
            }
            if (lRepaintNeeded)
                InvalidateLists();
        }

        /// <summary>
        /// The simulator keeps its own display list of the same moves, so both must be rebuilt
        /// together.
        /// </summary>
        private void InvalidateLists()
        {
            this.IsDisplayListValid = false;
            this.MovementSimulator.InvalidateDisplayList();
        }

        /// <summary>
        /// Returns the moves whose geometry touches the dragged rectangle and marks them selected;
        /// outside multi-selection mode it returns an empty list. The corners are normalised with
        /// min/max, so dragging in any direction works: begin (5, 2) and mouse (1, 7) give X 1..5
        /// and Y 2..7. Previously selected moves are not cleared here; StartMovementMultiSelection
        /// already did that.
        /// </summary>
        public List<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement> EndMovementMultiSelection()
        {
            var resultMoves = new List<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement>(this.InterpretedMoves.Length);
            if (this.IsMultiSelectionMode)
            {
                this.IsMultiSelectionMode = false;
                // Uses LatestMousePosition, which StartMovementMultiSelection guaranteed non-null
                // when it turned the mode on.
                float lMinX = Math.Min(this.MultiSelectionAreaBegin.X, this.LatestMousePosition.X);
                float lMaxX = Math.Max(this.MultiSelectionAreaBegin.X, this.LatestMousePosition.X);
                float lMinY = Math.Min(this.MultiSelectionAreaBegin.Y, this.LatestMousePosition.Y);
                float lMaxY = Math.Max(this.MultiSelectionAreaBegin.Y, this.LatestMousePosition.Y);
                foreach (var lInterpretedMove in this.InterpretedMoves)
                {
                    if (lInterpretedMove.IntersectsRectangle(lMinX, lMaxX, lMinY, lMaxY))
                    {
                        lInterpretedMove.IsSelected = true;
                        resultMoves.Add(lInterpretedMove.Move);
                        InvalidateLists();
                    }
                }
            }
            return resultMoves;
        }


        /// <summary>
        /// Picks the multi-selection colour that matches the move type, then delegates to the
        /// explicit-colour overload.
        /// </summary>
        public void HighlightMovement(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement Move, bool StopHighlightingOnMouseClick)
        {
            var lColor = Move.IsRapidMove ? this.MultiSelectedRapidMovementsColor : this.MultiSelectedMovementsColor;
            HighlightMovement(Move, lColor, StopHighlightingOnMouseClick);
        }

        /// <summary>
        /// Finds the first interpreted move whose Move matches with == and sets its highlight
        /// state; later duplicates are not touched, and an unknown move changes nothing. The
        /// highlight colour is baked into the display list, hence the invalidation. If
        /// StopHighlightingOnMouseClick is true, the next click-driven reset clears it.
        /// </summary>
        public void HighlightMovement(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement Move, Color HighlightColor, bool StopHighlightingOnMouseClick)
        {
            bool lAlreadyHighlighted = false;
            for (int i = 0; i < this.InterpretedMoves.Length && !lAlreadyHighlighted; i++)
            {
                var interpretedMove = this.InterpretedMoves[i];
                if (interpretedMove.Move == Move)
                {
                    InvalidateLists();
                    lAlreadyHighlighted = true;
                    MoveHighlighting lMoveHihlighting = interpretedMove.Highlighting;
                    lMoveHihlighting.EndHighlightingOnMouseClick = StopHighlightingOnMouseClick;
                    lMoveHihlighting.HighlightColor = HighlightColor;
                    lMoveHihlighting.IsHighlighted = true;
                }
            }
        }

        /// <summary>
        /// Clears the highlight of the first matching move that is highlighted; invalidates only
        /// when something is cleared.
        /// </summary>
        public void EndMovementHighlighting(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement Move)
        {
            bool lFoundMove = false;
            for (int i = 0; i < this.InterpretedMoves.Length && !lFoundMove; i++)
            {
                if (this.InterpretedMoves[i].Move == Move && this.InterpretedMoves[i].Highlighting.IsHighlighted)
                {
                    InvalidateLists();
                    lFoundMove = true;
                    this.InterpretedMoves[i].Highlighting.IsHighlighted = false;
                }
            }
        }

        /// <summary>
        /// Deselects the first matching selected move, leaving any highlight on it untouched.
        /// </summary>
        public void EndMovementMouseSelection(Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement Move)
        {
            bool lFoundMove = false;
            for (int i = 0; i < this.InterpretedMoves.Length && !lFoundMove; i++)
            {
                if (this.InterpretedMoves[i].Move == Move && this.InterpretedMoves[i].IsSelected)
                {
                    InvalidateLists();
                    lFoundMove = true;
                    this.InterpretedMoves[i].IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Until the first Draw has read the matrices, LastModelViewMatrix is still all zeros and
        /// no pixel-to-graph conversion is possible, so the recalculation is skipped;
        /// UpdateMatrices triggers it once real matrices arrive.
        /// </summary>
        private void RecalculateData()
        {
            if (this.LastModelViewMatrix.Any(x => x != 0))
            {
                this.OGLGraphData.CalculateData(0, 0, this.GraphSize.Width, this.GraphSize.Height);
            }
        }

        /// <summary>
        /// Hit-tests the moves against the mouse position and selects the closest one, clearing
        /// earlier selections and click-ended highlights first. The hit box is given in pixels and
        /// converted to graph units; the radius is half its diagonal, so a box mapping to 3 by 4
        /// units gives sqrt(9 + 16) / 2 = 2.5. Returns null when nothing is within reach or the
        /// mouse position is unknown.
        /// </summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement FindMoveAtLatestMousePosition(int HitBoxSize)
        {
            ResetMovementSelectionAndHighlighting();
            Point2d<float> lSelectionHitBoxSize = Miscs.WindowVecToOGLVec(HitBoxSize, HitBoxSize, LastProjectionMatrix, LastModelViewMatrix);
            var lHitBoxRadius = (float)Math.Sqrt(lSelectionHitBoxSize.X * lSelectionHitBoxSize.X + lSelectionHitBoxSize.Y * lSelectionHitBoxSize.Y) / 2;
            InterpretedMove NearestMove = null;
            float lLowestDistanceSquared = float.MaxValue;
            if (this.LatestMousePosition != null)
                foreach (var lInterpretedMove in this.InterpretedMoves)
                {
                    if (lInterpretedMove.IntersectsPoint(this.LatestMousePosition, lHitBoxRadius))
                    {
                        // The lowest squared distance is passed by reference and carries over from
                        // move to move; the last move for which a point comes back is kept as the
                        // result.
                        var lPoint = lInterpretedMove.GetNearestPoint(this.LatestMousePosition, ref lLowestDistanceSquared, lHitBoxRadius);
                        if (lPoint != null)
                        {
                            NearestMove = lInterpretedMove;
                        }
                    }
                }
            if (NearestMove != null)
            {
                NearestMove.IsSelected = true;
                InvalidateLists();
                return NearestMove.Move;
            }
            return null;
        }

        /// <summary>
        /// Replaces the whole move set, passes the same array to the simulator and recomputes the
        /// scaling. Invalidation runs first so the next Draw recompiles with the new moves.
        /// </summary>
        public void SetMovements(InterpretedMove[] InterpretedMovements)
        {
            InvalidateLists();
            this.InterpretedMoves = InterpretedMovements;
            this.MovementSimulator.SetSimulationMoves(InterpretedMoves);
            EvaluateMinMax();
        }

        /// <summary>
        /// Computes the data extent and sets ScalingFactor so the extent fits the graph at 80 %.
        /// The extent is widened to always include the origin so both axes stay visible. Example: X
        /// 2..10 becomes 0..10 and Y -5..3 stays; in an 800 by 600 graph that gives 800/10 = 80 and
        /// 600/8 = 75, so the factor is 75 * 0.8 = 60. With no moves, or a zero span on both axes,
        /// the factor stays 1 * 0.8.
        /// </summary>
        private void EvaluateMinMax()
        {
            float lMinX = 0, lMaxX = 0, lMinY = 0, lMaxY = 0;

            if (this.InterpretedMoves.Length > 0)
            {
                var lVectors = this.InterpretedMoves.SelectMany(m => m.Points);
                lMinX = lVectors.Min(vec => vec.X);
                lMaxX = lVectors.Max(vec => vec.X);
                lMinY = lVectors.Min(vec => vec.Y);
                lMaxY = lVectors.Max(vec => vec.Y);

                if (lMinX >= 0)
                {
                    lMinX = 0;
                }
                if (lMaxX <= 0)
                {
                    lMaxX = 0;
                }
                if (lMaxY <= 0)
                {
                    lMaxY = 0;
                }
                if (lMinY >= 0)
                {
                    lMinY = 0;
                }
            }

            // A zero span would divide by zero, so that axis keeps factor 1 and the other decides.
            float lScaleFactorX = 1;
            float lScaleFactorY = 1;
            if (lMaxX != lMinX)
            {
                lScaleFactorX = this.GraphSize.Width / (lMaxX - lMinX);
            }
            if (lMaxY != lMinY)
            {
                lScaleFactorY = this.GraphSize.Height / (lMaxY - lMinY);
            }
            this.ScalingFactor = Math.Min(lScaleFactorX, lScaleFactorY) * 0.8f;
        }

        /// <summary>
        /// Converts the window pixel to graph units with the matrices captured by the last Draw,
        /// stores it, and snaps NearestPointToMouse to the path. The ref flag is set true when the
        /// snapped point moves or first appears, false when it stays; it is left untouched when
        /// there is no snapped point. Returns the move owning the snapped point, or null when no
        /// moves are loaded.
        /// </summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement UpdateMousePosition(int winX, int winY, ref bool nearestPointToMouseChanged )
        {
            var lPoint3d = MeldeRix.Graphics.OpenGL.OpenGLUtilities.Point2dToPoint3d(winX, winY, 0, LastProjectionMatrix, LastModelViewMatrix);
            this.LatestMousePosition = new Point2d<float>(lPoint3d.X, lPoint3d.Y);
            Point2d<float> lLastNearestPointToMouse = null;
            if (this.NearestPointToMouse != null)
                lLastNearestPointToMouse = new Point2d<float>(NearestPointToMouse);
            Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement lNearestMove = null;
            if (this.InterpretedMoves.Length > 0)
            {
                // Only the X component of the converted pixel range is used as the snapping
                // radius.
                float MovementMagnetismRange = Miscs.WindowVecToOGLVec(MovementMagnetismRangeInWindowCoords, MovementMagnetismRangeInWindowCoords, LastProjectionMatrix, LastModelViewMatrix).X;
                lNearestMove = CalculateNearestPointAndReturnMovement(MovementMagnetismRange);
            }
            if (this.NearestPointToMouse != null)
            {
                if (lLastNearestPointToMouse != null)
                {
                    nearestPointToMouseChanged = lLastNearestPointToMouse.X != NearestPointToMouse.X || lLastNearestPointToMouse.Y != NearestPointToMouse.Y;
                }
                else
                {
                    nearestPointToMouseChanged = true; 
                }
            }

            return lNearestMove;
        }

        /// <summary>
        /// Finds the point on any move closest to the mouse, then snaps it to that move's end point
        /// if within the magnetism range, else to its start point; the end point wins when both are
        /// in range. Example: range 0.5 gives 0.25 squared; a point 0.3 from the end (0.09) snaps
        /// to the end.
        /// </summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement CalculateNearestPointAndReturnMovement(float MovementMagnetismRange)
        {
            float lLowestDistanceSquared = float.MaxValue;
            InterpretedMove NearestMove = null;
            Point2d<float> NearestPointOfMove = null;
            foreach (var lInterpretedMove in this.InterpretedMoves)
            {
                var lPoint = lInterpretedMove.GetNearestPoint(this.LatestMousePosition, ref lLowestDistanceSquared);
                if(lPoint != null)
                {
                    NearestMove = lInterpretedMove;
                    NearestPointOfMove = lPoint;
                }
            }

            var lDistSqEndPoint = Miscs.DistanceSq(NearestPointOfMove, NearestMove.EndPoint);
            float lMovementMagnetismRangeSquared = MovementMagnetismRange * MovementMagnetismRange;
            if (lDistSqEndPoint < lMovementMagnetismRangeSquared)
            {
                NearestPointOfMove = NearestMove.EndPoint;
            }
            else
            {
                var lDistSqStartPoint = Miscs.DistanceSq(NearestPointOfMove, NearestMove.StartPoint);
                if (lDistSqStartPoint < lMovementMagnetismRangeSquared)
                {
                    NearestPointOfMove = NearestMove.StartPoint;
                }
            }

            NearestPointToMouse = new Point2d<float>(NearestPointOfMove);
            return NearestMove.Move;
        }

        /// <summary>
        /// Scales first and then reads the matrices, so the captured matrices include the scale and
        /// mouse conversions land in data units. Layers draw in order: axes, paths, crosshair,
        /// nearest point (hidden while rubber-band selecting), selection rectangle, then the
        /// simulator on top. Depth test and lighting are off for flat 2D drawing and restored at
        /// the end.
        /// </summary>
        public void Draw()
        {
            GL.Scale(this.ScalingFactor, this.ScalingFactor, 1);
            UpdateMatrices();
            GL.Disable(GLEnum.DEPTH_TEST);
            GL.Disable(GLEnum.LIGHTING);
            GL.Enable(GLEnum.COLOR_MATERIAL);
            DrawCoordinateSystem();

            DrawPoints();
            if (this.LatestMousePosition != null)
            {
                RedrawCrossHair();
                if (!this.IsMultiSelectionMode && this.NearestPointToMouse != null)
                {
                    DrawNearestPoint();
                }
            }

            if (this.IsMultiSelectionMode)
            {
                DrawMultiSelectionArea();
            }

            this.MovementSimulator.Simulate();

            GL.Disable(GLEnum.COLOR_MATERIAL);
            GL.Enable(GLEnum.LIGHTING);
            GL.Enable(GLEnum.DEPTH_TEST);
        }

        /// <summary>
        /// Clones the previous matrices before GL.GetDouble overwrites the shared arrays, then
        /// recalculates axis data once if any of the 16 entries of either matrix changed, e.g.
        /// after a resize or zoom.
        /// </summary>
        private void UpdateMatrices()
        {
            double[] prevModelViewMatrix = (double[])LastModelViewMatrix.Clone();
            double[] prevProjectionMatrix = (double[])LastProjectionMatrix.Clone();
            GL.GetDouble(GLEnum.MODELVIEW_MATRIX, LastModelViewMatrix);

            GL.GetDouble(GLEnum.PROJECTION_MATRIX, LastProjectionMatrix);
            for (int i = 0; i < 16; i++)
            {
                bool lHasModelChanged = prevModelViewMatrix[i] != this.LastModelViewMatrix[i];
                bool lHasProjectionChanged = prevProjectionMatrix[i] != this.LastProjectionMatrix[i];
                if (lHasModelChanged || lHasProjectionChanged)
                {
                    this.RecalculateData();
                    break;
                }
            }
        }

        /// <summary>
        /// Either replays the cached list or recompiles it from all moves; recompiling records the
        /// commands with COMPILE and marks the list valid until the next invalidation.
        /// </summary>
        private void DrawPoints()
        {
            if (this.ToolPathDisplayList == 0)
            {
                this.ToolPathDisplayList = MeldeRix.Graphics.OpenGL.GL.GenLists(1);
            }
            if (this.IsDisplayListValid)
            {
                MeldeRix.Graphics.OpenGL.GL.CallList(this.ToolPathDisplayList);
            }
            else
            {
                MeldeRix.Graphics.OpenGL.GL.NewList(this.ToolPathDisplayList, MeldeRix.Graphics.OpenGL.GLEnum.COMPILE);
                foreach (var move in this.InterpretedMoves)
                {
                    // Colour and width are recorded per move, so selection and highlight state are
                    // frozen into the list.
                    EvaluateMovementProperties(move);
                    GL.Begin(GLEnum.LINE_STRIP);
                    foreach (var lPoint in move.Points)
                    {
                        GL.Vertex2(lPoint);
                    }
                    GL.End();
                }
                // Restores the default width so later drawing is not affected by the last move's
                // thickness.
                GL.LineWidth(1);
                GL.EndList();

                this.IsDisplayListValid = true;
            }
        }

        /// <summary>
        /// Chooses width by move type and colour by priority: highlight colour first, then the
        /// multi-selection colour, then the plain rapid or normal colour.
        /// </summary>
        private void EvaluateMovementProperties(InterpretedMove aMove)
        {
            if (aMove.Move.IsRapidMove)
            {
                GL.LineWidth(this.RapidMovementLineThickness);
                if (aMove.Highlighting.IsHighlighted)
                {
                    GL.Color3(aMove.Highlighting.HighlightColor);
                }
                else if (aMove.IsSelected)
                {
                    GL.Color3(this.MultiSelectedRapidMovementsColor);
                }
                else
                {
                    GL.Color3(this.RapidMovementColor);
                }
            }
            else
            {
                GL.LineWidth(this.MovementLineThickness);
                if (aMove.Highlighting.IsHighlighted)
                {
                    GL.Color3(aMove.Highlighting.HighlightColor);
                }
                else if (aMove.IsSelected)
                {
                    GL.Color3(this.MultiSelectedMovementsColor);
                }
                else
                {
                    GL.Color3(this.MovementColor);
                }
            }
        }

        /// <summary>
        /// One colour is set for both axes, their heads and tick marks.
        /// </summary>
        private void DrawCoordinateSystem()
        {
            GL.Color3(CoordinateSystemColor);
            if (ShowHorizontalAxis)
                DrawHorizontalAxis();
            if (ShowVerticalAxis)
                DrawVerticalAxis();
        }

        /// <summary>
        /// Draws the X axis line, its arrow head as a triangle strip, its name, and a tick with a
        /// value label at each position GraphData yields.
        /// </summary>
        private void DrawHorizontalAxis()
        {
            GL.Begin(GLEnum.LINES);
            GL.Vertex2(this.OGLGraphData.XAxis.Begin);
            GL.Vertex2(this.OGLGraphData.XAxis.End);
            GL.End();

            GL.Begin(GLEnum.TRIANGLE_STRIP);
            foreach (var point in this.OGLGraphData.XAxis.Head)
            {
                GL.Vertex2(point);
            }
            GL.End();


            this.OGLText.Print(this.OGLGraphData.XAxis.NameLocation, this.HorizontalAxisName);


            this.OGLGraphData.IterateOverXAxis((X, Y) =>
            {
                GL.Begin(GLEnum.LINES);
                GL.Vertex2(X, Y + this.OGLGraphData.XAxis.LabelLineSize);
                GL.Vertex2(X, Y - this.OGLGraphData.XAxis.LabelLineSize);
                GL.End();

                // Text size is measured in pixels and converted to graph units so the label can be
                // centred under the tick and placed one tick length below it.
                string xValueString = Miscs.RoundToString(X, 5);
                SizeF lOGLTitleLabelSize = this.OGLText.MeasureString(xValueString);
                var lStringSize = Miscs.WindowVecToOGLVec((int)lOGLTitleLabelSize.Width, (int)lOGLTitleLabelSize.Height, this.LastProjectionMatrix, this.LastModelViewMatrix);
                var stringSizeHalf = lStringSize.X / 2;
                var stringHeight = lStringSize.Y;
                var axisDist = this.OGLGraphData.XAxis.LabelLineSize;
                var location = new Point2d<float>(X - stringSizeHalf, Y - stringHeight - axisDist);
                this.OGLText.Print(location, xValueString);
                

            });
        }

        /// <summary>
        /// Mirrors DrawHorizontalAxis for Y: ticks are horizontal, and labels are right-aligned to
        /// the left of the tick and centred vertically on it.
        /// </summary>
        private void DrawVerticalAxis()
        {
            GL.Begin(GLEnum.LINES);
            GL.Vertex2(this.OGLGraphData.YAxis.Begin);
            GL.Vertex2(this.OGLGraphData.YAxis.End);
            GL.End();

            GL.Begin(GLEnum.TRIANGLE_STRIP);
            foreach (var point in this.OGLGraphData.YAxis.Head)
            {
                GL.Vertex2(point);
            }
            GL.End();


            this.OGLText.Print(this.OGLGraphData.YAxis.NameLocation, this.VerticalAxisName);
            this.OGLGraphData.InterateOverYAxis((X, Y) =>
            {
                GL.Begin(GLEnum.LINES);
                GL.Vertex2(X - this.OGLGraphData.YAxis.LabelLineSize, Y);
                GL.Vertex2(X + this.OGLGraphData.YAxis.LabelLineSize, Y);
                GL.End();

                string yValueString = Miscs.RoundToString(Y, 5);
                SizeF lOGLTitleLabelSize = this.OGLText.MeasureString(yValueString);
                var lStringSize = Miscs.WindowVecToOGLVec((int)lOGLTitleLabelSize.Width, (int)lOGLTitleLabelSize.Height, this.LastProjectionMatrix, this.LastModelViewMatrix);
                var stringSizeHalf = lStringSize.Y / 2;
                var stringWidth = lStringSize.X;
                var axisDist = this.OGLGraphData.YAxis.LabelLineSize;
                var location = new Point2d<float>(X - stringWidth - axisDist, Y - stringSizeHalf);
                this.OGLText.Print(location, yValueString);
            });
        }

        /// <summary>
        /// Draws the snapped point only when it is within the diagonal of a 200 by 200 pixel box
        /// from the mouse, compared as squared distances; the point size is reset to 1 afterwards.
        /// </summary>
        private void DrawNearestPoint()
        {
            float lDistanceToMouseSquared = Miscs.DistanceSq(this.LatestMousePosition, this.NearestPointToMouse);
            Point2d<float> BoxSize = Miscs.WindowVecToOGLVec(200, 200, this.LastProjectionMatrix, this.LastModelViewMatrix);
            float lSearchRange = BoxSize.X * BoxSize.X + BoxSize.Y * BoxSize.Y;
            if (lDistanceToMouseSquared < lSearchRange)
            {
                GL.Color3(this.NearestPointColor);
                GL.PointSize(this.NearestPointSize);
                GL.Begin(GLEnum.POINTS);
                GL.Vertex2(this.NearestPointToMouse);
                GL.End();
                GL.PointSize(1);
            }
        }

        /// <summary>
        /// Draws full-width and full-height lines through the mouse, spanning the control bounds
        /// from GraphData. Blending, culling and the depth mask are changed only around this
        /// drawing and restored afterwards.
        /// </summary>
        private void RedrawCrossHair()
        {
            Vectorf topLeft = this.OGLGraphData.ControlUpperLeft;
            Vectorf bottomRight = this.OGLGraphData.ControlBottomRight;
            float x = this.LatestMousePosition.X;
            float y = this.LatestMousePosition.Y;
            GL.Enable(GLEnum.BLEND);
            GL.BlendFunc(GLEnum.SRC_ALPHA, GLEnum.ONE_MINUS_SRC_ALPHA);
            GL.Disable(GLEnum.CULL_FACE);
            GL.DepthMask(false);
            GL.Color3(this.CrossHairColor);
            GL.Begin(GLEnum.LINES);
            GL.Vertex2(x, topLeft.Y);
            GL.Vertex2(x, bottomRight.Y);
            GL.Vertex2(topLeft.X, y);
            GL.Vertex2(bottomRight.X, y);
            GL.End();
            GL.Disable(GLEnum.BLEND);
            GL.Enable(GLEnum.CULL_FACE);
            GL.DepthMask(true);
        }

        /// <summary>
        /// Outlines the rectangle between the anchor and the current mouse position as a closed
        /// loop of its four corners.
        /// </summary>
        private void DrawMultiSelectionArea()
        {
            GL.Color3(this.MultiSelectionAreaColor);
            GL.Enable(GLEnum.BLEND);
            GL.BlendFunc(GLEnum.SRC_ALPHA, GLEnum.ONE_MINUS_SRC_ALPHA);
            GL.Disable(GLEnum.CULL_FACE);

            GL.Begin(GLEnum.LINE_LOOP);
            GL.Vertex2(this.MultiSelectionAreaBegin);
            GL.Vertex2(this.MultiSelectionAreaBegin.X, this.LatestMousePosition.Y);
            GL.Vertex2(this.LatestMousePosition);
            GL.Vertex2(this.LatestMousePosition.X, this.MultiSelectionAreaBegin.Y);
            GL.End();

            GL.Disable(GLEnum.BLEND);
            GL.Enable(GLEnum.CULL_FACE);
            GL.DepthMask(true);
        }


        #region Simulation:

        /// <summary>
        /// The simulation calls below are forwarded unchanged to the owned simulator.
        /// </summary>
        public void StartSimulation()
        {
            this.MovementSimulator.StartSimulation();
        }

        public void PauseSimulation()
        {
            this.MovementSimulator.PauseSimulation();
        }

        public void ResetSimulation()
        {
            this.MovementSimulator.ResetSimulation();
        }


        #endregion

        /// <summary>
        /// Releases the text renderer and simulator and nulls them, so a second call does nothing.
        /// The display list is not deleted here.
        /// </summary>
        public void Dispose()
        {
            if (OGLText != null)
            {
                OGLText.Dispose();
                OGLText = null;
            }

            if(MovementSimulator != null)
            {
                MovementSimulator.Dispose();
                MovementSimulator = null;
            }
        }

        /// <summary>
        /// Releases nothing; it only logs when Dispose was never called.
        /// </summary>
        ~Graph()
        {
            if (OGLText != null || MovementSimulator != null) Debug.WriteLine("Resources were not disposed.");
        }
    }
}
