/*
 * Draws a small axis cross in a screen corner or at bottom center, oriented to match the current
 * camera. The cross is three coloured arrows, a black center sphere and X, Y, Z labels. ShowCross
 * creates a GLU quadric and a TextRenderer on first use, then replaces the projection with a
 * mirrored orthographic one shifted by CrossPosition. It rebuilds the modelview from the camera
 * and calls DrawCross, which draws each arrow through DrawCoordinateSystemArrow. Matrices and
 * depth/viewport attributes are pushed before drawing and popped after, and the quadric and
 * renderer persist until Cleanup or Dispose frees them.
 */
using System;
using OpenTK.Graphics;
using MeldeRix.Util;

namespace MeldeRix.Graphics.OpenGL
{
  public class Gnomon : IDisposable
  {
    public enum mwScreenPosition
    {
      BOTTOM_LEFT,
      BOTTOM_RIGHT,
      BOTTOM_CENTER,
      TOP_LEFT,
      TOP_RIGHT
    }
    
    
    private TextRenderer text;
    /// <summary>
    /// GLU quadric handle; IntPtr.Zero means not yet created or already freed, and both ShowCross
    /// and Cleanup test for it.
    /// </summary>
    private IntPtr m_quadratic;
    
    public mwScreenPosition CrossPosition
    {
			get;
			set;
    }
    
    public System.Drawing.Color XAxisArrowColor
    {
			get;
			set;
    }
    
    public System.Drawing.Color YAxisArrowColor
    {
			get;
			set;
    }
    
    public System.Drawing.Color ZAxisArrowColor
    {
			get;
			set;
    }
    
    public System.Drawing.Color XAxisLabelColor
    {
			get;
			set;
    }
    
    public System.Drawing.Color YAxisLabelColor
    {
			get;
			set;
    }
    
    public System.Drawing.Color ZAxisLabelColor
    {
			get;
			set;
    }

		public Gnomon()
		{
			this.CrossPosition = mwScreenPosition.BOTTOM_LEFT;
			this.XAxisArrowColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.YAxisArrowColor = System.Drawing.Color.FromArgb(0, 255, 0);
			this.ZAxisArrowColor = System.Drawing.Color.FromArgb(0, 0, 255);
			this.XAxisLabelColor = System.Drawing.Color.FromArgb(230, 26, 26);
			this.YAxisLabelColor = System.Drawing.Color.FromArgb(26, 230, 26);
			this.ZAxisLabelColor = System.Drawing.Color.FromArgb(26, 26, 230);
		}
		
		~Gnomon()
		{
			Dispose(false);
		}
		
		public void Dispose()
    {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Only the Dispose() path frees the quadric and text renderer; the finalizer passes false,
		/// so nothing is released there.
		/// </summary>
		private void Dispose(bool disposing)
    {
      if (disposing)
      {
        Cleanup();
      }
		}

		/// <summary>
		/// Zeroing both fields lets a later ShowCross call recreate them.
		/// </summary>
		public void Cleanup()
		{
			if(!m_quadratic.Equals(IntPtr.Zero))
			{
			   Glu.DeleteQuadric(m_quadratic);
			   m_quadratic = IntPtr.Zero;
			}
			if(text != null)
			{
				text.Dispose();
				text = null;
			}
		}

		public void ShowCross(CameraView currentView)
		{
			if(text == null) text = new TextRenderer(new System.Drawing.Font("Arial", 20));
			if(m_quadratic.Equals(IntPtr.Zero))
			{
				m_quadratic = Glu.NewQuadric();
				Glu.QuadricDrawStyle(m_quadratic, QuadricDrawStyle.Fill);
				Glu.QuadricOrientation(m_quadratic, QuadricOrientation.Inside);
				Glu.QuadricNormal(m_quadratic, QuadricNormal.Smooth);
			}
			
      // The viewport bit also saves the depth range, so PopAttrib undoes DepthRange(0, 0.5), which
      // confines the cross to the front half of the depth buffer.
      GL.PushAttrib(BitField.GL_DEPTH_BUFFER_BIT | BitField.GL_VIEWPORT_BIT);
			GL.DepthRange(0.0, 0.5);
	
			GL.MatrixMode(GLEnum.GL_PROJECTION);
			GL.PushMatrix();
			GL.LoadIdentity();

			int dx = 0;
			int dy = 0;
			// s_x and s_y stay 1, so the 80 unit margin is used unscaled.
			float s_x = 1f;
			float s_y = 1f;
			switch ( this.CrossPosition )
			{
			  case mwScreenPosition.BOTTOM_LEFT:
				  dy = 0;
				  dx = 0;
			  break;
			  case mwScreenPosition.BOTTOM_RIGHT:
				  dy = 0;
				  dx = currentView.Width - 100;
			  break;
			  case mwScreenPosition.BOTTOM_CENTER:
				  dy = 0;
				  dx = currentView.Width/2 - 38;
			  break;
			  case mwScreenPosition.TOP_LEFT:
				  dy = currentView.Height - 100;
				  dx = 0;
			  break;
			  case mwScreenPosition.TOP_RIGHT:
				  dy = currentView.Height - 100;
				  dx = currentView.Width - 100;
			  break;
			  // Reached only by values outside the five named ones, such as a cast integer.
			  default:
				  throw new System.InvalidOperationException("Unknown cross position setting!");
			}

			// Left/right and bottom/top are reversed, mirroring both axes. With BOTTOM_LEFT and
			// Width 800, left is 80 and right is -800, so eye x 0 lands 80/880 of the way across,
			// about 73 pixels from the left edge. The huge near/far pair keeps the cross from
			// being depth-clipped.
			GL.Ortho(80 * s_x + dx, dx - currentView.Width, 80 * s_y + dy, dy - currentView.Height, 10000000, -10000000);
			
			GL.MatrixMode(GLEnum.GL_MODELVIEW);
			GL.PushMatrix();
			GL.LoadIdentity();
			Glu.LookAt(currentView.CameraEye.X, currentView.CameraEye.Y, currentView.CameraEye.Z,
					currentView.CameraCenter.X, currentView.CameraCenter.Y, currentView.CameraCenter.Z,
					currentView.CameraUpDir.X, currentView.CameraUpDir.Y, currentView.CameraUpDir.Z);

			// LookAt maps the camera center to eye x 0, y 0; translating by that same center puts
			// the cross origin there, so it turns with the camera but stays where the projection
			// places it.
			float c_x = currentView.CameraCenter.X;
			float c_y = currentView.CameraCenter.Y;
			float c_z = currentView.CameraCenter.Z;
			GL.Translate(c_x, c_y, c_z);

			DrawCross();

			// Pops in reverse push order and leaves the matrix mode as modelview.
			GL.PopMatrix();
			GL.MatrixMode(GLEnum.GL_PROJECTION);
			GL.PopMatrix();
			GL.MatrixMode(GLEnum.GL_MODELVIEW);
			GL.PopAttrib(); // depth									
		}
		private void DrawCross()
		{
			GL.PushAttrib(BitField.GL_ALL_ATTRIB_BITS);

			// Colour material makes the following GL.Color3 calls set the arrows' material colour.
			GL.Enable(GLEnum.GL_COLOR_MATERIAL);			
			float length = 1;

			GL.PushMatrix();
			GL.Color3(ZAxisArrowColor);
			// Rotations accumulate, and each arrow is drawn along its local +z. Ry(180) points the
			// first arrow at -Z, adding a 90 degree X turn gives -Y, and adding Ry(90) gives -X,
			// matching the labels' negative positions.
			GL.Rotate(180.0f, 0.0f, 1.0f, 0.0f);
			GL.Scale(length, length, length);
			DrawCoordinateSystemArrow();

			GL.Color3(YAxisArrowColor);
			GL.Rotate(-90.0f, -1.0f, 0.0f, 0.0f);
			DrawCoordinateSystemArrow();

			GL.Color3(XAxisArrowColor);
			GL.Rotate(90.0f, 0.0f, 1.0f, 0.0f);
			DrawCoordinateSystemArrow();
			GL.PopMatrix();

			GL.PushMatrix();
			GL.Color3(0.0f,0.0f,0.0f);
			// Black sphere of radius 5 at the origin, drawn after PopMatrix dropped the arrow
			// rotations.
			Glu.Sphere(m_quadratic, 5 * length, 10, 10);
			GL.PopMatrix();
			GL.Disable(GLEnum.GL_COLOR_MATERIAL);			
			
			// Lighting and depth test are off so labels draw flat and on top; the PushAttrib at
			// the start restores them.
			GL.Disable(GLEnum.GL_LIGHTING);
			GL.Disable(GLEnum.GL_DEPTH_TEST);
			
			// Label colours come from the arrow colours, scaled from 0-255 to 0-1.
			text.Font.Options.Colour.R = this.XAxisArrowColor.R/ 255.0f;
			text.Font.Options.Colour.G= this.XAxisArrowColor.G/ 255.0f;
			text.Font.Options.Colour.B = this.XAxisArrowColor.B/ 255.0f;
			text.Font.Options.Colour.A = 1;			
			// Each label sits 75 units along its arrow's negative axis, beyond the cone tip at 65,
			// shifted 5 units sideways; the Z label is also turned 180 degrees about Y.
			text.glDrawText3D(0 - 75 * length, 0 + 5 * length , 0, 20 * length, 0, 0f, 0.0f, true, true, "X");

			text.Font.Options.Colour.R = this.YAxisArrowColor.R/ 255.0f;
			text.Font.Options.Colour.G= this.YAxisArrowColor.G/ 255.0f;
			text.Font.Options.Colour.B = this.YAxisArrowColor.B/ 255.0f;
			text.Font.Options.Colour.A = 1;			
			text.glDrawText3D(0 + 5 * length, 0 - 75 * length , 0, 20 * length, 0, 0f, 0.0f, true, true, "Y");

			text.Font.Options.Colour.R = this.ZAxisArrowColor.R/ 255.0f;
			text.Font.Options.Colour.G= this.ZAxisArrowColor.G/ 255.0f;
			text.Font.Options.Colour.B = this.ZAxisArrowColor.B/ 255.0f;
			text.Font.Options.Colour.A = 1;			
			text.glDrawText3D(0 + 5 * length, 0 + 5 * length , 0 - 75 * length, 20 * length, 0, 180f, 0.0f, true, true, "Z");
			GL.PopAttrib();
		}

    #region Private
		//----------------------------------------------------------------------
		private void DrawCoordinateSystemArrow()
		{
			// Shaft of radius 3 and length 50, then a cone with base radius 7 and height 15, so
			// the tip is at z 65.
			Glu.Cylinder(m_quadratic, 3, 3, 50, 10, 10);

			GL.Translate(0.0f, 0.0f, 50.0f);
			Glu.Cylinder(m_quadratic, 7, 0, 15, 10, 10);
			// Translating back by 50 returns the matrix to its state before the arrow, so the next
			// rotation in DrawCross turns about the origin.
			GL.Translate(0.0f, 0.0f, -50.0f);
		}

		#endregion
	}
}
