// The setters the program document's ISO analysis fills the plot window with
// (ProgramDocumentBase.RunIsoAnalysis.cs RunIsoAnalysis), joined to the window's declared properties (MachineChannel,
// Movements, MovementsAndTimes, GeneratorResult, Settings); the line times and synchronization flags are
// view state of the window.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ISOPlot2D;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Controls.ISOPlot
{
    public partial class ISOPlotWindow
    {
        private IDictionary<int, double> m_LinesTime;
        private IDictionary<int, double> m_LinePositionTime;
        private bool m_SyncWait;
        private bool m_SyncStop;
        private bool m_SyncLink;

        /// <summary>The drawing settings of the plot (<see cref="Settings"/>).</summary>
        public DrawingSettings DrawingSettings
        {
            get { return Settings; }
            set { Settings = value; }
        }

        /// <summary>The time of each source line.</summary>
        public IDictionary<int, double> LinesTime
        {
            get { return m_LinesTime; }
        }

        /// <summary>The time of each line position.</summary>
        public IDictionary<int, double> LinePositionTime
        {
            get { return m_LinePositionTime; }
        }

        /// <summary>The plotted channel waits at a synchronization.</summary>
        public bool SyncWait
        {
            get { return m_SyncWait; }
        }

        /// <summary>The plotted channel stops at a synchronization.</summary>
        public bool SyncStop
        {
            get { return m_SyncStop; }
        }

        /// <summary>The plotted channel is linked at a synchronization.</summary>
        public bool SyncLink
        {
            get { return m_SyncLink; }
        }

        public void SetChannel(Channel _Channel) { MachineChannel = _Channel; }

        public void SetCam(GeneratorResult _Result) { GeneratorResult = _Result; }

        public void SetAxis(ObservableCollection<Movement> _Movements) { Movements = _Movements; }

        public void SetAxisWithDateLaunch(ObservableCollection<Tuple<Movement, double>> _MovementsAndTimes) { MovementsAndTimes = _MovementsAndTimes; }

        public void SetLinesTime(IDictionary<int, double> _LinesTime) { m_LinesTime = _LinesTime; OnPropertyChanged(nameof(LinesTime)); }

        public void SetLinesTimeAssociateToLinePosition(IDictionary<int, double> _LinePositionTime) { m_LinePositionTime = _LinePositionTime; OnPropertyChanged(nameof(LinePositionTime)); }

        public void SetSyncWait(bool _SyncWait) { m_SyncWait = _SyncWait; OnPropertyChanged(nameof(SyncWait)); }

        public void SetSyncStop(bool _SyncStop) { m_SyncStop = _SyncStop; OnPropertyChanged(nameof(SyncStop)); }

        public void SetSyncLink(bool _SyncLink) { m_SyncLink = _SyncLink; OnPropertyChanged(nameof(SyncLink)); }
    }
}
