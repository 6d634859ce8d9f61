/*
 * Holds a start frame and an end frame for interpolation and disposes both with the interpolator.
 * Frames come from a position plus an orientation and roll, or are set directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Design;

namespace MeldeRix
{
    public class LinearInterpolator : IDisposable
	{
        private Frame from;

        private Frame to;

		/// <summary>
		/// Float and double tolerances kept with the interpolator.
		/// </summary>
		private float MW_MATH_TOL_FLOAT = 0.000001f;

		private double MW_MATH_TOL = 1E-12;
		
		public LinearInterpolator()
		{
			this.from = new Frame();
			this.to = new Frame();
			return;
		}

		private void Destroy()
		{
			this.ReleaseFrames();
			return;
		}
		
		/// <summary>
		/// Disposes whichever frames are non-null and then clears both, so a repeated call does
		/// nothing.
		/// </summary>
		private void ReleaseFrames()
		{
			IDisposable fromFrame = this.from;
			if (fromFrame != null)
			{
				fromFrame.Dispose();
			}
			IDisposable toFrame = this.to;
			if (toFrame != null)
			{
				toFrame.Dispose();
			}
			this.from = null;
			this.to = null;
			return;
		}

		public void SetFrom(Vectorf position, Vectorf orientation, float rollAroundOrienation)
		{
			// The orientation is normalized before the roll is applied, so its length does not
			// matter, for example (0,0,5) is treated as (0,0,1). The previous frame is replaced.
			this.from = new Frame(position, Quaternion.OrientationToQuaternion(orientation.Normalize(), rollAroundOrienation));
			return;
		}

		public void SetFrom(Frame frame)
		{
			// Stores the caller's frame by reference; it is disposed when this interpolator is
			// disposed.
			this.from = frame;
			return;
		}

		public void SetTo(Vectorf position, Vectorf orientation, float rollAroundOrienation)
		{
			this.to = new Frame(position, Quaternion.OrientationToQuaternion(orientation.Normalize(), rollAroundOrienation));
			return;
		}

		public void SetTo(Frame frame)
		{
			this.to = frame;
			return;
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseFrames();
			}
			else
			{
				try
				{
				}
				finally
				{
					this.ReleaseFrames();
				}
			}
			return;
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			return;
		}
	}
}
