/*
 * Declares a late-bound COM dispatch interface through which managed code calls a native object.
 * The runtime supplies every method body and routes each call through IDispatch by the member's
 * DispId, not by vtable slot. The member names refer to frame capture, audio, broadcasting,
 * overlays and per-device camera settings. Arguments and results are plain ints, doubles, floats,
 * bools, BSTR strings, VARIANTs, IUnknown or OLE picture objects. No state is kept on the managed
 * side, so any order in which members must be called is set by the native object, not by this
 * declaration.
 */
namespace TelveMex {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("922FB005-DD9A-11D3-BD8D-DAAFCB8D9378")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public partial interface _DBellaZo {
        /// <summary>
        /// The runtime sends the number in each DispId attribute to IDispatch::Invoke, not the
        /// method name or its place in the interface. A member can therefore be renamed or moved
        /// freely, but its id must stay as the native type library defines it. MarshalAs BStr
        /// converts the managed string to a BSTR for the call, and PreserveSig keeps the declared
        /// bool as the method's return value.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool SaveFrame([MarshalAs(UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// Takes no arguments, so any capture state it touches lives only in the native object.
        /// GetCapStatus (DispId 57) is the member whose out parameter named fCapturingNow reports
        /// such a flag back to managed code.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool StartCapture();
        
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool StopCapture();
        
        /// <summary>
        /// Width and height pass by value as ints. GetVideoFormat (DispId 72) reads the pair back
        /// through ref parameters, and SetVideoFormatEx (DispId 119) takes a single capability
        /// index instead of a size.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool SetVideoFormat(int width, int height);
        
        /// <summary>
        /// All six values come back through out parameters, so C# callers need not initialise them,
        /// and the int return is a separate result. fCapturingNow is typed int rather than bool, so
        /// any test on it is numeric.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetCapStatus(out int ImageWidth, out int ImageHeight, out int CurrentVideoFrame, out int CurrentVideoFramesDropped, out int CurrentTimeElapsedMS, out int fCapturingNow);
        
        /// <summary>
        /// Returns an OLE picture marshalled as a COM interface, using the StdPicture type from the
        /// stdole interop assembly. The result can go straight to SavePictureJPG or CompareImages,
        /// whose picture parameters use the same marshalling.
        /// </summary>
        [DispId(58)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        stdole.StdPicture GrabFrame();
        
        /// <summary>
        /// resize is a VARIANT marked Optional. When a C# caller leaves it out, the compiler passes
        /// Type.Missing, which the interop layer sends as a missing argument rather than as null.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool SaveFrameJPG([MarshalAs(UnmanagedType.BStr)] string filename, int quality, [Optional] [MarshalAs(UnmanagedType.Struct)] object resize);
        
        /// <summary>
        /// Server, username, password, path and filename are five adjacent strings, so swapping two
        /// of them still compiles. Check argument order by eye or use named arguments. port and
        /// quality follow as plain ints, and neither has a default here, unlike the port in
        /// UploadFile.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool UploadFrame([MarshalAs(UnmanagedType.BStr)] string server, [MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password, [MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] string filename, int port, int quality);
        
        /// <summary>
        /// Every parameter is ref, so C# requires each variable to be assigned before the call. The
        /// current values travel to the native side, and whatever it writes back replaces them. The
        /// six values are in the same order as in SetAudioFormat, which takes them by value.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool GetAudioFormat(ref int FmtTag, ref int nChannels, ref int nSamplesPerSec, ref int nAvgBytesPerSec, ref int nBlockAlign, ref int wBitsPerSample);
        
        /// <summary>
        /// The last parameter is named nBitsPerSample here but wBitsPerSample in GetAudioFormat.
        /// Interface calls pass arguments by position, so the difference only matters to callers
        /// who use C# named arguments.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool SetAudioFormat(int FmtTag, int nChannels, int nSamplesPerSec, int nAvgBytesPerSec, int nBlockAlign, int nBitsPerSample);
        
        /// <summary>
        /// Returns a plain int. The related members are SetMotionMask (DispId 83), which takes an
        /// index plus left, top, width and height, and DetectMotionRects (DispId 145), which
        /// returns a BSTR.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int DetectMotion();
        
        /// <summary>
        /// The declaration fixes no index range. GetVideoDeviceCount (DispId 100) supplies the
        /// count to iterate against, and GetVideoDeviceDesc (126) and GetVideoDeviceName2 (238)
        /// take an index the same way.
        /// </summary>
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetVideoDeviceName(int Index);
        
        /// <summary>
        /// Pairs with GetAudioDeviceCount (DispId 103). GetAudioInputName (DispId 99) and
        /// GetAudioInputCount (98) form a separate index and count pair, so an index valid for one
        /// list is not implied valid for the other.
        /// </summary>
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetAudioDeviceName(int Index);
        
        /// <summary>
        /// Takes the size as an int, while GetCapFileSize (DispId 115) returns a double.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int AllocCapFile(int FileSizeMb);
        
        /// <summary>
        /// The parameter is named New, which is a legal C# identifier because the keyword is
        /// lowercase new. The name only matters to callers using named arguments.
        /// </summary>
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int CopyCaptureFile([MarshalAs(UnmanagedType.BStr)] string New);
        
        /// <summary>
        /// Both parameters are strings, source first and destination last. RecompressEx (DispId
        /// 131) adds a second source and a start and end time as doubles.
        /// </summary>
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int Recompress([MarshalAs(UnmanagedType.BStr)] string SrcFile, [MarshalAs(UnmanagedType.BStr)] string DestFile);
        
        /// <summary>
        /// The result is a VARIANT converted to a managed object, so its runtime type is whatever
        /// the native side puts in it. Callers must test or cast it rather than assume a shape.
        /// </summary>
        [DispId(69)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        object GetRGB();
        
        /// <summary>
        /// The order is Index, caption, X and Y, font name, font size, then foreground and
        /// background colours as plain ints. Caption and FontName are both strings but are not
        /// adjacent, so swapping them still compiles.
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetTextOverlay(int Index, [MarshalAs(UnmanagedType.BStr)] string Caption, int X, int Y, [MarshalAs(UnmanagedType.BStr)] string FontName, int FontSize, int FColor, int BColor);
        
        /// <summary>
        /// Four ints in X, Y, W, H order. SetZoom (DispId 138) uses the same shape but names its
        /// values Left, Top, width and height.
        /// </summary>
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetCrop(int X, int Y, int W, int H);
        
        /// <summary>
        /// Both values are ref, so they must be initialised before the call. The int return is
        /// separate from the size written back.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetVideoFormat(ref int width, ref int height);
        
        /// <summary>
        /// Takes a picture object such as the one GrabFrame or ReceiveFrame returns, then a file
        /// name and an int quality. The same kind of quality int appears in SaveFrameJPG and
        /// UploadFrame.
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SavePictureJPG([MarshalAs(UnmanagedType.Interface)] stdole.StdPicture Picture, [MarshalAs(UnmanagedType.BStr)] string filename, int quality);
        
        /// <summary>
        /// Takes a server name as a BSTR and returns a picture marshalled the same way as
        /// GrabFrame's result.
        /// </summary>
        [DispId(74)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        stdole.StdPicture ReceiveFrame([MarshalAs(UnmanagedType.BStr)] string ServerName);
        
        /// <summary>
        /// This member and the five after it take no arguments and return an int.
        /// ShowVideoCrossbarDlg, ShowUserFilterDlg (which takes a filter index) and
        /// ShowVideoDisplayDlg follow the same pattern further down.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowVideoSourceDlg();
        
        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowVideoFormatDlg();
        
        [DispId(77)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowVideoCodecDlg();
        
        [DispId(78)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowAudioCodecDlg();
        
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowAudioSourceDlg();
        
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowAudioFormatDlg();
        
        /// <summary>
        /// The result is an int. SingleFrameAddPicture (DispId 128) and SetBitmapOverlay (DispId
        /// 92) both take an int named BitmapHandle, so a value from here can be passed to them
        /// without conversion.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetFrameAsHBITMAP();
        
        /// <summary>
        /// ValueIndex goes in by value, and the four range values come back through ref parameters
        /// that C# requires to be initialised first. CameraControlGetRange (DispId 125) has the
        /// same shape plus a CapsFlags value.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetVideoProcAmpValueRange(int ValueIndex, ref int Min, ref int Max, ref int SteppingDelta, ref int Default);
        
        [DispId(83)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetMotionMask(int Index, int Left, int Top, int width, int height);
        
        /// <summary>
        /// Unlike StartCapture and StopCapture, which return bool, this pair returns int, so
        /// success checks differ between the two pairs.
        /// </summary>
        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int PauseCapture();
        
        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ResumeCapture();
        
        /// <summary>
        /// Returns a VARIANT whose managed type must be inspected. GetVideoCaps2 (DispId 132) takes
        /// no arguments either but returns a BSTR.
        /// </summary>
        [DispId(86)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        object GetVideoCaps();
        
        /// <summary>
        /// The single-frame members are SingleFrameOpen with an int rate, SingleFrameAdd with no
        /// arguments, SingleFrameAddPicture with a bitmap handle, and SingleFrameClose. The
        /// declaration enforces no order among them.
        /// </summary>
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SingleFrameOpen(int fps);
        
        [DispId(88)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SingleFrameClose();
        
        [DispId(89)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SingleFrameAdd();
        
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetAudioDelay(int DelayMS);
        
        /// <summary>
        /// Two pictures go in with a threshold and two colour ints, and a new picture comes back.
        /// Treshold is the parameter's spelling as declared, seen only by callers using named
        /// arguments.
        /// </summary>
        [DispId(91)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        stdole.StdPicture CompareImages([MarshalAs(UnmanagedType.Interface)] stdole.StdPicture Picture1, [MarshalAs(UnmanagedType.Interface)] stdole.StdPicture Picture2, int Treshold, int Color1, int Color2);
        
        /// <summary>
        /// Every argument, including the handle and the alpha value, is an int passed by value.
        /// SetAlphaBitmap (DispId 141) takes float geometry instead.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetBitmapOverlay(int BitmapHandle, int X, int Y, int TransColor, int Alpha);
        
        /// <summary>
        /// Get takes a property number and returns its value as an int. CameraControlSet takes the
        /// same number plus the new value.
        /// </summary>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int CameraControlGet(int Prop);
        
        [DispId(94)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int CameraControlSet(int Prop, int Val);
        
        [DispId(95)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetVideoCodecName(int nIndex);
        
        [DispId(96)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetAudioCodecName(int Index);
        
        /// <summary>
        /// Has a different DispId and return type from StartCapture (int here, bool there), so the
        /// two are separate native entry points.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int StartCapture2();
        
        [DispId(98)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAudioInputCount();
        
        [DispId(99)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetAudioInputName(int Index);
        
        /// <summary>
        /// This member and the three count members after it take no arguments and return a plain
        /// int, which serves as the bound for the matching name lookups.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetVideoDeviceCount();
        
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetVideoCodecCount();
        
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAudioCodecCount();
        
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAudioDeviceCount();
        
        /// <summary>
        /// StopBroadcast has the lower DispId. Declaration order means nothing to dispatch and says
        /// nothing about the order in which to call the pair.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int StopBroadcast();
        
        /// <summary>
        /// Takes a port and a connection limit. StartBroadcastPush (DispId 133) takes a URL, user
        /// and password as strings instead.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int StartBroadcast(int port, int MaxConnections);
        
        /// <summary>
        /// GetProfileName and GetProfileDesc below take the same ProfileIndex, bounded by this
        /// count.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetProfileCount();
        
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetProfileName(int ProfileIndex);
        
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetProfileDesc(int ProfileIndex);
        
        /// <summary>
        /// Returns a double, unlike most members here.
        /// </summary>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        double GetActualFrameRate();
        
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetAudioInputLevel(int Level);
        
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetAudioVolume(int Volume);
        
        /// <summary>
        /// Takes a line id before the volume, while SetAudioVolume and SetAudioInputLevel above
        /// take a single int.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetMasterAudioVolume(int LineID, int Volume);
        
        /// <summary>
        /// The string returned here has the same BSTR type that SetFilterSettings accepts as Data,
        /// so a value read here can be passed back without type conversion. Note that the id
        /// parameter is named FilterID here and Filter in the setter.
        /// </summary>
        [DispId(113)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetFilterSettings(int FilterID);
        
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetFilterSettings(int Filter, [MarshalAs(UnmanagedType.BStr)] string Data);
        
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        double GetCapFileSize();
        
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowVideoCrossbarDlg();
        
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowUserFilterDlg(int FilterIndex);
        
        /// <summary>
        /// Returns one int. GetAudioLevel2 (DispId 135) reports left and right through two ref
        /// parameters instead.
        /// </summary>
        [DispId(118)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAudioLevel();
        
        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetVideoFormatEx(int CapabilityIndex);
        
        /// <summary>
        /// Both the argument and the result are bool, marshalled through the dispatch call.
        /// </summary>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool SetHighPriority(bool High);
        
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int LoadProfileFromURL([MarshalAs(UnmanagedType.BStr)] string URL);
        
        /// <summary>
        /// Takes four strings and returns a VARIANT, so the result's managed type must be checked
        /// before use.
        /// </summary>
        [DispId(122)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        object HTTPUpload([MarshalAs(UnmanagedType.BStr)] string WebServer, [MarshalAs(UnmanagedType.BStr)] string WebPage, [MarshalAs(UnmanagedType.BStr)] string Fields, [MarshalAs(UnmanagedType.BStr)] string Files);
        
        /// <summary>
        /// Marshalled as IUnknown, the result is a COM object wrapper with no declared interface
        /// type. Callers must cast it to an interface they declare before calling anything on it.
        /// </summary>
        [DispId(123)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        object GetVRIUnknown();
        
        /// <summary>
        /// PCMData is a VARIANT passed by reference. The native side can replace it, so after the
        /// call the managed object may be a different instance and type from the one passed in. The
        /// three format values are ref ints and must be initialised first.
        /// </summary>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ReceiveAudio([MarshalAs(UnmanagedType.BStr)] string ServerAddress, bool Play, ref int nChannels, ref int nSamplesPerSecond, ref int nBytesPerSample, [MarshalAs(UnmanagedType.Struct)] ref object PCMData);
        
        /// <summary>
        /// Prop goes in by value, and the five other values come back through ref parameters that
        /// must be assigned before the call.
        /// </summary>
        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int CameraControlGetRange(int Prop, ref int MinVal, ref int MaxVal, ref int SteppingDelta, ref int DefaultValue, ref int CapsFlags);
        
        [DispId(126)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetVideoDeviceDesc(int Index);
        
        /// <summary>
        /// The bool Audio follows the address string, and both pass by value.
        /// </summary>
        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int DisplayRemote([MarshalAs(UnmanagedType.BStr)] string RemoteAddress, bool Audio);
        
        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SingleFrameAddPicture(int BitmapHandle);
        
        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetFadeLevel(int NewLevel);
        
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool EnableMicroTouch(bool bEnable);
        
        /// <summary>
        /// TimeStart and TimeEnd are doubles. An int argument converts to them implicitly.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int RecompressEx([MarshalAs(UnmanagedType.BStr)] string SrcFile1, [MarshalAs(UnmanagedType.BStr)] string SrcFile2, [MarshalAs(UnmanagedType.BStr)] string DestFile, double TimeStart, double TimeEnd);
        
        [DispId(132)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetVideoCaps2();
        
        /// <summary>
        /// URL, user and password are three adjacent strings, so their order is not checked by the
        /// compiler.
        /// </summary>
        [DispId(133)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int StartBroadcastPush([MarshalAs(UnmanagedType.BStr)] string URL, [MarshalAs(UnmanagedType.BStr)] string User, [MarshalAs(UnmanagedType.BStr)] string password);
        
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ShowVideoDisplayDlg();
        
        /// <summary>
        /// Left and Right are ref, so both must be initialised before the call, and both are
        /// overwritten by whatever the native side returns.
        /// </summary>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAudioLevel2(ref int Left, ref int Right);
        
        /// <summary>
        /// The first parameter is named Type. Inside this signature it is just an identifier, not
        /// System.Type.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SendScriptCommand([MarshalAs(UnmanagedType.BStr)] string Type, [MarshalAs(UnmanagedType.BStr)] string Data);
        
        /// <summary>
        /// port is Optional with a default of 21, so a C# caller who omits it passes 21. Six
        /// strings sit side by side before it, so argument order is not checked by the compiler.
        /// Unlike UploadFrame, this member takes a local file path rather than a quality value.
        /// </summary>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool UploadFile([MarshalAs(UnmanagedType.BStr)] string server, [MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password, [MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] string server_filename, [MarshalAs(UnmanagedType.BStr)] string local_filepath, [Optional] [DefaultParameterValue(21)] int port);
        
        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetZoom(int Left, int Top, int width, int height);
        
        /// <summary>
        /// Takes a background image path and a colour range as two ints. ApplyChromaKey (DispId
        /// 143) uses the same colour pair after three file paths.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetChromaKey([MarshalAs(UnmanagedType.BStr)] string BackImage, int MinTransparentColor, int MaxTransparentColor);
        
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int PlayRemoteAudio([MarshalAs(UnmanagedType.BStr)] string RemoteAddress);
        
        /// <summary>
        /// The geometry values and Alpha are floats, unlike the int coordinates used elsewhere. An
        /// int argument converts implicitly, but a double argument needs an explicit cast.
        /// </summary>
        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetAlphaBitmap(int hDC, float X, float Y, float W, float H, float Alpha, int SrcKey);
        
        [DispId(142)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetDeviceID(int DeviceIndex);
        
        /// <summary>
        /// Source, background and destination are three adjacent strings, followed by the minimum
        /// and maximum colour ints.
        /// </summary>
        [DispId(143)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int ApplyChromaKey([MarshalAs(UnmanagedType.BStr)] string SrcFile, [MarshalAs(UnmanagedType.BStr)] string BackFile, [MarshalAs(UnmanagedType.BStr)] string DestFile, int MinTransClr, int MaxTransClr);
        
        [DispId(144)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetCapInfo(int ValueIndex);
        
        /// <summary>
        /// Divider is an int, and the result comes back as a BSTR converted to a managed string.
        /// </summary>
        [DispId(145)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string DetectMotionRects(int Divider);
        
        [DispId(146)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int SetAudioBalance(int Balance);
        
        /// <summary>
        /// Four ints in X, Y, W, H order, the same order as SetCrop, returning a single int.
        /// </summary>
        [DispId(147)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetColorIn(int X, int Y, int W, int H);
        
        [DispId(148)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int LightOn(int Value);
        
        /// <summary>
        /// The freeze flag is an int, not a bool, so callers pass a number.
        /// </summary>
        [DispId(149)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int FreezePreview(int Freeze);
        
        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        bool CopyFrame();
        
        /// <summary>
        /// From here most members come in getter and setter pairs on consecutive DispIds. The
        /// getter takes a device index and returns an int, and the setter takes the same index plus
        /// Value and returns void, so the setter gives no result to check. The index names vary
        /// (vindex1 to vindex4, vindex), but all are ints passed by value and only their position
        /// matters. DispId 152 follows 150 directly, so any new member needs an id that no other
        /// member uses.
        /// </summary>
        [DispId(152)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAWBR(int vindex1);
        
        [DispId(153)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetAWBR(int vindex2, int Value);
        
        [DispId(154)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAWBG(int vindex1);
        
        [DispId(155)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetAWBG(int vindex2, int Value);
        
        [DispId(156)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAWBB(int vindex3);
        
        [DispId(157)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetAWBB(int vindex4, int Value);
        
        [DispId(158)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetMonochrome(int vindex);
        
        [DispId(159)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetMonochrome(int vindex, int Value);
        
        [DispId(160)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetSaturation(int vindex);
        
        [DispId(161)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetSaturation(int vindex, int Value);
        
        [DispId(162)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetSharpness(int vindex);
        
        [DispId(163)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetSharpness(int vindex, int Value);
        
        [DispId(164)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetBrightness(int vindex);
        
        [DispId(165)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetBrightness(int vindex, int Value);
        
        [DispId(166)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetContrast(int vindex);
        
        [DispId(167)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetContrast(int vindex, int Value);
        
        /// <summary>
        /// Same pair shape as its neighbours. Value is an int even where only two states might be
        /// expected, so callers pass a number.
        /// </summary>
        [DispId(168)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetMirror(int vindex);
        
        [DispId(169)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetMirror(int vindex, int Value);
        
        [DispId(170)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetHue(int vindex);
        
        [DispId(171)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetHue(int vindex, int Value);
        
        [DispId(172)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAutoExposure(int vindex);
        
        [DispId(173)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetAutoExposure(int vindex, int Value);
        
        [DispId(174)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetExposure(int vindex);
        
        [DispId(175)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetExposure(int vindex, int Value);
        
        [DispId(176)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAutoExposureDetectRegion(int vindex);
        
        [DispId(177)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetAutoExposureDetectRegion(int vindex, int Value);
        
        [DispId(178)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetCompression_Ratio(int vindex);
        
        [DispId(179)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetCompression_Ratio(int vindex, int Value);
        
        [DispId(180)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetCompression(int vindex);
        
        [DispId(181)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetCompression(int vindex, int Value);
        
        /// <summary>
        /// fPixel and fMag are doubles and vWidth is an int. Pix2Length2 below keeps the first
        /// three and replaces the device index with a product name string.
        /// </summary>
        [DispId(182)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        double Pix2Length(double fPixel, double fMag, int vWidth, int vindex);
        
        [DispId(183)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        double Pix2Length2(double fPixel, double fMag, int pWidth, [MarshalAs(UnmanagedType.BStr)] string ProductName);
        
        [DispId(184)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetExposureStability(int vindex);
        
        [DispId(185)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetExposureStability(int vindex, int Value);
        
        /// <summary>
        /// Has the setter shape, index plus Value returning void, but no matching getter.
        /// </summary>
        [DispId(186)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void FreezeAWB(int vindex, int Value);
        
        /// <summary>
        /// Returns an int and takes only the device index.
        /// </summary>
        [DispId(187)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetVideoWindowHandle(int vindex);
        
        [DispId(188)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetLuma(int vindex);
        
        [DispId(189)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetLEDStrobeLength(int vindex, int Value);
        
        [DispId(190)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetFocusLength(int vindex);
        
        /// <summary>
        /// The target file name comes first and the two sources after it, the reverse of
        /// Recompress, where the destination is last. Returns void, so no result is reported.
        /// </summary>
        [DispId(191)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void ImageFusion([MarshalAs(UnmanagedType.BStr)] string strTargetFileName, [MarshalAs(UnmanagedType.BStr)] string strSrcImage1Name, [MarshalAs(UnmanagedType.BStr)] string strSrcImage2Name);
        
        /// <summary>
        /// ValtageValue is the parameter's spelling as declared, seen only by callers using named
        /// arguments.
        /// </summary>
        [DispId(192)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void WriteLiquidLensVoltage(int vindex, int ValtageValue);
        
        [DispId(193)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetExposureValue(int vindex);
        
        [DispId(194)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetExposureValue(int vindex, int Value);
        
        [DispId(195)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetGain(int vindex);
        
        [DispId(196)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetGain(int vindex, int Value);
        
        [DispId(197)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAETarget(int vindex);
        
        [DispId(198)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetAETarget(int vindex, int Value);
        
        [DispId(199)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetAEStability(int vindex);
        
        [DispId(200)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetAEStability(int vindex, int Value);
        
        /// <summary>
        /// A setter with no getter on the neighbouring DispIds. GetExposureValue and
        /// SetExposureValue (193 and 194) form a separate pair.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetExposureTime(int vindex, int Value);
        
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetEDR(int vindex);
        
        [DispId(203)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetEDR(int vindex, int Value);
        
        [DispId(204)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetEDRExposure(int vindex);
        
        [DispId(205)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetEDRExposure(int vindex, int Value);
        
        [DispId(206)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetLEDState(int vindex);
        
        [DispId(207)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetLEDState(int vindex, int Value);
        
        /// <summary>
        /// From here through FrameSet1375 the members take no device index, unlike the pairs above.
        /// </summary>
        [DispId(208)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int KnobMotorRotate(int Value);
        
        [DispId(209)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetFlicker(int Value);
        
        /// <summary>
        /// Declared like any other member. The interface itself does not require it to be called
        /// first.
        /// </summary>
        [DispId(210)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void Init(int Value);
        
        [DispId(211)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int PicZeroVoltage();
        
        [DispId(212)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void FrameSet1375(int Value);
        
        /// <summary>
        /// A register-style pair. The address goes in and an int value comes back, and SetPICReg
        /// below takes the same address plus the value.
        /// </summary>
        [DispId(213)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetPICReg(int Address);
        
        [DispId(214)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetPICReg(int Address, int Value);
        
        /// <summary>
        /// Unlike the void setters above, this one returns an int. Set90x and Get90x (224 and 225)
        /// use the same index, address and data shape.
        /// </summary>
        [DispId(215)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int Set88x(int vindex, int ulAddr, int ulData);
        
        [DispId(216)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int Get88x(int vindex, int ulAddr);
        
        /// <summary>
        /// Returns a double. DisableAMR (DispId 234) takes no arguments.
        /// </summary>
        [DispId(217)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        double GetAMR(int vindex);
        
        [DispId(218)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetRGB2AVGArea(int nAreaIndex, [MarshalAs(UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// Returns a VARIANT whose managed type must be checked. BarcodeInit and
        /// ShowBarcodeSettingDlg below take no arguments and return void.
        /// </summary>
        [DispId(219)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        object GetBarcode();
        
        [DispId(220)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void BarcodeInit();
        
        [DispId(221)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void ShowBarcodeSettingDlg();
        
        /// <summary>
        /// SaveEDR takes a device index before the file name. SaveEDOF, next, takes an Address and
        /// Value pair instead.
        /// </summary>
        [DispId(222)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SaveEDR(int vindex, [MarshalAs(UnmanagedType.BStr)] string filename);
        
        [DispId(223)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SaveEDOF(int Address, int Value, [MarshalAs(UnmanagedType.BStr)] string filename);
        
        [DispId(224)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int Set90x(int vindex, int ulAddr, int ulData);
        
        [DispId(225)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int Get90x(int vindex, int ulAddr);
        
        [DispId(226)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void AutoFocus(int vindex);
        
        /// <summary>
        /// Here the setter comes before its getter, and both carry strings rather than ints.
        /// SetSpecialID and GetSpecialID follow the same pattern.
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetSerialNum([MarshalAs(UnmanagedType.BStr)] string SerialNum);
        
        [DispId(228)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetSerialNum();
        
        [DispId(229)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetSpecialID([MarshalAs(UnmanagedType.BStr)] string SpecialID);
        
        [DispId(230)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetSpecialID();
        
        [DispId(231)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetLowLight(int Value);
        
        [DispId(232)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        int GetNegative(int vindex);
        
        [DispId(233)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetNegative(int vindex, int Value);
        
        [DispId(234)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void DisableAMR();
        
        /// <summary>
        /// The only setter here taking a double. An int argument converts implicitly.
        /// </summary>
        [DispId(235)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetStrobeRate(double Value);
        
        [DispId(236)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void SetStrobeMode(int Value);
        
        [DispId(237)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void DisableFootPedal();
        
        /// <summary>
        /// Same signature as GetVideoDeviceName but a different DispId, so the two calls reach
        /// separate native entry points.
        /// </summary>
        [DispId(238)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string GetVideoDeviceName2(int Index);
        
        /// <summary>
        /// -552 is the standard OLE dispatch id for an About box (DISPID_ABOUTBOX), which is why it
        /// falls outside the 53 to 238 range used by every other member.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void AboutBox();
    }
}
