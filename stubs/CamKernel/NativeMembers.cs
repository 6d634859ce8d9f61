// Stand-in for the native CAM/simulation kernel under MeldeRix: members of its native types
// that the wrapper calls. The kernel is not available: each throws NotSupportedException.
// (Generated from the call sites.)
#pragma warning disable
public unsafe partial struct NativeParamsMediatorHandle
{
    public void Construct(global::NativeParamsMediatorHandle* a0) { throw CamKernel.Kernel.Unavailable("NativeParamsMediatorHandle.Construct"); }
    public global::mwIParamsMediator* Get() { throw CamKernel.Kernel.Unavailable("NativeParamsMediatorHandle.Get"); }
}
public unsafe partial struct NativePassIterator
{
    public void Decrement() { throw CamKernel.Kernel.Unavailable("NativePassIterator.Decrement"); }
}
public unsafe partial struct NativePointVector
{
    public void Construct() { throw CamKernel.Kernel.Unavailable("NativePointVector.Construct"); }
    public int Size() { throw CamKernel.Kernel.Unavailable("NativePointVector.Size"); }
}
public unsafe partial struct NativeStockTypeHandle
{
    public void Construct() { throw CamKernel.Kernel.Unavailable("NativeStockTypeHandle.Construct"); }
    public void Construct(global::Standard.NativeStockTypeVector* a0) { throw CamKernel.Kernel.Unavailable("NativeStockTypeHandle.Construct"); }
}
public unsafe partial struct NativeTPPassHandle
{
    public void Construct(global::cadcam.mwTPPass* a0) { throw CamKernel.Kernel.Unavailable("NativeTPPassHandle.Construct"); }
    public void Construct(global::NativeTPPassHandle* a0) { throw CamKernel.Kernel.Unavailable("NativeTPPassHandle.Construct"); }
    public void Destruct() { throw CamKernel.Kernel.Unavailable("NativeTPPassHandle.Destruct"); }
    public global::cadcam.mwTPPass* Get() { throw CamKernel.Kernel.Unavailable("NativeTPPassHandle.Get"); }
}
namespace cadcam
{
public unsafe partial struct mwToolPath
{
    public global::NativePassIterator* Begin(global::NativePassIterator* a0) { throw CamKernel.Kernel.Unavailable("mwToolPath.Begin"); }
    public void Construct(global::cadcam.mwToolPath* a0) { throw CamKernel.Kernel.Unavailable("mwToolPath.Construct"); }
    public global::NativePassIterator* End(global::NativePassIterator* a0) { throw CamKernel.Kernel.Unavailable("mwToolPath.End"); }
}
}
namespace cadcam
{
public unsafe partial struct mwTPPass
{
    public void Construct(global::cadcam.mwTPPass* a0) { throw CamKernel.Kernel.Unavailable("mwTPPass.Construct"); }
}
}
namespace Native
{
public unsafe partial struct NativeToolPath
{
    public void Construct(global::cadcam.mwToolPath* a0) { throw CamKernel.Kernel.Unavailable("NativeToolPath.Construct"); }
    public void Construct(global::Native.NativeToolPath* a0) { throw CamKernel.Kernel.Unavailable("NativeToolPath.Construct"); }
    public void Destruct() { throw CamKernel.Kernel.Unavailable("NativeToolPath.Destruct"); }
    public global::cadcam.mwToolPath* Get() { throw CamKernel.Kernel.Unavailable("NativeToolPath.Get"); }
}
}
namespace Standard
{
public unsafe partial struct NativeCollCheckOptionListVector
{
    public void Construct() { throw CamKernel.Kernel.Unavailable("NativeCollCheckOptionListVector.Construct"); }
    public int Size() { throw CamKernel.Kernel.Unavailable("NativeCollCheckOptionListVector.Size"); }
}
}
namespace Standard
{
public unsafe partial struct NativeCollCtrlOpParamsVector
{
    public void Construct() { throw CamKernel.Kernel.Unavailable("NativeCollCtrlOpParamsVector.Construct"); }
    public int Size() { throw CamKernel.Kernel.Unavailable("NativeCollCtrlOpParamsVector.Size"); }
}
}
namespace Standard
{
public unsafe partial struct NativeDoubleVector
{
    public void Construct() { throw CamKernel.Kernel.Unavailable("NativeDoubleVector.Construct"); }
    public int Size() { throw CamKernel.Kernel.Unavailable("NativeDoubleVector.Size"); }
}
}
namespace Standard
{
public unsafe partial struct NativeStockTypeVector
{
    public void Construct(global::Standard.NativeStockTypeVector* a0) { throw CamKernel.Kernel.Unavailable("NativeStockTypeVector.Construct"); }
    public int Size() { throw CamKernel.Kernel.Unavailable("NativeStockTypeVector.Size"); }
}
}
namespace VerifierUtil
{
public unsafe partial struct mwvAbstractRendererPrimitives
{
public unsafe partial struct LineVertex
{
    public global::mwColour color { get { throw CamKernel.Kernel.Unavailable("color"); } }
    public global::mwPoint3 p { get { throw CamKernel.Kernel.Unavailable("p"); } }
}
}
}
namespace VerifierUtil
{
public unsafe partial struct mwvAbstractRendererPrimitives
{
public unsafe partial struct RenderedLine
{
    public global::mwColour color { get { throw CamKernel.Kernel.Unavailable("color"); } }
    public global::mwPoint3 p0 { get { throw CamKernel.Kernel.Unavailable("p0"); } }
    public global::mwPoint3 p1 { get { throw CamKernel.Kernel.Unavailable("p1"); } }
}
}
}
namespace VerifierUtil
{
public unsafe partial struct mwvAbstractRendererPrimitives
{
public unsafe partial struct RenderedTriangle
{
    public global::mwColour color { get { throw CamKernel.Kernel.Unavailable("color"); } }
    public global::mwPoint3 p0 { get { throw CamKernel.Kernel.Unavailable("p0"); } }
    public global::mwPoint3 p1 { get { throw CamKernel.Kernel.Unavailable("p1"); } }
    public global::mwPoint3 p2 { get { throw CamKernel.Kernel.Unavailable("p2"); } }
}
}
}
namespace VerifierUtil
{
public unsafe partial struct mwvAbstractRendererPrimitives
{
public unsafe partial struct TriangleVertex
{
    public global::mwColour color { get { throw CamKernel.Kernel.Unavailable("color"); } }
    public global::mwPoint3 p0 { get { throw CamKernel.Kernel.Unavailable("p0"); } }
}
}
}
