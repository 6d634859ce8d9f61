/*
 * Client-side view model for one camera topic: it holds the stream settings and camera controls
 * that a bound view edits, sends them through two proxies, and supports a two-point calibration
 * followed by two-point distance measurements. The constructor seeds a StreamSettingsMessage from
 * the first supplied size and fills the resolution, frame-rate and filter choices.
 * MakeProxySubscribe and MakeProxyRemote must run before Subscribe or any setter can reach the
 * server, since each proxy stays null until its factory call. Frame rate, resolution and freeze
 * all edit the one shared m_Settings and resend it, frame rate and resolution on background
 * threads. Camera-parameter setters go through the remote proxy instead, and frames arriving
 * through Publish are passed to CameraWrapper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;

using LanbeNor.CameraIService;
using LanbeNor.DataContracts;

namespace LanbeNor.Client.SubCam
{
    public partial class Subscriber : IPublishing, INotifyPropertyChanged
    {
        /// <summary>
        /// Guard for the resolution search in UpdateCalibrationRatio; it is true only while that
        /// search runs, so a nested call during it, for example from a handler of the Resolution
        /// notification, skips the search.
        /// </summary>
        private bool m_IsSettingsSent;

        /// <summary>
        /// Created by MakeProxySubscribe and null until then, or for good when no binding factory
        /// was given; calls on it then throw and are caught by the surrounding handlers.
        /// </summary>
        ISubscribing m_SubscribeProxy;
        /// <summary>
        /// Proxy for camera parameters and the light, created by MakeProxyRemote; the same null
        /// rule applies.
        /// </summary>
        IRemoting m_RemoteProxy;

        private readonly string m_ServirityAddress;
        private readonly string m_RemoteAdress;
        public readonly string m_TopicName;

        private bool m_LightCheck;
        private bool m_FreezeCheck;

        private int m_BrightnessValue;
        private int m_ExposureValue;
        private int m_SaturationValue;
        private int m_ContrastValue;

        private bool m_CalibrationMode;
        private bool m_FixedSizeValue;

        private string m_ResolutionLabel;
        private string m_FpsLabel;
        private int m_FilterParamValue;
        private List<string> m_ResolutionListValue;
        private List<string> m_FpsListValue;
        private List<string> m_FilterList;

        // selected filter
        private string m_FilterValue;
        private EnumFilterType m_EnumFilterType;
        private SliderProperties m_SliderProp;

        private double m_imageRealWidth;
        private double m_imageRealHeight;

        private bool m_isDrawingMode;
        private string m_MeasureBlockValue;
        private int m_CurrentCalibIntValue;
        private double m_LocalCalibrationRatio;

        /// <summary>
        /// The single settings message every stream-settings send transmits; frame rate, size and
        /// freeze are edited in place and the whole object resent. Background send threads read it
        /// when they run, not when they are started.
        /// </summary>
        public StreamSettingsMessage m_Settings;

        private ObservableCollection<MeasurementObject> m_DrawingPointList;
        /// <summary>
        /// The (width, height) pairs passed to the constructor; the first one seeds m_Settings, so
        /// the list must hold at least one entry or the constructor throws.
        /// </summary>
        private List<Tuple<int, int>> m_ResolutionListSubscriber;
        private List<string> m_AvailableResolutions;
        private List<string> m_AvailableFps;
        private List<string> m_AvailableFilters;

        /// <summary>
        /// Set by ConfirmCalib; it gates measurement points and the rescaling of the calibration
        /// points.
        /// </summary>
        private bool m_IsCalibSet;

        private LanbeNor.Client.NetWorkFactory.ICameraBindingFactory m_CameraBindingFactory;

        private ISubscriberControl m_View;

        private bool m_FirstPoint;
        private bool m_SecondPoint;

        private Point m_FirstPointValue;
        private Point m_SecondPointValue;
        private Point m_MovingPointValue;

        /// <summary>
        /// Divisor used to rescale FirstPoint in UpdateCalibrationRatio; a zero width or height
        /// there makes the rescaled coordinate infinite or NaN.
        /// </summary>
        private Size m_InitWindowSize;
        private Size m_InitWindowSize2;

        /// <summary>
        /// Number of measurements started so far; AddDrawingPoint turns it into the next
        /// measurement's letter label and increments it only when a first point is placed.
        /// </summary>
        private int m_MeasureCount;
        /// <summary>
        /// Measurement whose first point is placed but whose second is not; null between
        /// measurements.
        /// </summary>
        private MeasurementObject m_CurrentMeasureObject;


        /// <summary>
        /// _Sizes must be non-empty because its first pair becomes the initial frame size. The
        /// initializers at the end run in this order, and SetAllFilter's assignments to FpsValue
        /// and Resolution already start stream-setting sends, which are swallowed because no
        /// subscribe proxy exists yet.
        /// </summary>
        public Subscriber(string _EndpointSubscribe,
                          string _EndpointRemote,
                          string _TopicName,
                          List<Tuple<int, int>> _Sizes,
                          ICameraViewControlFactory _CameraViewControlFactory,                          
                          LanbeNor.Client.NetWorkFactory.ICameraBindingFactory _CameraBindingFactory)
        {
            // Overwritten by SetAllFilter, which assigns FpsValue "10".
            m_FpsLabel = "15";

            // Without a view factory m_View stays null; it can be set later through
            // SubscriberControl.
            if (_CameraViewControlFactory != null)
            {
                this.m_View = _CameraViewControlFactory.CreateSubscriberControl(this);
            }

            m_CameraBindingFactory = _CameraBindingFactory;

            m_ServirityAddress = _EndpointSubscribe;
            m_RemoteAdress = _EndpointRemote;
            m_TopicName = _TopicName;
            m_ResolutionListSubscriber = _Sizes;
         
            FirstPoint = new Point();
            SecondPoint = new Point();
            MovingPoint = new Point();

            // Built from the first pair, e.g. (640, 480) gives a 640 by 480 frame; later
            // resolution changes overwrite these two sizes in place.
            m_Settings = new StreamSettingsMessage(1, 
                                                   m_ResolutionListSubscriber[0].Item1,
                                                   m_ResolutionListSubscriber[0].Item2,
                                                   false);

            InitializeCameraValues();
            InitializeMeasureValues();
            SetAllFilter();
            InitializeCalibrationValues();
        }

        /// <summary>
        /// Fills the resolution, frame-rate and filter choices, then picks defaults through the
        /// public setters, so each default raises its notification and runs that setter's side
        /// effects (filter change, settings send).
        /// </summary>
        private void SetAllFilter()
        {
            m_AvailableResolutions = new List<string>();
            m_AvailableFps = new List<string>();
            m_AvailableFilters = new List<string>();

            // Each pair becomes "WxH", e.g. (1280, 720) gives "1280x720", the format that the
            // Resolution setter and UpdateCalibrationRatio split back on 'x'.
            int iin = 0;
            while (iin < m_ResolutionListSubscriber.Count)
            {
                List<string> properties = new List<string> { Convert.ToString(m_ResolutionListSubscriber[iin].Item1), 
                    "x",
                    Convert.ToString(m_ResolutionListSubscriber[iin].Item2)};

                string propertiesString = string.Join("", properties);
                m_AvailableResolutions.Add(propertiesString);
                iin += 1;
            }

            m_AvailableFps.Add("10");
            m_AvailableFps.Add("15");
            m_AvailableFps.Add("20");
            m_AvailableFps.Add("25");

            m_AvailableFilters.Add("NoFilter");
            m_AvailableFilters.Add("Blur");
            m_AvailableFilters.Add("Sharpen");
            m_AvailableFilters.Add("Edges");
            m_AvailableFilters.Add("Invert");

            FilterList = m_AvailableFilters;
            FilterValue = "NoFilter";
            FpsList = m_AvailableFps;
            // FpsValue "10" sets FrameRate to 10 and the Resolution assignment below sets the
            // first size; each starts its own background send.
            FpsValue = "10";
            ResolutionList = m_AvailableResolutions;
            Resolution = m_AvailableResolutions[0];
            MeasureBlock = "0";

            // Assigned directly to the field, so no DrawingPointList notification is raised for
            // it.
            m_DrawingPointList = new ObservableCollection<MeasurementObject>();
        }

        #region method

        /// <summary>
        /// Passes the subscribe address and this instance to the binding factory; with no factory
        /// the proxy stays null.
        /// </summary>
        public void MakeProxySubscribe()
        {
            if (m_CameraBindingFactory != null)
            {
                m_SubscribeProxy = m_CameraBindingFactory.CreateSubscribingProxy(m_ServirityAddress,this);
            }
        }

        public void MakeProxyRemote()
        {
            if (m_CameraBindingFactory != null)
            {
                m_RemoteProxy = m_CameraBindingFactory.CreateRemotingProxy(m_RemoteAdress);
            }
        }

        /// <summary>
        /// Settings are registered for the topic before subscribing. Failures, including a proxy
        /// that was never created, are logged rather than thrown.
        /// </summary>
        public void Subscribe()
        {
            try
            {
                m_SubscribeProxy.AddStreamSettings(m_TopicName, m_Settings);
                m_SubscribeProxy.Subscribe(m_TopicName);
            }
            catch (Exception _Exception)
            {
                LogException(_Exception);
            }
        }

        /// <summary>
        /// Clears CameraWrapper's queue before leaving the topic; a failure in either call is
        /// ignored.
        /// </summary>
        public void UnSubscribe()
        {
            try
            {
                CameraWrapper.ClearQueue();
                m_SubscribeProxy.UnSubscribe(m_TopicName);
            }
            catch (Exception)
            {
            }
        }

      
        /// <summary>
        /// Parameterless so it can serve as a ThreadStart; FpsValue, Resolution and
        /// UpdateCalibrationRatio run it on background threads, and it sends whatever m_Settings
        /// holds at that moment. Errors are dropped.
        /// </summary>
        public void AddStreamSettings()
        {
            try
            {
                m_SubscribeProxy.AddStreamSettings(m_TopicName, m_Settings);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region binding properties

        #region CameraControl

        public bool Light
        {
            get
            {
                return m_LightCheck;
            }

            // Sends a fresh CameraSettingsMessage carrying the topic and light flag; the
            // notification is raised even if the send failed, so the bound value can differ from
            // the camera's state.
            set
            {
                m_LightCheck = value;

                CameraSettingsMessage setting = new CameraSettingsMessage();
                setting.TopicName = m_TopicName;
                setting.Light = m_LightCheck;

                try
                {
                    m_RemoteProxy.ChangeLightState(setting, this.m_TopicName);
                }
                catch (Exception)
                {
                }
                OnPropertyChanged("Light");
            }
        }

        public bool Freeze
        {
            get
            {
                return m_FreezeCheck;
            }
            // Unlike frame rate and resolution, this sends on the calling thread. It also sets
            // IsRefreshNeeded, which UpdateCalibrationRatio checks before calling
            // CameraWrapper.Refresh.
            set
            {
                m_FreezeCheck = value;
                m_Settings.Freeze = m_FreezeCheck ;
                IsRefreshNeeded = true;

                try
                {
                    m_SubscribeProxy.AddStreamSettings(this.m_TopicName, this.m_Settings);
                }
                catch (Exception)
                {
                }
                OnPropertyChanged("Freeze");
            }
        }

        public int Exposure
        {
            get
            {
                return m_ExposureValue;
            }
            // Stores the value and forwards it, tagged with EnumCamParam.Exposure and the topic,
            // through the remote proxy. Brightness, Saturation and Contrast follow the same
            // pattern with their own parameter, and all four ignore send errors.
            set
            {
                m_ExposureValue = value;
                try
                {
                    m_RemoteProxy.ModifyCameraParam(value, EnumCamParam.Exposure, m_TopicName);
                }
                catch (Exception)
                {
                }

                OnPropertyChanged("Exposition");
            }
        }
        
        public int Brightness
        {
            get
            {
                return m_BrightnessValue;
            }
            set
            {
                m_BrightnessValue = value;

                try
                {
                    m_RemoteProxy.ModifyCameraParam(value, EnumCamParam.Brightness, m_TopicName);
                }
                catch (Exception)
                {
                }

                OnPropertyChanged("Brightness");
            }
        }

        public int Saturation
        {
            get
            {
                return m_SaturationValue;
            }
            set
            {
                m_SaturationValue = value;

                try
                {
                    m_RemoteProxy.ModifyCameraParam(value, EnumCamParam.Saturation, m_TopicName);
                }
                catch (Exception)
                {
                }

                OnPropertyChanged("Saturation");
            }
        }
        
        public int Contrast
        {
            get
            {
                return m_ContrastValue;
            }
            set
            {
                m_ContrastValue = value;

                try
                {
                    m_RemoteProxy.ModifyCameraParam(value, EnumCamParam.Contrast, m_TopicName);
                }
                catch (Exception)
                {
                }

                OnPropertyChanged("Contrast");
            }
        }
        #endregion

        // update calibration ratio according to the local and global calibration.
        private void UpdateCalibrationRatio()
        {
            // The calibration points are held in window coordinates; each is rescaled by the
            // current image size over the window size recorded for it. Example: X = 100 against a
            // 400-wide window, with ImageWidth now 800, becomes 200.
            if (this.m_IsCalibSet)
            {
                Point firstPoint = new Point(this.FirstPoint.X, this.FirstPoint.Y);
                Point secondPoint = new Point(this.SecondPoint.X, this.SecondPoint.Y);
                firstPoint.X = firstPoint.X * (this.ImageWidth / this.InitWindowSizeForFirstPoint.Width);
                firstPoint.Y = firstPoint.Y * (this.ImageHeight / this.InitWindowSizeForFirstPoint.Height);
                secondPoint.X = secondPoint.X * (this.ImageWidth / this.InitWindowSizeForSecondPoint.Width);
                secondPoint.Y = secondPoint.Y * (this.ImageHeight / this.InitWindowSizeForSecondPoint.Height);
                this.m_LocalCalibrationRatio = this.ComputeLocalCalibrationRatio(firstPoint.X, firstPoint.Y, secondPoint.X, secondPoint.Y);
            }
            if (this.IsRefreshNeeded)
            {
                this.CameraWrapper.Refresh();
            }
            // With FixedSize off, the frame size follows the displayed image by choosing a listed
            // resolution larger than it.
            if (!this.FixedSize)
            {
                if (!this.m_IsSettingsSent)
                {
                    // RatioNumber must be in "a/b" form, or the parse throws here, outside the
                    // try, back into the ImageWidth or ImageHeight setter; the parsed values are
                    // replaced inside the loop.
                    string ratioText = this.RatioNumber;
                    string[] ratio = ratioText.Split(new char[]
                    {
                        '/'
                    });
                    string resolutionText;
                    int width = Convert.ToInt32(ratio[0]);
                    int height = Convert.ToInt32(ratio[1]);
                    // Set before the search and cleared after it, whether or not a size was
                    // chosen.
                    this.m_IsSettingsSent = true;
                    try
                    {
                        // Walks from the last list entry downward and takes the first whose width
                        // and height both exceed the image by more than a tenth. Example: a
                        // 600x400 image needs width > 660 and height > 440; in ["640x480",
                        // "1280x720"] the scan meets "1280x720" first and takes it. If none
                        // qualifies, m_Settings is left unchanged.
                        for (int i = this.ResolutionList.Count - 1; i >= 0; i--)
                        {
                            resolutionText = this.ResolutionList[i];
                            string[] size = resolutionText.Split(new char[]
                            {
                                'x'
                            });
                            width = Convert.ToInt32(size[0]);
                            height = Convert.ToInt32(size[1]);
                            if (width > this.ImageWidth + 1.0 * this.ImageWidth / 10.0)
                            {
                                if (height > this.ImageHeight + 1.0 * this.ImageHeight / 10.0)
                                {
                                    this.m_Settings.FrameWidth = width;
                                    this.m_Settings.FrameHeight = height;
                                    // Assigning Resolution parses the same string, sets the frame
                                    // size again and starts its own send thread, so this path
                                    // starts two sends of the same settings.
                                    this.Resolution = resolutionText;
                                    Thread thread = new Thread(new ThreadStart(AddStreamSettings));
                                    thread.IsBackground = true;
                                    thread.Start();
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception _Exception)
                    {
                        LogException(_Exception);
                    }
                    this.m_IsSettingsSent = false;
                }
            }
        }

        #region UpdateView
        public ISubscriberControl SubscriberControl
        {
            get
            {
                return m_View;
            }
            set
            {
                m_View = value;
            }
        }

        public double ImageHeight
        {
            get
            {
                return this.m_imageRealHeight;
            }
            // Each assignment reruns UpdateCalibrationRatio, so setting width and height one after
            // the other runs it twice, the first time with only one dimension updated.
            set
            {
                this.m_imageRealHeight = value;
                this.UpdateCalibrationRatio();
                this.OnPropertyChanged("ImageHeight");
            }
        }
        
        public double ImageWidth
        {
            get
            {
                return this.m_imageRealWidth;
            }
            set
            {
                this.m_imageRealWidth = value;
                this.UpdateCalibrationRatio();
                this.OnPropertyChanged("ImageWidth");
            }
        }
        #endregion

        #region point for drawing
        /// <summary>
        /// ConfirmCalib requires both this flag and SecondPointSet to be true.
        /// </summary>
        public bool FirstPointSet
        {
            get
            {
                return m_FirstPoint;
            }
            set
            {
                m_FirstPoint = value;
            }
        }

        public bool SecondPointSet
        {
            get
            {
                return m_SecondPoint;
            }
            set
            {
                m_SecondPoint = value;
            }
        }

        public Point FirstPoint
        {
            get
            {
                return m_FirstPointValue;
            }
            set
            {
                m_FirstPointValue = value;
            }
        }

        public Point SecondPoint
        {
            get
            {
                return m_SecondPointValue;
            }
            set
            {
                m_SecondPointValue = value;
            }
        }

        public Point MovingPoint
        {
            get
            {
                return m_MovingPointValue;
            }
            set
            {
                m_MovingPointValue = value;
            }
        }

        public Size InitWindowSizeForFirstPoint
        {
            get
            {
                return m_InitWindowSize;
            }
            set
            {
                m_InitWindowSize = value;
            }

        }

        public Size InitWindowSizeForSecondPoint
        {
            get
            {
                return m_InitWindowSize2;
            }
            set
            {
                m_InitWindowSize2 = value;
            }
        }

        #region Calibration points.

        /// <summary>
        /// Text form of the reference value; the setter parses with Convert.ToInt32, so "12" stores
        /// 12, null stores 0, and non-numeric text throws FormatException before any notification.
        /// ConfirmCalib accepts only a stored value above zero.
        /// </summary>
        public string CalibrationRef
        {
            get
            {
                return m_CurrentCalibIntValue.ToString();

            }
            set
            {
                m_CurrentCalibIntValue = Convert.ToInt32(value);
                this.OnPropertyChanged("Ref");
            }
        }

        #endregion

        #region Measurement points.

        /// <summary>
        /// Does nothing until calibration is confirmed. Calls alternate: one places a new
        /// measurement's first point, the next completes it and appends it to DrawingPointList.
        /// </summary>
        public void AddDrawingPoint(double _X, double _Y, Size _Size)
        {
            if (m_IsCalibSet)
            {
                if (m_CurrentMeasureObject == null)
                {
                    m_CurrentMeasureObject = new MeasurementObject();
                    m_CurrentMeasureObject.FirstPoint.Position = new Point(_X, _Y);
                    m_CurrentMeasureObject.FirstPoint.PositionSize = _Size;
                    
                    // Labels the measurement from m_MeasureCount in spreadsheet-column style by
                    // prepending letters: 0 gives "a", 25 gives "z", 26 gives "aa" (26 % 26 = 0 is
                    // 'a', then 26 / 26 - 1 = 0 adds another 'a'), and 27 gives "ab". The -1 in
                    // the step leaves the scheme without a zero digit.
                    for (int i = m_MeasureCount; i >= 0; i = i / 26 - 1)
                    {
                        char letter = (char)(i % 26 + 97);
                        m_CurrentMeasureObject.Index = m_CurrentMeasureObject.Index.Insert(0, letter.ToString());
                    }
                    m_MeasureCount += 1;
                    return;
                }
                m_CurrentMeasureObject.SecondPoint.Position = new Point(_X, _Y);
                m_CurrentMeasureObject.SecondPoint.PositionSize = _Size;
                // Adding to the ObservableCollection raises its own change event; the measurement
                // is then cleared so the next call starts a new one.
                this.DrawingPointList.Add(m_CurrentMeasureObject);
                m_CurrentMeasureObject = null;
            }
        }

        /// <summary>
        /// Compute the distance between two points in pixels.
        /// </summary>
        /// <param name="_FirstPointX">X Pos of the first point</param>
        /// <param name="_FirstPointY">Y Pos of the first point</param>
        /// <param name="_SecondPointX">X Pos of the second point</param>
        /// <param name="_SecondPointY">Y Pos of the second point</param>
        /// <returns>Distance in pixels</returns>
        public double ComputeDist(double _FirstPointX, double _FirstPointY, double _SecondPointX, double _SecondPointY)
        {
            // Example: (0, 0) and (3, 4) give sqrt(9 + 16) = 5.
            return Math.Sqrt(Math.Pow(_SecondPointX - _FirstPointX, 2) + Math.Pow(_SecondPointY - _FirstPointY, 2));
        }

        public MeasurementObject CurrentMeasureObject
        {
            get { return m_CurrentMeasureObject; }
        }

        /// <summary>
        /// Returns the scale factor from the calibration, not a distance.
        /// </summary>
        public double DistRef
        {
           get { return m_LocalCalibrationRatio; }
        }

        /// <summary>
        /// Drops a half-placed measurement; setting DrawingMode also switches CalibrationMode off
        /// if it was on.
        /// </summary>
        public void ResetCurrentMeasure()
        {
            m_CurrentMeasureObject = null;
            DrawingMode = true;
        }

        public ObservableCollection<MeasurementObject> DrawingPointList
        {
            get
            {
                return m_DrawingPointList;
            }
            set
            {
                m_DrawingPointList = value;
                OnPropertyChanged("DrawingPointList");
            }
        }

        #endregion

        /// <summary>
        /// Takes effect only with both points placed, calibration mode on and a positive reference
        /// value; otherwise nothing changes. Switching CalibrationMode off goes through its setter,
        /// which calls ResetDrawing if DrawingMode is on. The ratio uses the points as stored,
        /// without the window rescaling that UpdateCalibrationRatio applies later.
        /// </summary>
        public void ConfirmCalib()
        {
            if (FirstPointSet && SecondPointSet && CalibrationMode && m_CurrentCalibIntValue > 0)
            {
                DrawingModeButtonIsEnabled = false;
                CalibrationModeButtonIsEnabled = false;
                CalibrationMode = false;
                m_IsCalibSet = true;
                m_LocalCalibrationRatio = ComputeLocalCalibrationRatio(FirstPoint.X,
                                          FirstPoint.Y,
                                          SecondPoint.X,
                                          SecondPoint.Y);
            }
        }

        public bool IsCalibrationDone
        {
            get
            {
                return m_IsCalibSet;
            }

        }

        public string MeasureBlock
        {
            get
            {
                return m_MeasureBlockValue;
            }
            set
            {
                m_MeasureBlockValue = value;
                OnPropertyChanged("CurrentMeasureValue");

            }
        }
        #endregion

        #region filter

        public SliderProperties SliderProp
        {
            get
            {
                return m_SliderProp;
            }
            set
            {
                m_SliderProp = value;
                OnPropertyChanged("SliderProp");
            }
        }

        /// <summary>
        /// The field is assigned before CameraWrapper.ChangeFilter runs, so the new choice is
        /// already readable through FilterValue when it does.
        /// </summary>
        public string FilterValue
        {
            get
            {
                return m_FilterValue;
            }
            set
            {
                m_FilterValue = value;
                CameraWrapper.ChangeFilter();
                OnPropertyChanged("FilterValue");
            }
        }

        public List<string> FilterList
        {
            get
            {
                return m_FilterList;
            }
            set
            {
                m_FilterList = value;
                OnPropertyChanged("FilterList");
            }
        }

        public Int32 FilterParam
        {
            get
            {
                return m_FilterParamValue;
            }
            set
            {
                m_FilterParamValue = value;
                OnPropertyChanged("FilterParam");

            }
        }

        #endregion

        #region FPS
        public List<string> FpsList
        {
            get
            {
                return m_FpsListValue;
            }
            set
            {
                m_FpsListValue = value;
                OnPropertyChanged("FpsList");
            }
        }

        public string FpsValue
        {
            get
            {
                return m_FpsLabel;
            }
            // Parses the choice into m_Settings.FrameRate, e.g. "25" gives 25, and resends on a
            // background thread so the setter does not wait on the proxy; IsBackground keeps the
            // thread from holding the process open. Non-numeric text throws after the notification
            // has gone out.
            set
            {
                m_FpsLabel = value;

                this.OnPropertyChanged("FpsValue");

                this.m_Settings.FrameRate = Convert.ToInt32(this.m_FpsLabel);

                Thread thread = new Thread(new ThreadStart(AddStreamSettings));
                thread.IsBackground = true;
                thread.Start();
            }
        }       

        #endregion

        #region resolution
        public List<string> ResolutionList
        {
            get
            {
                return m_ResolutionListValue;
            }
            set
            {

                m_ResolutionListValue = value;
                OnPropertyChanged("ResolutionList");
            }
        }

        /// <summary>
        /// When true, UpdateCalibrationRatio leaves the resolution alone on image resizes.
        /// </summary>
        public bool FixedSize
        {
            get
            {
                return m_FixedSizeValue;

            }
            set
            {
                m_FixedSizeValue = value;
                OnPropertyChanged("FixedSize");
            }
        }

        public string Resolution
        {
            get
            {
                return m_ResolutionLabel;
            }
            // Expects "WxH": "1280x720" sets FrameWidth 1280 and FrameHeight 720. Text without an
            // 'x' throws IndexOutOfRangeException after the notification, and each assignment
            // starts a new send thread, even if the value is unchanged.
            set
            {
                m_ResolutionLabel = value;
                OnPropertyChanged("Resolution");

                string[] sizeTemp = m_ResolutionLabel.Split(new char[] { 'x' });
                this.m_Settings.FrameWidth = Convert.ToInt32(sizeTemp[0]);
                this.m_Settings.FrameHeight = Convert.ToInt32(sizeTemp[1]);

                Thread thread = new Thread(new ThreadStart(AddStreamSettings));
                thread.IsBackground = true;
                thread.Start();
            }
        }
        #endregion

        #region mode
        public bool CalibrationMode
        {
            get
            {
                return m_CalibrationMode;
            }
            // Entering or leaving calibration while drawing clears the drawing through
            // ResetDrawing.
            set
            {
                m_CalibrationMode = value;
                if (DrawingMode)
                {
                    ResetDrawing();
                }
                OnPropertyChanged("CalibrationMode");
            }
        }

        public bool DrawingMode
        {
            get
            {
                return m_isDrawingMode;
            }
            // Any assignment, true or false, switches calibration mode off if it was on; that
            // inner assignment then runs ResetDrawing when the new DrawingMode value is true.
            set
            {
                m_isDrawingMode = value;

                if (CalibrationMode)
                {
                    CalibrationMode = false;
                }
                OnPropertyChanged("DrawingMode");
            }
        }
        #endregion

        #endregion

        #region notification handling

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler temp = PropertyChanged;

            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        #region deliver

        /// <summary>
        /// Hands each delivered frame and its topic straight to CameraWrapper.OnDelivered on the
        /// calling thread.
        /// </summary>
        public void Publish(FrameMessage _Message, string _TopicName)
        {
            CameraWrapper.OnDelivered(_Message, _TopicName);
        }

        #endregion
    }
}
