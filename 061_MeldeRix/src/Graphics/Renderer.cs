/*
 * Base for objects that must be preprocessed, on the caller's thread or a thread pool worker,
 * before subclasses draw them. Preprocessing runs under a lock on the instance and marks the
 * object prepared only if StopPreprocessing was not called meanwhile. A requested and an applied
 * modification count decide when InternalUpdateContext reruns before drawing.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Threading;
using MeldeRix.Util;

namespace MeldeRix.Graphics
{
	public abstract class Renderer : IDisposable
	{
		protected bool stopPreparation = false;
		private volatile bool JobInQueue = false; // true when background is preparing this object
		public bool IsPrepared { get; private set; }
		private bool areResourcesFreed = false;
		private bool triggerRedrawEvent = false;
		/// <summary>
		/// -1 against a requested 0 makes the first draw update the context; TriggerUpdateContext
		/// raises the request to 1, so the next draw updates again.
		/// </summary>
		private int contextModificationCount = -1;
		private int contextModificationCountShould = 0;
		public event EventHandler RedrawRequired;
		private bool disposed = false;

		protected abstract void InternalDoRendering();
		protected abstract void InternalPreprocessObject();
		protected abstract void InternalFreeResources();
		protected abstract void InternalUpdateContext();
		protected abstract void InternalDispose();

		public Renderer()
			: base()
		{
			CanChangeState = true;
		}

        /// <summary>
        /// Even when disposed, this returns true.
        /// </summary>
        public bool Render()
        {
            if (disposed)
                return true;

            // prepares the object and does the rendering in the caller's thread
            PreprocessObject(false);
            DoRendering();
            return true;
        }

        public bool Render(bool forceWait)
        {
            if (forceWait)
                return Render();
            else
                return RenderIfPreprocessed();
        }

        /// <summary>
        /// Returns false until the object is prepared; the flag set below makes the background job
        /// raise RedrawRequired once it succeeds.
        /// </summary>
        public bool RenderIfPreprocessed()
        {
            if (disposed)
                return true;

            // render and preprocessed object if needed
            if (!IsPrepared)
            {
                triggerRedrawEvent = true; // for when IsPrepared becomes true and we were asked to render without waiting
                PreprocessObject(true);
            }
            return DoRendering();
        }

		/// <summary>
		/// The next draw sees areResourcesFreed and reruns InternalUpdateContext; resetting the
		/// counts stops drawing of unprepared objects.
		/// </summary>
		public void FreeResources()
		{
			if (disposed)
				return;
			if (areResourcesFreed)
				return;
			InternalFreeResources();
			areResourcesFreed = true;
			ResetModificationCount();
		}

		private void ResetModificationCount()
		{
			contextModificationCountShould = 0;
			contextModificationCount = -1;
		}

		public bool CanChangeState { get; set; }

		/// <summary>
		/// A pass in progress then finishes without setting IsPrepared; waiting spins until the
		/// background job clears JobInQueue.
		/// </summary>
		public void StopPreprocessing(bool waitForThread)
		{
			this.stopPreparation = true;
			if (waitForThread)
			{
				while (JobInQueue)
				{
					Thread.Sleep(0);
				}
			}
		}

		private bool DoRendering()
		{
			bool rendered = IsPrepared;
			// Also draws unprepared objects once a context update was requested, but only a
			// prepared draw returns true and clears the pending redraw request.
			if (rendered || contextModificationCountShould > 0)
			{
				if (rendered)
					triggerRedrawEvent = false;
				// update rendering context if necessary and set the flag
				if (contextModificationCount != contextModificationCountShould
					|| areResourcesFreed)
				{
					contextModificationCount = contextModificationCountShould;
					InternalUpdateContext();
					areResourcesFreed = false;
				}
				InternalDoRendering();
			}
			return rendered;
		}

		protected virtual void TriggerUpdateContext()
		{
			contextModificationCountShould++; // makes the next render call update rendering context
		}

		protected virtual void InvalidatePreprocessedObject()
		{
			StopPreprocessing(true);
			IsPrepared = false;
			ResetModificationCount();
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
		}

		~Renderer()
		{
			Dispose(false);
		}

		/// <summary>
		/// InternalDispose runs only from Dispose, not from the finalizer; a missing FreeResources
		/// call is just logged.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if(disposing)
					InternalDispose();
				if (!areResourcesFreed)
					DebugWin.WriteLine("FreeResources Was not called");
				disposed = true;
			}
		}

		#endregion

		/// <summary>
		/// Clearing stopPreparation lets a new pass follow an earlier StopPreprocessing.
		/// </summary>
		public void PreprocessObject(bool inBackground) 
		{
            WaitCallback preprocessObjectCallback = null;
            if (disposed)
                return;

            if (IsPrepared == true)
                return;
            stopPreparation = false;
 
            // Preprocess the object
            if (inBackground)
            {
                if (JobInQueue == true)
                    return;

                JobInQueue = true;
				if (preprocessObjectCallback == null)
					preprocessObjectCallback = delegate(object x)
					{
						// The lock serializes this job with foreground passes, and the IsPrepared
						// check skips work one already finished; exceptions are reported, not
						// rethrown, and finally clears JobInQueue so StopPreprocessing waiters are
						// released.
						lock (this)
						{
							try
							{
								if (IsPrepared == true)
									return;
								InternalPreprocessObject();
								if (!stopPreparation)
								{
									IsPrepared = true;
									if (triggerRedrawEvent)
									{
										if (RedrawRequired != null)
											RedrawRequired(this, EventArgs.Empty);
									}
								}
							}
							catch (Exception e)
							{
								ExceptionHandler.ReportException(this, e);
							}
							finally
							{
								JobInQueue = false;
							}
						}
					};
				ThreadPool.QueueUserWorkItem(preprocessObjectCallback);
            }
            else
            {
                lock(this)
                {
                    if (IsPrepared == true)
                        return;
                    InternalPreprocessObject();
                    if (!stopPreparation)
                    {
                        IsPrepared = true;
                    }
                }
            }
        }
	}
}
