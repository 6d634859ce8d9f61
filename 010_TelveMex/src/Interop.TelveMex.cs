namespace TelveMex {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// BellaZo is the type client code names. CoClassAttribute lets "new BellaZo()" create a
    /// BellaZoClass, so callers never need to name the class type. It merges the dual dispatch
    /// interface with the event interface, so one reference can both call methods and subscribe to
    /// events.
    /// </summary>
    [System.Runtime.InteropServices.CoClassAttribute(typeof(BellaZoClass))]
    [System.Runtime.InteropServices.GuidAttribute("59FB92A0-DBAE-11D3-BD8D-A23E3B1BFA6E")]
    public interface BellaZo : _DBellaZo, _DBellaZoEvents_Event {
    }
    
    // _DBellaZo stands twice: the dispatch interface in _DBellaZo.cs is built; this dual copy (GUID of the CLSID) is left out.
#if TELVEMEX_DUAL_DBELLAZO
    /// <summary>
    /// This GUID is how COM identifies the interface. Changing it breaks QueryInterface against the
    /// registered control, even if every member stays the same.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("922FB007-DD9A-11D3-BD8D-DAAFCB8D9378")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(BellaZoClass))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _DBellaZo {
        
        /// <summary>
        /// Returns a bool instead of an HRESULT, so a failed save shows up as false rather than an
        /// exception. Callers must check the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        bool SaveFrame(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename);
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        bool StartCapture();
        
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        bool StopCapture();
        
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        bool SetVideoFormat(int width, int height);
        
        /// <summary>
        /// All six values come back as out parameters, so nothing needs to be set before the call.
        /// fCapturingNow is an int flag, not a bool, so test it against zero.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        int GetCapStatus(
                    out int ImageWidth, 
                    out int ImageHeight, 
                    out int CurrentVideoFrame, 
                    out int CurrentVideoFramesDropped, 
                    out int CurrentTimeElapsedMS, 
                    out int fCapturingNow);
        
        /// <summary>
        /// The frame comes back as an OLE picture object. Converting it to a managed Image needs an
        /// OLE-to-.NET picture conversion on the caller's side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        stdole.StdPicture GrabFrame();
        
        /// <summary>
        /// resize is marked Optional and marshalled as a VARIANT. Leaving it out sends a
        /// missing-argument VARIANT rather than null, so the control can tell "not given" apart
        /// from a real value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        bool SaveFrameJPG(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename, 
                    int quality, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional()] object resize);
        
        /// <summary>
        /// Credentials cross the boundary as plain BSTR strings. Nothing on the managed side hides
        /// or clears them after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        bool UploadFrame(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string server, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string username, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string password, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string path, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename, 
                    int port, 
                    int quality);

        /// <summary>
        /// These parameters are ref, not out, so each must hold a value before the call. The names
        /// follow the fields of the Win32 WAVEFORMATEX structure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        bool GetAudioFormat(
                    ref int FmtTag, 
                    ref int nChannels, 
                    ref int nSamplesPerSec, 
                    ref int nAvgBytesPerSec, 
                    ref int nBlockAlign, 
                    ref int wBitsPerSample);

        /// <summary>
        /// These are the same WAVEFORMATEX fields, passed by value. Under that structure's rules,
        /// nBlockAlign should equal nChannels * bits / 8, and nAvgBytesPerSec should equal
        /// nSamplesPerSec * nBlockAlign. For example, 2 channels at 16 bits and 44100 Hz gives 4
        /// and 176400.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        bool SetAudioFormat(
                    int FmtTag, 
                    int nChannels, 
                    int nSamplesPerSec, 
                    int nAvgBytesPerSec, 
                    int nBlockAlign, 
                    int nBitsPerSample);

        [System.Runtime.InteropServices.DispIdAttribute(63)]
        int DetectMotion();
        
        /// <summary>
        /// Device names are looked up by index. Get the valid range from GetVideoDeviceCount
        /// (DispId 100) before calling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVideoDeviceName(int Index);
        
        /// <summary>
        /// Audio device names are looked up by index. Get the valid range from GetAudioDeviceCount
        /// (DispId 103).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAudioDeviceName(int Index);
        
        /// <summary>
        /// The size is given in megabytes, so 100 asks for about 100 MB.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        int AllocCapFile(int FileSizeMb);

        [System.Runtime.InteropServices.DispIdAttribute(67)]
        int CopyCaptureFile(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string New);
        
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        int Recompress(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SrcFile, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string DestFile);
        
        /// <summary>
        /// The result is a VARIANT, marshalled to object. Its runtime type, for example a boxed
        /// array, has to be checked before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetRGB();
        
        /// <summary>
        /// Colours travel as plain ints. Index selects which overlay slot is set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        int SetTextOverlay(
                    int Index, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Caption, 
                    int X, 
                    int Y, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string FontName, 
                    int FontSize, 
                    int FColor, 
                    int BColor);
        
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        int SetCrop(int X, int Y, int W, int H);
        
        /// <summary>
        /// width and height are ref, so pass initialised variables. The control writes the current
        /// format back into them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        int GetVideoFormat(ref int width, ref int height);
        
        /// <summary>
        /// The picture goes in as an IDispatch-based OLE picture. A picture returned by GrabFrame
        /// can be passed straight back in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        int SavePictureJPG(
                    [In, MarshalAs(UnmanagedType.Interface)] 
                    stdole.StdPicture Picture, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename, 
                    int quality);
        
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture ReceiveFrame(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string ServerName);

        [System.Runtime.InteropServices.DispIdAttribute(75)]
        int ShowVideoSourceDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        int ShowVideoFormatDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        int ShowVideoCodecDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        int ShowAudioCodecDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        int ShowAudioSourceDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        int ShowAudioFormatDlg();
        
        /// <summary>
        /// The bitmap handle is returned as a 32-bit int. In a 64-bit process a handle can be wider
        /// than that, so this signature only fits 32-bit hosts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        int GetFrameAsHBITMAP();
        
        /// <summary>
        /// The ref parameters must be initialised before the call. The control fills them with the
        /// range for ValueIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        int GetVideoProcAmpValueRange(
                    int ValueIndex, 
                    ref int Min, 
                    ref int Max, 
                    ref int SteppingDelta, 
                    ref int Default);

        [System.Runtime.InteropServices.DispIdAttribute(83)]
        int SetMotionMask(int Index, int Left, int Top, int width, int height);
        
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        int PauseCapture();
        
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        int ResumeCapture();
        
        /// <summary>
        /// The result is a VARIANT; check its runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetVideoCaps();
        
        /// <summary>
        /// SingleFrameOpen, SingleFrameAdd and SingleFrameClose are called in that order. fps sets
        /// the frame rate of the sequence being built.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        int SingleFrameOpen(int fps);
        
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        int SingleFrameClose();
        
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        int SingleFrameAdd();
        
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        int SetAudioDelay(int DelayMS);

        /// <summary>
        /// The two pictures go in as OLE pictures, and the result comes back as a new OLE picture.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture CompareImages(
                    [In, MarshalAs(UnmanagedType.Interface)] 
                    stdole.StdPicture Picture1, 
                    [In, MarshalAs(UnmanagedType.Interface)] 
                    stdole.StdPicture Picture2, 
                    int Treshold, 
                    int Color1,
                    int Color2);
        
        /// <summary>
        /// BitmapHandle is a 32-bit int, which ties this call to 32-bit handles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        int SetBitmapOverlay(int BitmapHandle, int X, int Y, int TransColor, int Alpha);
        
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        int CameraControlGet(int Prop);
        
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        int CameraControlSet(int Prop, int Val);
        
        /// <summary>
        /// The parameter here is named nIndex, unlike its siblings, but it is still a plain index.
        /// Get the bound from GetVideoCodecCount.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVideoCodecName(int nIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAudioCodecName(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        int StartCapture2();

        [System.Runtime.InteropServices.DispIdAttribute(98)]
        int GetAudioInputCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAudioInputName(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        int GetVideoDeviceCount();

        [System.Runtime.InteropServices.DispIdAttribute(101)]
        int GetVideoCodecCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        int GetAudioCodecCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        int GetAudioDeviceCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        int StopBroadcast();
        
        /// <summary>
        /// MaxConnections limits how many clients the broadcast on port serves.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        int StartBroadcast(int port, int MaxConnections);
        
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        int GetProfileCount();

        /// <summary>
        /// Get the valid profile indices from GetProfileCount (DispId 106).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProfileName(int ProfileIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProfileDesc(int ProfileIndex);
        
        /// <summary>
        /// Returns a double, so fractional frame rates come through without rounding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        double GetActualFrameRate();
        
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        int SetAudioInputLevel(int Level);
        
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        int SetAudioVolume(int Volume);
        
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        int SetMasterAudioVolume(int LineID, int Volume);
        
        /// <summary>
        /// Settings are exchanged as a string. SetFilterSettings takes the same kind of Data
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilterSettings(int FilterID);
        
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        int SetFilterSettings(
                    int Filter, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Data);
        
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        double GetCapFileSize();
        
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        int ShowVideoCrossbarDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        int ShowUserFilterDlg(int FilterIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        int GetAudioLevel();
        
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        int SetVideoFormatEx(int CapabilityIndex);
        
        /// <summary>
        /// Passes a managed bool. The marshaller converts it to the COM boolean type for this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        bool SetHighPriority(bool High);
        
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        int LoadProfileFromURL(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string URL);
        
        /// <summary>
        /// The result is a VARIANT; inspect its runtime type before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object HTTPUpload(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string WebServer, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string WebPage, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Fields, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Files);
        
        /// <summary>
        /// Returns a raw IUnknown as object. Cast it to a COM interface that the object actually
        /// supports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetVRIUnknown();
        
        /// <summary>
        /// PCMData is both In and Out. Pass an initialised object, which the control may replace
        /// with the received samples.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        int ReceiveAudio(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string ServerAddress, 
                    bool Play, 
                    ref int nChannels, 
                    ref int nSamplesPerSecond, 
                    ref int nBytesPerSample, 
                    [In, Out, MarshalAs(UnmanagedType.Struct)] 
                    ref object PCMData);

        /// <summary>
        /// All five ref outputs need initial values. CapsFlags comes back alongside the range for
        /// Prop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        int CameraControlGetRange(
                    int Prop, 
                    ref int MinVal, 
                    ref int MaxVal, 
                    ref int SteppingDelta, 
                    ref int DefaultValue, 
                    ref int CapsFlags);

        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVideoDeviceDesc(int Index);
        
        /// <summary>
        /// The Audio flag chooses whether remote audio is played along with the video.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        int DisplayRemote(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string RemoteAddress, 
                    bool Audio);
        
        /// <summary>
        /// BitmapHandle is a 32-bit int, which ties this call to 32-bit handles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        int SingleFrameAddPicture(int BitmapHandle);
        
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        int SetFadeLevel(int NewLevel);
        
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        bool EnableMicroTouch(bool bEnable);
        
        /// <summary>
        /// TimeStart and TimeEnd are doubles, so the range can include fractions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        int RecompressEx(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SrcFile1, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SrcFile2, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string DestFile, 
                    double TimeStart, 
                    double TimeEnd);

        /// <summary>
        /// Returns the capability list as a string, where GetVideoCaps returns a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVideoCaps2();
        
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        int StartBroadcastPush(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string URL, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string User, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string password);

        [System.Runtime.InteropServices.DispIdAttribute(134)]
        int ShowVideoDisplayDlg();
        
        /// <summary>
        /// Left and Right are ref, so initialise them before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        int GetAudioLevel2(ref int Left, ref int Right);
        
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        int SendScriptCommand(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Type, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Data);
        
        /// <summary>
        /// port has a C# default of 21, the standard FTP control port. That default is applied at
        /// compile time at the call site, so changing it here only affects callers once they are
        /// recompiled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        bool UploadFile(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string server, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string username, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string password, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string path, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string server_filename, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string local_filepath, 
                    int port = 21);
        
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        int SetZoom(int Left, int Top, int width, int height);

        [System.Runtime.InteropServices.DispIdAttribute(139)]
        int SetChromaKey(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string BackImage, 
                    int MinTransparentColor, 
                    int MaxTransparentColor);
        
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        int PlayRemoteAudio(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string RemoteAddress);

        /// <summary>
        /// hDC is a 32-bit int, and the geometry and Alpha are passed as floats.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        int SetAlphaBitmap(int hDC, float X, float Y, float W, float H, float Alpha, int SrcKey);
        
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDeviceID(int DeviceIndex);

        [System.Runtime.InteropServices.DispIdAttribute(143)]
        int ApplyChromaKey(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SrcFile, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string BackFile, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string DestFile, 
                    int MinTransClr, 
                    int MaxTransClr);

        [System.Runtime.InteropServices.DispIdAttribute(144)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCapInfo(int ValueIndex);
        
        /// <summary>
        /// Returns the motion rectangles as a string. Divider is passed through to the control
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DetectMotionRects(int Divider);
        
        [System.Runtime.InteropServices.DispIdAttribute(146)]
        int SetAudioBalance(int Balance);
        
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        int GetColorIn(int X, int Y, int W, int H);
        
        [System.Runtime.InteropServices.DispIdAttribute(148)]
        int LightOn(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(149)]
        int FreezePreview(int Freeze);
        
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        bool CopyFrame();
        
        /// <summary>
        /// The parameter names vindex1 to vindex4 on the AWB members differ only in name. Each is
        /// the same kind of int argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(152)]
        int GetAWBR(int vindex1);
        
        [System.Runtime.InteropServices.DispIdAttribute(153)]
        void SetAWBR(int vindex2, int Value);

        [System.Runtime.InteropServices.DispIdAttribute(154)]
        int GetAWBG(int vindex1);

        [System.Runtime.InteropServices.DispIdAttribute(155)]
        void SetAWBG(int vindex2, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        int GetAWBB(int vindex3);
        
        [System.Runtime.InteropServices.DispIdAttribute(157)]
        void SetAWBB(int vindex4, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(158)]
        int GetMonochrome(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(159)]
        void SetMonochrome(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        int GetSaturation(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(161)]
        void SetSaturation(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(162)]
        int GetSharpness(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(163)]
        void SetSharpness(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(164)]
        int GetBrightness(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(165)]
        void SetBrightness(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(166)]
        int GetContrast(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(167)]
        void SetContrast(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(168)]
        int GetMirror(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(169)]
        void SetMirror(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(170)]
        int GetHue(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(171)]
        void SetHue(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(172)]
        int GetAutoExposure(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(173)]
        void SetAutoExposure(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(174)]
        int GetExposure(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        void SetExposure(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(176)]
        int GetAutoExposureDetectRegion(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(177)]
        void SetAutoExposureDetectRegion(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(178)]
        int GetCompression_Ratio(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(179)]
        void SetCompression_Ratio(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(180)]
        int GetCompression(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(181)]
        void SetCompression(int vindex, int Value);
        
        /// <summary>
        /// Converts pixels to a length using magnification, a width and an index. The units of the
        /// result are set by the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(182)]
        double Pix2Length(double fPixel, double fMag, int vWidth, int vindex);
        
        /// <summary>
        /// Same as Pix2Length, but it takes a product name string in place of vindex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(183)]
        double Pix2Length2(
                    double fPixel, 
                    double fMag, 
                    int pWidth, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string ProductName);
        
        [System.Runtime.InteropServices.DispIdAttribute(184)]
        int GetExposureStability(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(185)]
        void SetExposureStability(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(186)]
        void FreezeAWB(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(187)]
        int GetVideoWindowHandle(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(188)]
        int GetLuma(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(189)]
        void SetLEDStrobeLength(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(190)]
        int GetFocusLength(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(191)]
        void ImageFusion(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string strTargetFileName, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string strSrcImage1Name, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string strSrcImage2Name);
        
        /// <summary>
        /// The parameter name is spelled ValtageValue. Named-argument calls must use that exact
        /// spelling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(192)]
        void WriteLiquidLensVoltage(int vindex, int ValtageValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(193)]
        int GetExposureValue(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(194)]
        void SetExposureValue(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(195)]
        int GetGain(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(196)]
        void SetGain(int vindex, int Value);

        [System.Runtime.InteropServices.DispIdAttribute(197)]
        int GetAETarget(int vindex);

        [System.Runtime.InteropServices.DispIdAttribute(198)]
        void SetAETarget(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(199)]
        int GetAEStability(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        void SetAEStability(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        void SetExposureTime(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        int GetEDR(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        void SetEDR(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        int GetEDRExposure(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        void SetEDRExposure(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        int GetLEDState(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        void SetLEDState(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        int KnobMotorRotate(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        void SetFlicker(int Value);
        
        /// <summary>
        /// Init takes one int, and the control decides what it means.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        void Init(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        int PicZeroVoltage();
        
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        void FrameSet1375(int Value);
        
        /// <summary>
        /// GetPICReg and SetPICReg read and write by raw address, with no checking on the managed
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        int GetPICReg(int Address);
        
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        void SetPICReg(int Address, int Value);
        
        /// <summary>
        /// The Set88x/Get88x and Set90x/Get90x pairs pass register addresses and data as signed
        /// ints. Values above 0x7FFFFFFF must be given as their negative two's-complement
        /// equivalent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(215)]
        int Set88x(int vindex, int ulAddr, int ulData);
        
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        int Get88x(int vindex, int ulAddr);
        
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        double GetAMR(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        int GetRGB2AVGArea(
                    int nAreaIndex, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename);
        
        /// <summary>
        /// The result is a VARIANT; check its runtime type before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBarcode();
        
        [System.Runtime.InteropServices.DispIdAttribute(220)]
        void BarcodeInit();
        
        [System.Runtime.InteropServices.DispIdAttribute(221)]
        void ShowBarcodeSettingDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(222)]
        void SaveEDR(
                    int vindex, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename);
        
        /// <summary>
        /// SaveEDOF takes an Address/Value pair along with the file name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(223)]
        void SaveEDOF(
                    int Address, 
                    int Value, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename);
        
        [System.Runtime.InteropServices.DispIdAttribute(224)]
        int Set90x(int vindex, int ulAddr, int ulData);
        
        [System.Runtime.InteropServices.DispIdAttribute(225)]
        int Get90x(int vindex, int ulAddr);
        
        [System.Runtime.InteropServices.DispIdAttribute(226)]
        void AutoFocus(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(227)]
        void SetSerialNum(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SerialNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(228)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSerialNum();
        
        [System.Runtime.InteropServices.DispIdAttribute(229)]
        void SetSpecialID(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SpecialID);
        
        [System.Runtime.InteropServices.DispIdAttribute(230)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSpecialID();
        
        [System.Runtime.InteropServices.DispIdAttribute(231)]
        void SetLowLight(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(232)]
        int GetNegative(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        void SetNegative(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(234)]
        void DisableAMR();
        
        [System.Runtime.InteropServices.DispIdAttribute(235)]
        void SetStrobeRate(double Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(236)]
        void SetStrobeMode(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(237)]
        void DisableFootPedal();
        
        [System.Runtime.InteropServices.DispIdAttribute(238)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVideoDeviceName2(int Index);

        /// <summary>
        /// DispId -552 is the standard OLE dispatch id for an About box, which hosts look for by
        /// that id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        void AboutBox();
    }
#endif
    
    // This class interfaces the COM object to managed code.
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("922FB007-DD9A-11D3-BD8D-DAAFCB8D9378")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FLicensed | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("TelveMex._DBellaZoEvents\0\0")]
    public partial class BellaZoClass : _DBellaZo, BellaZo, _DBellaZoEvents_Event {
        
        /// <summary>
        /// The class holds no managed code. InternalCall with MethodCodeType.Runtime makes the CLR
        /// route every call to the COM object. PreserveSig means the declared return value is the
        /// native return, and a failing HRESULT is not turned into an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool SaveFrame(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename);
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool StartCapture();
        
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool StopCapture();
        
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool SetVideoFormat(int width, int height);
        
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetCapStatus(
                    out int ImageWidth, 
                    out int ImageHeight, 
                    out int CurrentVideoFrame, 
                    out int CurrentVideoFramesDropped, 
                    out int CurrentTimeElapsedMS, 
                    out int fCapturingNow);
        
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern stdole.StdPicture GrabFrame();
        
        /// <summary>
        /// The Optional marker on resize must match the interface declaration, or the class no
        /// longer implements the member as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool SaveFrameJPG(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename, 
                    int quality, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional()] object resize);
        
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool UploadFrame(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string server, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string username, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string password, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string path, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename, 
                    int port, 
                    int quality);
        
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool GetAudioFormat(
                    ref int FmtTag, 
                    ref int nChannels, 
                    ref int nSamplesPerSec, 
                    ref int nAvgBytesPerSec, 
                    ref int nBlockAlign, 
                    ref int wBitsPerSample);
        
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool SetAudioFormat(
                    int FmtTag, 
                    int nChannels, 
                    int nSamplesPerSec, 
                    int nAvgBytesPerSec, 
                    int nBlockAlign, 
                    int nBitsPerSample);
        
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int DetectMotion();
        
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVideoDeviceName(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAudioDeviceName(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int AllocCapFile(int FileSizeMb);
        
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int CopyCaptureFile(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string New);
        
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int Recompress(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SrcFile, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string DestFile);
        
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetRGB();
        
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetTextOverlay(
                    int Index, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Caption, 
                    int X, 
                    int Y, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string FontName, 
                    int FontSize, 
                    int FColor, 
                    int BColor);
        
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetCrop(int X, int Y, int W, int H);
        
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetVideoFormat(ref int width, ref int height);
        
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SavePictureJPG(
                    [In, MarshalAs(UnmanagedType.Interface)] 
                    stdole.StdPicture Picture, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename, 
                    int quality);
        
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern stdole.StdPicture ReceiveFrame(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string ServerName);
        
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowVideoSourceDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowVideoFormatDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowVideoCodecDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowAudioCodecDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowAudioSourceDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowAudioFormatDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetFrameAsHBITMAP();
        
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetVideoProcAmpValueRange(
                    int ValueIndex, 
                    ref int Min, 
                    ref int Max, 
                    ref int SteppingDelta, 
                    ref int Default);
        
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetMotionMask(int Index, int Left, int Top, int width, int height);
        
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int PauseCapture();
        
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ResumeCapture();
        
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetVideoCaps();
        
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SingleFrameOpen(int fps);
        
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SingleFrameClose();
        
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SingleFrameAdd();
        
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetAudioDelay(int DelayMS);
        
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern stdole.StdPicture CompareImages(
                    [In, MarshalAs(UnmanagedType.Interface)] 
                    stdole.StdPicture Picture1, 
                    [In, MarshalAs(UnmanagedType.Interface)] 
                    stdole.StdPicture Picture2, 
                    int Treshold, 
                    int Color1,
                    int Color2);
        
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetBitmapOverlay(int BitmapHandle, int X, int Y, int TransColor, int Alpha);
        
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int CameraControlGet(int Prop);
        
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int CameraControlSet(int Prop, int Val);
        
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVideoCodecName(int nIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAudioCodecName(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int StartCapture2();
        
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAudioInputCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAudioInputName(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetVideoDeviceCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetVideoCodecCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAudioCodecCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAudioDeviceCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int StopBroadcast();
        
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int StartBroadcast(int port, int MaxConnections);
        
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetProfileCount();
        
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetProfileName(int ProfileIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetProfileDesc(int ProfileIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern double GetActualFrameRate();
        
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetAudioInputLevel(int Level);
        
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetAudioVolume(int Volume);
        
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetMasterAudioVolume(int LineID, int Volume);
        
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFilterSettings(int FilterID);
        
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetFilterSettings(
                    int Filter, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Data);
        
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern double GetCapFileSize();
        
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowVideoCrossbarDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowUserFilterDlg(int FilterIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAudioLevel();
        
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetVideoFormatEx(int CapabilityIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool SetHighPriority(bool High);
        
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int LoadProfileFromURL(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string URL);
        
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object HTTPUpload(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string WebServer, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string WebPage, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Fields, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Files);
        
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetVRIUnknown();
        
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ReceiveAudio(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string ServerAddress, 
                    bool Play, 
                    ref int nChannels, 
                    ref int nSamplesPerSecond, 
                    ref int nBytesPerSample, 
                    [In, Out, MarshalAs(UnmanagedType.Struct)] 
                    ref object PCMData);
        
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int CameraControlGetRange(
                    int Prop, 
                    ref int MinVal, 
                    ref int MaxVal, 
                    ref int SteppingDelta, 
                    ref int DefaultValue, 
                    ref int CapsFlags);
        
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVideoDeviceDesc(int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int DisplayRemote(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string RemoteAddress, 
                    bool Audio);
        
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SingleFrameAddPicture(int BitmapHandle);
        
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetFadeLevel(int NewLevel);
        
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool EnableMicroTouch(bool bEnable);
        
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int RecompressEx(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SrcFile1, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SrcFile2, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string DestFile, 
                    double TimeStart, 
                    double TimeEnd);
        
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVideoCaps2();
        
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int StartBroadcastPush(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string URL, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string User, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string password);
        
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ShowVideoDisplayDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAudioLevel2(ref int Left, ref int Right);
        
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SendScriptCommand(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Type, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string Data);
        
        /// <summary>
        /// This default of 21 repeats the interface's default. If they differ, the value a caller
        /// gets depends on whether it calls through the class or the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool UploadFile(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string server, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string username, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string password, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string path, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string server_filename, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string local_filepath, 
                    int port = 21);
        
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetZoom(int Left, int Top, int width, int height);
        
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetChromaKey(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string BackImage, 
                    int MinTransparentColor, 
                    int MaxTransparentColor);
        
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int PlayRemoteAudio(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string RemoteAddress);
        
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetAlphaBitmap(int hDC, float X, float Y, float W, float H, float Alpha, int SrcKey);
        
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDeviceID(int DeviceIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(143)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int ApplyChromaKey(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SrcFile, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string BackFile, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string DestFile, 
                    int MinTransClr, 
                    int MaxTransClr);
        
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCapInfo(int ValueIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DetectMotionRects(int Divider);
        
        [System.Runtime.InteropServices.DispIdAttribute(146)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int SetAudioBalance(int Balance);
        
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetColorIn(int X, int Y, int W, int H);
        
        [System.Runtime.InteropServices.DispIdAttribute(148)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int LightOn(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(149)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int FreezePreview(int Freeze);
        
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool CopyFrame();
        
        [System.Runtime.InteropServices.DispIdAttribute(152)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAWBR(int vindex1);
        
        [System.Runtime.InteropServices.DispIdAttribute(153)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetAWBR(int vindex2, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(154)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAWBG(int vindex1);
        
        [System.Runtime.InteropServices.DispIdAttribute(155)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetAWBG(int vindex2, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAWBB(int vindex3);
        
        [System.Runtime.InteropServices.DispIdAttribute(157)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetAWBB(int vindex4, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(158)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetMonochrome(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(159)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetMonochrome(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetSaturation(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(161)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetSaturation(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(162)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetSharpness(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(163)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetSharpness(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(164)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetBrightness(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(165)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetBrightness(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(166)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetContrast(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(167)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetContrast(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(168)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetMirror(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(169)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetMirror(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(170)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetHue(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(171)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetHue(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(172)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAutoExposure(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(173)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetAutoExposure(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(174)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetExposure(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetExposure(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(176)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAutoExposureDetectRegion(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(177)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetAutoExposureDetectRegion(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(178)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetCompression_Ratio(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(179)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetCompression_Ratio(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(180)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetCompression(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(181)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetCompression(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(182)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern double Pix2Length(double fPixel, double fMag, int vWidth, int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(183)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern double Pix2Length2(
                    double fPixel, 
                    double fMag, 
                    int pWidth, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string ProductName);
        
        [System.Runtime.InteropServices.DispIdAttribute(184)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetExposureStability(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(185)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetExposureStability(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(186)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void FreezeAWB(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(187)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetVideoWindowHandle(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(188)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetLuma(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(189)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetLEDStrobeLength(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(190)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetFocusLength(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(191)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ImageFusion(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string strTargetFileName, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string strSrcImage1Name, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string strSrcImage2Name);
        
        [System.Runtime.InteropServices.DispIdAttribute(192)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void WriteLiquidLensVoltage(int vindex, int ValtageValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(193)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetExposureValue(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(194)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetExposureValue(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(195)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetGain(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(196)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetGain(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(197)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAETarget(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(198)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetAETarget(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(199)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetAEStability(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetAEStability(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetExposureTime(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetEDR(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetEDR(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetEDRExposure(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetEDRExposure(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetLEDState(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetLEDState(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int KnobMotorRotate(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetFlicker(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Init(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int PicZeroVoltage();
        
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void FrameSet1375(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetPICReg(int Address);
        
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetPICReg(int Address, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(215)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int Set88x(int vindex, int ulAddr, int ulData);
        
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int Get88x(int vindex, int ulAddr);
        
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern double GetAMR(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetRGB2AVGArea(
                    int nAreaIndex, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename);
        
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetBarcode();
        
        [System.Runtime.InteropServices.DispIdAttribute(220)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void BarcodeInit();
        
        [System.Runtime.InteropServices.DispIdAttribute(221)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ShowBarcodeSettingDlg();
        
        [System.Runtime.InteropServices.DispIdAttribute(222)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SaveEDR(
                    int vindex, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename);
        
        [System.Runtime.InteropServices.DispIdAttribute(223)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SaveEDOF(
                    int Address, 
                    int Value, 
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string filename);
        
        [System.Runtime.InteropServices.DispIdAttribute(224)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int Set90x(int vindex, int ulAddr, int ulData);
        
        [System.Runtime.InteropServices.DispIdAttribute(225)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int Get90x(int vindex, int ulAddr);
        
        [System.Runtime.InteropServices.DispIdAttribute(226)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void AutoFocus(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(227)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetSerialNum(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SerialNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(228)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSerialNum();
        
        [System.Runtime.InteropServices.DispIdAttribute(229)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetSpecialID(
                    [In, MarshalAs(UnmanagedType.BStr)] 
                    string SpecialID);
        
        [System.Runtime.InteropServices.DispIdAttribute(230)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSpecialID();
        
        [System.Runtime.InteropServices.DispIdAttribute(231)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetLowLight(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(232)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern int GetNegative(int vindex);
        
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetNegative(int vindex, int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(234)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void DisableAMR();
        
        [System.Runtime.InteropServices.DispIdAttribute(235)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetStrobeRate(double Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(236)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetStrobeMode(int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(237)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void DisableFootPedal();
        
        [System.Runtime.InteropServices.DispIdAttribute(238)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVideoDeviceName2(int Index);

        /// <summary>
        /// The attributes on each extern member must match the interface's DispId and marshalling
        /// exactly, because the runtime dispatches through them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
    }
}
