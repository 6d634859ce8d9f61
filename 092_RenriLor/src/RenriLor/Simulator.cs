/*
 * Moves a dot along a sequence of interpreted tool moves in simulated time and renders the path
 * covered so far with OpenGL. A System.Timers.Timer ticks every 30 ms on a thread-pool thread.
 * Under syncRoot, each tick turns the Stopwatch's elapsed time, scaled by SimulationSpeedFactor,
 * into simulated seconds and places the dot by walking the cumulative move durations. After
 * releasing the lock, the tick raises StartedSimulatingMove through the WPF dispatcher when the
 * dot has entered a different move, and SimulationChanged on the timer thread. Simulate recompiles
 * its display list only after a tick has invalidated it; it and Dispose need a current GL context.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Timers;
using System.Windows;

using MeldeRix;

using OpenTK.Graphics.OpenGL;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace RenriLor
{
    class Simulator : IDisposable
    {
        #region events

        public event EventHandler<MovementEventArgs> StartedSimulatingMove;
        public event EventHandler SimulationChanged;

        #endregion

        #region public properties

        public Color SimulationColor { get; set; }

        public Color SimulationRapidColor { get; set; }

        public float MovementLineThickness { get; set; }

        public float RapidMovementLineThickness { get; set; }

        public float SimulationDotSize { get; set; }

        public double SimulationSpeedFactor { get; set; }

        public bool IsStepByStepSimulation { get; set; }
        #endregion

        #region private properties

        /// <summary>
        /// Should only use as readonly! Flag is not Thread Save!
        /// </summary>
        private bool m_stopOnNewIndex = true;

        /// <summary>
        /// When this is null or empty, HasMoves is false, so ticks do nothing and StartSimulation
        /// does not start the timer.
        /// </summary>
        private InterpretedMove[] Moves;

        /// <summary>
        /// MoveIndex is the move the dot is in, startPointIdx is the last polyline point it has
        /// passed within that move, and SimulationPoint is the interpolated position drawn as the
        /// dot.
        /// </summary>
        private class SimulationDotPosition
        {
            public int MoveIndex { get; set; }
            public int startPointIdx { get; set; }
            public Point2d<float> SimulationPoint { get; set; }

            public SimulationDotPosition()
            {
            }
        }
        /// <summary>
        /// Position of the simulation dot.
        /// This property is should only used as readonly! Property is not Thread Save!
        /// </summary>
        private SimulationDotPosition SimulationDot;
        /// <summary>
        /// The Stopwatch reading and the simulated seconds at the previous tick; each tick advances
        /// simulated time by the scaled difference, so a speed change only affects time from then
        /// on.
        /// </summary>
        private double lastElapsedMillisecondsSimulationWatch;
        private double lastDesiredElapsedTimeInSimulation;

        private Stopwatch SimulationWatch;
        private System.Timers.Timer SimulationTimer;

        private bool HasMoves => Moves != null && Moves.Length > 0;

        private readonly object syncRoot = new object();
        private Movement pendingStartedMove;
        #endregion


        #region constructors
        public Simulator()
        {
            SimulationDotSize = 6f;
            SimulationSpeedFactor = 1.0f;
            // No synchronizing object is set, so ticks arrive on thread-pool threads; this is why
            // state changes go through syncRoot.
            SimulationTimer = new System.Timers.Timer();
            SimulationTimer.Elapsed += new ElapsedEventHandler(SimulationTimer_Elapsed);
            SimulationTimer.Interval = 30;
            SimulationWatch = new Stopwatch();
        }
        #endregion
        #region public methods

        /// <summary>
        /// Stops the timer and clears the dot and time trackers before swapping in the new moves,
        /// all under the lock, so a tick never pairs the new array with old dot indices.
        /// ResetSimulation raises SimulationChanged while the lock is still held.
        /// </summary>
        public void SetSimulationMoves(InterpretedMove[] moves)
        {
            lock (syncRoot)
            {
                if (SimulationTimer.Enabled)
                    SimulationTimer.Stop();
                ResetSimulation();
                Moves = moves;
            }
        }

        /// <summary>
        /// The pending move is taken and cleared inside the lock, so each entered move is reported
        /// once. Events are raised only after the lock is released, so their handlers, including
        /// the synchronous dispatcher call, do not hold up other lock holders.
        /// </summary>
        private void SimulationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool hadMoves = false;
            Movement startedMove = null;
            lock (syncRoot)
            {
                if (HasMoves)
                {
                    hadMoves = true;
                    MoveForward();
                    startedMove = pendingStartedMove;
                    pendingStartedMove = null;
                }
            }
            if (hadMoves)
            {
                if (startedMove != null)
                {
                    RaiseStartedSimulatingMove(startedMove);
                }
                RaiseSimulationChanged();
            }
        }

        /// <summary>
        /// Stopwatch.Start resumes accumulating, so after a pause the elapsed time continues from
        /// where it stopped instead of jumping ahead.
        /// </summary>
        public void StartSimulation()
        {
            if (HasMoves)
            {
                SimulationWatch.Start();
                SimulationTimer.Start();
            }
        }

        public void PauseSimulation()
        {
            SimulationWatch.Stop();
            SimulationTimer.Stop();
        }

        /// <summary>
        /// Clearing the dot makes Simulate draw nothing until the next tick places it again, near
        /// the start of the first move.
        /// </summary>
        public void ResetSimulation()
        {
            SimulationTimer.Stop();
            SimulationWatch.Reset();
            SimulationDot = null;
            lastElapsedMillisecondsSimulationWatch = 0;
            lastDesiredElapsedTimeInSimulation = 0;
            RaiseSimulationChanged();
        }
        #endregion

        #region private methods

        private void MoveForward()
        {
            double milliseconds = SimulationWatch.ElapsedMilliseconds;
            double millisecondsDifference = milliseconds - lastElapsedMillisecondsSimulationWatch;


            // Two ticks within the same whole millisecond produce no difference, so the dot and
            // the pending move stay as they are.
            if (millisecondsDifference == 0)
            {
                //if there is no time diff, there is no movement
                return;
            }

            int currentIndex = SimulationDot != null ? SimulationDot.MoveIndex : -1;

            // This flag is false only right after the step-by-step pause below. Shifting the index
            // back by one makes the first tick after resuming see a move change, so
            // StartedSimulatingMove fires for the new move when the simulation continues, not at
            // the pause.
            if (!m_stopOnNewIndex)
            {
                currentIndex--;
            }

            // Elapsed milliseconds times the speed factor times 0.001 gives simulated seconds; for
            // example, 30 ms at a factor of 2.0 adds 0.06 s.
            double desiredElapsedTimeInSimulation = lastDesiredElapsedTimeInSimulation + millisecondsDifference * SimulationSpeedFactor * 0.001;

            double t = 0;
            lastElapsedMillisecondsSimulationWatch = milliseconds;
            lastDesiredElapsedTimeInSimulation = desiredElapsedTimeInSimulation;
            int newIndex = 0;
            InterpretedMove newMove = null;
            double u = Double.NaN;
            // Finds the first move whose end time exceeds the target, and the fraction u of that
            // move already run. With durations 2 and 3 and a target of 3.5 s, move 0 is passed (t
            // becomes 2) and move 1 is chosen with 1.5 s done, so u = 0.5. A zero-length move
            // gives u = 0, and a target past the total duration leaves newMove null.
            for (int i = 0; i != Moves.Length; i++)
            {
                InterpretedMove currentMove = Moves[i];
                double duration = currentMove.Move.Duration;
                if (t + duration > desiredElapsedTimeInSimulation)
                {
                    double elapsedTimeInMove = desiredElapsedTimeInSimulation - t;
                    newMove = currentMove;
                    newIndex = i;
                    if (duration == 0)
                    {
                        u = 0;
                    }
                    else
                    {
                        u = elapsedTimeInMove / duration;
                    }
                    break;
                }
                else
                {
                    t += duration;
                }
            }

            // In step mode, entering a different move after the first placement parks the dot at
            // the previous move's end point and pauses. Simulated time has already advanced past
            // the boundary and resumes from there.
            if (IsStepByStepSimulation && m_stopOnNewIndex && currentIndex != newIndex && newMove != null && currentIndex != -1)
            {
                var tempsimpos = new SimulationDotPosition();
                tempsimpos.MoveIndex = newIndex;
                tempsimpos.startPointIdx = 0;
                tempsimpos.SimulationPoint = Moves[newIndex - 1].EndPoint;
                SimulationDot = tempsimpos;
                PauseSimulation();
                m_stopOnNewIndex = false;
                return;
            }
            m_stopOnNewIndex = true;

            if (newMove != null)
            {
                // Spreads u evenly over the polyline's segments. With 5 points there are 4
                // segments, so u = 0.6 gives position 2.4 and the dot lies 40% of the way from
                // point 2 to point 3. The Min keeps the next index in range, for example for a
                // single-point move where nPoints is 0.
                int nPoints = newMove.Points.Count - 1;
                int currentPointIndex = (int)(u * nPoints);
                int nextPointIndex = Math.Min(currentPointIndex + 1, nPoints);
                var currentPoint = newMove.Points[currentPointIndex];
                var nextPoint = newMove.Points[nextPointIndex];
                Vector2f v1 = new Vector2f(currentPoint.X, currentPoint.Y);
                Vector2f v21 = new Vector2f(nextPoint.X, nextPoint.Y);
                Vector2f v2 = v21 - v1;
                float k = (float)(u * nPoints - currentPointIndex);
                Vector2f simulationPointVector = v1 + k * v2;
                SimulationDot = new SimulationDotPosition()
                {
                    MoveIndex = newIndex,
                    startPointIdx = currentPointIndex,
                    SimulationPoint = simulationPointVector
                };
            }
            else
            {
                // Once simulated time is past the end of all moves, the dot rests on the final
                // point of the last move.
                int moveIndex = Moves.Length - 1;
                int pointIndex = Moves[moveIndex].Points.Count - 1;
                SimulationDot = new SimulationDotPosition()
                {
                    MoveIndex = moveIndex,
                    startPointIdx = pointIndex,
                    SimulationPoint = Moves[moveIndex].Points[pointIndex]
                };
            }

            // Any change of move index since the previous tick queues that move's Movement for the
            // next StartedSimulatingMove event.
            if (SimulationDot.MoveIndex != currentIndex)
            {
                pendingStartedMove = Moves[SimulationDot.MoveIndex].Move;
            }
            // The dot has moved, so the next Simulate call must recompile the path list.
            InvalidateDisplayList();
        }

        #region rendering

        /// <summary>
        /// A value of 0 marks that no GL list is allocated yet; Simulate allocates one lazily, and
        /// Dispose deletes it and resets this to 0.
        /// </summary>
        private int displayListSimulation = 0;
        private bool displayListSimulationValid = false;

        public void InvalidateDisplayList()
        {
            displayListSimulationValid = false;
        }

        /// <summary>
        /// Renders the path simulated so far up to the simulation dot, and the dot itself.
        /// </summary>
        public void Simulate()
        {
            // Reads the dot once into a local, so one render uses a single dot even if a tick
            // replaces the field meanwhile.
            var sd = this.SimulationDot;

            if (sd == null)
            {
                return;
            }

            if (displayListSimulation == 0)
            {
                displayListSimulation = OpenTK.Graphics.OpenGL.GL.GenLists(1);
            }

            if (!displayListSimulationValid)
            {
                OpenTK.Graphics.OpenGL.GL.NewList(displayListSimulation, ListMode.Compile);

                //Render all moves before the dot.
                for (int i = 0; i < sd.MoveIndex; i++)
                {
                    // Moves before the dot are drawn as whole polylines; highlighted or selected
                    // moves are left out of this list.
                    InterpretedMove currentMove = ((InterpretedMove)Moves[i]);

                    if (currentMove.Highlighting.IsHighlighted || currentMove.IsSelected)
                    {
                        continue;
                    }
                    SetGLProperties(currentMove);
                    OpenTK.Graphics.OpenGL.GL.Begin(BeginMode.LineStrip);
                    foreach (var p in currentMove.Points)
                    {
                        MeldeRix.Graphics.OpenGL.GL.Vertex2(p);
                    }
                    OpenTK.Graphics.OpenGL.GL.End();
                }
                // Render the current move.
                InterpretedMove move = Moves[sd.MoveIndex];
                if (!move.Highlighting.IsHighlighted && !move.IsSelected)
                {
                    SetGLProperties(move);
                    OpenTK.Graphics.OpenGL.GL.Begin(BeginMode.LineStrip);
                    // The current move is drawn through the points already passed and then to the
                    // interpolated position, so the line ends exactly under the dot.
                    for (int pointIdx = 0; pointIdx <= sd.startPointIdx; pointIdx++)
                    {
                        MeldeRix.Graphics.OpenGL.GL.Vertex2(move.Points[pointIdx]);
                    }
                    MeldeRix.Graphics.OpenGL.GL.Vertex2(sd.SimulationPoint);
                    OpenTK.Graphics.OpenGL.GL.End();
                }
                // The width reset is compiled into the list, so drawing after CallList starts from
                // width 1.
                OpenTK.Graphics.OpenGL.GL.LineWidth(1);
                OpenTK.Graphics.OpenGL.GL.EndList();
                displayListSimulationValid = true;
            }

            // The dot is drawn outside the list, coloured by the current move's rapid flag, and
            // the point size is restored to 1 afterwards.
            OpenTK.Graphics.OpenGL.GL.CallList(displayListSimulation);
            OpenTK.Graphics.OpenGL.GL.PointSize(SimulationDotSize);
            if (Moves[sd.MoveIndex].Move.IsRapidMove)
                OpenTK.Graphics.OpenGL.GL.Color3(SimulationRapidColor);
            else
                OpenTK.Graphics.OpenGL.GL.Color3(SimulationColor);
            OpenTK.Graphics.OpenGL.GL.Begin(BeginMode.Points);
            MeldeRix.Graphics.OpenGL.GL.Vertex2(sd.SimulationPoint);
            OpenTK.Graphics.OpenGL.GL.End();
            OpenTK.Graphics.OpenGL.GL.PointSize(1f);
        }

        /// <summary>
        /// Set Gl properties for move, depending on move type
        /// </summary>
        /// <param name="move"></param>
        private void SetGLProperties(InterpretedMove move)
        {
            if (move.Move.IsRapidMove)
            {
                OpenTK.Graphics.OpenGL.GL.Color3(SimulationRapidColor);
                OpenTK.Graphics.OpenGL.GL.LineWidth(RapidMovementLineThickness);
                return;
            }
            OpenTK.Graphics.OpenGL.GL.Color3(SimulationColor);
            OpenTK.Graphics.OpenGL.GL.LineWidth(MovementLineThickness);
            return;
        }
        #endregion

        private void RaiseStartedSimulatingMove(Movement movement)
        {
            var h = StartedSimulatingMove;
            if (h != null)
            {
                // Invoke is synchronous, so the timer thread waits until the UI thread has run the
                // handler.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    h(this, new MovementEventArgs(movement));
                }));
            }
        }

        private void RaiseSimulationChanged()
        {
            // Runs on whichever thread calls it: the timer thread after ticks, or the caller of
            // ResetSimulation.
            if (SimulationChanged != null)
            {
                SimulationChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (SimulationTimer != null)
            {
                SimulationTimer.Stop();
                SimulationTimer.Dispose();
                SimulationTimer = null;
            }
            // Deleting the list needs the GL context that created it to be current on the calling
            // thread.
            if (displayListSimulation != 0)
            {
                OpenTK.Graphics.OpenGL.GL.DeleteLists(displayListSimulation, 1);
                displayListSimulation = 0;
            }
        }

        #endregion

        /// <summary>
        /// Only reports that Dispose was not called, since SimulationTimer is set to null only
        /// there; it releases nothing.
        /// </summary>
        ~Simulator()
        {
            if (SimulationTimer != null)
            {
                Console.WriteLine("Simulator was not disposed.");
            }
        }
    }
}
