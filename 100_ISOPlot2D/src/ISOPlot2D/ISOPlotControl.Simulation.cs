// The names the main program's plot window (027 ISOPlotWindow) calls the
// plot control's highlight, simulation, plane and time members under.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace ISOPlot2D
{
    public partial class ISOPlotControl
    {
        /// <summary>Highlights the movements (<see cref="HighlightMovements"/>).</summary>
        public void HighLightMovements(IList<Movement> _Movements) => HighlightMovements(_Movements);

        /// <summary>Starts or resumes the simulation (<see cref="SimulationPlay"/>).</summary>
        public void StartSimulation() => SimulationPlay();

        /// <summary>Pauses the simulation (<see cref="SimulationPause"/>).</summary>
        public void PauseSimulation() => SimulationPause();

        /// <summary>Stops the simulation (<see cref="SimulationStop"/>).</summary>
        public void StopSimulation() => SimulationStop();

        /// <summary>Shows the plot in the plane (<see cref="SetWorkingPlane"/>).</summary>
        public void SetIsoPlane(EnumISOPlane _Plane) => SetWorkingPlane(_Plane);

        /// <summary>Simulated time reached (<see cref="Time"/>).</summary>
        public double ElapsedTime => Time;

        /// <summary>Releases the control when its window closes (<see cref="Dispose"/>).</summary>
        public void Close() => Dispose();

        private DrawingMode m_DrawingMode = DrawingMode.NoTrajectory;

        /// <summary>Simulation speed in percent of real time (<see cref="SimulationSpeedFactor"/> x 100).</summary>
        public int SimulationSpeed
        {
            get { return (int)Math.Round(SimulationSpeedFactor * 100); }
            set { SimulationSpeedFactor = value / 100.0; }
        }

        /// <summary>
        /// Plays the simulation up to the end of the movements of the NC line; false when no
        /// movement comes from that line.
        /// </summary>
        public bool SimulateSingleBlock(int _LineNumber)
        {
            IList<Tuple<Movement, double>> lMovements = MovementsAndTimes;
            if (lMovements == null)
                return false;
            List<Tuple<Movement, double>> lOfLine = lMovements.Where(_M => _M.Item1 != null && _M.Item1.NcLine == _LineNumber).ToList();
            if (lOfLine.Count == 0)
                return false;
            SimulationPlayUntil(lOfLine.Max(_M => _M.Item2));
            return true;
        }

        /// <summary>Whether the programmed trajectory is drawn.</summary>
        public DrawingMode DrawingMode => m_DrawingMode;

        /// <summary>Draws the programmed trajectory (<see cref="DisplayProgrammedTrajectory"/>).</summary>
        public void TrajectoryDisplay()
        {
            DisplayProgrammedTrajectory();
            m_DrawingMode = DrawingMode.Trajectory;
        }
    }
}

namespace ISOPlot2D
{
    /// <summary>Whether the plot draws the programmed trajectory.</summary>
    public enum DrawingMode
    {
        NoTrajectory,
        Trajectory
    }
}
