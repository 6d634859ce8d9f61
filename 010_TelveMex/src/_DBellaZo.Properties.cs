namespace TelveMex {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The properties of the control's dispatch interface (DispIds 1 to 52, the stock hWnd -515)
    /// and the parameterized VideoProcAmp property (DispId 151), as AxBellaZo reads and writes them.
    /// </summary>
    public partial interface _DBellaZo {
        [DispId(-515)]
        int hWnd { [DispId(-515)] get; [DispId(-515)] set; }

        [DispId(1)]
        bool CapTimeLimitEnabled { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        int CapTimeLimit { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        int VideoCodecQuality { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)]
        string ServerPassword { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        int DebugMode { [DispId(5)] get; [DispId(5)] set; }

        [DispId(6)]
        bool FTPPassiveMode { [DispId(6)] get; [DispId(6)] set; }

        [DispId(7)]
        int MasterStream { [DispId(7)] get; [DispId(7)] set; }

        [DispId(8)]
        int ProfileIndex { [DispId(8)] get; [DispId(8)] set; }

        [DispId(9)]
        int ServerQuality { [DispId(9)] get; [DispId(9)] set; }

        [DispId(10)]
        string ProfileData { [DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(10)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(11)]
        object UserFilterIUnknown { [DispId(11)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [DispId(11)] [param: MarshalAs(UnmanagedType.IUnknown)] set; }

        [DispId(12)]
        string UserFilterCLSID { [DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(12)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(13)]
        bool SyncUsingStreamOffset { [DispId(13)] get; [DispId(13)] set; }

        [DispId(14)]
        float ResizeCapture { [DispId(14)] get; [DispId(14)] set; }

        [DispId(15)]
        vcxVideoRendererEnum VideoRenderer { [DispId(15)] get; [DispId(15)] set; }

        [DispId(16)]
        int Overscan { [DispId(16)] get; [DispId(16)] set; }

        [DispId(17)]
        string WMAttributes { [DispId(17)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(17)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(18)]
        string LocalAddress { [DispId(18)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(18)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(19)]
        bool EnableNewFrameEvent { [DispId(19)] get; [DispId(19)] set; }

        [DispId(20)]
        bool UseOverlay { [DispId(20)] get; [DispId(20)] set; }

        [DispId(21)]
        string UserFilter2CLSID { [DispId(21)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(21)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(22)]
        string UserFilter3CLSID { [DispId(22)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(22)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(23)]
        string CapFilename { [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(23)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(24)]
        bool CaptureAudio { [DispId(24)] get; [DispId(24)] set; }

        [DispId(25)]
        bool Connected { [DispId(25)] get; [DispId(25)] set; }

        [DispId(26)]
        bool Preview { [DispId(26)] get; [DispId(26)] set; }

        [DispId(27)]
        double CaptureRate { [DispId(27)] get; [DispId(27)] set; }

        [DispId(28)]
        bool PreviewScale { [DispId(28)] get; [DispId(28)] set; }

        [DispId(29)]
        int VideoDeviceIndex { [DispId(29)] get; [DispId(29)] set; }

        [DispId(30)]
        int AudioDeviceIndex { [DispId(30)] get; [DispId(30)] set; }

        [DispId(31)]
        bool ServerMode { [DispId(31)] get; [DispId(31)] set; }

        [DispId(32)]
        int ServerPort { [DispId(32)] get; [DispId(32)] set; }

        [DispId(33)]
        int VideoCodecIndex { [DispId(33)] get; [DispId(33)] set; }

        [DispId(34)]
        int AudioCodecIndex { [DispId(34)] get; [DispId(34)] set; }

        [DispId(35)]
        int MousePointer { [DispId(35)] get; [DispId(35)] set; }

        [DispId(36)]
        bool Overlay { [DispId(36)] get; [DispId(36)] set; }

        [DispId(37)]
        int AudioInputIndex { [DispId(37)] get; [DispId(37)] set; }

        [DispId(38)]
        bool PreviewFullScreen { [DispId(38)] get; [DispId(38)] set; }

        [DispId(39)]
        bool PreviewAudio { [DispId(39)] get; [DispId(39)] set; }

        [DispId(40)]
        vcxUseVideoFilterEnum UseVideoFilter { [DispId(40)] get; [DispId(40)] set; }

        [DispId(41)]
        int ColorFormat { [DispId(41)] get; [DispId(41)] set; }

        [DispId(42)]
        int ServerTimeout { [DispId(42)] get; [DispId(42)] set; }

        [DispId(43)]
        float ResizeBroadcast { [DispId(43)] get; [DispId(43)] set; }

        [DispId(44)]
        bool IsCapturing { [DispId(44)] get; [DispId(44)] set; }

        [DispId(45)]
        int VideoWidth { [DispId(45)] get; [DispId(45)] set; }

        [DispId(46)]
        int VideoHeight { [DispId(46)] get; [DispId(46)] set; }

        [DispId(47)]
        bool HasOverlay { [DispId(47)] get; [DispId(47)] set; }

        [DispId(48)]
        int VideoFlip { [DispId(48)] get; [DispId(48)] set; }

        [DispId(49)]
        int WMTVersion { [DispId(49)] get; [DispId(49)] set; }

        [DispId(50)]
        string Version { [DispId(50)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(51)]
        stdole.StdPicture MouseIcon { [DispId(51)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(51)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(52)]
        int VideoRotateAngle { [DispId(52)] get; [DispId(52)] set; }

        /// <summary>
        /// VideoProcAmp(Index) is a property with a parameter; C# reaches it through its accessors.
        /// </summary>
        [DispId(151)]
        int get_VideoProcAmp(int valueIndex);
        
        [DispId(151)]
        void set_VideoProcAmp(int valueIndex, int param0);
    }
    
    public partial class BellaZoClass {
        [DispId(-515)]
        public virtual extern int hWnd { [DispId(-515)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(-515)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(1)]
        public virtual extern bool CapTimeLimitEnabled { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(2)]
        public virtual extern int CapTimeLimit { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(3)]
        public virtual extern int VideoCodecQuality { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(4)]
        public virtual extern string ServerPassword { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        public virtual extern int DebugMode { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(6)]
        public virtual extern bool FTPPassiveMode { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(7)]
        public virtual extern int MasterStream { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(8)]
        public virtual extern int ProfileIndex { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(9)]
        public virtual extern int ServerQuality { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(10)]
        public virtual extern string ProfileData { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(11)]
        public virtual extern object UserFilterIUnknown { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.IUnknown)] set; }

        [DispId(12)]
        public virtual extern string UserFilterCLSID { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(13)]
        public virtual extern bool SyncUsingStreamOffset { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(14)]
        public virtual extern float ResizeCapture { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(15)]
        public virtual extern vcxVideoRendererEnum VideoRenderer { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(16)]
        public virtual extern int Overscan { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(17)]
        public virtual extern string WMAttributes { [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(18)]
        public virtual extern string LocalAddress { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(19)]
        public virtual extern bool EnableNewFrameEvent { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(20)]
        public virtual extern bool UseOverlay { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(21)]
        public virtual extern string UserFilter2CLSID { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(22)]
        public virtual extern string UserFilter3CLSID { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(23)]
        public virtual extern string CapFilename { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(24)]
        public virtual extern bool CaptureAudio { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(25)]
        public virtual extern bool Connected { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(26)]
        public virtual extern bool Preview { [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(27)]
        public virtual extern double CaptureRate { [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(28)]
        public virtual extern bool PreviewScale { [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(29)]
        public virtual extern int VideoDeviceIndex { [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(30)]
        public virtual extern int AudioDeviceIndex { [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(31)]
        public virtual extern bool ServerMode { [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(32)]
        public virtual extern int ServerPort { [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(33)]
        public virtual extern int VideoCodecIndex { [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(34)]
        public virtual extern int AudioCodecIndex { [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(35)]
        public virtual extern int MousePointer { [DispId(35)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(35)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(36)]
        public virtual extern bool Overlay { [DispId(36)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(36)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(37)]
        public virtual extern int AudioInputIndex { [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(38)]
        public virtual extern bool PreviewFullScreen { [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(39)]
        public virtual extern bool PreviewAudio { [DispId(39)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(39)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(40)]
        public virtual extern vcxUseVideoFilterEnum UseVideoFilter { [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(41)]
        public virtual extern int ColorFormat { [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(42)]
        public virtual extern int ServerTimeout { [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(43)]
        public virtual extern float ResizeBroadcast { [DispId(43)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(43)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(44)]
        public virtual extern bool IsCapturing { [DispId(44)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(44)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(45)]
        public virtual extern int VideoWidth { [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(46)]
        public virtual extern int VideoHeight { [DispId(46)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(46)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(47)]
        public virtual extern bool HasOverlay { [DispId(47)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(47)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(48)]
        public virtual extern int VideoFlip { [DispId(48)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(48)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(49)]
        public virtual extern int WMTVersion { [DispId(49)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(49)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(50)]
        public virtual extern string Version { [DispId(50)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(50)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(51)]
        public virtual extern stdole.StdPicture MouseIcon { [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(52)]
        public virtual extern int VideoRotateAngle { [DispId(52)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(52)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int get_VideoProcAmp(int valueIndex);
        
        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void set_VideoProcAmp(int valueIndex, int param0);
    }
}
