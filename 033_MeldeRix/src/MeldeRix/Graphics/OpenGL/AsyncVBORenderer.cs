/*
 * Runs queued native render actions and manages this renderer's OpenGL state. ExecuteActions walks
 * the native list held in pLocalList, sends each entry to the ExecuteAction overload that matches
 * its type tag, and then passes the list to mbl. GetGraphicsResources creates the OpenGLResources
 * object on first use, and GlewInit calls glewInit at most once per instance. Dispose runs uqa
 * before handing off to the base class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace MeldeRix.Graphics.OpenGL
{
	public partial class AsyncVBORenderer : AsyncRenderer
	{
		/// <summary>
		/// The same OpenGLResources instance is returned on every call after the first, so all
		/// callers share it.
		/// </summary>
		public override GraphicsResources GetGraphicsResources()
		{
			if (oglResources == null)
			{
				oglResources = new OpenGLResources();
			}
			return oglResources;
		}

		unsafe void ExecuteActions()
		{
			MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererAction* action;
			// The loop bound is read again from mbi on every pass, and entry i is fetched through
			// mbj and then mca.
			for (uint i = 0; i < global::Module1.mbi(pLocalList); i++)
			{
				action = global::Module1.mca(global::Module1.mbj(pLocalList, i));
				switch (action->Type)
				{
					case MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RenderActionType.DrawAction:
						ExecuteAction((MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.DrawAction*)action);
						break;
					case MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RenderActionType.DeleteAction:
						ExecuteAction((MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.DeleteAction*)action);
						break;
					case MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RenderActionType.SetGroupVisibilityAction:
						ExecuteAction((MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.SetGroupVisibilityAction*)action);
						break;
					// Entries with any other type tag are skipped without error.
					default:
						break;
				}
			}
			// mbl gets the list only after every entry has been dispatched.
			global::Module1.mbl(pLocalList);
		}

		void GlewInit()
		{
			// The flag makes any call after the first do nothing.
			if (!glewInitialized)
			{
				global::Module1.glewInit();
				glewInitialized = true;
			}
		}

		unsafe MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererImplementation* pImplementation;

		/// <summary>
		/// Static, so one list is shared by every renderer instance.
		/// </summary>
		static List<int> vbosToFree = new List<int>();

		unsafe Standard.nd* pPendingDrawActions;
		unsafe Standard.nd* pPendingSetVisibilityActions;
		unsafe Standard.ne* pLocalList;
		unsafe Standard.nf* pVBOInfos;
		unsafe _RTL_CRITICAL_SECTION* pListLock;

		bool hasNewActions;
		bool glewInitialized;
		OpenGLResources oglResources;
		bool isDisposed;
		bool showLines;
		private static void Cleanup()
		{
		}

		void Destroy()
		{
			uqa();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally block makes base.Dispose run even if uqa throws.
				try
				{
					uqa();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					uqa();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
