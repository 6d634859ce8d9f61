/*
 * Holds several native pointers and two flags, all cleared by the constructor, and relays size
 * changes of a WinForms control to OnSizeChanged. Every Dispose path calls uyx.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe partial class MachineSimulation
        : IDisposable
    {
        mwMachSimGui * m_machSimGUIFacade;
        mwMachSimFacade * m_machSimCoreFacade;
        WindowHandle * m_machSimWndHandle;
        bool m_useBCGUI;
        bool m_disposed;
        HINSTANCE__ * m_machsimGuiDll;
        public MachineSimulation()
        {
            this.m_machSimCoreFacade = null;
            this.m_machSimGUIFacade = null;
            this.m_machSimWndHandle = null;
            this.m_machsimGuiDll = null;
            this.m_useBCGUI = false;
            this.m_disposed = false;
        }
        void DisposeNative()
        {
            uyx();
        }
        /// <summary>
        /// sender must be a Control. Another type throws InvalidCastException, and a null sender
        /// throws when Width is read. For example, a 640×480 control yields OnSizeChanged(640,
        /// 480).
        /// </summary>
        void SimulationWindowSizeChanged(Object sender, System.EventArgs args)
        {
            Control control = (Control)sender;
            OnSizeChanged(control.Width, control.Height);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                uyx();
            }
            else
            {
                uyx();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
