/*
 * Exposes a native window's handle through IWin32Window, offers a parameterless Show that
 * delegates with null, and declares the instance and static state the dialog uses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe partial class MachiningParameterDialog
        : System.Windows.Forms.IWin32Window
    {
        public virtual IntPtr Handle
        {
            get
            {
                WindowHandle* hWnd;
                WindowBase* window = pWnd;
                // With no native window the property yields IntPtr.Zero; otherwise it reads the
                // pointer stored 32 bytes into the window object.
                if (window == null)
                {
                    hWnd = null;
                }
                else
                {
                    hWnd = *(WindowHandle**)((byte*)window + 32);
                }
                return new IntPtr(hWnd);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Show()
        {
            // Returns whatever the one-argument Show overload returns for a null argument.
            return Show(null);
        }
        WindowBase* pWnd;
        ParamInteractor interactor;
        ToolPathCalculator tpCalculator;
        DialogStartupParameters startupParameters;
        uint removedPages;
        static Native.NativeStringHandle* uiResourceDll;
        static Native.NativeStringHandle* exceptionResourceDll;
        static Native.NativeResourceHandle* resourcesNeutral;
    }
}
