using System;
using System.Windows.Forms;
using System.Drawing;
using QuickFont;
using MeldeRix;

namespace MeldeRix.Graphics.OpenGL
{
	internal class TextRenderer : IDisposable
	{
	    private QFont qfont;
    	private TransformationMatrixManaged modelView = new TransformationMatrixManaged();
    	
    	public TextRenderer(System.Drawing.Font font)
    	{
    		// QFont construction changes GL state. The push/pop keeps the caller's attributes as
    		// they were.
    		GL.PushAttrib(BitField.GL_ALL_ATTRIB_BITS); // save the attributes
    		qfont = new QFont(font);
    		GL.PopAttrib(); // restore attributes
    	}
		
		~TextRenderer()
		{
			// Passes false so the finalizer thread never makes GL calls. qfont is then not
			// disposed.
			Dispose(false);
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(qfont != null)
				{
					GL.PushAttrib(BitField.GL_ALL_ATTRIB_BITS); // save the attributes
					qfont.Dispose();
					GL.PopAttrib(); // restore attributes
					qfont = null;
				}
			}
		}
		
		public QFont Font
		{
			get
			{
				return qfont;
			}
		}

		//   Description:
		//		Print text in 3D
		//   Input:
		//		pozX: Position of text in x-axis coordinate
		//		pozY: Position of text in y-axis coordinate
		//		pozZ: Position of text in z-axis coordinate
		//		height: not used
		//		angleX, angleY, angleZ: text rotation about each axis
		//		centered: if true, move the text on center using pozX and pozY parameters
		//		billboard: if true, the text faces the camera
		//		text: drawable text
		public void glDrawText3D(float pozX, float pozY, float pozZ, float height,  float angleX, float angleY, float angleZ, bool centered, bool billboard, string text)
		{
			GL.PushAttrib(BitField.GL_ALL_ATTRIB_BITS); // save the attributes

			GL.PushMatrix();

			// get length and height(only single line) of text
			float width = 0;
			// Width and height stay 0 unless centered. They are only used for the centring
			// translate.
			float qheight = 0;
			if (centered)
			{
				SizeF size = qfont.Measure(text);
				width = size.Width;
				qheight = size.Height;
			}

			/*First you translate to the text center position - 
			then rotate the new coordinate frame to face the camera - this is what the billboard later on does internally. 
			You then rotate around the new axes around the text center. 
			Then you translate back again by half of the text width and height to keep the text center in the center.*/

			GL.Translate(pozX, pozY, pozZ);

			if (billboard)
			{
				SetSphericalBillboard();
			}
			if (angleX != 0)
			{
				GL.Rotate(angleX, 1f, 0f, 0f);
			}
			
			if (angleY != 0)
			{
				GL.Rotate(angleY, 0f, 1f, 0f);
			}
			
			if (angleZ != 0)
			{
				GL.Rotate(angleZ, 0f, 0f, 1f);
			}
			
			if (centered)
			{
				GL.Translate(-width / 2, -qheight / 2, 0);
			}

			// print text
			qfont.Print(text);

			// Pops the matrix pushed in SetSphericalBillboard. It must stay paired with that call.
			if (billboard)
			{
				ResetSphericalBillboard();
			}

			GL.PopMatrix();

			GL.PopAttrib(); // restore attributes
		}
		
		/// <summary>
		/// Pushes a matrix that ResetSphericalBillboard must pop. Replaces the upper-left 3x3 of
		/// the column-major modelview with identity, so rotation and scale are removed. The
		/// translation at indices 12 to 14 is kept. For example, i=1, j=1 sets index 5 to 1.
		/// </summary>
		private void SetSphericalBillboard()
		{
			//* http://www.lighthouse3d.com/opengl/billboarding/index.php
			GL.PushMatrix();
			GL.GetFloat(GLEnum.GL_MODELVIEW_MATRIX, modelView);
			
			float[] data = modelView.GetData();
			
			// spherical billboarding technique
			for(int i = 0; i < 3; i++)
			{
				for (int j=0; j < 3; j++)
				{
					data[i*4+j] = (i==j) ? 1f : 0f;
				}
			}
			
			GL.LoadMatrix(modelView);
		}
		
		private void ResetSphericalBillboard()
		{
			GL.PopMatrix();
		}
	}
}
