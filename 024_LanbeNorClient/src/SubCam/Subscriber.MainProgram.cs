using System.Collections.ObjectModel;

namespace LanbeNor.Client.SubCam
{
    /// <summary>
    /// The client camera actions the main program's camera view names (freeze, strobe light,
    /// calibration, drawing and measurement), joined to the subscriber's own modes.
    /// </summary>
    public partial class Subscriber
    {
        private bool m_MeasurementIsActive;

        public ObservableCollection<MeasurementObject> DrawingPoints
        {
            get { return DrawingPointList; }
        }

        public bool IsFreeze
        {
            get { return Freeze; }
        }

        public bool StrobeLightIsOn
        {
            get { return Light; }
        }

        /// <summary>The frozen image is the last image the camera wrapper hands to the view.</summary>
        public CameraWrapper FrozenImage
        {
            get { return CameraWrapper; }
        }

        public bool IsCalibrated
        {
            get { return IsCalibrationDone; }
        }

        public bool CalibrationIsActive
        {
            get { return CalibrationMode; }
        }

        /// <summary>The region being marked (calibration reference or measurement).</summary>
        public MeasurementObject CalibrationArea
        {
            get { return CurrentMeasureObject; }
        }

        public bool MeasurementIsActive
        {
            get { return m_MeasurementIsActive; }
            set
            {
                m_MeasurementIsActive = value;
                OnPropertyChanged("MeasurementIsActive");
            }
        }

        public void ExecuteFreezeAction(bool _On)
        {
            Freeze = _On;
        }

        public void ExecuteStrobeLightAction(bool _On)
        {
            Light = _On;
        }

        public void ExecuteCalibration(bool _On)
        {
            CalibrationMode = _On;
        }

        public void ExecuteDrawingAction(bool _On)
        {
            DrawingMode = _On;
        }

        public void ExecuteMeasurementAction(bool _On)
        {
            MeasurementIsActive = _On;
        }

        public void StopMeasurement()
        {
            ResetCurrentMeasure();
            MeasurementIsActive = false;
        }

        /// <summary>The reference diameter the calibration measures against.</summary>
        public void SetDiameterMode(string _Diameter)
        {
            CalibrationRef = _Diameter;
        }

        /// <summary>The current measured value (the measure block), as text.</summary>
        public string GetCurrentEasyDriftCorrection()
        {
            return MeasureBlock;
        }

        public void RaisePropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }
    }
}
