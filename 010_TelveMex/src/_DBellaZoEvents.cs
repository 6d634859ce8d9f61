/*
 * Declares the IDispatch event interface that a COM component fires its events through. It also
 * declares one managed delegate per event with a matching signature, and two integer enums. The
 * runtime supplies the interface, so each member's DispId, not its name or position, binds it to
 * an event. Events with a ref parameter let the handler hand a value back to the source after it
 * returns.
 */
namespace TelveMex
{

	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;

	/// <summary>
	/// InterfaceType(2) makes this a pure dispatch interface, so calls are matched by DispId rather
	/// than by vtable order. TypeLibType(4096) is the dispatchable flag. ComImport is why no member
	/// has a body.
	/// </summary>
	[InterfaceType(2)]
	[Guid("922FB006-DD9A-11D3-BD8D-DAAFCB8D9378")]
	[ComImport()]
	[TypeLibType(4096)]
	public interface _DBellaZoEvents
	{
		/// <summary>
		/// PreserveSig stops the runtime turning a failing HRESULT into an exception, and
		/// InternalCall marks the body as runtime-supplied. The custom events use small positive
		/// IDs counting up from 1.
		/// </summary>
		[DispId(0X00000001)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CaptureStart();

		[DispId(0X00000002)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CaptureEnd();

		/// <summary>
		/// unchecked lets the literal wrap to a negative int. 0xFFFFFDA8 is 0xFFFFFFFF (−1) minus
		/// 0x257 (599), giving −600, the standard OLE stock Click ID. DblClick below is −601.
		/// Without unchecked the constant exceeds int.MaxValue and fails to compile.
		/// </summary>
		[DispId(unchecked((int)0XFFFFFDA8))]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Click();

		[DispId(unchecked((int)0XFFFFFDA7))]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DblClick();

		/// <summary>
		/// FromAddress is marshaled from a BSTR. Cancel is passed by reference, so whatever the
		/// handler stores there is what the component reads when the call returns.
		/// </summary>
		[DispId(0X00000003)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ConnectionRequest([MarshalAs(UnmanagedType.BStr)] string FromAddress, ref int Cancel);

		[DispId(0X00000004)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RecompressCompleted();

		/// <summary>
		/// The mouse events use stock IDs −605, −606 and −607. Button and Shift are 16-bit values,
		/// and X and Y are pixel coordinates, as the stdole aliases state.
		/// </summary>
		[DispId(unchecked((int)0XFFFFFDA3))]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseDown(System.Int16 Button, System.Int16 Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, 
                       [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

		[DispId(unchecked((int)0XFFFFFDA2))]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseMove(System.Int16 Button, System.Int16 Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, 
                       [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

		[DispId(unchecked((int)0XFFFFFDA1))]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseUp(System.Int16 Button, System.Int16 Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, 
                     [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

		/// <summary>
		/// KeyDown (−602) and KeyUp (−604) take KeyCode by reference, so a handler can replace the
		/// code the component sees afterwards. KeyPress (−603) does the same with KeyAscii.
		/// </summary>
		[DispId(unchecked((int)0XFFFFFDA6))]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void KeyDown(ref System.Int16 KeyCode, System.Int16 Shift);

		[DispId(unchecked((int)0XFFFFFDA5))]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void KeyPress(ref System.Int16 KeyAscii);

		[DispId(unchecked((int)0XFFFFFDA4))]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void KeyUp(ref System.Int16 KeyCode, System.Int16 Shift);

		[DispId(0X00000005)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FullscreenLost();

		/// <summary>
		/// RecompressProgress, and HTTPUploadProgress below, each pair a percentage with a
		/// by-reference Cancel that the handler may write.
		/// </summary>
		[DispId(0X00000006)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RecompressProgress(int nPercent, ref int Cancel);

		[DispId(0X00000007)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CaptureReady();

		[DispId(0X00000008)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DeviceLost();

		[DispId(0X00000009)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void NewFrame();

		/// <summary>
		/// Status and hr are plain ints that are neither checked nor converted here, so a failure
		/// code reaches the handler unchanged.
		/// </summary>
		[DispId(0X0000000A)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnStatus(int Status, int hr);

		[DispId(0X0000000B)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void HTTPUploadProgress(int Percent, ref int Cancel);

		[DispId(0X0000000C)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ConnectionClosed([MarshalAs(UnmanagedType.BStr)] string RemoteAddress, int ErrorCode);

		[DispId(0X0000000D)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MicroTouchPressed();

		[DispId(0X0000000E)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FootPedalPressed();
	}

	/// <summary>
	/// Each delegate repeats its interface method's parameters, including ref and marshaling
	/// attributes. ComVisible(false) keeps the delegates out of any exported type library. Adding
	/// an event means adding both an interface method and a matching delegate.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DBellaZoEvents_CaptureStartEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_CaptureEndEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_ClickEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_DblClickEventHandler();

	/// <summary>
	/// Cancel must stay ref here as in the interface; by value, the handler's write would be lost.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DBellaZoEvents_ConnectionRequestEventHandler([MarshalAs(UnmanagedType.BStr)] string FromAddress, 
                                                                         ref int Cancel);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_RecompressCompletedEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_MouseDownEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] 
                                                                int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] 
                                                                int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] 
                                                               int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_KeyDownEventHandler(ref short KeyCode, short Shift);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_KeyPressEventHandler(ref short KeyAscii);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_KeyUpEventHandler(ref short KeyCode, short Shift);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_FullscreenLostEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_RecompressProgressEventHandler(int nPercent, ref int Cancel);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_CaptureReadyEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_DeviceLostEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_NewFrameEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_OnStatusEventHandler(int Status, int hr);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_HTTPUploadProgressEventHandler(int Percent, ref int Cancel);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_ConnectionClosedEventHandler([MarshalAs(UnmanagedType.BStr)] string RemoteAddress, 
                                                                       int ErrorCode);

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_MicroTouchPressedEventHandler();

	[ComVisible(false)]
	public delegate void _DBellaZoEvents_FootPedalPressedEventHandler();

	/// <summary>
	/// Explicit values keep each member's integer fixed if the declarations are reordered. vcxNo is
	/// 0, the default of an unassigned field.
	/// </summary>
	public enum vcxUseVideoFilterEnum
	{
		vcxNo							= 0,
		vcxBoth							= 1,
		vcxPreviewOnly					= 2,
		vcxGrabOnly						= 3
	}

	/// <summary>
	/// Values run from 0 to 4 without gaps, and 0 is the default. A cast can still yield an
	/// undeclared integer.
	/// </summary>
	public enum vcxVideoRendererEnum
	{
		vcxSystemDefaultRenderer		= 0,
		vcxVMR9							= 1,
		vcxVMR7							= 2,
		vcxGDI							= 3,
		vcxDeckLinkVideoRenderer		= 4
	}
}
