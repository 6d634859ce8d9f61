namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    // The simulation display switches the dialog reads from the saved settings when it opens (pitch,
    // curve limits, mouse coordinates), its undo/redo availability, the coordinate marks the plot
    // draws and the time of the operation's current actions.
    public partial class EditOperationDialog
    {
        private bool canUndo;
        private bool canRedo;
        private bool drawCoordinatesUp;
        private bool drawCoordinatesRight;
        private bool drawCoordinatesBottomLeft;
        private double currentActions;

        public bool CanUndo
        {
            get { return canUndo; }
            set
            {
                canUndo = value;
                OnPropertyChanged(nameof(CanUndo));
            }
        }

        public bool CanRedo
        {
            get { return canRedo; }
            set
            {
                canRedo = value;
                OnPropertyChanged(nameof(CanRedo));
            }
        }

        public bool DrawCoordinatesUp
        {
            get { return drawCoordinatesUp; }
            set
            {
                drawCoordinatesUp = value;
                OnPropertyChanged(nameof(DrawCoordinatesUp));
            }
        }

        public bool DrawCoordinatesRight
        {
            get { return drawCoordinatesRight; }
            set
            {
                drawCoordinatesRight = value;
                OnPropertyChanged(nameof(DrawCoordinatesRight));
            }
        }

        public bool DrawCoordinatesBottomLeft
        {
            get { return drawCoordinatesBottomLeft; }
            set
            {
                drawCoordinatesBottomLeft = value;
                OnPropertyChanged(nameof(DrawCoordinatesBottomLeft));
            }
        }

        /// <summary>The movements of the operation's trajectory (<see cref="TrajectoryMovements"/>).</summary>
        public System.Collections.ObjectModel.ObservableCollection<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement> Movements
        {
            get { return TrajectoryMovements; }
        }

        /// <summary>The generator's result the trajectory comes from (<see cref="GeneratorResult"/>).</summary>
        public global::TISIS.Generator.Data.GeneratorResult GeneratedTrajectory
        {
            get { return GeneratorResult; }
        }

        /// <summary>The name of the operation being edited.</summary>
        public string OperationName
        {
            get { return currentOperation?.Name; }
        }

        /// <summary>Total time in seconds of the actions of the operation's current synchronisation step.</summary>
        public double CurrentActions
        {
            get { return currentActions; }
            set
            {
                currentActions = value;
                OnPropertyChanged(nameof(CurrentActions));
            }
        }

        private bool displayPitch;
        private bool displayCurveLimite;
        private bool displayMouseCoordinates;

        public bool DisplayPitch
        {
            get { return displayPitch; }
            set
            {
                displayPitch = value;
                OnPropertyChanged(nameof(DisplayPitch));
            }
        }

        public bool DisplayCurveLimite
        {
            get { return displayCurveLimite; }
            set
            {
                displayCurveLimite = value;
                OnPropertyChanged(nameof(DisplayCurveLimite));
            }
        }

        public bool DisplayMouseCoordinates
        {
            get { return displayMouseCoordinates; }
            set
            {
                displayMouseCoordinates = value;
                OnPropertyChanged(nameof(DisplayMouseCoordinates));
            }
        }
    }
}
