// Stand-in for the native CAM/simulation kernel under MeldeRix: enumerations and fields of its
// native types that the wrapper reads by name, and accessors whose result the wrapper
// dereferences further. Nothing here computes.
namespace MeldeRix.Graphics.OpenGL
{
    public partial struct AsyncVBORendererEntities
    {
        /// <summary>Kind of a queued render action.</summary>
        public enum RenderActionType
        {
            DrawAction,
            DeleteAction,
            SetGroupVisibilityAction,
        }

        /// <summary>Common head of the queued render actions.</summary>
        public partial struct RendererAction
        {
            public RenderActionType Type;
        }

        public partial struct DrawAction { }

        public partial struct DeleteAction { }

        public partial struct SetGroupVisibilityAction { }
    }
}

public partial struct mwCurve
{
    /// <summary>Space of a curve's control points.</summary>
    public enum spaceModel
    {
        spaceModelR3,
        spaceModelR2,
    }
}

public unsafe partial struct NativeStockTypeHandle
{
    public Standard.NativeStockTypeVector* Get()
    {
        throw CamKernel.Kernel.Unavailable("NativeStockTypeHandle.Get");
    }
}
