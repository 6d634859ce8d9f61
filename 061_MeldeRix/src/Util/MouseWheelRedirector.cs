/*
 * Routes mouse wheel messages to the window under the cursor rather than the one that received
 * them, through a message filter installed on the application's message loop while Active is true.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace MeldeRix.Util
{
	public static class MouseWheelRedirector
	{
		private static MouseWheelRedirectorMessageFilter instance;
		private static bool _active = false;
		public static bool Active
		{
			get { return _active; }
			set
			{
				// Acting only on a change keeps the single filter instance from being added twice.
				if (_active != value)
				{
					_active = value;
					if (_active)
					{
						if (instance == null)
							instance = new MouseWheelRedirectorMessageFilter();
						Application.AddMessageFilter(instance);
					}
					else
					{
						if (instance != null)
							Application.RemoveMessageFilter(instance);
					}
				}
			}
		}

		private class MouseWheelRedirectorMessageFilter : IMessageFilter
		{
			private const int WM_MOUSEWHEEL = 0x20A;
			private const int WM_MOUSEHWHEEL = 0x20E;

			[DllImport("user32.dll")]
			private static extern IntPtr WindowFromPoint(Point Point);

			[DllImport("user32.dll")]
			private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);


			#region IMessageFilter Members

			public bool PreFilterMessage(ref Message m)
			{
				if (m.Msg == WM_MOUSEWHEEL || m.Msg == WM_MOUSEHWHEEL)
				{
					// WM_MOUSEWHEEL, WM_MOUSEHWHEEL find the control under the mouse
					// and send the message to that control
					IntPtr hControlUnderMouse = WindowFromPoint(new Point(unchecked((int)m.LParam.ToInt64())));
					// lParam carries the cursor's screen position as two 16-bit words, which
					// Point(int) unpacks; when the receiving window is already under the cursor,
					// false lets normal dispatch handle it, otherwise true drops the original
					// after forwarding.
					if (hControlUnderMouse == m.HWnd)
						return false;
					SendMessage(hControlUnderMouse, m.Msg, m.WParam, m.LParam);
					return true;
				}
				return false;
			}

			#endregion
		}
	}
}
