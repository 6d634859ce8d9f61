// Stand-in for OpenTK.GLControl (OpenTK's WinForms control hosting an OpenGL context), which is
// not served here. Compile only: it is a plain UserControl, it creates no GL context, and the
// context calls throw NotSupportedException.
using System;
using System.Windows.Forms;
using OpenTK.Graphics;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        public GLControl()
        {
        }

        public GLControl(GraphicsMode mode)
        {
        }

        /// <summary>Whether buffer swaps wait for the vertical retrace.</summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool VSync { get; set; }

        /// <summary>Makes the control's GL context current on the calling thread.</summary>
        public void MakeCurrent()
        {
            throw new NotSupportedException("OpenTK.GLControl is a compile-only stand-in here.");
        }

        /// <summary>Swaps the front and back buffers of the control's GL context.</summary>
        public void SwapBuffers()
        {
            throw new NotSupportedException("OpenTK.GLControl is a compile-only stand-in here.");
        }
    }
}
