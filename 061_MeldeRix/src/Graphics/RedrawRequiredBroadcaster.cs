/*
 * Merges RedrawRequired events from every registered renderer into one RedrawRequired event,
 * raised with the broadcaster as sender, and TriggerRedrawRequired raises the same event directly.
 * Unregister can remove the handler because delegates compare equal by target and method.
 */
using System;

namespace MeldeRix.Graphics
{
	public class RedrawRequiredBroadcaster 
	{
		public void Register(Renderer renderer)
		{
			renderer.RedrawRequired += new EventHandler(renderer_PreparedObjectForRenderingInBackground);
		}
		public void Unregister(Renderer renderer)
		{
			renderer.RedrawRequired -= new EventHandler(renderer_PreparedObjectForRenderingInBackground);
		}

		public event EventHandler RedrawRequired;

		public void TriggerRedrawRequired()
		{
			if (RedrawRequired != null)
				RedrawRequired(this, EventArgs.Empty);
		}
		void renderer_PreparedObjectForRenderingInBackground(object sender, EventArgs e)
		{
			if (RedrawRequired != null)
				RedrawRequired(this, EventArgs.Empty);
		}
	}
}
