/*
 * Hosts a COM ActiveX control in Windows Forms by subclassing AxHost and exposing its dispatch
 * interface _DBellaZo as .NET properties, methods and events. AttachInterfaces stores the created
 * COM object in ocx. Each forwarding property and method checks that field, throws
 * AxHost.InvalidActiveXStateException while it is null, and otherwise passes its arguments through
 * unchanged. Pictures cross the boundary as conversions between Image and stdole.StdPicture.
 * CreateSink connects an AxBellaZoEventMulticaster to the control's _DBellaZoEvents connection
 * point. The internal RaiseOn methods invoke subscribers held in private delegate fields, which
 * the public event accessors update with compare-exchange loops, and DetachSink disconnects.
 */
namespace AxTelveMex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using TelveMex;
    
    /// <summary>
    /// ClsidAttribute carries the same class ID string that the constructor passes to AxHost, which
    /// ties this wrapper to one registered COM class. DesignTimeVisible(true) lets the Windows
    /// Forms designer show the control on a form. DefaultEvent makes CaptureStart the event the
    /// designer wires when the control is double-clicked on the design surface.
    /// </summary>
    [ClsidAttribute("{922fb007-dd9a-11d3-bd8d-daafcb8d9378}"), DesignTimeVisibleAttribute(true), DefaultEvent("CaptureStart")]
    public class AxBellaZo : AxHost
    {
        /// <summary>
        /// Typed reference to the hosted COM object, cast to the _DBellaZo dispatch interface. It
        /// is null from construction until AttachInterfaces succeeds. It is the one gate that every
        /// forwarding member tests: while it is null, each property access or method call throws
        /// InvalidActiveXStateException instead of reaching the control. CreateSink also reads it
        /// when it connects events, so it must be set before the sink is created.
        /// </summary>
        private _DBellaZo ocx = null;
        /// <summary>
        /// Sink object handed to the connection point in CreateSink. It is built with this host
        /// instance, which gives it a reference back to the internal RaiseOn methods near the end
        /// of the class. It stays null until CreateSink runs.
        /// </summary>
        private AxBellaZoEventMulticaster eventMulticaster = null;
        /// <summary>
        /// Connection returned when CreateSink advises the sink on the control; DetachSink calls
        /// Disconnect on it. It is never assigned when the ConnectionPointCookie constructor
        /// throws, so it can still be null when DetachSink runs.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Each private field-like event such as this one gives a public event its backing delegate
        /// field. The public accessors, named the same without the Event suffix, change the field
        /// through Interlocked.CompareExchange, and the matching RaiseOn method invokes it. Null
        /// means nobody is subscribed.
        /// </summary>
        private event EventHandler CaptureStartEvent;
        private event EventHandler CaptureEndEvent;
        /// <summary>
        /// The name doubles the suffix because the public event is already called ClickEvent;
        /// RaiseOnClickEvent is the only member that invokes it.
        /// </summary>
        private event EventHandler ClickEventEvent;
        private event EventHandler DblClickEvent;
        /// <summary>
        /// Backing fields typed with a _DBellaZoEvents_..._EventHandler delegate deliver a typed
        /// argument object from the control, here _DBellaZoEvents_ConnectionRequestEvent. Fields
        /// typed EventHandler deliver plain System.EventArgs instead.
        /// </summary>
        private event _DBellaZoEvents_ConnectionRequestEventHandler ConnectionRequestEvent;
        private event EventHandler RecompressCompletedEvent;
        /// <summary>
        /// The mouse and key backing fields carry the control's own argument types, such as
        /// _DBellaZoEvents_MouseDownEvent, not the Windows Forms MouseEventArgs or KeyEventArgs, so
        /// handlers must read the control's argument objects.
        /// </summary>
        private event _DBellaZoEvents_MouseDownEventHandler MouseDownEventEvent;
        private event _DBellaZoEvents_MouseMoveEventHandler MouseMoveEventEvent;
        private event _DBellaZoEvents_MouseUpEventHandler MouseUpEventEvent;
        private event _DBellaZoEvents_KeyDownEventHandler KeyDownEventEvent;
        private event _DBellaZoEvents_KeyPressEventHandler KeyPressEventEvent;
        private event _DBellaZoEvents_KeyUpEventHandler KeyUpEventEvent;
        private event EventHandler FullscreenLostEvent;
        private event _DBellaZoEvents_RecompressProgressEventHandler RecompressProgressEvent;
        private event EventHandler CaptureReadyEvent;
        private event EventHandler DeviceLostEvent;
        /// <summary>
        /// Backing field for NewFrame, invoked by RaiseOnNewFrame. The EnableNewFrameEvent property
        /// is a separate setting on the control side, and nothing in this wrapper links the two.
        /// </summary>
        private event EventHandler NewFrameEvent;
        /// <summary>
        /// Invoked by RaiseOnOnStatus; the doubled "On" in that method name comes from the public
        /// event already being named OnStatus.
        /// </summary>
        private event _DBellaZoEvents_OnStatusEventHandler OnStatusEvent;
        private event _DBellaZoEvents_HTTPUploadProgressEventHandler HTTPUploadProgressEvent;
        private event _DBellaZoEvents_ConnectionClosedEventHandler ConnectionClosedEvent;
        private event EventHandler MicroTouchPressedEvent;
        /// <summary>
        /// Last of the 22 backing fields; each one has a public event and a RaiseOn method with
        /// matching names further down.
        /// </summary>
        private event EventHandler FootPedalPressedEvent;
        
        /// <summary>
        /// The base constructor receives the class ID as a string. AxHost creates the COM object
        /// from it later, when the control is brought up, so ocx is still null when this
        /// constructor returns.
        /// </summary>
        public AxBellaZo() : 
                base("922fb007-dd9a-11d3-bd8d-daafcb8d9378")
        {
            // Registers AboutBox as the delegate that AxHost invokes from ShowAboutBox. AboutBox
            // itself checks ocx, so asking for the about box before the control exists throws
            // InvalidActiveXStateException.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        /// Browsable(false) hides this property from the Properties window, and Hidden keeps the
        /// designer from writing it into form code. DispId -515 is in the negative range that OLE
        /// reserves for standard dispatch members. ComAliasName records that the COM type behind
        /// the int was declared as System.Int32.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), DispId(-515), ComAliasName("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if ((this.ocx == null))
                {
                    // PropertyGet tells the exception what kind of access failed, so its message
                    // names both hWnd and a read; the setter below reports PropertySet instead.
                    throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Reads the window handle as the control reports it, as a 32-bit int, not this
                // host's own Control.Handle.
                return this.ocx.hWnd;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Any int is forwarded unchanged; its range and meaning are left entirely to the
                // control.
                this.ocx.hWnd = value;
            }
        }
        
        /// <summary>
        /// DispId 1 binds this property to dispatch member 1 of the control. Hidden serialization
        /// keeps the designer from writing the value into InitializeComponent, so the value is only
        /// set by code at run time, once ocx exists.
        /// </summary>
        [DispId(1), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool CapTimeLimitEnabled
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CapTimeLimitEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The flag is read from the control on every access. Nothing is cached in the
                // wrapper, so two reads can differ if the control changes the flag in between.
                return this.ocx.CapTimeLimitEnabled;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CapTimeLimitEnabled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // CapTimeLimitEnabled and CapTimeLimit are forwarded independently, so the wrapper
                // sets no order between writing the flag and writing the limit.
                this.ocx.CapTimeLimitEnabled = value;
            }
        }
        
        /// <summary>
        /// Integer limit paired by name with CapTimeLimitEnabled. The unit and valid range are
        /// whatever the control accepts, because nothing checks them here.
        /// </summary>
        [DispId(2), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int CapTimeLimit
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CapTimeLimit", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CapTimeLimit;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CapTimeLimit", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Zero and negative values reach the control exactly as given.
                this.ocx.CapTimeLimit = value;
            }
        }
        
        /// <summary>
        /// Quality number forwarded as an int with no clamping, so an out-of-range value reaches
        /// the control unchanged and any limit is the control's to apply.
        /// </summary>
        [DispId(3), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VideoCodecQuality
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoCodecQuality", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoCodecQuality;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoCodecQuality", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoCodecQuality = value;
            }
        }
        
        /// <summary>
        /// String forwarded in both directions with no masking or checks in the wrapper; a null
        /// string goes to the COM marshaller as it is.
        /// </summary>
        [DispId(4), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string ServerPassword
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerPassword", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ServerPassword;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerPassword", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ServerPassword = value;
            }
        }
        
        /// <summary>
        /// Integer mode value; the wrapper attaches no meaning to any particular number and
        /// forwards each one.
        /// </summary>
        [DispId(5), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int DebugMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DebugMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DebugMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DebugMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DebugMode = value;
            }
        }
        
        /// <summary>
        /// Boolean switch on the control. A read returns the control's current state, not a value
        /// remembered by this wrapper.
        /// </summary>
        [DispId(6), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool FTPPassiveMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FTPPassiveMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FTPPassiveMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FTPPassiveMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FTPPassiveMode = value;
            }
        }
        
        /// <summary>
        /// Integer forwarded both ways; the wrapper keeps no copy, so the control's value is the
        /// only state.
        /// </summary>
        [DispId(7), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int MasterStream
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MasterStream", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MasterStream;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MasterStream", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MasterStream = value;
            }
        }
        
        /// <summary>
        /// Index forwarded without a bounds check, so an index outside the control's range is for
        /// the control to reject.
        /// </summary>
        [DispId(8), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int ProfileIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProfileIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProfileIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProfileIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProfileIndex = value;
            }
        }
        
        /// <summary>
        /// Integer setting passed straight through; the wrapper imposes no minimum or maximum.
        /// </summary>
        [DispId(9), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int ServerQuality
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerQuality", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ServerQuality;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerQuality", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ServerQuality = value;
            }
        }
        
        /// <summary>
        /// String forwarded verbatim; an empty string is passed like any other value and is not
        /// treated as "unset" here.
        /// </summary>
        [DispId(10), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string ProfileData
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProfileData", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProfileData;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ProfileData", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProfileData = value;
            }
        }
        
        /// <summary>
        /// Typed object, so any COM object or null can be passed. The interop layer marshals it to
        /// the control, and a read returns whatever object the control hands back.
        /// </summary>
        [DispId(11), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual object UserFilterIUnknown
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserFilterIUnknown", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UserFilterIUnknown;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserFilterIUnknown", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UserFilterIUnknown = value;
            }
        }
        
        /// <summary>
        /// Plain string; the wrapper does not parse or validate its format before forwarding.
        /// UserFilter2CLSID and UserFilter3CLSID below follow the same path as separate dispatch
        /// members.
        /// </summary>
        [DispId(12), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string UserFilterCLSID
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserFilterCLSID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UserFilterCLSID;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserFilterCLSID", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UserFilterCLSID = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded each way; the control alone decides when the setting takes effect.
        /// </summary>
        [DispId(13), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool SyncUsingStreamOffset
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SyncUsingStreamOffset", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SyncUsingStreamOffset;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SyncUsingStreamOffset", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SyncUsingStreamOffset = value;
            }
        }
        
        /// <summary>
        /// Single-precision value forwarded without conversion, so the COM side receives the same
        /// float.
        /// </summary>
        [DispId(14), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual float ResizeCapture
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ResizeCapture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ResizeCapture;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ResizeCapture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ResizeCapture = value;
            }
        }
        
        /// <summary>
        /// The enum type comes from the TelveMex interop namespace. Casting an undefined number to
        /// vcxVideoRendererEnum still compiles and reaches the control unchanged.
        /// </summary>
        [DispId(15), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual vcxVideoRendererEnum VideoRenderer
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoRenderer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoRenderer;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoRenderer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoRenderer = value;
            }
        }
        
        /// <summary>
        /// Integer forwarded with no range check on this side.
        /// </summary>
        [DispId(16), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int Overscan
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Overscan", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Overscan;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Overscan", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Overscan = value;
            }
        }
        
        /// <summary>
        /// String forwarded as is; any structure inside it is interpreted only by the control.
        /// </summary>
        [DispId(17), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string WMAttributes
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("WMAttributes", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.WMAttributes;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("WMAttributes", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.WMAttributes = value;
            }
        }
        
        /// <summary>
        /// String forwarded as is; no parsing or validation is done in the wrapper.
        /// </summary>
        [DispId(18), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string LocalAddress
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("LocalAddress", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LocalAddress;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("LocalAddress", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LocalAddress = value;
            }
        }
        
        /// <summary>
        /// Only the control's setting changes when this is written. The subscribers of the NewFrame
        /// event are not touched by the wrapper either way.
        /// </summary>
        [DispId(19), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableNewFrameEvent
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableNewFrameEvent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableNewFrameEvent;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableNewFrameEvent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableNewFrameEvent = value;
            }
        }
        
        /// <summary>
        /// UseOverlay, Overlay (DispId 36) and HasOverlay (DispId 47) are three separate dispatch
        /// members. Each is forwarded on its own, and the wrapper does not keep them consistent
        /// with one another.
        /// </summary>
        [DispId(20), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool UseOverlay
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseOverlay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseOverlay;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseOverlay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UseOverlay = value;
            }
        }
        
        /// <summary>
        /// Second of the three filter class ID strings, each bound to its own DispId and forwarded
        /// independently.
        /// </summary>
        [DispId(21), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string UserFilter2CLSID
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserFilter2CLSID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UserFilter2CLSID;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserFilter2CLSID", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UserFilter2CLSID = value;
            }
        }
        
        /// <summary>
        /// Third filter class ID string, with the same unchecked forwarding as UserFilterCLSID.
        /// </summary>
        [DispId(22), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string UserFilter3CLSID
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserFilter3CLSID", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UserFilter3CLSID;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UserFilter3CLSID", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UserFilter3CLSID = value;
            }
        }
        
        /// <summary>
        /// Path string forwarded verbatim; a relative path is resolved, if at all, by the control
        /// and not by this wrapper.
        /// </summary>
        [DispId(23), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string CapFilename
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CapFilename", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CapFilename;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CapFilename", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CapFilename = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded each way without local state.
        /// </summary>
        [DispId(24), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool CaptureAudio
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CaptureAudio", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptureAudio;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CaptureAudio", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptureAudio = value;
            }
        }
        
        /// <summary>
        /// Has a setter like every property here; writing it forwards the value, and any connect or
        /// disconnect work is done by the control.
        /// </summary>
        [DispId(25), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool Connected
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Connected", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Connected;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Connected", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Connected = value;
            }
        }
        
        /// <summary>
        /// Boolean preview switch forwarded to the control; the host window itself is not changed
        /// by the wrapper.
        /// </summary>
        [DispId(26), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool Preview
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Preview", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Preview;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Preview", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Preview = value;
            }
        }
        
        /// <summary>
        /// Double forwarded without rounding, so a value like 29.97 reaches the control exactly as
        /// a double.
        /// </summary>
        [DispId(27), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual double CaptureRate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CaptureRate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptureRate;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CaptureRate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptureRate = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded unchanged in each direction.
        /// </summary>
        [DispId(28), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PreviewScale
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PreviewScale", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PreviewScale;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PreviewScale", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PreviewScale = value;
            }
        }
        
        /// <summary>
        /// Index forwarded without a check against any device count; an invalid index reaches the
        /// control unchanged.
        /// </summary>
        [DispId(29), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VideoDeviceIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoDeviceIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoDeviceIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoDeviceIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoDeviceIndex = value;
            }
        }
        
        /// <summary>
        /// Same pattern as VideoDeviceIndex: a plain int with no bounds check.
        /// </summary>
        [DispId(30), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int AudioDeviceIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AudioDeviceIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioDeviceIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AudioDeviceIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioDeviceIndex = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded; the wrapper adds no coordination with ServerPort or the broadcast
        /// methods.
        /// </summary>
        [DispId(31), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ServerMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ServerMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ServerMode = value;
            }
        }
        
        /// <summary>
        /// Integer forwarded with no range check here; out-of-range numbers are left for the
        /// control to refuse.
        /// </summary>
        [DispId(32), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int ServerPort
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerPort", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ServerPort;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerPort", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ServerPort = value;
            }
        }
        
        /// <summary>
        /// Codec index forwarded unchanged; nothing here compares it with GetVideoCodecCount.
        /// </summary>
        [DispId(33), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VideoCodecIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoCodecIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoCodecIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoCodecIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoCodecIndex = value;
            }
        }
        
        /// <summary>
        /// Audio codec index, forwarded unchanged and not compared with GetAudioCodecCount.
        /// </summary>
        [DispId(34), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int AudioCodecIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AudioCodecIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioCodecIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AudioCodecIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioCodecIndex = value;
            }
        }
        
        /// <summary>
        /// Integer cursor setting for the control, separate from Control.Cursor on this host.
        /// </summary>
        [DispId(35), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int MousePointer
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MousePointer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MousePointer;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MousePointer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MousePointer = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded; see UseOverlay and HasOverlay for the related but independent
        /// members.
        /// </summary>
        [DispId(36), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool Overlay
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Overlay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Overlay;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Overlay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Overlay = value;
            }
        }
        
        /// <summary>
        /// Index forwarded without a bound; GetAudioInputCount is a separate call the wrapper does
        /// not consult.
        /// </summary>
        [DispId(37), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int AudioInputIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AudioInputIndex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioInputIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AudioInputIndex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioInputIndex = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded; any full-screen switch is done by the control, and the wrapper only
        /// forwards a later FullscreenLost notification.
        /// </summary>
        [DispId(38), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PreviewFullScreen
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PreviewFullScreen", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PreviewFullScreen;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PreviewFullScreen", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PreviewFullScreen = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded unchanged.
        /// </summary>
        [DispId(39), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool PreviewAudio
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PreviewAudio", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PreviewAudio;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PreviewAudio", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PreviewAudio = value;
            }
        }
        
        /// <summary>
        /// Second enum-typed property. As with VideoRenderer, any int cast to vcxUseVideoFilterEnum
        /// passes through unchecked.
        /// </summary>
        [DispId(40), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual vcxUseVideoFilterEnum UseVideoFilter
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseVideoFilter", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseVideoFilter;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseVideoFilter", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UseVideoFilter = value;
            }
        }
        
        /// <summary>
        /// Integer format code forwarded; the wrapper assigns no meaning to particular values.
        /// </summary>
        [DispId(41), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int ColorFormat
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColorFormat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColorFormat;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ColorFormat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ColorFormat = value;
            }
        }
        
        /// <summary>
        /// Integer forwarded; units and limits belong to the control.
        /// </summary>
        [DispId(42), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int ServerTimeout
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerTimeout", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ServerTimeout;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerTimeout", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ServerTimeout = value;
            }
        }
        
        /// <summary>
        /// Float scale value forwarded as is, with the same single-precision path as ResizeCapture.
        /// </summary>
        [DispId(43), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual float ResizeBroadcast
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ResizeBroadcast", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ResizeBroadcast;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ResizeBroadcast", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ResizeBroadcast = value;
            }
        }
        
        /// <summary>
        /// The setter forwards the value to the control in the same way as every other property
        /// here.
        /// </summary>
        [DispId(44), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCapturing
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IsCapturing", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsCapturing;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IsCapturing", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IsCapturing = value;
            }
        }
        
        /// <summary>
        /// Width is forwarded on its own. Setting it and VideoHeight separately is two dispatch
        /// calls; SetVideoFormat further down sends both in one call.
        /// </summary>
        [DispId(45), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VideoWidth
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoWidth;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoWidth = value;
            }
        }
        
        /// <summary>
        /// Height counterpart of VideoWidth, forwarded independently.
        /// </summary>
        [DispId(46), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VideoHeight
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoHeight;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoHeight = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded, with a setter like the rest.
        /// </summary>
        [DispId(47), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool HasOverlay
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HasOverlay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HasOverlay;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HasOverlay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HasOverlay = value;
            }
        }
        
        /// <summary>
        /// Integer forwarded; the wrapper does not interpret flip codes.
        /// </summary>
        [DispId(48), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VideoFlip
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoFlip", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoFlip;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoFlip", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoFlip = value;
            }
        }
        
        /// <summary>
        /// Integer forwarded unchanged in both directions.
        /// </summary>
        [DispId(49), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int WMTVersion
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("WMTVersion", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.WMTVersion;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("WMTVersion", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.WMTVersion = value;
            }
        }
        
        /// <summary>
        /// String forwarded, with a setter like the rest; the wrapper neither parses nor formats
        /// it.
        /// </summary>
        [DispId(50), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string Version
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Version;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Version = value;
            }
        }
        
        /// <summary>
        /// Exposed as System.Drawing.Image although the control's member is stdole.StdPicture, as
        /// ComAliasName records. The getter and setter convert on every access.
        /// </summary>
        [DispId(51), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), ComAliasName("stdole.StdPicture")]
        public virtual Image MouseIcon
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MouseIcon", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetPictureFromIPicture is AxHost's protected helper that turns the COM picture
                // into a .NET Image; the conversion runs on every read.
                return GetPictureFromIPicture(this.ocx.MouseIcon);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MouseIcon", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetIPictureFromPicture builds a COM picture from the Image. The result is cast
                // to StdPicture because that is the type the interface member declares.
                this.ocx.MouseIcon = ((stdole.StdPicture)(GetIPictureFromPicture(value)));
            }
        }
        
        /// <summary>
        /// Integer angle forwarded without normalising, so 450 reaches the control as 450, not 90.
        /// </summary>
        [DispId(52), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VideoRotateAngle
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoRotateAngle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoRotateAngle;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VideoRotateAngle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoRotateAngle = value;
            }
        }
        
        /// <summary>
        /// Custom accessors keep the subscriber list in the private CaptureStartEvent field while
        /// still updating it atomically. The control's notification reaches these subscribers
        /// through RaiseOnCaptureStart.
        /// </summary>
        public event EventHandler CaptureStart
        {
            // Lock-free add: read the current list, build a new combined delegate, and publish it
            // only if the field still holds what was read. Delegates are immutable, so a failed
            // swap loses nothing and the loop retries. Example: the field holds A, this thread
            // adds B, and another thread installs A+C first. CompareExchange returns A+C, which
            // differs from A, so the loop rebuilds from A+C and stores A+C+B.
            add
            {
                EventHandler handler;
                // Snapshot taken once before the loop. Each later pass reuses the value that
                // CompareExchange returned, so the field is not read again separately.
                EventHandler handler2 = this.CaptureStartEvent;
                do
                {
                    handler = handler2;
                    // Delegate.Combine returns the other operand when one side is null. Adding to
                    // an empty list yields just value, and adding null leaves the list as it was.
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    // CompareExchange writes handler3 only when the field still equals handler,
                    // and it returns the value it found. The loop condition compares that value
                    // with handler by reference to tell whether the write happened.
                    handler2 = Interlocked.CompareExchange(ref this.CaptureStartEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            // Removal mirrors the add loop, with Delegate.Remove building the new list.
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.CaptureStartEvent;
                do
                {
                    handler = handler2;
                    // Delegate.Remove drops the last occurrence of value. Removing a handler that
                    // is not subscribed returns the list unchanged, and removing the only handler
                    // yields null, which RaiseOnCaptureStart treats as no subscribers.
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    // Same compare-and-retry as in add, so a concurrent add is not undone by this
                    // removal.
                    handler2 = Interlocked.CompareExchange(ref this.CaptureStartEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Same atomic add/remove loop as CaptureStart, over CaptureEndEvent; RaiseOnCaptureEnd
        /// delivers it with plain EventArgs.
        /// </summary>
        public event EventHandler CaptureEnd
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.CaptureEndEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    // Retries until no other thread changed CaptureEndEvent between the read and
                    // the swap.
                    handler2 = Interlocked.CompareExchange(ref this.CaptureEndEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.CaptureEndEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.CaptureEndEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Public name ClickEvent over the backing field ClickEventEvent; handlers get the sender
        /// and EventArgs exactly as passed to RaiseOnClickEvent.
        /// </summary>
        public event EventHandler ClickEvent
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.ClickEventEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.ClickEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.ClickEventEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.ClickEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Handlers attached here are called only through RaiseOnDblClick, so they hear the
        /// control's double-click notification as forwarded by the sink.
        /// </summary>
        public new event EventHandler DblClick
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.DblClickEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.DblClickEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.DblClickEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.DblClickEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Handlers receive a _DBellaZoEvents_ConnectionRequestEvent argument, which
        /// RaiseOnConnectionRequest passes through without copying or inspecting it.
        /// </summary>
        public event _DBellaZoEvents_ConnectionRequestEventHandler ConnectionRequest
        {
            add
            {
                _DBellaZoEvents_ConnectionRequestEventHandler handler;
                _DBellaZoEvents_ConnectionRequestEventHandler handler2 = this.ConnectionRequestEvent;
                do
                {
                    handler = handler2;
                    // The result of Combine is cast back to the typed delegate; both operands are
                    // of this type or null, so the combined delegate has this type too.
                    _DBellaZoEvents_ConnectionRequestEventHandler handler3 = ((_DBellaZoEvents_ConnectionRequestEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.ConnectionRequestEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_ConnectionRequestEventHandler handler;
                _DBellaZoEvents_ConnectionRequestEventHandler handler2 = this.ConnectionRequestEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_ConnectionRequestEventHandler handler3 = ((_DBellaZoEvents_ConnectionRequestEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.ConnectionRequestEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// EventHandler event over RecompressCompletedEvent, updated with the same compare-exchange
        /// loop.
        /// </summary>
        public event EventHandler RecompressCompleted
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.RecompressCompletedEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.RecompressCompletedEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.RecompressCompletedEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.RecompressCompletedEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Handlers get the control's own _DBellaZoEvents_MouseDownEvent argument rather than
        /// Windows Forms MouseEventArgs.
        /// </summary>
        public new event _DBellaZoEvents_MouseDownEventHandler MouseDownEvent
        {
            add
            {
                _DBellaZoEvents_MouseDownEventHandler handler;
                _DBellaZoEvents_MouseDownEventHandler handler2 = this.MouseDownEventEvent;
                do
                {
                    handler = handler2;
                    // Combine returns a fresh delegate, and the shared field changes only through
                    // the CompareExchange on the next line.
                    _DBellaZoEvents_MouseDownEventHandler handler3 = ((_DBellaZoEvents_MouseDownEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.MouseDownEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_MouseDownEventHandler handler;
                _DBellaZoEvents_MouseDownEventHandler handler2 = this.MouseDownEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_MouseDownEventHandler handler3 = ((_DBellaZoEvents_MouseDownEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.MouseDownEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Mouse-move handlers receive _DBellaZoEvents_MouseMoveEvent from RaiseOnMouseMoveEvent.
        /// </summary>
        public event _DBellaZoEvents_MouseMoveEventHandler MouseMoveEvent
        {
            add
            {
                _DBellaZoEvents_MouseMoveEventHandler handler;
                _DBellaZoEvents_MouseMoveEventHandler handler2 = this.MouseMoveEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_MouseMoveEventHandler handler3 = ((_DBellaZoEvents_MouseMoveEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.MouseMoveEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_MouseMoveEventHandler handler;
                _DBellaZoEvents_MouseMoveEventHandler handler2 = this.MouseMoveEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_MouseMoveEventHandler handler3 = ((_DBellaZoEvents_MouseMoveEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.MouseMoveEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Typed with _DBellaZoEvents_MouseUpEventHandler, so handlers written for
        /// MouseEventHandler do not fit without an adapter.
        /// </summary>
        public new event _DBellaZoEvents_MouseUpEventHandler MouseUpEvent
        {
            add
            {
                _DBellaZoEvents_MouseUpEventHandler handler;
                _DBellaZoEvents_MouseUpEventHandler handler2 = this.MouseUpEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_MouseUpEventHandler handler3 = ((_DBellaZoEvents_MouseUpEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.MouseUpEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_MouseUpEventHandler handler;
                _DBellaZoEvents_MouseUpEventHandler handler2 = this.MouseUpEventEvent;
                do
                {
                    handler = handler2;
                    // Removing a handler that was never added leaves MouseUpEventEvent as it was,
                    // and the loop then exits on its first pass.
                    _DBellaZoEvents_MouseUpEventHandler handler3 = ((_DBellaZoEvents_MouseUpEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.MouseUpEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Key-down handlers receive the control's _DBellaZoEvents_KeyDownEvent, not KeyEventArgs.
        /// </summary>
        public new event _DBellaZoEvents_KeyDownEventHandler KeyDownEvent
        {
            add
            {
                _DBellaZoEvents_KeyDownEventHandler handler;
                _DBellaZoEvents_KeyDownEventHandler handler2 = this.KeyDownEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_KeyDownEventHandler handler3 = ((_DBellaZoEvents_KeyDownEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.KeyDownEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_KeyDownEventHandler handler;
                _DBellaZoEvents_KeyDownEventHandler handler2 = this.KeyDownEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_KeyDownEventHandler handler3 = ((_DBellaZoEvents_KeyDownEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.KeyDownEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Key-press handlers receive _DBellaZoEvents_KeyPressEvent from RaiseOnKeyPressEvent.
        /// </summary>
        public event _DBellaZoEvents_KeyPressEventHandler KeyPressEvent
        {
            add
            {
                _DBellaZoEvents_KeyPressEventHandler handler;
                _DBellaZoEvents_KeyPressEventHandler handler2 = this.KeyPressEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_KeyPressEventHandler handler3 = ((_DBellaZoEvents_KeyPressEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.KeyPressEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_KeyPressEventHandler handler;
                _DBellaZoEvents_KeyPressEventHandler handler2 = this.KeyPressEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_KeyPressEventHandler handler3 = ((_DBellaZoEvents_KeyPressEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.KeyPressEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Key-up handlers receive _DBellaZoEvents_KeyUpEvent, passed through unchanged.
        /// </summary>
        public new event _DBellaZoEvents_KeyUpEventHandler KeyUpEvent
        {
            add
            {
                _DBellaZoEvents_KeyUpEventHandler handler;
                _DBellaZoEvents_KeyUpEventHandler handler2 = this.KeyUpEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_KeyUpEventHandler handler3 = ((_DBellaZoEvents_KeyUpEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.KeyUpEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_KeyUpEventHandler handler;
                _DBellaZoEvents_KeyUpEventHandler handler2 = this.KeyUpEventEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_KeyUpEventHandler handler3 = ((_DBellaZoEvents_KeyUpEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.KeyUpEventEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Plain EventHandler event; RaiseOnFullscreenLost calls every handler with the sender and
        /// EventArgs it was given.
        /// </summary>
        public event EventHandler FullscreenLost
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.FullscreenLostEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.FullscreenLostEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.FullscreenLostEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.FullscreenLostEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Typed progress event; handlers receive a _DBellaZoEvents_RecompressProgressEvent
        /// argument built on the sink side.
        /// </summary>
        public event _DBellaZoEvents_RecompressProgressEventHandler RecompressProgress
        {
            add
            {
                _DBellaZoEvents_RecompressProgressEventHandler handler;
                _DBellaZoEvents_RecompressProgressEventHandler handler2 = this.RecompressProgressEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_RecompressProgressEventHandler handler3 = ((_DBellaZoEvents_RecompressProgressEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.RecompressProgressEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_RecompressProgressEventHandler handler;
                _DBellaZoEvents_RecompressProgressEventHandler handler2 = this.RecompressProgressEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_RecompressProgressEventHandler handler3 = ((_DBellaZoEvents_RecompressProgressEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.RecompressProgressEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Plain EventHandler event invoked by RaiseOnCaptureReady.
        /// </summary>
        public event EventHandler CaptureReady
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.CaptureReadyEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.CaptureReadyEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.CaptureReadyEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.CaptureReadyEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Plain EventHandler event invoked by RaiseOnDeviceLost.
        /// </summary>
        public event EventHandler DeviceLost
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.DeviceLostEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.DeviceLostEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.DeviceLostEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.DeviceLostEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Invoked by RaiseOnNewFrame. Because it is a multicast delegate, every subscriber runs in
        /// sequence on the thread that raised it.
        /// </summary>
        public event EventHandler NewFrame
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.NewFrameEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.NewFrameEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.NewFrameEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.NewFrameEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Handlers receive a _DBellaZoEvents_OnStatusEvent; the method that raises it is
        /// RaiseOnOnStatus.
        /// </summary>
        public event _DBellaZoEvents_OnStatusEventHandler OnStatus
        {
            add
            {
                _DBellaZoEvents_OnStatusEventHandler handler;
                _DBellaZoEvents_OnStatusEventHandler handler2 = this.OnStatusEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_OnStatusEventHandler handler3 = ((_DBellaZoEvents_OnStatusEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.OnStatusEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_OnStatusEventHandler handler;
                _DBellaZoEvents_OnStatusEventHandler handler2 = this.OnStatusEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_OnStatusEventHandler handler3 = ((_DBellaZoEvents_OnStatusEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.OnStatusEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Typed progress event, with a _DBellaZoEvents_HTTPUploadProgressEvent argument for each
        /// notification.
        /// </summary>
        public event _DBellaZoEvents_HTTPUploadProgressEventHandler HTTPUploadProgress
        {
            add
            {
                _DBellaZoEvents_HTTPUploadProgressEventHandler handler;
                _DBellaZoEvents_HTTPUploadProgressEventHandler handler2 = this.HTTPUploadProgressEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_HTTPUploadProgressEventHandler handler3 = ((_DBellaZoEvents_HTTPUploadProgressEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.HTTPUploadProgressEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_HTTPUploadProgressEventHandler handler;
                _DBellaZoEvents_HTTPUploadProgressEventHandler handler2 = this.HTTPUploadProgressEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_HTTPUploadProgressEventHandler handler3 = ((_DBellaZoEvents_HTTPUploadProgressEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.HTTPUploadProgressEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Handlers receive _DBellaZoEvents_ConnectionClosedEvent from RaiseOnConnectionClosed.
        /// </summary>
        public event _DBellaZoEvents_ConnectionClosedEventHandler ConnectionClosed
        {
            add
            {
                _DBellaZoEvents_ConnectionClosedEventHandler handler;
                _DBellaZoEvents_ConnectionClosedEventHandler handler2 = this.ConnectionClosedEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_ConnectionClosedEventHandler handler3 = ((_DBellaZoEvents_ConnectionClosedEventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.ConnectionClosedEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                _DBellaZoEvents_ConnectionClosedEventHandler handler;
                _DBellaZoEvents_ConnectionClosedEventHandler handler2 = this.ConnectionClosedEvent;
                do
                {
                    handler = handler2;
                    _DBellaZoEvents_ConnectionClosedEventHandler handler3 = ((_DBellaZoEvents_ConnectionClosedEventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.ConnectionClosedEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Plain EventHandler event. EnableMicroTouch further down changes the control's setting
        /// but adds or removes no handlers here.
        /// </summary>
        public event EventHandler MicroTouchPressed
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.MicroTouchPressedEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.MicroTouchPressedEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.MicroTouchPressedEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.MicroTouchPressedEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Plain EventHandler event. DisableFootPedal further down changes the control, but the
        /// handlers registered here stay attached.
        /// </summary>
        public event EventHandler FootPedalPressed
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.FootPedalPressedEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Combine(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.FootPedalPressedEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.FootPedalPressedEvent;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = ((EventHandler)(System.Delegate.Remove(handler, value)));
                    handler2 = Interlocked.CompareExchange(ref this.FootPedalPressedEvent, handler3, handler);
                }
                while ((ReferenceEquals(handler2, handler) == false));
            }
        }
        
        /// <summary>
        /// Both ints are forwarded in order; vindex is the same leading argument most Get/Set pairs
        /// below take, and it passes through untouched.
        /// </summary>
        public virtual void SetExposureTime(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetExposureTime", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetExposureTime(vindex, value);
        }
        
        /// <summary>
        /// Reads one int from the control for the given vindex; SetEDR takes the same vindex plus
        /// the new value.
        /// </summary>
        public virtual int GetEDR(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetEDR", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Stored in a local only so it can be returned; no conversion or check is applied to
            // the result.
            int returnObj = this.ocx.GetEDR(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write half of the GetEDR pair; the void return means the wrapper gives the caller
        /// nothing to inspect about success.
        /// </summary>
        public virtual void SetEDR(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetEDR", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetEDR(vindex, value);
        }
        
        /// <summary>
        /// Getter keyed by vindex, with SetEDRExposure as its write counterpart.
        /// </summary>
        public virtual int GetEDRExposure(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetEDRExposure", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetEDRExposure(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Forwards vindex and value in that order; swapping them at a call site still compiles,
        /// since both are int.
        /// </summary>
        public virtual void SetEDRExposure(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetEDRExposure", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetEDRExposure(vindex, value);
        }
        
        /// <summary>
        /// Reads an int state for vindex; the wrapper assigns no meaning to the returned number.
        /// </summary>
        public virtual int GetLEDState(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLEDState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetLEDState(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Sets the state that GetLEDState reads back; both ints go through unchanged.
        /// </summary>
        public virtual void SetLEDState(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetLEDState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLEDState(vindex, value);
        }
        
        /// <summary>
        /// Single int in, int result out, both untouched by the wrapper.
        /// </summary>
        public virtual int KnobMotorRotate(int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("KnobMotorRotate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.KnobMotorRotate(value);
            return returnObj;
        }
        
        /// <summary>
        /// One int forwarded; there is no matching getter on this wrapper, so the caller must keep
        /// track of what it set.
        /// </summary>
        public virtual void SetFlicker(int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetFlicker", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetFlicker(value);
        }
        
        /// <summary>
        /// Takes one int and returns nothing. The wrapper does not record whether it was called, so
        /// the only precondition enforced here is a non-null ocx.
        /// </summary>
        public virtual void Init(int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Init", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Init(value);
        }
        
        /// <summary>
        /// Parameterless call returning the control's int result directly.
        /// </summary>
        public virtual int PicZeroVoltage()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PicZeroVoltage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.PicZeroVoltage();
            return returnObj;
        }
        
        /// <summary>
        /// One int forwarded; the digits in the name are part of the dispatch member name and are
        /// kept as they stand.
        /// </summary>
        public virtual void FrameSet1375(int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FrameSet1375", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FrameSet1375(value);
        }
        
        /// <summary>
        /// address is a plain int; the wrapper does not restrict it to any register width or range.
        /// </summary>
        public virtual int GetPICReg(int address)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetPICReg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetPICReg(address);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetPICReg, taking the same address form plus the value.
        /// </summary>
        public virtual void SetPICReg(int address, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetPICReg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPICReg(address, value);
        }
        
        /// <summary>
        /// Three ints forwarded in order, with the control's int result returned unchanged.
        /// </summary>
        public virtual int Set88x(int vindex, int ulAddr, int ulData)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Set88x", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.Set88x(vindex, ulAddr, ulData);
            return returnObj;
        }
        
        /// <summary>
        /// Read counterpart of Set88x, taking the same vindex and ulAddr.
        /// </summary>
        public virtual int Get88x(int vindex, int ulAddr)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Get88x", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.Get88x(vindex, ulAddr);
            return returnObj;
        }
        
        /// <summary>
        /// The control's result passes through an explicit double cast before it is returned.
        /// </summary>
        public virtual double GetAMR(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAMR", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double returnObj = ((double)(this.ocx.GetAMR(vindex)));
            return returnObj;
        }
        
        /// <summary>
        /// Area index and file name forwarded together; the file path is used only by the control.
        /// </summary>
        public virtual int GetRGB2AVGArea(int nAreaIndex, string filename)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetRGB2AVGArea", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetRGB2AVGArea(nAreaIndex, filename);
            return returnObj;
        }
        
        /// <summary>
        /// Returned as a plain object, exactly as the interface yields it, so callers must cast it
        /// themselves.
        /// </summary>
        public virtual object GetBarcode()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetBarcode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object returnObj = this.ocx.GetBarcode();
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call; the wrapper does not track whether it ran before GetBarcode.
        /// </summary>
        public virtual void BarcodeInit()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BarcodeInit", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.BarcodeInit();
        }
        
        /// <summary>
        /// Parameterless call; whatever UI it brings up belongs to the control, and the call
        /// returns when the control returns.
        /// </summary>
        public virtual void ShowBarcodeSettingDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowBarcodeSettingDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowBarcodeSettingDlg();
        }
        
        /// <summary>
        /// vindex and file name forwarded; the file is written, if at all, by the control.
        /// </summary>
        public virtual void SaveEDR(int vindex, string filename)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SaveEDR", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SaveEDR(vindex, filename);
        }
        
        /// <summary>
        /// Three arguments forwarded in declared order, with the file name last.
        /// </summary>
        public virtual void SaveEDOF(int address, int value, string filename)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SaveEDOF", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SaveEDOF(address, value, filename);
        }
        
        /// <summary>
        /// Same shape as Set88x, sent to the control as a separate dispatch member.
        /// </summary>
        public virtual int Set90x(int vindex, int ulAddr, int ulData)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Set90x", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.Set90x(vindex, ulAddr, ulData);
            return returnObj;
        }
        
        /// <summary>
        /// Read counterpart of Set90x with the same vindex and ulAddr parameters.
        /// </summary>
        public virtual int Get90x(int vindex, int ulAddr)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Get90x", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.Get90x(vindex, ulAddr);
            return returnObj;
        }
        
        /// <summary>
        /// One index forwarded; there is no return value to report an outcome.
        /// </summary>
        public virtual void AutoFocus(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AutoFocus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AutoFocus(vindex);
        }
        
        /// <summary>
        /// String forwarded verbatim, and GetSerialNum reads it back from the control.
        /// </summary>
        public virtual void SetSerialNum(string serialNum)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetSerialNum", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSerialNum(serialNum);
        }
        
        /// <summary>
        /// Returns the control's string as is; null is possible if the control yields none.
        /// </summary>
        public virtual string GetSerialNum()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSerialNum", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetSerialNum();
            return returnObj;
        }
        
        /// <summary>
        /// String forwarded verbatim; GetSpecialID is the read counterpart.
        /// </summary>
        public virtual void SetSpecialID(string specialID)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetSpecialID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSpecialID(specialID);
        }
        
        /// <summary>
        /// Returns the control's string unchanged.
        /// </summary>
        public virtual string GetSpecialID()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSpecialID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetSpecialID();
            return returnObj;
        }
        
        /// <summary>
        /// One int forwarded with no check.
        /// </summary>
        public virtual void SetLowLight(int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetLowLight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLowLight(value);
        }
        
        /// <summary>
        /// Int read for vindex, paired with SetNegative.
        /// </summary>
        public virtual int GetNegative(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetNegative", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetNegative(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// vindex and value forwarded in that order.
        /// </summary>
        public virtual void SetNegative(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetNegative", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetNegative(vindex, value);
        }
        
        /// <summary>
        /// Parameterless void call forwarded to the control.
        /// </summary>
        public virtual void DisableAMR()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DisableAMR", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisableAMR();
        }
        
        /// <summary>
        /// Double forwarded unchanged, so fractional rates reach the control intact.
        /// </summary>
        public virtual void SetStrobeRate(double value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetStrobeRate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetStrobeRate(value);
        }
        
        /// <summary>
        /// Int mode code forwarded; its meaning is the control's.
        /// </summary>
        public virtual void SetStrobeMode(int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetStrobeMode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetStrobeMode(value);
        }
        
        /// <summary>
        /// Changes the control only. Handlers attached to FootPedalPressed remain attached after
        /// this call.
        /// </summary>
        public virtual void DisableFootPedal()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DisableFootPedal", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisableFootPedal();
        }
        
        /// <summary>
        /// Index-keyed name lookup, separate from GetVideoDeviceName; both forward the index
        /// unchecked.
        /// </summary>
        public virtual string GetVideoDeviceName2(int index)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoDeviceName2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetVideoDeviceName2(index);
            return returnObj;
        }
        
        /// <summary>
        /// Also reached through the delegate registered in the constructor. With ocx null it throws
        /// like every other forwarding member.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// The filter index and the int result both pass through untouched.
        /// </summary>
        public virtual int ShowUserFilterDlg(int filterIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowUserFilterDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowUserFilterDlg(filterIndex);
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless read of a single int level; GetAudioLevel2 reports left and right
        /// separately.
        /// </summary>
        public virtual int GetAudioLevel()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioLevel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAudioLevel();
            return returnObj;
        }
        
        /// <summary>
        /// Capability index forwarded; the returned int comes straight from the control.
        /// </summary>
        public virtual int SetVideoFormatEx(int capabilityIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetVideoFormatEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetVideoFormatEx(capabilityIndex);
            return returnObj;
        }
        
        /// <summary>
        /// Bool in and bool out, with no state kept in the wrapper.
        /// </summary>
        public virtual bool SetHighPriority(bool high)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetHighPriority", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.SetHighPriority(high);
            return returnObj;
        }
        
        /// <summary>
        /// URL string forwarded; any fetching is done by the control.
        /// </summary>
        public virtual int LoadProfileFromURL(string uRL)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("LoadProfileFromURL", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.LoadProfileFromURL(uRL);
            return returnObj;
        }
        
        /// <summary>
        /// All four strings are forwarded as given, and the object result is returned without
        /// inspection. Progress arrives, if at all, through the HTTPUploadProgress event.
        /// </summary>
        public virtual object HTTPUpload(string webServer, string webPage, string fields, string files)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("HTTPUpload", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object returnObj = this.ocx.HTTPUpload(webServer, webPage, fields, files);
            return returnObj;
        }
        
        /// <summary>
        /// Returns the control's object unchanged; callers cast it to whatever interface they need.
        /// </summary>
        public virtual object GetVRIUnknown()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVRIUnknown", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object returnObj = this.ocx.GetVRIUnknown();
            return returnObj;
        }
        
        /// <summary>
        /// The four ref parameters must be assigned before the call, as C# requires. The control
        /// may overwrite them, and their final values are what the caller sees afterwards.
        /// </summary>
        public virtual int ReceiveAudio(string serverAddress, bool play, ref int nChannels, ref int nSamplesPerSecond, ref int nBytesPerSample, ref object pCMData)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReceiveAudio", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // ref passes the caller's variables directly, so any values the control writes land in
            // them with no copy step in the wrapper.
            int returnObj = this.ocx.ReceiveAudio(serverAddress, play, ref nChannels, ref nSamplesPerSecond, ref nBytesPerSample, ref pCMData);
            return returnObj;
        }
        
        /// <summary>
        /// Five ref outputs for one prop id. Callers initialise them first, for example to 0, and
        /// read them back after the call.
        /// </summary>
        public virtual int CameraControlGetRange(int prop, ref int minVal, ref int maxVal, ref int steppingDelta, ref int defaultValue, ref int capsFlags)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CameraControlGetRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.CameraControlGetRange(prop, ref minVal, ref maxVal, ref steppingDelta, ref defaultValue, ref capsFlags);
            return returnObj;
        }
        
        /// <summary>
        /// Index-keyed description string, returned unchanged.
        /// </summary>
        public virtual string GetVideoDeviceDesc(int index)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoDeviceDesc", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetVideoDeviceDesc(index);
            return returnObj;
        }
        
        /// <summary>
        /// Address string and audio flag forwarded; the int result comes from the control.
        /// </summary>
        public virtual int DisplayRemote(string remoteAddress, bool audio)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DisplayRemote", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.DisplayRemote(remoteAddress, audio);
            return returnObj;
        }
        
        /// <summary>
        /// The bitmap handle travels as an int. The wrapper neither creates nor releases it, so the
        /// caller keeps ownership.
        /// </summary>
        public virtual int SingleFrameAddPicture(int bitmapHandle)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SingleFrameAddPicture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SingleFrameAddPicture(bitmapHandle);
            return returnObj;
        }
        
        /// <summary>
        /// Level forwarded with no clamping.
        /// </summary>
        public virtual int SetFadeLevel(int newLevel)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetFadeLevel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetFadeLevel(newLevel);
            return returnObj;
        }
        
        /// <summary>
        /// Bool forwarded and bool returned; see also the MicroTouchPressed event.
        /// </summary>
        public virtual bool EnableMicroTouch(bool bEnable)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableMicroTouch", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.EnableMicroTouch(bEnable);
            return returnObj;
        }
        
        /// <summary>
        /// Two sources, one destination and a start/end time pair, forwarded in order. The times
        /// are doubles, and nothing here checks that timeStart is below timeEnd.
        /// </summary>
        public virtual int RecompressEx(string srcFile1, string srcFile2, string destFile, double timeStart, double timeEnd)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("RecompressEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.RecompressEx(srcFile1, srcFile2, destFile, timeStart, timeEnd);
            return returnObj;
        }
        
        /// <summary>
        /// String result returned as the control produced it, separate from the object-typed
        /// GetVideoCaps.
        /// </summary>
        public virtual string GetVideoCaps2()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoCaps2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetVideoCaps2();
            return returnObj;
        }
        
        /// <summary>
        /// URL, user and password strings are forwarded as given; this wrapper does not encode or
        /// keep them.
        /// </summary>
        public virtual int StartBroadcastPush(string uRL, string user, string password)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartBroadcastPush", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.StartBroadcastPush(uRL, user, password);
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning the control's int result.
        /// </summary>
        public virtual int ShowVideoDisplayDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowVideoDisplayDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowVideoDisplayDlg();
            return returnObj;
        }
        
        /// <summary>
        /// Two ref ints receive the left and right levels; both must be assigned before the call.
        /// </summary>
        public virtual int GetAudioLevel2(ref int left, ref int right)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioLevel2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAudioLevel2(ref left, ref right);
            return returnObj;
        }
        
        /// <summary>
        /// Type and data strings forwarded together in that order.
        /// </summary>
        public virtual int SendScriptCommand(string type, string data)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SendScriptCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SendScriptCommand(type, data);
            return returnObj;
        }
        
        /// <summary>
        /// Convenience overload without a port argument. It forwards with port fixed at 21, so a
        /// caller needing another port uses the seven-argument overload below.
        /// </summary>
        public virtual bool UploadFile(string server, string username, string password, string path, string server_filename, string local_filepath)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UploadFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The literal 21 is the only value this overload adds; the other six arguments pass
            // through unchanged.
            bool returnObj = this.ocx.UploadFile(server, username, password, path, server_filename, local_filepath, 21);
            return returnObj;
        }
        
        /// <summary>
        /// Full overload. The caller-supplied port is forwarded as the seventh argument with no
        /// range check.
        /// </summary>
        public virtual bool UploadFile(string server, string username, string password, string path, string server_filename, string local_filepath, int port)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UploadFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.UploadFile(server, username, password, path, server_filename, local_filepath, port);
            return returnObj;
        }
        
        /// <summary>
        /// Rectangle given as left, top, width and height, forwarded without a check against the
        /// video size.
        /// </summary>
        public virtual int SetZoom(int left, int top, int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetZoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetZoom(left, top, width, height);
            return returnObj;
        }
        
        /// <summary>
        /// Image path and two int colour bounds forwarded in order.
        /// </summary>
        public virtual int SetChromaKey(string backImage, int minTransparentColor, int maxTransparentColor)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetChromaKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetChromaKey(backImage, minTransparentColor, maxTransparentColor);
            return returnObj;
        }
        
        /// <summary>
        /// Address string forwarded, with the control's int result returned.
        /// </summary>
        public virtual int PlayRemoteAudio(string remoteAddress)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PlayRemoteAudio", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.PlayRemoteAudio(remoteAddress);
            return returnObj;
        }
        
        /// <summary>
        /// hDC is a device context handle carried as an int, and the five floats follow in order.
        /// The wrapper neither obtains nor releases the handle.
        /// </summary>
        public virtual int SetAlphaBitmap(int hDC, float x, float y, float w, float h, float alpha, int srcKey)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAlphaBitmap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetAlphaBitmap(hDC, x, y, w, h, alpha, srcKey);
            return returnObj;
        }
        
        /// <summary>
        /// Index-keyed string lookup returned unchanged.
        /// </summary>
        public virtual string GetDeviceID(int deviceIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetDeviceID(deviceIndex);
            return returnObj;
        }
        
        /// <summary>
        /// Three file paths and two colour bounds forwarded in declared order.
        /// </summary>
        public virtual int ApplyChromaKey(string srcFile, string backFile, string destFile, int minTransClr, int maxTransClr)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ApplyChromaKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ApplyChromaKey(srcFile, backFile, destFile, minTransClr, maxTransClr);
            return returnObj;
        }
        
        /// <summary>
        /// Index selects which value the control reports as a string.
        /// </summary>
        public virtual string GetCapInfo(int valueIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCapInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetCapInfo(valueIndex);
            return returnObj;
        }
        
        /// <summary>
        /// divider forwarded unchanged, and the string result is returned as is, with no parsing by
        /// the wrapper.
        /// </summary>
        public virtual string DetectMotionRects(int divider)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DetectMotionRects", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.DetectMotionRects(divider);
            return returnObj;
        }
        
        /// <summary>
        /// Balance int forwarded without clamping.
        /// </summary>
        public virtual int SetAudioBalance(int balance)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAudioBalance", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetAudioBalance(balance);
            return returnObj;
        }
        
        /// <summary>
        /// Rectangle x, y, w, h forwarded; the single int result comes straight back.
        /// </summary>
        public virtual int GetColorIn(int x, int y, int w, int h)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetColorIn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetColorIn(x, y, w, h);
            return returnObj;
        }
        
        /// <summary>
        /// One int in, one int out, both unchanged.
        /// </summary>
        public virtual int LightOn(int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("LightOn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.LightOn(value);
            return returnObj;
        }
        
        /// <summary>
        /// Takes an int, not a bool, so any number reaches the control.
        /// </summary>
        public virtual int FreezePreview(int freeze)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FreezePreview", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.FreezePreview(freeze);
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning the control's bool.
        /// </summary>
        public virtual bool CopyFrame()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CopyFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.CopyFrame();
            return returnObj;
        }
        
        /// <summary>
        /// The get_/set_ naming is the form C# gives to a COM property that takes an argument.
        /// valueIndex selects the entry, and the wrapper does not range-check it.
        /// </summary>
        public virtual int get_VideoProcAmp(int valueIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_VideoProcAmp", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.get_VideoProcAmp(valueIndex);
            return returnObj;
        }
        
        /// <summary>
        /// Write half of the pair; param0 is the value written for valueIndex.
        /// </summary>
        public virtual void set_VideoProcAmp(int valueIndex, int param0)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("set_VideoProcAmp", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_VideoProcAmp(valueIndex, param0);
        }
        
        /// <summary>
        /// Read for vindex1, passed through; the parameter names of these colour pairs differ but
        /// are treated alike here.
        /// </summary>
        public virtual int GetAWBR(int vindex1)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAWBR", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAWBR(vindex1);
            return returnObj;
        }
        
        /// <summary>
        /// vindex2 and value forwarded in order.
        /// </summary>
        public virtual void SetAWBR(int vindex2, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAWBR", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAWBR(vindex2, value);
        }
        
        /// <summary>
        /// Same shape as GetAWBR, bound to a separate dispatch member.
        /// </summary>
        public virtual int GetAWBG(int vindex1)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAWBG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAWBG(vindex1);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetAWBG.
        /// </summary>
        public virtual void SetAWBG(int vindex2, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAWBG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAWBG(vindex2, value);
        }
        
        /// <summary>
        /// Third member of the same family, keyed by vindex3.
        /// </summary>
        public virtual int GetAWBB(int vindex3)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAWBB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAWBB(vindex3);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetAWBB, keyed by vindex4.
        /// </summary>
        public virtual void SetAWBB(int vindex4, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAWBB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAWBB(vindex4, value);
        }
        
        /// <summary>
        /// Int read for vindex; SetMonochrome writes it.
        /// </summary>
        public virtual int GetMonochrome(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetMonochrome", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetMonochrome(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// vindex and value forwarded.
        /// </summary>
        public virtual void SetMonochrome(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetMonochrome", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMonochrome(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex with no scaling applied.
        /// </summary>
        public virtual int GetSaturation(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSaturation", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetSaturation(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Value forwarded without clamping.
        /// </summary>
        public virtual void SetSaturation(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetSaturation", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSaturation(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetSharpness(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetSharpness", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetSharpness(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetSharpness.
        /// </summary>
        public virtual void SetSharpness(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetSharpness", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSharpness(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex; independent of the get_VideoProcAmp path as far as this wrapper is
        /// concerned.
        /// </summary>
        public virtual int GetBrightness(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetBrightness", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetBrightness(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Value forwarded without clamping.
        /// </summary>
        public virtual void SetBrightness(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetBrightness", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetBrightness(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetContrast(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetContrast", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetContrast(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetContrast.
        /// </summary>
        public virtual void SetContrast(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetContrast", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetContrast(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetMirror(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetMirror", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetMirror(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetMirror; the wrapper does not restrict value to 0 or 1.
        /// </summary>
        public virtual void SetMirror(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetMirror", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMirror(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetHue(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetHue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetHue(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetHue.
        /// </summary>
        public virtual void SetHue(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetHue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetHue(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetAutoExposure(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAutoExposure", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAutoExposure(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetAutoExposure; this wrapper keeps no link with SetExposure.
        /// </summary>
        public virtual void SetAutoExposure(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAutoExposure", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAutoExposure(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetExposure(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetExposure", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetExposure(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetExposure.
        /// </summary>
        public virtual void SetExposure(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetExposure", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetExposure(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetAutoExposureDetectRegion(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAutoExposureDetectRegion", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAutoExposureDetectRegion(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetAutoExposureDetectRegion.
        /// </summary>
        public virtual void SetAutoExposureDetectRegion(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAutoExposureDetectRegion", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAutoExposureDetectRegion(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex; the underscore is part of the dispatch member name.
        /// </summary>
        public virtual int GetCompression_Ratio(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCompression_Ratio", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetCompression_Ratio(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetCompression_Ratio.
        /// </summary>
        public virtual void SetCompression_Ratio(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCompression_Ratio", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCompression_Ratio(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex, a separate member from GetCompression_Ratio.
        /// </summary>
        public virtual int GetCompression(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCompression", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetCompression(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetCompression.
        /// </summary>
        public virtual void SetCompression(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCompression", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCompression(vindex, value);
        }
        
        /// <summary>
        /// Four inputs forwarded in order, and the result passes through an explicit double cast.
        /// </summary>
        public virtual double Pix2Length(double fPixel, double fMag, int vWidth, int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Pix2Length", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double returnObj = ((double)(this.ocx.Pix2Length(fPixel, fMag, vWidth, vindex)));
            return returnObj;
        }
        
        /// <summary>
        /// Like Pix2Length, but takes a product name string in place of vindex.
        /// </summary>
        public virtual double Pix2Length2(double fPixel, double fMag, int pWidth, string productName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Pix2Length2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double returnObj = ((double)(this.ocx.Pix2Length2(fPixel, fMag, pWidth, productName)));
            return returnObj;
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetExposureStability(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetExposureStability", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetExposureStability(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetExposureStability.
        /// </summary>
        public virtual void SetExposureStability(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetExposureStability", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetExposureStability(vindex, value);
        }
        
        /// <summary>
        /// vindex and value forwarded; there is no read counterpart here.
        /// </summary>
        public virtual void FreezeAWB(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FreezeAWB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FreezeAWB(vindex, value);
        }
        
        /// <summary>
        /// The window handle comes back as an int, and the wrapper does not wrap or own it.
        /// </summary>
        public virtual int GetVideoWindowHandle(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoWindowHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetVideoWindowHandle(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Int read for vindex; there is no setter.
        /// </summary>
        public virtual int GetLuma(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLuma", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetLuma(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// vindex and value forwarded.
        /// </summary>
        public virtual void SetLEDStrobeLength(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetLEDStrobeLength", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLEDStrobeLength(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetFocusLength(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetFocusLength", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetFocusLength(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// The target file name comes first and the two source names follow; the order must match
        /// the control's parameters.
        /// </summary>
        public virtual void ImageFusion(string strTargetFileName, string strSrcImage1Name, string strSrcImage2Name)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ImageFusion", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ImageFusion(strTargetFileName, strSrcImage1Name, strSrcImage2Name);
        }
        
        /// <summary>
        /// The parameter name valtageValue is kept as declared; the int is forwarded unchanged.
        /// </summary>
        public virtual void WriteLiquidLensVoltage(int vindex, int valtageValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("WriteLiquidLensVoltage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.WriteLiquidLensVoltage(vindex, valtageValue);
        }
        
        /// <summary>
        /// Int read for vindex, separate from GetExposure.
        /// </summary>
        public virtual int GetExposureValue(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetExposureValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetExposureValue(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetExposureValue.
        /// </summary>
        public virtual void SetExposureValue(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetExposureValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetExposureValue(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetGain(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetGain", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetGain(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetGain.
        /// </summary>
        public virtual void SetGain(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetGain", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetGain(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex.
        /// </summary>
        public virtual int GetAETarget(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAETarget", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAETarget(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetAETarget.
        /// </summary>
        public virtual void SetAETarget(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAETarget", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAETarget(vindex, value);
        }
        
        /// <summary>
        /// Int read for vindex, a member separate from GetExposureStability.
        /// </summary>
        public virtual int GetAEStability(int vindex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAEStability", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAEStability(vindex);
            return returnObj;
        }
        
        /// <summary>
        /// Write counterpart of GetAEStability.
        /// </summary>
        public virtual void SetAEStability(int vindex, int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAEStability", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAEStability(vindex, value);
        }
        
        /// <summary>
        /// File name forwarded; the bool result reports the control's outcome.
        /// </summary>
        public virtual bool SaveFrame(string filename)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SaveFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.SaveFrame(filename);
            return returnObj;
        }
        
        /// <summary>
        /// Bool result straight from the control; StartCapture2 below is a separate member
        /// returning int.
        /// </summary>
        public virtual bool StartCapture()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.StartCapture();
            return returnObj;
        }
        
        /// <summary>
        /// Bool result from the control.
        /// </summary>
        public virtual bool StopCapture()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StopCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.StopCapture();
            return returnObj;
        }
        
        /// <summary>
        /// Width and height in a single dispatch call, unlike setting VideoWidth and VideoHeight
        /// separately.
        /// </summary>
        public virtual bool SetVideoFormat(int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetVideoFormat", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.SetVideoFormat(width, height);
            return returnObj;
        }
        
        /// <summary>
        /// All six values use out, so callers pass uninitialised variables and the interop call
        /// assigns them. The int return comes from the control unchanged.
        /// </summary>
        public virtual int GetCapStatus(out int imageWidth, out int imageHeight, out int currentVideoFrame, out int currentVideoFramesDropped, out int currentTimeElapsedMS, out int fCapturingNow)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCapStatus", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetCapStatus(out imageWidth, out imageHeight, out currentVideoFrame, out currentVideoFramesDropped, out currentTimeElapsedMS, out fCapturingNow);
            return returnObj;
        }
        
        /// <summary>
        /// The control returns a StdPicture, which the helper converts to a .NET Image for the
        /// caller.
        /// </summary>
        public virtual Image GrabFrame()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GrabFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture returnObj = this.ocx.GrabFrame();
            return GetPictureFromIPicture(returnObj);
        }
        
        /// <summary>
        /// Two-argument overload that leaves resize to the control's default, using the reflection
        /// call below.
        /// </summary>
        public virtual bool SaveFrameJPG(string filename, int quality)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SaveFrameJPG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // COM methods with optional parameters must be invoked via reflection until C# supports calling it via a
            // dynamic type since the Primary Interop Assembly (PIA) doesn't carry default parameter values for the method.
            object[] @params = new object[3];
            // The slots of the arguments array follow the interface parameter order: filename,
            // quality, then resize.
            @params[0] = filename;
            @params[1] = quality;
            // Missing.Value in the last slot makes the COM call omit that optional argument, so
            // the control applies its own default for resize.
            @params[2] = System.Reflection.Missing.Value;
            System.Type t = typeof(_DBellaZo);
            // The lookup is by name only. It works while _DBellaZo declares a single
            // SaveFrameJPG. A second overload on the interface would make GetMethod throw
            // AmbiguousMatchException.
            System.Reflection.MethodInfo methfieldInfo = t.GetMethod("SaveFrameJPG");
            // Reflection's Invoke wraps any exception from the call in TargetInvocationException.
            // The three-argument overload below instead lets exceptions surface directly.
            bool returnObj = ((bool)(methfieldInfo.Invoke(this.ocx, @params)));
            return returnObj;
        }
        
        /// <summary>
        /// Calls the interface directly with a caller-supplied resize object, so no reflection is
        /// involved.
        /// </summary>
        public virtual bool SaveFrameJPG(string filename, int quality, object resize)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SaveFrameJPG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.SaveFrameJPG(filename, quality, resize);
            return returnObj;
        }
        
        /// <summary>
        /// Seven arguments forwarded in order; unlike UploadFile, there is no overload here with a
        /// default port.
        /// </summary>
        public virtual bool UploadFrame(string server, string username, string password, string path, string filename, int port, int quality)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UploadFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.UploadFrame(server, username, password, path, filename, port, quality);
            return returnObj;
        }
        
        /// <summary>
        /// Six ref ints filled by the control. Callers assign them first, then read them when the
        /// call returns true.
        /// </summary>
        public virtual bool GetAudioFormat(ref int fmtTag, ref int nChannels, ref int nSamplesPerSec, ref int nAvgBytesPerSec, ref int nBlockAlign, ref int wBitsPerSample)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioFormat", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.GetAudioFormat(ref fmtTag, ref nChannels, ref nSamplesPerSec, ref nAvgBytesPerSec, ref nBlockAlign, ref wBitsPerSample);
            return returnObj;
        }
        
        /// <summary>
        /// Six format ints forwarded by value; the wrapper does not check that they agree with one
        /// another.
        /// </summary>
        public virtual bool SetAudioFormat(int fmtTag, int nChannels, int nSamplesPerSec, int nAvgBytesPerSec, int nBlockAlign, int nBitsPerSample)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAudioFormat", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnObj = this.ocx.SetAudioFormat(fmtTag, nChannels, nSamplesPerSec, nAvgBytesPerSec, nBlockAlign, nBitsPerSample);
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning an int, as distinct from DetectMotionRects, which returns a
        /// string.
        /// </summary>
        public virtual int DetectMotion()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DetectMotion", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.DetectMotion();
            return returnObj;
        }
        
        /// <summary>
        /// Index-keyed lookup forwarded unchecked, so an out-of-range index is for the control to
        /// handle.
        /// </summary>
        public virtual string GetVideoDeviceName(int index)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoDeviceName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetVideoDeviceName(index);
            return returnObj;
        }
        
        /// <summary>
        /// Index-keyed audio device name, forwarded unchecked.
        /// </summary>
        public virtual string GetAudioDeviceName(int index)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioDeviceName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetAudioDeviceName(index);
            return returnObj;
        }
        
        /// <summary>
        /// Size in megabytes, going by the parameter name, forwarded as an int without checks.
        /// </summary>
        public virtual int AllocCapFile(int fileSizeMb)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AllocCapFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.AllocCapFile(fileSizeMb);
            return returnObj;
        }
        
        /// <summary>
        /// The @ prefix lets the keyword new serve as the parameter name; the string is forwarded
        /// as is.
        /// </summary>
        public virtual int CopyCaptureFile(string @new)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CopyCaptureFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.CopyCaptureFile(@new);
            return returnObj;
        }
        
        /// <summary>
        /// Source and destination paths forwarded. Progress and completion arrive through the
        /// RecompressProgress and RecompressCompleted events, if the control raises them.
        /// </summary>
        public virtual int Recompress(string srcFile, string destFile)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Recompress", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.Recompress(srcFile, destFile);
            return returnObj;
        }
        
        /// <summary>
        /// Returned as object; the caller must know the shape the control produces.
        /// </summary>
        public virtual object GetRGB()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetRGB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object returnObj = this.ocx.GetRGB();
            return returnObj;
        }
        
        /// <summary>
        /// Eight arguments forwarded in declared order; the colours are plain ints with no
        /// conversion from Color.
        /// </summary>
        public virtual int SetTextOverlay(int index, string caption, int x, int y, string fontName, int fontSize, int fColor, int bColor)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetTextOverlay", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetTextOverlay(index, caption, x, y, fontName, fontSize, fColor, bColor);
            return returnObj;
        }
        
        /// <summary>
        /// Crop rectangle forwarded without bounds checks.
        /// </summary>
        public virtual int SetCrop(int x, int y, int w, int h)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetCrop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetCrop(x, y, w, h);
            return returnObj;
        }
        
        /// <summary>
        /// width and height are ref, so they must be initialised before the call; the control may
        /// overwrite them.
        /// </summary>
        public virtual int GetVideoFormat(ref int width, ref int height)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoFormat", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetVideoFormat(ref width, ref height);
            return returnObj;
        }
        
        /// <summary>
        /// The Image is converted to a StdPicture first, so the control receives a COM picture, not
        /// the managed bitmap.
        /// </summary>
        public virtual int SavePictureJPG(Image picture, string filename, int quality)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SavePictureJPG", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture picture_cast = ((stdole.StdPicture)(GetIPictureFromPicture(picture)));
            int returnObj = this.ocx.SavePictureJPG(picture_cast, filename, quality);
            return returnObj;
        }
        
        /// <summary>
        /// Server name forwarded; the returned StdPicture is converted to an Image like GrabFrame.
        /// </summary>
        public virtual Image ReceiveFrame(string serverName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReceiveFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture returnObj = this.ocx.ReceiveFrame(serverName);
            return GetPictureFromIPicture(returnObj);
        }
        
        /// <summary>
        /// Dialog-style call returning the control's int result; there are no parameters to pass.
        /// </summary>
        public virtual int ShowVideoSourceDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowVideoSourceDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowVideoSourceDlg();
            return returnObj;
        }
        
        /// <summary>
        /// Same form as ShowVideoSourceDlg, bound to a different dispatch member.
        /// </summary>
        public virtual int ShowVideoFormatDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowVideoFormatDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowVideoFormatDlg();
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning an int.
        /// </summary>
        public virtual int ShowVideoCodecDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowVideoCodecDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowVideoCodecDlg();
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning an int.
        /// </summary>
        public virtual int ShowAudioCodecDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowAudioCodecDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowAudioCodecDlg();
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning an int.
        /// </summary>
        public virtual int ShowAudioSourceDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowAudioSourceDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowAudioSourceDlg();
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning an int.
        /// </summary>
        public virtual int ShowAudioFormatDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowAudioFormatDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowAudioFormatDlg();
            return returnObj;
        }
        
        /// <summary>
        /// The bitmap handle comes back as an int; this wrapper neither wraps it in a managed
        /// object nor frees it.
        /// </summary>
        public virtual int GetFrameAsHBITMAP()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetFrameAsHBITMAP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetFrameAsHBITMAP();
            return returnObj;
        }
        
        /// <summary>
        /// Four ref outputs for one valueIndex, with @ allowing the keyword default as a parameter
        /// name. All of them must be assigned before the call.
        /// </summary>
        public virtual int GetVideoProcAmpValueRange(int valueIndex, ref int min, ref int max, ref int steppingDelta, ref int @default)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoProcAmpValueRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetVideoProcAmpValueRange(valueIndex, ref min, ref max, ref steppingDelta, ref @default);
            return returnObj;
        }
        
        /// <summary>
        /// Mask index plus a rectangle, forwarded in order.
        /// </summary>
        public virtual int SetMotionMask(int index, int left, int top, int width, int height)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetMotionMask", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetMotionMask(index, left, top, width, height);
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning an int; ResumeCapture is its counterpart.
        /// </summary>
        public virtual int PauseCapture()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PauseCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.PauseCapture();
            return returnObj;
        }
        
        /// <summary>
        /// Counterpart of PauseCapture, with the same parameterless form.
        /// </summary>
        public virtual int ResumeCapture()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ResumeCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ResumeCapture();
            return returnObj;
        }
        
        /// <summary>
        /// Object result passed back uncast, unlike GetVideoCaps2, which returns a string.
        /// </summary>
        public virtual object GetVideoCaps()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoCaps", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object returnObj = this.ocx.GetVideoCaps();
            return returnObj;
        }
        
        /// <summary>
        /// Frame rate int forwarded; SingleFrameAdd, SingleFrameAddPicture and SingleFrameClose are
        /// separate calls with no ordering enforced here.
        /// </summary>
        public virtual int SingleFrameOpen(int fps)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SingleFrameOpen", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SingleFrameOpen(fps);
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless close call, with the control's int result returned.
        /// </summary>
        public virtual int SingleFrameClose()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SingleFrameClose", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SingleFrameClose();
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless add call, distinct from SingleFrameAddPicture, which passes a bitmap
        /// handle.
        /// </summary>
        public virtual int SingleFrameAdd()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SingleFrameAdd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SingleFrameAdd();
            return returnObj;
        }
        
        /// <summary>
        /// Delay int forwarded; the unit follows the parameter name delayMS.
        /// </summary>
        public virtual int SetAudioDelay(int delayMS)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAudioDelay", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetAudioDelay(delayMS);
            return returnObj;
        }
        
        /// <summary>
        /// Both input Images are converted to StdPicture, the control returns a third picture, and
        /// that result is converted back to an Image. The parameter name treshold is kept as
        /// declared.
        /// </summary>
        public virtual Image CompareImages(Image picture1, Image picture2, int treshold, int color1, int color2)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CompareImages", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture picture1_cast = ((stdole.StdPicture)(GetIPictureFromPicture(picture1)));
            stdole.StdPicture picture2_cast = ((stdole.StdPicture)(GetIPictureFromPicture(picture2)));
            stdole.StdPicture returnObj = this.ocx.CompareImages(picture1_cast, picture2_cast, treshold, color1, color2);
            return GetPictureFromIPicture(returnObj);
        }
        
        /// <summary>
        /// Bitmap handle and four ints forwarded; the handle stays the caller's.
        /// </summary>
        public virtual int SetBitmapOverlay(int bitmapHandle, int x, int y, int transColor, int alpha)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetBitmapOverlay", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetBitmapOverlay(bitmapHandle, x, y, transColor, alpha);
            return returnObj;
        }
        
        /// <summary>
        /// Property id in, int value out, both untouched.
        /// </summary>
        public virtual int CameraControlGet(int prop)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CameraControlGet", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.CameraControlGet(prop);
            return returnObj;
        }
        
        /// <summary>
        /// Property id and value forwarded; the int result comes from the control.
        /// </summary>
        public virtual int CameraControlSet(int prop, int val)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CameraControlSet", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.CameraControlSet(prop, val);
            return returnObj;
        }
        
        /// <summary>
        /// Index-keyed codec name, forwarded unchecked.
        /// </summary>
        public virtual string GetVideoCodecName(int nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoCodecName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetVideoCodecName(nIndex);
            return returnObj;
        }
        
        /// <summary>
        /// Index-keyed audio codec name, forwarded unchecked.
        /// </summary>
        public virtual string GetAudioCodecName(int index)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioCodecName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetAudioCodecName(index);
            return returnObj;
        }
        
        /// <summary>
        /// Returns int, unlike StartCapture, which returns bool; the two are separate dispatch
        /// members.
        /// </summary>
        public virtual int StartCapture2()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartCapture2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.StartCapture2();
            return returnObj;
        }
        
        /// <summary>
        /// Count straight from the control, usable as a bound for GetAudioInputName indexes.
        /// </summary>
        public virtual int GetAudioInputCount()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioInputCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAudioInputCount();
            return returnObj;
        }
        
        /// <summary>
        /// Index forwarded unchecked.
        /// </summary>
        public virtual string GetAudioInputName(int index)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioInputName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetAudioInputName(index);
            return returnObj;
        }
        
        /// <summary>
        /// Count straight from the control.
        /// </summary>
        public virtual int GetVideoDeviceCount()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoDeviceCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetVideoDeviceCount();
            return returnObj;
        }
        
        /// <summary>
        /// Count straight from the control.
        /// </summary>
        public virtual int GetVideoCodecCount()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoCodecCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetVideoCodecCount();
            return returnObj;
        }
        
        /// <summary>
        /// Count straight from the control.
        /// </summary>
        public virtual int GetAudioCodecCount()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioCodecCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAudioCodecCount();
            return returnObj;
        }
        
        /// <summary>
        /// Count straight from the control.
        /// </summary>
        public virtual int GetAudioDeviceCount()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioDeviceCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetAudioDeviceCount();
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless stop call returning an int.
        /// </summary>
        public virtual int StopBroadcast()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StopBroadcast", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.StopBroadcast();
            return returnObj;
        }
        
        /// <summary>
        /// Port and connection limit forwarded as ints with no range checks.
        /// </summary>
        public virtual int StartBroadcast(int port, int maxConnections)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartBroadcast", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.StartBroadcast(port, maxConnections);
            return returnObj;
        }
        
        /// <summary>
        /// Count straight from the control; ProfileIndex, GetProfileName and GetProfileDesc take
        /// indexes, which the wrapper never checks against it.
        /// </summary>
        public virtual int GetProfileCount()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetProfileCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.GetProfileCount();
            return returnObj;
        }
        
        /// <summary>
        /// Index-keyed profile name, forwarded unchecked.
        /// </summary>
        public virtual string GetProfileName(int profileIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetProfileName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetProfileName(profileIndex);
            return returnObj;
        }
        
        /// <summary>
        /// Index-keyed profile description, forwarded unchecked.
        /// </summary>
        public virtual string GetProfileDesc(int profileIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetProfileDesc", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetProfileDesc(profileIndex);
            return returnObj;
        }
        
        /// <summary>
        /// The result passes through an explicit double cast before it is returned.
        /// </summary>
        public virtual double GetActualFrameRate()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetActualFrameRate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double returnObj = ((double)(this.ocx.GetActualFrameRate()));
            return returnObj;
        }
        
        /// <summary>
        /// Level int forwarded without clamping.
        /// </summary>
        public virtual int SetAudioInputLevel(int level)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAudioInputLevel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetAudioInputLevel(level);
            return returnObj;
        }
        
        /// <summary>
        /// Volume int forwarded without clamping.
        /// </summary>
        public virtual int SetAudioVolume(int volume)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAudioVolume", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetAudioVolume(volume);
            return returnObj;
        }
        
        /// <summary>
        /// Line id and volume forwarded in order.
        /// </summary>
        public virtual int SetMasterAudioVolume(int lineID, int volume)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetMasterAudioVolume", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetMasterAudioVolume(lineID, volume);
            return returnObj;
        }
        
        /// <summary>
        /// Filter id in, settings string out; SetFilterSettings writes the string back.
        /// </summary>
        public virtual string GetFilterSettings(int filterID)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetFilterSettings", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnObj = this.ocx.GetFilterSettings(filterID);
            return returnObj;
        }
        
        /// <summary>
        /// Filter id and data string forwarded; nothing checks the string's format here.
        /// </summary>
        public virtual int SetFilterSettings(int filter, string data)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetFilterSettings", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.SetFilterSettings(filter, data);
            return returnObj;
        }
        
        /// <summary>
        /// The size passes through an explicit double cast before it is returned.
        /// </summary>
        public virtual double GetCapFileSize()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCapFileSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            double returnObj = ((double)(this.ocx.GetCapFileSize()));
            return returnObj;
        }
        
        /// <summary>
        /// Parameterless call returning the control's int result.
        /// </summary>
        public virtual int ShowVideoCrossbarDlg()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowVideoCrossbarDlg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnObj = this.ocx.ShowVideoCrossbarDlg();
            return returnObj;
        }
        
        /// <summary>
        /// Reads this.ocx, so AttachInterfaces must have assigned it first. With ocx still null the
        /// cookie cannot connect, and the catch below drops the failure.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is created before the cookie so there is an object to advise. It
                // stays assigned even if connecting then fails.
                this.eventMulticaster = new AxBellaZoEventMulticaster(this);
                // Subscribes the multicaster to the control's _DBellaZoEvents connection point,
                // and the returned cookie is kept for DetachSink. If this throws, the catch drops
                // the exception and no cookie is stored, so none of the control's events reach the
                // public events below.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(TelveMex._DBellaZoEvents));
            }
            catch (System.Exception t)
            {
            }
        }
        
        /// <summary>
        /// If CreateSink never stored a cookie, cookie is null and the call below throws
        /// NullReferenceException, which the catch drops; either way DetachSink returns normally.
        /// After a successful Disconnect, the control's calls no longer reach the multicaster.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception t)
            {
            }
        }
        
        /// <summary>
        /// AxHost override that connects ocx to the object returned by GetOcx, the first step
        /// before any forwarding member or CreateSink can work.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // This is the only place ocx is assigned. If GetOcx throws or returns something
                // that is not _DBellaZo, the exception is dropped and ocx stays null. After that,
                // every property and method here throws InvalidActiveXStateException.
                this.ocx = ((_DBellaZo)(this.GetOcx()));
            }
            catch (System.Exception t)
            {
            }
        }
        
        /// <summary>
        /// Internal, so it can be reached from inside this assembly, such as by the multicaster
        /// that CreateSink builds with this instance. With no subscribers nothing runs; otherwise
        /// every handler is called in subscription order with the given sender and EventArgs.
        /// </summary>
        internal void RaiseOnCaptureStart(object sender, System.EventArgs e)
        {
            if ((this.CaptureStartEvent != null))
            {
                this.CaptureStartEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the CaptureEnd subscribers, if any, with the arguments as received.
        /// </summary>
        internal void RaiseOnCaptureEnd(object sender, System.EventArgs e)
        {
            if ((this.CaptureEndEvent != null))
            {
                this.CaptureEndEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the ClickEvent subscribers, if any.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, System.EventArgs e)
        {
            if ((this.ClickEventEvent != null))
            {
                this.ClickEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the DblClick subscribers, if any.
        /// </summary>
        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if ((this.DblClickEvent != null))
            {
                this.DblClickEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Passes the typed ConnectionRequest argument to each handler without copying it.
        /// </summary>
        internal void RaiseOnConnectionRequest(object sender, _DBellaZoEvents_ConnectionRequestEvent e)
        {
            if ((this.ConnectionRequestEvent != null))
            {
                this.ConnectionRequestEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the RecompressCompleted subscribers, if any.
        /// </summary>
        internal void RaiseOnRecompressCompleted(object sender, System.EventArgs e)
        {
            if ((this.RecompressCompletedEvent != null))
            {
                this.RecompressCompletedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the control's MouseDown argument object as is.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DBellaZoEvents_MouseDownEvent e)
        {
            if ((this.MouseDownEventEvent != null))
            {
                this.MouseDownEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the MouseMove argument object as is.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, _DBellaZoEvents_MouseMoveEvent e)
        {
            if ((this.MouseMoveEventEvent != null))
            {
                this.MouseMoveEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the MouseUp argument object as is.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DBellaZoEvents_MouseUpEvent e)
        {
            if ((this.MouseUpEventEvent != null))
            {
                this.MouseUpEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the KeyDown argument object as is.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, _DBellaZoEvents_KeyDownEvent e)
        {
            if ((this.KeyDownEventEvent != null))
            {
                this.KeyDownEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the KeyPress argument object as is.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, _DBellaZoEvents_KeyPressEvent e)
        {
            if ((this.KeyPressEventEvent != null))
            {
                this.KeyPressEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the KeyUp argument object as is.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, _DBellaZoEvents_KeyUpEvent e)
        {
            if ((this.KeyUpEventEvent != null))
            {
                this.KeyUpEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the FullscreenLost subscribers, if any.
        /// </summary>
        internal void RaiseOnFullscreenLost(object sender, System.EventArgs e)
        {
            if ((this.FullscreenLostEvent != null))
            {
                this.FullscreenLostEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the RecompressProgress argument object to each handler.
        /// </summary>
        internal void RaiseOnRecompressProgress(object sender, _DBellaZoEvents_RecompressProgressEvent e)
        {
            if ((this.RecompressProgressEvent != null))
            {
                this.RecompressProgressEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the CaptureReady subscribers, if any.
        /// </summary>
        internal void RaiseOnCaptureReady(object sender, System.EventArgs e)
        {
            if ((this.CaptureReadyEvent != null))
            {
                this.CaptureReadyEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the DeviceLost subscribers, if any.
        /// </summary>
        internal void RaiseOnDeviceLost(object sender, System.EventArgs e)
        {
            if ((this.DeviceLostEvent != null))
            {
                this.DeviceLostEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the NewFrame subscribers, if any; each handler runs before this method returns.
        /// </summary>
        internal void RaiseOnNewFrame(object sender, System.EventArgs e)
        {
            if ((this.NewFrameEvent != null))
            {
                this.NewFrameEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the OnStatus argument object to each handler.
        /// </summary>
        internal void RaiseOnOnStatus(object sender, _DBellaZoEvents_OnStatusEvent e)
        {
            if ((this.OnStatusEvent != null))
            {
                this.OnStatusEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the HTTPUploadProgress argument object to each handler.
        /// </summary>
        internal void RaiseOnHTTPUploadProgress(object sender, _DBellaZoEvents_HTTPUploadProgressEvent e)
        {
            if ((this.HTTPUploadProgressEvent != null))
            {
                this.HTTPUploadProgressEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the ConnectionClosed argument object to each handler.
        /// </summary>
        internal void RaiseOnConnectionClosed(object sender, _DBellaZoEvents_ConnectionClosedEvent e)
        {
            if ((this.ConnectionClosedEvent != null))
            {
                this.ConnectionClosedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the MicroTouchPressed subscribers, if any.
        /// </summary>
        internal void RaiseOnMicroTouchPressed(object sender, System.EventArgs e)
        {
            if ((this.MicroTouchPressedEvent != null))
            {
                this.MicroTouchPressedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Last raise method; it invokes the FootPedalPressed subscribers, if any, with the sender
        /// and EventArgs unchanged.
        /// </summary>
        internal void RaiseOnFootPedalPressed(object sender, System.EventArgs e)
        {
            if ((this.FootPedalPressedEvent != null))
            {
                this.FootPedalPressedEvent(sender, e);
            }
        }
    }
}
