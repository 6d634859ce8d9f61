namespace LanbeNor.Client.Controls.SubCam
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using LanbeNor.Client.SubCam;
    using Point = System.Windows.Point;
    using Size = System.Windows.Size;

    /// <summary>One corner of the autofocus / measure area, in image coordinates.</summary>
    public class AFAreaCorner
    {
        public double X { get; set; }

        public double Y { get; set; }

        public static implicit operator Point(AFAreaCorner _Corner)
        {
            return new Point(_Corner.X, _Corner.Y);
        }
    }

    /// <summary>The controller of a client camera's view: autofocus area and measure frame.</summary>
    public interface IClientController
    {
        bool SuppressesLiveImage { get; }

        void SetMeasureFrame(Size _Size);

        void QuitMonitoring();

        void CreateMeasureFrame();
    }

    /// <summary>Autofocus / measure state of one subscriber, shared by the subscriber and its view.</summary>
    public class ClientCameraAreaState
    {
        public readonly AFAreaCorner AFAreaTopLeft = new AFAreaCorner();
        public readonly AFAreaCorner AFAreaDownRight = new AFAreaCorner();
        public bool SuppressesLiveImage;
        public bool IndicateMeasuring;
        public bool PreviewMode;
        public bool AreaPositionChanged;
        public Rect FocusFrame = Rect.Empty;
        public Rect MeasureFrame = Rect.Empty;
    }

    /// <summary>The client camera names the main program's camera image uses on a subscriber.</summary>
    public static class ClientCameraExtensions
    {
        private static readonly ConditionalWeakTable<Subscriber, ClientCameraAreaState> States =
            new ConditionalWeakTable<Subscriber, ClientCameraAreaState>();

        private static readonly ClientCameraAreaState NoSubscriberState = new ClientCameraAreaState();

        public static ClientCameraAreaState AreaState(Subscriber _Subscriber)
        {
            return _Subscriber == null ? NoSubscriberState : States.GetValue(_Subscriber, _ => new ClientCameraAreaState());
        }

        extension(Subscriber _Subscriber)
        {
            /// <summary>The view controlling this subscriber's image, if it has one.</summary>
            public IClientController ClientController => _Subscriber.SubscriberControl as IClientController;

            public AFAreaCorner AFAreaTopLeft => AreaState(_Subscriber).AFAreaTopLeft;

            public AFAreaCorner AFAreaDownRight => AreaState(_Subscriber).AFAreaDownRight;

            public bool SuppressesLiveImage => AreaState(_Subscriber).SuppressesLiveImage;

            public bool IndicateMeasuring
            {
                get => AreaState(_Subscriber).IndicateMeasuring;
                set => AreaState(_Subscriber).IndicateMeasuring = value;
            }
        }
    }

    public partial class SubscriberControl : IClientController
    {
        private ClientCameraAreaState AreaState
        {
            get { return ClientCameraExtensions.AreaState(this.subscriber); }
        }

        /// <summary>The image currently shown.</summary>
        public BitmapImage ClientImage
        {
            get { return this.currentImage; }
        }

        public bool PreviewMode
        {
            get { return AreaState.PreviewMode; }
            set { AreaState.PreviewMode = value; this.OnPropertyChanged(nameof(PreviewMode)); }
        }

        public AFAreaCorner AFAreaTopLeft
        {
            get { return AreaState.AFAreaTopLeft; }
        }

        public AFAreaCorner AFAreaDownRight
        {
            get { return AreaState.AFAreaDownRight; }
        }

        public bool IndicateMeasuring
        {
            get { return AreaState.IndicateMeasuring; }
            set { AreaState.IndicateMeasuring = value; this.OnPropertyChanged(nameof(IndicateMeasuring)); }
        }

        public bool SuppressesLiveImage
        {
            get { return AreaState.SuppressesLiveImage; }
        }

        public Rect FocusFrame
        {
            get { return AreaState.FocusFrame; }
        }

        public Rect MeasureFrame
        {
            get { return AreaState.MeasureFrame; }
        }

        public void ChangeAreaPosition(bool _Changed)
        {
            AreaState.AreaPositionChanged = _Changed;
        }

        public void CreateFocusFrame(Rect _Area)
        {
            AreaState.FocusFrame = _Area;
            this.OnPropertyChanged(nameof(FocusFrame));
        }

        /// <summary>The measure frame spans the autofocus area; the live image is held while measuring.</summary>
        public void CreateMeasureFrame()
        {
            AreaState.MeasureFrame = new Rect(AFAreaTopLeft, AFAreaDownRight);
            AreaState.SuppressesLiveImage = true;
            this.OnPropertyChanged(nameof(MeasureFrame));
        }

        public void SetMeasureFrame(Size _Size)
        {
            AreaState.MeasureFrame = new Rect(new Point(0, 0), _Size);
            this.OnPropertyChanged(nameof(MeasureFrame));
        }

        public void QuitMonitoring()
        {
            AreaState.SuppressesLiveImage = false;
            AreaState.IndicateMeasuring = false;
            this.OnPropertyChanged(nameof(SuppressesLiveImage));
        }
    }
}
