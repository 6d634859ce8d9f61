/*
 * Holds one lazily created shared instance; any caller of RefreshVisual makes it raise
 * InvalidateVisualRequest, so subscribers can redraw without knowing who asked.
 */
using System;
using ISOTracer.Drawing;

namespace ISOTracer
{
	public class DrawManager : IRefreshVisual
	{
		private static DrawManager s_Instance;

		public static DrawManager Instance
		{
			get { return s_Instance ?? (s_Instance = new DrawManager()); }
		}

		public event EventHandler InvalidateVisualRequest;

		public void RefreshVisual()
		{
			OnInvalidateVisualRequest();
		}

		protected virtual void OnInvalidateVisualRequest()
		{
			InvalidateVisualRequest?.Invoke(this, EventArgs.Empty);
		}
	}
}
