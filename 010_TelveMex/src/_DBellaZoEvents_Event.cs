namespace TelveMex {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    /// <summary>
    /// The control's events as .NET events. The runtime reaches them through the provider named in
    /// ComEventInterface, which connects one _DBellaZoEvents_SinkHelper per handler to the
    /// control's connection point.
    /// </summary>
    [ComEventInterface(typeof(_DBellaZoEvents), typeof(_DBellaZoEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DBellaZoEvents_Event {
        event _DBellaZoEvents_CaptureStartEventHandler CaptureStart;
        event _DBellaZoEvents_CaptureEndEventHandler CaptureEnd;
        event _DBellaZoEvents_ClickEventHandler Click;
        event _DBellaZoEvents_DblClickEventHandler DblClick;
        event _DBellaZoEvents_ConnectionRequestEventHandler ConnectionRequest;
        event _DBellaZoEvents_RecompressCompletedEventHandler RecompressCompleted;
        event _DBellaZoEvents_MouseDownEventHandler MouseDown;
        event _DBellaZoEvents_MouseMoveEventHandler MouseMove;
        event _DBellaZoEvents_MouseUpEventHandler MouseUp;
        event _DBellaZoEvents_KeyDownEventHandler KeyDown;
        event _DBellaZoEvents_KeyPressEventHandler KeyPress;
        event _DBellaZoEvents_KeyUpEventHandler KeyUp;
        event _DBellaZoEvents_FullscreenLostEventHandler FullscreenLost;
        event _DBellaZoEvents_RecompressProgressEventHandler RecompressProgress;
        event _DBellaZoEvents_CaptureReadyEventHandler CaptureReady;
        event _DBellaZoEvents_DeviceLostEventHandler DeviceLost;
        event _DBellaZoEvents_NewFrameEventHandler NewFrame;
        event _DBellaZoEvents_OnStatusEventHandler OnStatus;
        event _DBellaZoEvents_HTTPUploadProgressEventHandler HTTPUploadProgress;
        event _DBellaZoEvents_ConnectionClosedEventHandler ConnectionClosed;
        event _DBellaZoEvents_MicroTouchPressedEventHandler MicroTouchPressed;
        event _DBellaZoEvents_FootPedalPressedEventHandler FootPedalPressed;
    }
    
    /// <summary>
    /// Adding a handler advises a new sink helper holding it on the _DBellaZoEvents connection
    /// point; removing it unadvises that sink. The connection point is looked up on first use and
    /// released when the last sink is gone.
    /// </summary>
    internal sealed class _DBellaZoEvents_EventProvider : _DBellaZoEvents_Event, IDisposable {
        private WeakReference m_wkConnectionPointContainer;
        private List<_DBellaZoEvents_SinkHelper> m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        
        public _DBellaZoEvents_EventProvider(object pointContainer) {
            this.m_wkConnectionPointContainer = new WeakReference(pointContainer, false);
        }
        
        private void Init() {
            Guid eventsGuid = typeof(_DBellaZoEvents).GUID;
            IConnectionPoint pConnectionPoint;
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out pConnectionPoint);
            this.m_ConnectionPoint = pConnectionPoint;
            this.m_aEventSinkHelpers = new List<_DBellaZoEvents_SinkHelper>();
        }
        
        private void Advise(Action<_DBellaZoEvents_SinkHelper> setDelegate) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _DBellaZoEvents_SinkHelper sink = new _DBellaZoEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                setDelegate(sink);
                this.m_aEventSinkHelpers.Add(sink);
            }
        }
        
        private void Unadvise(Func<_DBellaZoEvents_SinkHelper, Delegate> getDelegate, Delegate handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers == null)) {
                    return;
                }
                for (int i = 0; (i < this.m_aEventSinkHelpers.Count); i++) {
                    _DBellaZoEvents_SinkHelper sink = this.m_aEventSinkHelpers[i];
                    Delegate current = getDelegate(sink);
                    if (((current != null) && current.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if ((this.m_aEventSinkHelpers.Count == 0)) {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        public event _DBellaZoEvents_CaptureStartEventHandler CaptureStart {
            add { this.Advise(sink => sink.m_CaptureStartDelegate = value); }
            remove { this.Unadvise(sink => sink.m_CaptureStartDelegate, value); }
        }

        public event _DBellaZoEvents_CaptureEndEventHandler CaptureEnd {
            add { this.Advise(sink => sink.m_CaptureEndDelegate = value); }
            remove { this.Unadvise(sink => sink.m_CaptureEndDelegate, value); }
        }

        public event _DBellaZoEvents_ClickEventHandler Click {
            add { this.Advise(sink => sink.m_ClickDelegate = value); }
            remove { this.Unadvise(sink => sink.m_ClickDelegate, value); }
        }

        public event _DBellaZoEvents_DblClickEventHandler DblClick {
            add { this.Advise(sink => sink.m_DblClickDelegate = value); }
            remove { this.Unadvise(sink => sink.m_DblClickDelegate, value); }
        }

        public event _DBellaZoEvents_ConnectionRequestEventHandler ConnectionRequest {
            add { this.Advise(sink => sink.m_ConnectionRequestDelegate = value); }
            remove { this.Unadvise(sink => sink.m_ConnectionRequestDelegate, value); }
        }

        public event _DBellaZoEvents_RecompressCompletedEventHandler RecompressCompleted {
            add { this.Advise(sink => sink.m_RecompressCompletedDelegate = value); }
            remove { this.Unadvise(sink => sink.m_RecompressCompletedDelegate, value); }
        }

        public event _DBellaZoEvents_MouseDownEventHandler MouseDown {
            add { this.Advise(sink => sink.m_MouseDownDelegate = value); }
            remove { this.Unadvise(sink => sink.m_MouseDownDelegate, value); }
        }

        public event _DBellaZoEvents_MouseMoveEventHandler MouseMove {
            add { this.Advise(sink => sink.m_MouseMoveDelegate = value); }
            remove { this.Unadvise(sink => sink.m_MouseMoveDelegate, value); }
        }

        public event _DBellaZoEvents_MouseUpEventHandler MouseUp {
            add { this.Advise(sink => sink.m_MouseUpDelegate = value); }
            remove { this.Unadvise(sink => sink.m_MouseUpDelegate, value); }
        }

        public event _DBellaZoEvents_KeyDownEventHandler KeyDown {
            add { this.Advise(sink => sink.m_KeyDownDelegate = value); }
            remove { this.Unadvise(sink => sink.m_KeyDownDelegate, value); }
        }

        public event _DBellaZoEvents_KeyPressEventHandler KeyPress {
            add { this.Advise(sink => sink.m_KeyPressDelegate = value); }
            remove { this.Unadvise(sink => sink.m_KeyPressDelegate, value); }
        }

        public event _DBellaZoEvents_KeyUpEventHandler KeyUp {
            add { this.Advise(sink => sink.m_KeyUpDelegate = value); }
            remove { this.Unadvise(sink => sink.m_KeyUpDelegate, value); }
        }

        public event _DBellaZoEvents_FullscreenLostEventHandler FullscreenLost {
            add { this.Advise(sink => sink.m_FullscreenLostDelegate = value); }
            remove { this.Unadvise(sink => sink.m_FullscreenLostDelegate, value); }
        }

        public event _DBellaZoEvents_RecompressProgressEventHandler RecompressProgress {
            add { this.Advise(sink => sink.m_RecompressProgressDelegate = value); }
            remove { this.Unadvise(sink => sink.m_RecompressProgressDelegate, value); }
        }

        public event _DBellaZoEvents_CaptureReadyEventHandler CaptureReady {
            add { this.Advise(sink => sink.m_CaptureReadyDelegate = value); }
            remove { this.Unadvise(sink => sink.m_CaptureReadyDelegate, value); }
        }

        public event _DBellaZoEvents_DeviceLostEventHandler DeviceLost {
            add { this.Advise(sink => sink.m_DeviceLostDelegate = value); }
            remove { this.Unadvise(sink => sink.m_DeviceLostDelegate, value); }
        }

        public event _DBellaZoEvents_NewFrameEventHandler NewFrame {
            add { this.Advise(sink => sink.m_NewFrameDelegate = value); }
            remove { this.Unadvise(sink => sink.m_NewFrameDelegate, value); }
        }

        public event _DBellaZoEvents_OnStatusEventHandler OnStatus {
            add { this.Advise(sink => sink.m_OnStatusDelegate = value); }
            remove { this.Unadvise(sink => sink.m_OnStatusDelegate, value); }
        }

        public event _DBellaZoEvents_HTTPUploadProgressEventHandler HTTPUploadProgress {
            add { this.Advise(sink => sink.m_HTTPUploadProgressDelegate = value); }
            remove { this.Unadvise(sink => sink.m_HTTPUploadProgressDelegate, value); }
        }

        public event _DBellaZoEvents_ConnectionClosedEventHandler ConnectionClosed {
            add { this.Advise(sink => sink.m_ConnectionClosedDelegate = value); }
            remove { this.Unadvise(sink => sink.m_ConnectionClosedDelegate, value); }
        }

        public event _DBellaZoEvents_MicroTouchPressedEventHandler MicroTouchPressed {
            add { this.Advise(sink => sink.m_MicroTouchPressedDelegate = value); }
            remove { this.Unadvise(sink => sink.m_MicroTouchPressedDelegate, value); }
        }

        public event _DBellaZoEvents_FootPedalPressedEventHandler FootPedalPressed {
            add { this.Advise(sink => sink.m_FootPedalPressedDelegate = value); }
            remove { this.Unadvise(sink => sink.m_FootPedalPressedDelegate, value); }
        }

        public void Dispose() {
            this.DisconnectAll();
            GC.SuppressFinalize(this);
        }
        
        ~_DBellaZoEvents_EventProvider() {
            this.DisconnectAll();
        }
        
        private void DisconnectAll() {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    return;
                }
                foreach (_DBellaZoEvents_SinkHelper sink in this.m_aEventSinkHelpers) {
                    this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                this.m_aEventSinkHelpers = null;
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
            }
        }
    }
    
    public partial class BellaZoClass {
        public virtual extern event _DBellaZoEvents_CaptureStartEventHandler CaptureStart;
        public virtual extern event _DBellaZoEvents_CaptureEndEventHandler CaptureEnd;
        public virtual extern event _DBellaZoEvents_ClickEventHandler Click;
        public virtual extern event _DBellaZoEvents_DblClickEventHandler DblClick;
        public virtual extern event _DBellaZoEvents_ConnectionRequestEventHandler ConnectionRequest;
        public virtual extern event _DBellaZoEvents_RecompressCompletedEventHandler RecompressCompleted;
        public virtual extern event _DBellaZoEvents_MouseDownEventHandler MouseDown;
        public virtual extern event _DBellaZoEvents_MouseMoveEventHandler MouseMove;
        public virtual extern event _DBellaZoEvents_MouseUpEventHandler MouseUp;
        public virtual extern event _DBellaZoEvents_KeyDownEventHandler KeyDown;
        public virtual extern event _DBellaZoEvents_KeyPressEventHandler KeyPress;
        public virtual extern event _DBellaZoEvents_KeyUpEventHandler KeyUp;
        public virtual extern event _DBellaZoEvents_FullscreenLostEventHandler FullscreenLost;
        public virtual extern event _DBellaZoEvents_RecompressProgressEventHandler RecompressProgress;
        public virtual extern event _DBellaZoEvents_CaptureReadyEventHandler CaptureReady;
        public virtual extern event _DBellaZoEvents_DeviceLostEventHandler DeviceLost;
        public virtual extern event _DBellaZoEvents_NewFrameEventHandler NewFrame;
        public virtual extern event _DBellaZoEvents_OnStatusEventHandler OnStatus;
        public virtual extern event _DBellaZoEvents_HTTPUploadProgressEventHandler HTTPUploadProgress;
        public virtual extern event _DBellaZoEvents_ConnectionClosedEventHandler ConnectionClosed;
        public virtual extern event _DBellaZoEvents_MicroTouchPressedEventHandler MicroTouchPressed;
        public virtual extern event _DBellaZoEvents_FootPedalPressedEventHandler FootPedalPressed;
    }
}
