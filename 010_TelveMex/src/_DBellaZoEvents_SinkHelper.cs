/*
 * Turns a COM control's events into .NET delegate calls. The control calls the _DBellaZoEvents
 * methods on a _DBellaZoEvents_SinkHelper, and each method invokes the delegate stored in its
 * matching public field. The fields start out null. Because they are public, whoever holds the
 * sink assigns them, and a method whose field is still null returns without doing anything.
 * Arguments pass through unchanged, and ref arguments let a handler write a value back to the
 * caller.
 */
namespace TelveMex {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Receives the control's COM events and forwards each one to the matching delegate field. With
    /// ClassInterfaceType.None, COM reaches this class only through the _DBellaZoEvents interface,
    /// so every method keeps that interface's signature.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DBellaZoEvents_SinkHelper : _DBellaZoEvents {
        /// <summary>
        /// There is one field per event method. A field holds a single delegate, which may be a
        /// multicast combination, and null means nothing listens to that event. Assigning the field
        /// replaces every handler for that event at once.
        /// </summary>
        public _DBellaZoEvents_CaptureStartEventHandler m_CaptureStartDelegate;
        public _DBellaZoEvents_CaptureEndEventHandler m_CaptureEndDelegate;
        public _DBellaZoEvents_ClickEventHandler m_ClickDelegate;
        public _DBellaZoEvents_DblClickEventHandler m_DblClickDelegate;
        public _DBellaZoEvents_ConnectionRequestEventHandler m_ConnectionRequestDelegate;
        public _DBellaZoEvents_RecompressCompletedEventHandler m_RecompressCompletedDelegate;
        public _DBellaZoEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DBellaZoEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DBellaZoEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DBellaZoEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DBellaZoEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DBellaZoEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DBellaZoEvents_FullscreenLostEventHandler m_FullscreenLostDelegate;
        public _DBellaZoEvents_RecompressProgressEventHandler m_RecompressProgressDelegate;
        public _DBellaZoEvents_CaptureReadyEventHandler m_CaptureReadyDelegate;
        public _DBellaZoEvents_DeviceLostEventHandler m_DeviceLostDelegate;
        public _DBellaZoEvents_NewFrameEventHandler m_NewFrameDelegate;
        public _DBellaZoEvents_OnStatusEventHandler m_OnStatusDelegate;
        public _DBellaZoEvents_HTTPUploadProgressEventHandler m_HTTPUploadProgressDelegate;
        public _DBellaZoEvents_ConnectionClosedEventHandler m_ConnectionClosedDelegate;
        public _DBellaZoEvents_MicroTouchPressedEventHandler m_MicroTouchPressedDelegate;
        public _DBellaZoEvents_FootPedalPressedEventHandler m_FootPedalPressedDelegate;
        
        /// <summary>
        /// The constructor sets this to zero. No method of this class reads or changes it
        /// afterwards, so its value is whatever the holder of the sink stores in it.
        /// </summary>
        public int m_dwCookie;
		
		/// <summary>
		/// Every event method follows this pattern: test the field for null, then call it with the
		/// arguments as received. An event with no handler is dropped silently, and an exception
		/// thrown by a handler propagates out of the method to its caller.
		/// </summary>
		public void CaptureStart() {
			if ((this.m_CaptureStartDelegate != null)) {
				this.m_CaptureStartDelegate();
			}
		}
        
        public void CaptureEnd() {
            if ((this.m_CaptureEndDelegate != null)) {
                this.m_CaptureEndDelegate();
            }
        }
        
        public void Click() {
            if ((this.m_ClickDelegate != null)) {
                this.m_ClickDelegate();
            }
        }
        
        public void DblClick() {
            if ((this.m_DblClickDelegate != null)) {
                this.m_DblClickDelegate();
            }
        }
        
        /// <summary>
        /// b is passed by reference. If the handler assigns it, for example changing it from 0 to
        /// 1, the caller of ConnectionRequest sees 1 after the call. With no handler, b keeps the
        /// caller's value.
        /// </summary>
        public void ConnectionRequest(string a, ref int b) {
            if ((this.m_ConnectionRequestDelegate != null)) {
                this.m_ConnectionRequestDelegate(a, ref b);
            }
        }
        
        public void RecompressCompleted() {
            if ((this.m_RecompressCompletedDelegate != null)) {
                this.m_RecompressCompletedDelegate();
            }
        }
        
        /// <summary>
        /// The two short and two int arguments are forwarded in the same order with no conversion.
        /// MouseMove and MouseUp do the same.
        /// </summary>
        public void MouseDown(short a, short b, int c, int d) {
            if ((this.m_MouseDownDelegate != null)) {
                this.m_MouseDownDelegate(a, b, c, d);
            }
        }
        
        public void MouseMove(short a, short b, int c, int d) {
            if ((this.m_MouseMoveDelegate != null)) {
                this.m_MouseMoveDelegate(a, b, c, d);
            }
        }
        
        public void MouseUp(short a, short b, int c, int d) {
            if ((this.m_MouseUpDelegate != null)) {
                this.m_MouseUpDelegate(a, b, c, d);
            }
        }
        
        /// <summary>
        /// a is by reference and b is by value, so a handler can change a for the caller, while
        /// changes to b stay inside the handler. KeyUp behaves the same way, and KeyPress has only
        /// the by-reference a.
        /// </summary>
        public void KeyDown(ref short a, short b) {
            if ((this.m_KeyDownDelegate != null)) {
                this.m_KeyDownDelegate(ref a, b);
            }
        }
        
        public void KeyPress(ref short a) {
            if ((this.m_KeyPressDelegate != null)) {
                this.m_KeyPressDelegate(ref a);
            }
        }
        
        public void KeyUp(ref short a, short b) {
            if ((this.m_KeyUpDelegate != null)) {
                this.m_KeyUpDelegate(ref a, b);
            }
        }
        
        public void FullscreenLost() {
            if ((this.m_FullscreenLostDelegate != null)) {
                this.m_FullscreenLostDelegate();
            }
        }
        
        /// <summary>
        /// Only b comes back to the caller; a change the handler makes to a has no effect outside
        /// it. HTTPUploadProgress has the same shape.
        /// </summary>
        public void RecompressProgress(int a, ref int b) {
            if ((this.m_RecompressProgressDelegate != null)) {
                this.m_RecompressProgressDelegate(a, ref b);
            }
        }
        
        public void CaptureReady() {
            if ((this.m_CaptureReadyDelegate != null)) {
                this.m_CaptureReadyDelegate();
            }
        }
        
        public void DeviceLost() {
            if ((this.m_DeviceLostDelegate != null)) {
                this.m_DeviceLostDelegate();
            }
        }
        
        public void NewFrame() {
            if ((this.m_NewFrameDelegate != null)) {
                this.m_NewFrameDelegate();
            }
        }
        
        public void OnStatus(int a, int b) {
            if ((this.m_OnStatusDelegate != null)) {
                this.m_OnStatusDelegate(a, b);
            }
        }
        
        public void HTTPUploadProgress(int a, ref int b) {
            if ((this.m_HTTPUploadProgressDelegate != null)) {
                this.m_HTTPUploadProgressDelegate(a, ref b);
            }
        }
        
        /// <summary>
        /// Both arguments are by value here, so nothing a handler does to them reaches the caller.
        /// </summary>
        public void ConnectionClosed(string a, int b) {
            if ((this.m_ConnectionClosedDelegate != null)) {
                this.m_ConnectionClosedDelegate(a, b);
            }
        }
        
        public void MicroTouchPressed() {
            if ((this.m_MicroTouchPressedDelegate != null)) {
                this.m_MicroTouchPressedDelegate();
            }
        }
        
        public void FootPedalPressed() {
            if ((this.m_FootPedalPressedDelegate != null)) {
                this.m_FootPedalPressedDelegate();
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. The
        /// explicit assignments give the same values the fields would get by default, which leaves
        /// every event unhandled until a delegate is assigned.
        /// </summary>
        internal _DBellaZoEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_CaptureStartDelegate = null;
            this.m_CaptureEndDelegate = null;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_ConnectionRequestDelegate = null;
            this.m_RecompressCompletedDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_KeyUpDelegate = null;
            this.m_FullscreenLostDelegate = null;
            this.m_RecompressProgressDelegate = null;
            this.m_CaptureReadyDelegate = null;
            this.m_DeviceLostDelegate = null;
            this.m_NewFrameDelegate = null;
            this.m_OnStatusDelegate = null;
            this.m_HTTPUploadProgressDelegate = null;
            this.m_ConnectionClosedDelegate = null;
            this.m_MicroTouchPressedDelegate = null;
            this.m_FootPedalPressedDelegate = null;
        }
    }
}
