using MeldeRix;
using MeldeRix.Graphics.OpenGL;
using System;
using System.Diagnostics;
using System.Drawing;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using RenriLor;

namespace AntiDebugging {
    class MovementSimulator : System.IDisposable
    {
        public event EventHandler<MovementEventArgs> MovementChanged;
        public event EventHandler Completed;

        #region Private Members
        //color for G1 movements
        System.Drawing.Color _simulationColor;
        //color for G0 movements
        System.Drawing.Color _simulationRapidColor;
        //thickness of the line in the 3d view
        float _movementLineThickness;
        //thickness of the line in the 3d view for rapid movements
        float _rapidMovementLineThickness;
        //the size of the dot used for simulation
        float _simulationDotSize;
        //a factor to speed up or slow down the simulation
        double _simulationSpeedFactor;
        //step by step simulation
        bool _isStepByStepSimulation;

        /// <summary>
        /// True only when a non-null, non-empty segment array is loaded. Every timer tick and
        /// Replay checks it first, so the later indexing never sees an empty array.
        /// </summary>
        bool Sim { get { return !(_cncMoveVertices == null || _cncMoveVertices.Length == 0); } }

        /// <summary>
        /// Cleared right after a step-by-step stop. On the next tick the previous move index is
        /// reduced by one, so the move already reached still counts as a change and MovementChanged
        /// is raised when playback resumes.
        /// </summary>
        bool _flag_show_intro;
        MovementSegment[] _cncMoveVertices;

        private SimulationStep _simulationPoint;
        //stopwatch time that is already added to the simulation time
        double _elapsedTime;
        double _simTime;

        Stopwatch _simTimer;
        //the c# timer that generates a timer event each 25ms
        System.Timers.Timer _simulationRefreshTimer;

        //guards against overlapping timer ticks and against new segments set during a tick
        private readonly object _tickLock = new object();
        //the movement reached by the last tick, raised once the lock is released
        Movement _changedMovement;

        //the display list holding the simulated path
        int _displayList;
        bool _displayListValid;
        #endregion

        public MovementSimulator()
        {
            _flag_show_intro = true;
            SimulationDotSize = 8.0f;
            SimulationSpeedFactor = 5;
            _simulationRefreshTimer = new System.Timers.Timer();
            _simulationRefreshTimer.Elapsed += _simulationRefreshTimer_Elapsed;
            _simulationRefreshTimer.Interval = 25;
            _simTimer = new Stopwatch();
        }

        #region Public Methods and Properties

        /// <summary>
        /// Defines the color for the G1 movements
        /// </summary>

        public System.Drawing.Color SimulationColor
        {
            get { return _simulationColor; }
            set
            {
                _simulationColor = value;
            }
        }
        /// <summary>
        /// Defines the color for the G0 movements
        /// </summary>
        public System.Drawing.Color SimulationRapidColor
        {
            get { return _simulationRapidColor; }
            set
            {
                _simulationRapidColor = value;
            }
        }

        /// <summary>
        /// Defines the thickness of the displayed g1 movements in the 3d-view.
        /// </summary>
        /// <example>a value between 1.0 and 10.0</example>
        public float MovementLineThickness
        {
            get { return _movementLineThickness; }
            set
            {
                _movementLineThickness = value;
            }
        }

        /// <summary>
        /// Defines the thickness of the displayed g0 movements in the 3d-view.
        /// </summary>
        /// <example>a value between 1.0 and 10.0</example>
        public float RapidMovementLineThickness
        {
            get { return _rapidMovementLineThickness; }
            set
            {
                _rapidMovementLineThickness = value;
            }
        }

        /// <summary>
        /// Defines the size of the displayed dot during a simulation in the 3d-view.
        /// </summary>
        /// <example>a value between 1.0 and 20.0</example>
        public float SimulationDotSize
        {
            get { return _simulationDotSize; }
            set
            {
                _simulationDotSize = value;
            }
        }

        /// <summary>
        /// gets or sets the speed factor of the simulation
        /// </summary>
        public double SimulationSpeedFactor
        {
            get { return _simulationSpeedFactor; }
            set
            {
                _simulationSpeedFactor = value;
            }
        }

        /// <summary>
        /// Signals a step by step simulation
        /// </summary>
        public bool IsStepByStepSimulation
        {
            get { return _isStepByStepSimulation; }
            set
            {
                _isStepByStepSimulation = value;
            }
        }

        /// <summary>
        /// sets the data for the current simulation
        /// </summary>
        /// <param name="vertices"></param>
        public void SetCurrentSimulation(MovementSegment[] vertices)
        {
            lock (_tickLock)
            {
                if (_simulationRefreshTimer.Enabled)
                {
                    _simulationRefreshTimer.Stop();
                }

                // Reset also raises Completed. The new segments are assigned afterwards, so no tick
                // can mix the old progress with the new data.
                Reset();

                _cncMoveVertices = vertices;
            }
        }

        #endregion

        #region Private Methods

        void _simulationRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!Sim)
                return;

            if (!System.Threading.Monitor.TryEnter(_tickLock))
                return;
            Movement changedMovement;
            try
            {
                ReplaySimulation();
                changedMovement = _changedMovement;
                _changedMovement = null;
            }
            finally
            {
                System.Threading.Monitor.Exit(_tickLock);
            }
            // Raised outside the lock: the handler runs on the UI thread, which may be waiting for
            // the lock in SetCurrentSimulation.
            if (changedMovement != null)
                OnMovementChanged(changedMovement);
            // Completed is the view's redraw request, so it runs on every tick, on the timer's
            // thread.
            OnCompleted();
        }

        #region Simulation Code

        /// <summary>
        /// Starts the simulation from the beginning or continues a simulation that was stopped.
        /// </summary>
        public void Replay()
        {
            if (!Sim)
                return;
            // Stopwatch.Start resumes from its accumulated time, and _elapsedTime keeps how much
            // of that has been consumed, so a paused simulation continues where it stopped.
            _simTimer.Start();
            _simulationRefreshTimer.Start();
        }

        /// <summary>
        /// pauses a running simulation
        /// </summary>
        public void Pause()
        {
            _simTimer.Stop();
            _simulationRefreshTimer.Stop();
        }

        /// <summary>
        /// Resets the simulation data
        /// </summary>
        public void Reset()
        {
            _simulationRefreshTimer.Stop();
            // The stopwatch and _elapsedTime must both go back to zero together, or the next tick
            // would compute a negative or oversized time step.
            _simTimer.Reset();
            _simulationPoint = null;
            _elapsedTime = 0.0;
            _simTime = 0.0;
            OnCompleted();
        }

        //Replays the simulation
        //which calculates the point reached by the time elapsed from the beginning of the simulation,
        //scaled by the _simulationSpeedFactor which resembles the speed of the cnc program execution
        void ReplaySimulation()
        {
            // No stopwatch time has passed since the last tick, for example while paused, so the
            // point and display list are left alone.
            double elapsed = _simTimer.Elapsed.TotalMilliseconds - _elapsedTime;
            if (elapsed == 0.0)
                return;

            int curMoveIdx = (_simulationPoint != null) ? _simulationPoint.MoveIndex : 0;

            if (!_flag_show_intro)
            {
                curMoveIdx -= 1;
            }

            // Converts milliseconds to seconds and scales by the speed factor. For example, a 25
            // ms tick at factor 5 advances the program time by 0.125 s.
            double newTime = _simTime + elapsed * SimulationSpeedFactor * 0.001;
            double curTime = 0.0;
            _elapsedTime += elapsed;
            _simTime = newTime;

            int moveIdx = 0;
            MovementSegment moveForSimulation = null;
            double fraction = 0.0;
            SimulationStep step;

            for (int i = 0; i != _cncMoveVertices.Length; i++)
            {
                MovementSegment segment = _cncMoveVertices[i];
                double moveTime = segment.Move.Duration;
                // The comparison is strict, so a time exactly on a boundary belongs to the next
                // move. If no move qualifies, the time is past the end and moveForSimulation stays
                // null.
                if (curTime + moveTime > newTime)
                {
                    double diff = newTime - curTime;
                    moveForSimulation = segment;
                    moveIdx = i;
                    // A zero-duration move would divide by zero, so it starts at its first point.
                    if (moveTime == 0.0)
                    {
                        fraction = 0.0;
                        break;
                    }
                    fraction = diff / moveTime;
                    break;
                }
                curTime += moveTime;
            }

            //step by step: stop at the end of the previous move when a new move is reached
            if (IsStepByStepSimulation && _flag_show_intro && curMoveIdx != moveIdx && moveForSimulation != null && curMoveIdx != -1)
            {
                SimulationStep sp = new SimulationStep();
                sp.MoveIndex = moveIdx;
                sp.startPointIdx = 0;
                sp.SimulationPoint = _cncMoveVertices[moveIdx - 1].EndPoint;
                _simulationPoint = sp;
                // Pause stops the stopwatch, but _simTime has already been advanced past the
                // boundary, so resuming continues inside the new move.
                Pause();
                _flag_show_intro = false;
                return;
            }

            _flag_show_intro = true;

            // The program time is past the last move, so the dot is pinned to the final point of
            // the last segment.
            if (moveForSimulation == null)
            {
                int indexOfMove = _cncMoveVertices.Length - 1;
                int startPoint = _cncMoveVertices[indexOfMove].Points.Count - 1;
                SimulationStep sp = new SimulationStep();
                sp.MoveIndex = indexOfMove;
                sp.startPointIdx = startPoint;
                sp.SimulationPoint = _cncMoveVertices[indexOfMove].Points[startPoint];
                step = sp;
            }
            else
            {
                int lastPointIdx = moveForSimulation.Points.Count - 1;
                // fraction lies in [0,1) and maps onto the point list. For example, with 11 points
                // (lastPointIdx 10) and fraction 0.37, startPointIdx is 3 and offset is 0.7, which
                // places the dot 70% of the way from point 3 to point 4.
                int startPointIdx = (int)(fraction * lastPointIdx);
                // The clamp keeps the index in range. With a single point, the direction becomes
                // zero and the dot sits on that point.
                int endPointIdx = Math.Min(startPointIdx + 1, lastPointIdx);
                Vector2f startPoint = new Vector2f(moveForSimulation.Points[startPointIdx].X, moveForSimulation.Points[startPointIdx].Y);
                Vector2f direction = new Vector2f(moveForSimulation.Points[endPointIdx].X, moveForSimulation.Points[endPointIdx].Y) - startPoint;
                float offset = (float)(fraction * lastPointIdx - startPointIdx);
                SimulationStep sp = new SimulationStep();
                sp.MoveIndex = moveIdx;
                sp.startPointIdx = startPointIdx;
                sp.SimulationPoint = startPoint + offset * direction;
                step = sp;
            }

            _simulationPoint = step;
            // Listeners are told only when the move index differs from the one at the start of the
            // tick, not on every tick.
            if (step.MoveIndex != curMoveIdx)
            {
                _changedMovement = _cncMoveVertices[step.MoveIndex].Move;
            }
            // Every tick that moves the point forces the path to be recompiled on the next draw.
            InvalidateDisplayList();
        }

        /// <summary>
        /// forces the simulated path to be rebuilt on the next drawing
        /// </summary>
        public void InvalidateDisplayList()
        {
            _displayListValid = false;
        }

        void OnMovementChanged(Movement movement)
        {
            EventHandler<MovementEventArgs> handler = MovementChanged;
            if (handler != null)
            {
                // Timer ticks run off the UI thread, so handlers are marshalled to the WPF
                // dispatcher and the tick waits until they finish. This requires
                // Application.Current to exist.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => handler(this, new MovementEventArgs(movement))));
            }
        }

        void OnCompleted()
        {
            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Drawing the Polyline

        /// <summary>
        /// draws the path travelled so far and the dot at the current simulation point
        /// </summary>
        public void DrawPolyLine()
        {
            // The field can be replaced by the timer thread while drawing, so one snapshot is used
            // throughout this method.
            SimulationStep simulationPoint = _simulationPoint;
            if (simulationPoint == null)
                return;

            // The list is created lazily, on the first draw, because it needs a current OpenGL
            // context.
            if (_displayList == 0)
            {
                _displayList = GL.GenLists(1);
            }

            if (!_displayListValid)
            {
                // Compiling the list records the commands without drawing them. Drawing happens
                // through CallList below.
                GL.NewList(_displayList, GLEnum.Compile);

                //the moves that are already done
                for (int i = 0; i < simulationPoint.MoveIndex; i++)
                {
                    MovementSegment segment = _cncMoveVertices[i];
                    if (!segment.Highlighting.IsHighlighted && !segment.IsSelected)
                    {
                        ApplyMovementStyle(segment);
                        GL.Begin(GLEnum.LineStrip);
                        foreach (Point2d<float> point in segment.Points)
                        {
                            GL.Vertex(point);
                        }
                        GL.End();
                    }
                }

                //the current move up to the simulation point
                MovementSegment current = _cncMoveVertices[simulationPoint.MoveIndex];
                if (!current.Highlighting.IsHighlighted && !current.IsSelected)
                {
                    ApplyMovementStyle(current);
                    GL.Begin(GLEnum.LineStrip);
                    // Draws the segment's own points up to the one before the dot, then ends the
                    // strip exactly at the interpolated dot position.
                    for (int i = 0; i <= simulationPoint.startPointIdx; i++)
                    {
                        GL.Vertex(current.Points[i]);
                    }
                    GL.Vertex(simulationPoint.SimulationPoint);
                    GL.End();
                }

                // Recorded inside the list, so the width is restored every time the list is called
                // and later drawing is unaffected.
                GL.LineWidth(1.0f);
                GL.EndList();
                _displayListValid = true;
            }

            GL.CallList(_displayList);
            GL.PointSize(SimulationDotSize);
            // The dot takes the colour of the move it is on, rapid or feed.
            if (_cncMoveVertices[simulationPoint.MoveIndex].Move.IsRapidMove)
            {
                GL.Color(SimulationRapidColor);
            }
            else
            {
                GL.Color(SimulationColor);
            }
            GL.Begin(GLEnum.Points);
            GL.Vertex(simulationPoint.SimulationPoint);
            GL.End();
            // Restores the default point size for any drawing that follows.
            GL.PointSize(1.0f);
        }

        /// <summary>
        /// Sets the colour and width for rapid or feed moves. It must be called outside Begin/End,
        /// where LineWidth is not allowed.
        /// </summary>
        void ApplyMovementStyle(MovementSegment segment)
        {
            if (segment.Move.IsRapidMove)
            {
                GL.Color(SimulationRapidColor);
                GL.LineWidth(RapidMovementLineThickness);
                return;
            }
            GL.Color(SimulationColor);
            GL.LineWidth(MovementLineThickness);
        }

        #endregion
        #endregion

        public void Dispose()
        {
            if (_simulationRefreshTimer != null)
            {
                _simulationRefreshTimer.Stop();
                _simulationRefreshTimer.Dispose();
                _simulationRefreshTimer = null;
            }
            if (_displayList != 0)
            {
                // Deleting the list needs the same OpenGL context to be current that created it.
                GL.DeleteLists(_displayList, 1);
                _displayList = 0;
            }
        }

        /// <summary>
        /// The playback position: the move it lies in, the last whole point index reached, and the
        /// interpolated dot position.
        /// </summary>
        private class SimulationStep
        {
            private int _moveIndex;
            private int _startPointIdx;
            private Point2d<float> _simulationPoint;

            public int MoveIndex
            {
                get { return _moveIndex; }
                set { _moveIndex = value; }
            }

            public int startPointIdx
            {
                get { return _startPointIdx; }
                set { _startPointIdx = value; }
            }

            public Point2d<float> SimulationPoint
            {
                get { return _simulationPoint; }
                set { _simulationPoint = value; }
            }
        }
    }

}
