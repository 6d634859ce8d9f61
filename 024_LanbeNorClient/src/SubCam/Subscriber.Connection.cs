using System;
using System.Collections.Generic;
using System.ServiceModel;

using LanbeNor.DataContracts;

namespace LanbeNor.Client.SubCam
{
    /// <summary>
    /// Subscriber's connection: construction through MakeSubscriber, proxies, closing, the frame
    /// wrapper, the initial values and the state read by the subscriber views.
    /// </summary>
    public partial class Subscriber
    {
        private CameraWrapper m_CameraWrapper;

        private bool m_IsRefreshNeeded;
        private bool m_DrawingModeButtonIsEnabled;
        private bool m_CalibrationModeButtonIsEnabled;

        private bool m_ShowIl;
        private bool m_ShowSprit;
        private bool m_SpritMode;
        private Point m_SpritLeftP = new Point();
        private Point m_SpritRightP = new Point();
        private Point m_ReferenceP = new Point();
        private MeasurementObject m_DigitalSliderProperties;

        /// <summary>
        /// Builds the subscriber of one camera topic, opens both proxies and subscribes it.
        /// </summary>
        public static Subscriber MakeSubscriber(string _EndpointSubscribe,
                                                string _EndpointRemote,
                                                string _TopicName,
                                                List<Tuple<int, int>> _Sizes,
                                                ICameraViewControlFactory _CameraViewControlFactory,
                                                LanbeNor.Client.NetWorkFactory.ICameraBindingFactory _CameraBindingFactory)
        {
            Subscriber subscriber = new Subscriber(_EndpointSubscribe, _EndpointRemote, _TopicName, _Sizes, _CameraViewControlFactory, _CameraBindingFactory);
            subscriber.MakeProxy();
            subscriber.Subscribe();
            return subscriber;
        }

        public void MakeProxy()
        {
            MakeProxySubscribe();
            MakeProxyRemote();
        }

        /// <summary>
        /// Unsubscribes the topic, closes both channels and releases the view.
        /// </summary>
        public void Close()
        {
            UnSubscribe();
            CloseProxy(m_SubscribeProxy as ICommunicationObject);
            CloseProxy(m_RemoteProxy as ICommunicationObject);
            m_SubscribeProxy = null;
            m_RemoteProxy = null;

            if (m_View != null)
            {
                m_View.Dispose();
            }
        }

        private void CloseProxy(ICommunicationObject _Channel)
        {
            if (_Channel == null)
                return;
            try
            {
                _Channel.Close();
            }
            catch (Exception _Exception)
            {
                LogException(_Exception);
                _Channel.Abort();
            }
        }

        public void LogException(Exception _Exception)
        {
            Console.WriteLine("Subscriber " + m_TopicName + ": " + _Exception.Message);
        }

        /// <summary>
        /// Hands frames and redraw requests of this subscriber to its view.
        /// </summary>
        public CameraWrapper CameraWrapper
        {
            get
            {
                if (m_CameraWrapper == null)
                {
                    m_CameraWrapper = new CameraWrapper(this);
                }
                return m_CameraWrapper;
            }
        }

        public bool IsRefreshNeeded
        {
            get { return m_IsRefreshNeeded; }
            set { m_IsRefreshNeeded = value; }
        }

        /// <summary>
        /// Aspect ratio of the current stream frame size as "width/height", reduced, e.g. 640x480
        /// gives "4/3".
        /// </summary>
        public string RatioNumber
        {
            get
            {
                int width = m_Settings.FrameWidth;
                int height = m_Settings.FrameHeight;
                int a = width;
                int b = height;
                while (b != 0)
                {
                    int r = a % b;
                    a = b;
                    b = r;
                }
                if (a == 0)
                {
                    return width + "/" + height;
                }
                return (width / a) + "/" + (height / a);
            }
        }

        /// <summary>
        /// Length in image pixels between the two calibration points; it stands for the reference
        /// length entered in CalibrationRef.
        /// </summary>
        private double ComputeLocalCalibrationRatio(double _FirstPointX, double _FirstPointY, double _SecondPointX, double _SecondPointY)
        {
            return ComputeDist(_FirstPointX, _FirstPointY, _SecondPointX, _SecondPointY);
        }

        /// <summary>
        /// Drops the drawn regions and a region being drawn.
        /// </summary>
        private void ResetDrawing()
        {
            m_CurrentMeasureObject = null;
            if (m_DrawingPointList != null)
            {
                m_DrawingPointList.Clear();
            }
        }

        private void InitializeCameraValues()
        {
            Light = false;
            Freeze = false;
            IsRefreshNeeded = false;
        }

        private void InitializeMeasureValues()
        {
            m_MeasureCount = 0;
            m_CurrentMeasureObject = null;
            DrawingMode = false;
            DrawingModeButtonIsEnabled = true;
        }

        private void InitializeCalibrationValues()
        {
            m_IsCalibSet = false;
            m_LocalCalibrationRatio = 0;
            m_CurrentCalibIntValue = 0;
            FirstPointSet = false;
            SecondPointSet = false;
            CalibrationMode = false;
            CalibrationModeButtonIsEnabled = true;
        }

        public bool DrawingModeButtonIsEnabled
        {
            get { return m_DrawingModeButtonIsEnabled; }
            set
            {
                m_DrawingModeButtonIsEnabled = value;
                OnPropertyChanged("DrawingModeButtonIsEnabled");
            }
        }

        public bool CalibrationModeButtonIsEnabled
        {
            get { return m_CalibrationModeButtonIsEnabled; }
            set
            {
                m_CalibrationModeButtonIsEnabled = value;
                OnPropertyChanged("CalibrationModeButtonIsEnabled");
            }
        }

        #region filter

        /// <summary>
        /// Name of the selected filter, which the view maps to its filter type.
        /// </summary>
        public string FilterType
        {
            get { return m_FilterValue; }
        }

        public void SetSliderProperties(SliderProperties _SliderProperties)
        {
            SliderProp = _SliderProperties;
        }

        public void SetFilterValue(int _Value)
        {
            FilterParam = _Value;
        }

        #endregion

        #region sprit overlay

        public bool ShowIl
        {
            get { return m_ShowIl; }
            set { m_ShowIl = value; OnPropertyChanged("ShowIl"); }
        }

        public bool ShowSprit
        {
            get { return m_ShowSprit; }
            set { m_ShowSprit = value; OnPropertyChanged("ShowSprit"); }
        }

        public bool SpritMode
        {
            get { return m_SpritMode; }
            set { m_SpritMode = value; OnPropertyChanged("SpritMode"); }
        }

        public Point SpritLeftP
        {
            get { return m_SpritLeftP; }
            set { m_SpritLeftP = value; }
        }

        public Point SpritRightP
        {
            get { return m_SpritRightP; }
            set { m_SpritRightP = value; }
        }

        public Point ReferenceP
        {
            get { return m_ReferenceP; }
            set { m_ReferenceP = value; }
        }

        public MeasurementObject DigitalSliderProperties
        {
            get { return m_DigitalSliderProperties; }
            set { m_DigitalSliderProperties = value; OnPropertyChanged("DigitalSliderProperties"); }
        }

        #endregion

        /// <summary>
        /// Size of the shown image, in which the subscriber's points are given.
        /// </summary>
        public double Width => ImageWidth;

        public double Height => ImageHeight;
    }

    /// <summary>
    /// Queue between the subscription callback and the subscriber's view: delivered frames are
    /// queued and handed to the view in arrival order.
    /// </summary>
    public class CameraWrapper
    {
        private readonly Subscriber m_Subscriber;
        private readonly Queue<Tuple<FrameMessage, string>> m_Queue = new Queue<Tuple<FrameMessage, string>>();
        private readonly object m_Lock = new object();

        public CameraWrapper(Subscriber _Subscriber)
        {
            m_Subscriber = _Subscriber;
        }

        public void OnDelivered(FrameMessage _Message, string _TopicName)
        {
            lock (m_Lock)
            {
                m_Queue.Enqueue(new Tuple<FrameMessage, string>(_Message, _TopicName));
            }

            ISubscriberControl view = m_Subscriber.SubscriberControl;
            if (view == null)
                return;

            Tuple<FrameMessage, string> frame;
            while (TryDequeue(out frame))
            {
                view.Publish(frame.Item1, frame.Item2);
            }
        }

        public void ClearQueue()
        {
            lock (m_Lock)
            {
                m_Queue.Clear();
            }
        }

        public void ChangeFilter()
        {
            ISubscriberControl view = m_Subscriber.SubscriberControl;
            if (view != null)
            {
                view.ChangeFilter();
            }
        }

        /// <summary>
        /// Redraws the current image of the view and clears the subscriber's refresh request.
        /// </summary>
        public void Refresh()
        {
            ISubscriberControl view = m_Subscriber.SubscriberControl;
            if (view != null)
            {
                view.ChangeCurrentImage();
            }
            m_Subscriber.IsRefreshNeeded = false;
        }

        private bool TryDequeue(out Tuple<FrameMessage, string> _Frame)
        {
            lock (m_Lock)
            {
                if (m_Queue.Count == 0)
                {
                    _Frame = null;
                    return false;
                }
                _Frame = m_Queue.Dequeue();
                return true;
            }
        }
    }
}
