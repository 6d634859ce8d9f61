using System.Drawing;
using System.Drawing.Imaging;
using CamKernel;

// The native halves of the classes in Boundary.cs: releasing the kernel objects they hold and
// preparing the GL textures of the TextureRenderer.
namespace MeldeRix
{
    public partial class DiamondTurningTool
    {
        private unsafe void FinalizeNative()
        {
            if (ppTool != null)
            {
                Native.mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                Native.CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class RoundTurningTool
    {
        private unsafe void FinalizeNative()
        {
            if (ppTool != null)
            {
                Native.mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                Native.CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class SquareTurningTool
    {
        private unsafe void FinalizeNative()
        {
            if (ppTool != null)
            {
                Native.mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                Native.CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class TriangleTurningTool
    {
        private unsafe void FinalizeNative()
        {
            if (ppTool != null)
            {
                Native.mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                Native.CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class ChainSawTool
    {
        private unsafe void FinalizeNative()
        {
            if (ppTool != null)
            {
                Native.mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                Native.CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class BarrelAdvancedMill
    {
        private unsafe void FinalizeNative()
        {
            if (ppTool != null)
            {
                Native.mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                Native.CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class ToolFluteHeight
    {
        private unsafe void FinalizeNative()
        {
            if (pFluteHeightDefinition != null)
                throw Kernel.Unavailable("FluteHeightDefinition release");
        }
    }

    public partial class ToolAxialPosition
    {
        private unsafe void FinalizeNative()
        {
            if (pAxialPositionDefinition != null)
                throw Kernel.Unavailable("AxialPositionDefinition release");
        }
    }

    public partial class ToolRadialPosition
    {
        private unsafe void FinalizeNative()
        {
            if (pRadialPositionDefinition != null)
                throw Kernel.Unavailable("RadialPositionDefinition release");
        }
    }

    public partial class NCBlock
    {
        private unsafe void FinalizeNative()
        {
            if (pBlock != null)
                throw Kernel.Unavailable("NCBlock release");
        }
    }

    public partial class NCParser
    {
        private unsafe void FinalizeNative()
        {
            if (pInterpreter != null)
                throw Kernel.Unavailable("mwvNcInterpreter release");
        }
    }

    public abstract partial class VerificationProgressHandlerInt
    {
        private unsafe void FinalizeNative()
        {
            if (pVerificationProgressHandler != null)
                throw Kernel.Unavailable("VerificationProgressHandler release");
        }
    }

    public partial class TextureRenderer
    {
        private const uint GlRgba = 6408u;
        private const uint GlBgra = 32993u;
        private const uint GlUnsignedByte = 5121u;

        /// <summary>
        /// Creates one GL texture with mipmaps (the minification filter needs them) for every
        /// image, in list order, so textureIDs[i] belongs to images[i].
        /// </summary>
        private void PrepareTextures()
        {
            uint[] ids = new uint[images.Count];
            if (ids.Length > 0)
                global::Module1.glGenTextures(ids.Length, ids);
            CheckGLError();
            for (int i = 0; i < ids.Length; i++)
            {
                Bitmap image = images[i];
                global::Module1.glBindTexture(GlTexture2D, ids[i]);
                CheckGLError();
                BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                try
                {
                    global::Module1.gluBuild2DMipmaps(GlTexture2D, (int)GlRgba, image.Width, image.Height, GlBgra, GlUnsignedByte, data.Scan0);
                }
                finally
                {
                    image.UnlockBits(data);
                }
                CheckGLError();
            }
            textureIDs = ids;
        }

        /// <summary>Deletes the GL textures and disposes the images.</summary>
        private void FreeResources()
        {
            if (textureIDs.Length > 0)
                global::Module1.glDeleteTextures(textureIDs.Length, textureIDs);
            textureIDs = new uint[0];
            foreach (Bitmap image in images)
                image.Dispose();
            images.Clear();
            selectedTexture = 0;
        }
    }
}
