namespace AxTelveMex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Events of AxBellaZo that carry values: each handler gets the sender and one of the
    /// argument classes below. Fields passed by reference from the control (Cancel, KeyCode,
    /// KeyAscii) are copied back to it after the handlers ran.
    /// </summary>
    public delegate void _DBellaZoEvents_ConnectionRequestEventHandler(object sender, _DBellaZoEvents_ConnectionRequestEvent e);
    public delegate void _DBellaZoEvents_MouseDownEventHandler(object sender, _DBellaZoEvents_MouseDownEvent e);
    public delegate void _DBellaZoEvents_MouseMoveEventHandler(object sender, _DBellaZoEvents_MouseMoveEvent e);
    public delegate void _DBellaZoEvents_MouseUpEventHandler(object sender, _DBellaZoEvents_MouseUpEvent e);
    public delegate void _DBellaZoEvents_KeyDownEventHandler(object sender, _DBellaZoEvents_KeyDownEvent e);
    public delegate void _DBellaZoEvents_KeyPressEventHandler(object sender, _DBellaZoEvents_KeyPressEvent e);
    public delegate void _DBellaZoEvents_KeyUpEventHandler(object sender, _DBellaZoEvents_KeyUpEvent e);
    public delegate void _DBellaZoEvents_RecompressProgressEventHandler(object sender, _DBellaZoEvents_RecompressProgressEvent e);
    public delegate void _DBellaZoEvents_OnStatusEventHandler(object sender, _DBellaZoEvents_OnStatusEvent e);
    public delegate void _DBellaZoEvents_HTTPUploadProgressEventHandler(object sender, _DBellaZoEvents_HTTPUploadProgressEvent e);
    public delegate void _DBellaZoEvents_ConnectionClosedEventHandler(object sender, _DBellaZoEvents_ConnectionClosedEvent e);

    public class _DBellaZoEvents_ConnectionRequestEvent {
        public string fromAddress;
        public int cancel;
        
        public _DBellaZoEvents_ConnectionRequestEvent(string fromAddress, int cancel) {
            this.fromAddress = fromAddress;
            this.cancel = cancel;
        }
    }

    public class _DBellaZoEvents_MouseDownEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        
        public _DBellaZoEvents_MouseDownEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DBellaZoEvents_MouseMoveEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        
        public _DBellaZoEvents_MouseMoveEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DBellaZoEvents_MouseUpEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        
        public _DBellaZoEvents_MouseUpEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DBellaZoEvents_KeyDownEvent {
        public short keyCode;
        public short shift;
        
        public _DBellaZoEvents_KeyDownEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class _DBellaZoEvents_KeyPressEvent {
        public short keyAscii;
        
        public _DBellaZoEvents_KeyPressEvent(short keyAscii) {
            this.keyAscii = keyAscii;
        }
    }

    public class _DBellaZoEvents_KeyUpEvent {
        public short keyCode;
        public short shift;
        
        public _DBellaZoEvents_KeyUpEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class _DBellaZoEvents_RecompressProgressEvent {
        public int nPercent;
        public int cancel;
        
        public _DBellaZoEvents_RecompressProgressEvent(int nPercent, int cancel) {
            this.nPercent = nPercent;
            this.cancel = cancel;
        }
    }

    public class _DBellaZoEvents_OnStatusEvent {
        public int status;
        public int hr;
        
        public _DBellaZoEvents_OnStatusEvent(int status, int hr) {
            this.status = status;
            this.hr = hr;
        }
    }

    public class _DBellaZoEvents_HTTPUploadProgressEvent {
        public int percent;
        public int cancel;
        
        public _DBellaZoEvents_HTTPUploadProgressEvent(int percent, int cancel) {
            this.percent = percent;
            this.cancel = cancel;
        }
    }

    public class _DBellaZoEvents_ConnectionClosedEvent {
        public string remoteAddress;
        public int errorCode;
        
        public _DBellaZoEvents_ConnectionClosedEvent(string remoteAddress, int errorCode) {
            this.remoteAddress = remoteAddress;
            this.errorCode = errorCode;
        }
    }

    /// <summary>
    /// The sink that AxBellaZo.CreateSink connects to the control's _DBellaZoEvents connection
    /// point: each event becomes a call of the matching RaiseOn* method of the wrapper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxBellaZoEventMulticaster : TelveMex._DBellaZoEvents {
        private AxBellaZo parent;
        
        public AxBellaZoEventMulticaster(AxBellaZo parent) {
            this.parent = parent;
        }
        
        public virtual void CaptureStart() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnCaptureStart(this.parent, e);
        }

        public virtual void CaptureEnd() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnCaptureEnd(this.parent, e);
        }

        public virtual void Click() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnClickEvent(this.parent, e);
        }

        public virtual void DblClick() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnDblClick(this.parent, e);
        }

        public virtual void ConnectionRequest(string FromAddress, ref int Cancel) {
            _DBellaZoEvents_ConnectionRequestEvent e = new _DBellaZoEvents_ConnectionRequestEvent(FromAddress, Cancel);
            this.parent.RaiseOnConnectionRequest(this.parent, e);
            Cancel = e.cancel;
        }

        public virtual void RecompressCompleted() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnRecompressCompleted(this.parent, e);
        }

        public virtual void MouseDown(short Button, short Shift, int X, int Y) {
            _DBellaZoEvents_MouseDownEvent e = new _DBellaZoEvents_MouseDownEvent(Button, Shift, X, Y);
            this.parent.RaiseOnMouseDownEvent(this.parent, e);
        }

        public virtual void MouseMove(short Button, short Shift, int X, int Y) {
            _DBellaZoEvents_MouseMoveEvent e = new _DBellaZoEvents_MouseMoveEvent(Button, Shift, X, Y);
            this.parent.RaiseOnMouseMoveEvent(this.parent, e);
        }

        public virtual void MouseUp(short Button, short Shift, int X, int Y) {
            _DBellaZoEvents_MouseUpEvent e = new _DBellaZoEvents_MouseUpEvent(Button, Shift, X, Y);
            this.parent.RaiseOnMouseUpEvent(this.parent, e);
        }

        public virtual void KeyDown(ref short KeyCode, short Shift) {
            _DBellaZoEvents_KeyDownEvent e = new _DBellaZoEvents_KeyDownEvent(KeyCode, Shift);
            this.parent.RaiseOnKeyDownEvent(this.parent, e);
            KeyCode = e.keyCode;
        }

        public virtual void KeyPress(ref short KeyAscii) {
            _DBellaZoEvents_KeyPressEvent e = new _DBellaZoEvents_KeyPressEvent(KeyAscii);
            this.parent.RaiseOnKeyPressEvent(this.parent, e);
            KeyAscii = e.keyAscii;
        }

        public virtual void KeyUp(ref short KeyCode, short Shift) {
            _DBellaZoEvents_KeyUpEvent e = new _DBellaZoEvents_KeyUpEvent(KeyCode, Shift);
            this.parent.RaiseOnKeyUpEvent(this.parent, e);
            KeyCode = e.keyCode;
        }

        public virtual void FullscreenLost() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnFullscreenLost(this.parent, e);
        }

        public virtual void RecompressProgress(int nPercent, ref int Cancel) {
            _DBellaZoEvents_RecompressProgressEvent e = new _DBellaZoEvents_RecompressProgressEvent(nPercent, Cancel);
            this.parent.RaiseOnRecompressProgress(this.parent, e);
            Cancel = e.cancel;
        }

        public virtual void CaptureReady() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnCaptureReady(this.parent, e);
        }

        public virtual void DeviceLost() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnDeviceLost(this.parent, e);
        }

        public virtual void NewFrame() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnNewFrame(this.parent, e);
        }

        public virtual void OnStatus(int Status, int hr) {
            _DBellaZoEvents_OnStatusEvent e = new _DBellaZoEvents_OnStatusEvent(Status, hr);
            this.parent.RaiseOnOnStatus(this.parent, e);
        }

        public virtual void HTTPUploadProgress(int Percent, ref int Cancel) {
            _DBellaZoEvents_HTTPUploadProgressEvent e = new _DBellaZoEvents_HTTPUploadProgressEvent(Percent, Cancel);
            this.parent.RaiseOnHTTPUploadProgress(this.parent, e);
            Cancel = e.cancel;
        }

        public virtual void ConnectionClosed(string RemoteAddress, int ErrorCode) {
            _DBellaZoEvents_ConnectionClosedEvent e = new _DBellaZoEvents_ConnectionClosedEvent(RemoteAddress, ErrorCode);
            this.parent.RaiseOnConnectionClosed(this.parent, e);
        }

        public virtual void MicroTouchPressed() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMicroTouchPressed(this.parent, e);
        }

        public virtual void FootPedalPressed() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnFootPedalPressed(this.parent, e);
        }
    }
}
