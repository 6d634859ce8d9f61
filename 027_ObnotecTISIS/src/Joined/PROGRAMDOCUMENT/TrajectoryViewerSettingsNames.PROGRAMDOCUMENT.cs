// The drawing settings the program document's plot window is given
// (ProgramDocumentBase.RunIsoAnalysis.cs: MainViewModel.Settings.EditionSettings.TrajectoryViewerSettings.DrawingSettings):
// the edition's trajectory viewer settings, as drawing settings for the plotting component.
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Document
{
    public static class TrajectoryViewerSettingsNames
    {
        extension(EditionSettings _Settings)
        {
            /// <summary>The trajectory viewer settings of the edition (<see cref="EditionSettings.TrajectoryViewer"/>).</summary>
            public TrajectoryViewerSettings TrajectoryViewerSettings => _Settings.TrajectoryViewer;
        }

        extension(TrajectoryViewerSettings _Settings)
        {
            /// <summary>The settings as drawing settings (<see cref="TrajectoryViewerSettings.CastToDrawingSettings"/>; a snapshot).</summary>
            public ISOPlot2D.DrawingSettings DrawingSettings => _Settings.CastToDrawingSettings();
        }
    }
}
