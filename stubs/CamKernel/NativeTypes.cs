// Stand-in for the native CAM/simulation kernel under MeldeRix: the kernel's native types,
// which the wrapper only holds by pointer, as empty declarations. Nothing here computes.

namespace Microsoft.VisualC
{
    public sealed class DebugInfoInPDBAttribute : System.Attribute { }
    public sealed class MiscellaneousBitsAttribute : System.Attribute { public MiscellaneousBitsAttribute(int bits) { } }
}

public partial struct ATL
{
    public partial struct CAtlReleaseManagedClassFactories { }
    public partial struct CComBSTR { }
    public partial struct CComCriticalSection { }
    public partial struct CComVariant { }
    public partial struct CFileTimeSpan { }
    public partial struct CHandle { }
    public partial struct CRegKey { }
}
public partial struct ApiBase { }
public partial struct BoundingDataBd { }
public partial struct CArchive { }
public partial struct CDumpContext { }
public partial struct CGdiObject { }
public partial struct DrawHandle { }
public partial struct HINSTANCE__ { }
public partial struct HKEY__ { }
public partial struct HandleSlot { }
public partial struct HelixParams { }
public partial struct IndexedRendererHandle { }
public partial struct InteractorHandle { }
public partial struct MachParams { }
public partial struct ManagedInputHandle { }
public partial struct ManagedStreamHandle { }
public partial struct MessageHandle { }
public partial struct ModuleRuntime
{
    public partial struct LanguageSupport { }
}
public partial struct MyMoveVisitor { }
public partial struct MyRevolvedSolidVisitor { }
public partial struct MySectionFitVisitor { }
public partial struct MySectionVisitor { }
public partial struct NCBlock { }
public partial struct NativeArbor { }
public partial struct NativeBarrelMill { }
public partial struct NativeBoreBar { }
public partial struct NativeBullMill { }
public partial struct NativeChamferMill { }
public partial struct NativeContourBore { }
public partial struct NativeContourDrill { }
public partial struct NativeConvexTipMill { }
public partial struct NativeCounterSink { }
public partial struct NativeDoveMill { }
public partial struct NativeDrill { }
public partial struct NativeEndMill { }
public partial struct NativeFaceMill { }
public partial struct NativeGenericRevolvedTool { }
public partial struct NativeHolder { }
public partial struct NativeLatheTool { }
public partial struct NativeLollipopMill { }
public partial struct NativeParamsMediatorHandle { }
public partial struct NativePartDefinition { }
public partial struct NativePassIterator { }
public partial struct NativePointVector { }
public partial struct NativeRadiusMill { }
public partial struct NativeReamer { }
public partial struct NativeRevolvedTool { }
public partial struct NativeSlotMill { }
public partial struct NativeSphereMill { }
public partial struct NativeSpotDrill { }
public partial struct NativeStockTypeHandle { }
public partial struct NativeTPPassHandle { }
public partial struct NativeTapLeftHand { }
public partial struct NativeTapRightHand { }
public partial struct NativeTaperMill { }
public partial struct NativeToolSource { }
public partial struct NativeTypedRevolvedTool { }
public partial struct NativeWireTool { }
public partial struct PostedMoveHandle { }
public partial struct ProgressHandle { }
public partial struct RegionBase { }
public partial struct RendererHandle { }
public partial struct RendererHandle2 { }
public partial struct SectionFitGetter { }
public partial struct SolidHandle { }
public partial struct StandardTypes
{
    public partial struct bj { }
    public partial struct gp { }
    public partial struct ik { }
    public partial struct il { }
    public partial struct im { }
    public partial struct ix { }
    public partial struct jb { }
    public partial struct nd { }
    public partial struct ne { }
    public partial struct nf { }
    public partial struct nn { }
    public partial struct nr { }
    public partial struct rl { }
    public partial struct rm { }
    public partial struct ue { }
    public partial struct vm
    {
        public partial struct _Node { }
    }
    public partial struct vs { }
    public partial struct vw { }
    public partial struct vx { }
    public partial struct vy { }
    public partial struct wk { }
}
public partial struct ToolpathParameters
{
    public partial struct CCWith2DegOptionsListCCWith2DegOptions { }
}
public partial struct UpdateHandler { }
public partial struct VerificationProgressHandler { }
public partial struct WindowBase { }
public partial struct WindowHandle { }
public partial struct _GUID { }
public partial struct _RTL_CRITICAL_SECTION { }
public partial struct auw
{
    public partial struct _Node { }
}
public partial struct avg
{
    public partial struct _Node { }
}
public partial struct avj
{
    public partial struct _Node { }
}
public partial struct avm
{
    public partial struct _Node { }
}
public partial struct bgz { }
public partial struct bxp { }
public partial struct bxq { }
public partial struct bxv { }
public partial struct bzt { }
public partial struct bzu { }
public partial struct bzv { }
public partial struct bzw { }
public partial struct bzx { }
public partial struct bzy { }
public partial struct cae { }
public partial struct cah
{
    public partial struct _Node { }
}
public partial struct caj
{
    public partial struct _Node { }
}
public partial struct cap
{
    public partial struct _Node { }
}
public partial struct geoDef
{
    public partial struct CurveData { }
    public partial struct SurfaceData { }
}
public partial struct hw { }
public partial struct hx { }
public partial struct hy { }
public partial struct intersect
{
    public partial struct IntersectionContext { }
}
public partial struct mappedFile
{
    public partial struct SenderPoint { }
}
public partial struct measures
{
    public partial struct mwUnitsFactory
    {
        public partial struct Units { }
    }
}
public partial struct mg { }
public partial struct mh { }
public partial struct mi { }
public partial struct misc
{
    public partial struct HcContainer { }
    public partial struct HeContainer { }
    public partial struct MmContainer { }
    public partial struct NativeStockTypeHandle { }
    public partial struct OutputTime { }
    public partial struct RfContainer { }
}
public partial struct mj { }
public partial struct mk { }
public partial struct ml { }
public partial struct mw2dContainmentParams { }
public partial struct mw3axMove { }
public partial struct mw5axParams
{
    public partial struct StockRemainParams { }
}
public partial struct mwAreaRoughParams { }
public partial struct mwAutoPointerBase { }
public partial struct mwBILostData { }
public partial struct mwBlendRoughParams { }
public partial struct mwCCWith2DegOptionsList { }
public partial struct mwCollCtrlOpBaseParams { }
public partial struct mwCollCtrlOpParams { }
public partial struct mwCollCtrlParams { }
public partial struct mwCollisionsReport { }
public partial struct mwColour { }
public partial struct mwCrcMarker { }
public partial struct mwCurve { }
public partial struct mwCutterRadiusCompParams { }
public partial struct mwDepthCutsRoughParams { }
public partial struct mwDrillingBasedTpCalcParams { }
public partial struct mwDummyParamInteractor { }
public partial struct mwEnrichedPostedMove { }
public partial struct mwExistingToolpathBasedTpCalcParams { }
public partial struct mwExtensionParams { }
public partial struct mwFeedControlZoneParams { }
public partial struct mwFeedRateForDirectSplineLinksParams { }
public partial struct mwFirstEntry { }
public partial struct mwGenericSawingTool { }
public partial struct mwGeoLib { }
public partial struct mwHighSpeedLinksParams { }
public partial struct mwIGESLogger { }
public partial struct mwIParamsMediator { }
public partial struct mwImpellerAdaptiveParams { }
public partial struct mwImpellerBlendFinishParams { }
public partial struct mwImpellerCutParams { }
public partial struct mwImpellerMachLayerDefParams { }
public partial struct mwImpellerOffsetAndClearanceParams { }
public partial struct mwImpellerParams { }
public partial struct mwImpellerPatternParams { }
public partial struct mwImpellerRotationParams { }
public partial struct mwImpellerSmoothParams { }
public partial struct mwImpellerSplittersImpellerParams { }
public partial struct mwImpellerTiltParams { }
public partial struct mwImpellerTrimAndExtendParams { }
public partial struct mwInterlinkHandeler { }
public partial struct mwLastExit { }
public partial struct mwLeadController { }
public partial struct mwLeadInOutController { }
public partial struct mwLeadParams { }
public partial struct mwLink2ToolpathsParams { }
public partial struct mwLinkParams { }
public partial struct mwMPlusWriter { }
public partial struct mwMSimCollisionChecker { }
public partial struct mwMXPWriterParam { }
public partial struct mwMachSimCADCAMInputOperation { }
public partial struct mwMachSimCollisionDetectionParameters { }
public partial struct mwMachSimFacade { }
public partial struct mwMachSimGui { }
public partial struct mwMachSimIniParams { }
public partial struct mwMachSimMDef { }
public partial struct mwMachSimProximityDetectionParameters { }
public partial struct mwMachSimSimulation { }
public partial struct mwMachSimStartUpParams { }
public partial struct mwMachSimToolParams { }
public partial struct mwMachSimVerifierColorScheme { }
public partial struct mwMachSimVerifierProgressHandler { }
public partial struct mwMachiningAreaHeightsParams { }
public partial struct mwMachiningAreaOverhangParams { }
public partial struct mwMachiningAreaRestFinishingParams { }
public partial struct mwMachiningAreaRoughingParams { }
public partial struct mwMachiningAreaUndercutsParams { }
public partial struct mwMemoryIOStream { }
public partial struct mwMirrorTpRoughParams { }
public partial struct mwMorphPocketRoughParams { }
public partial struct mwMoveHandling { }
public partial struct mwMoveTypeVisitor
{
    public partial struct moveType { }
}
public partial struct mwMultiCutsRoughParams { }
public partial struct mwMultiaxisRoughingBasedTpCalcParams { }
public partial struct mwMxpParamContainer { }
public partial struct mwOnTheFly5axData { }
public partial struct mwOpticParams { }
public partial struct mwPercentOrValueParameter { }
public partial struct mwPlungeRoughParams { }
public partial struct mwPoint3 { }
public partial struct mwPortMachiningBasedTpCalcParams { }
public partial struct mwProjectCurvesParams { }
public partial struct mwProjectionPatternTriMeshBasedParams { }
public partial struct mwRotaryMachiningBasedTpCalcParams { }
public partial struct mwRoughingParams { }
public partial struct mwSawMachiningBasedTpCalcParams { }
public partial struct mwShallowAndSteepAreaParams { }
public partial struct mwSharedMiscParams { }
public partial struct mwSmoothingCollParams { }
public partial struct mwSortTpRoughParams { }
public partial struct mwStockManagerInterface { }
public partial struct mwStockManagerLibraryLoader { }
public partial struct mwSurfEdgeHandlingParams { }
public partial struct mwSurface { }
public partial struct mwSwarfMillingBasedTpCalcParams { }
public partial struct mwTPContour { }
public partial struct mwTPHelixFit { }
public partial struct mwTPLink { }
public partial struct mwTPRotationRoughParams { }
public partial struct mwTPSection { }
public partial struct mwTPSlice { }
public partial struct mwTiltRelToImpellerMachLayerParams { }
public partial struct mwTiltRelativeToCutDirParams { }
public partial struct mwToolAxisControlParams { }
public partial struct mwToolAxisSmoothingParams { }
public partial struct mwToolpathCornerMarkerParams { }
public partial struct mwTpCalcMethodsParams { }
public partial struct mwTriangleMeshBasedTpCalcParams { }
public partial struct mwTrochoidalPatternParams { }
public partial struct mwTurningLinksParams { }
public partial struct mwTurningTpCalcParams { }
public partial struct mwUpdateHandler
{
    public partial struct OverallProgressDescription { }
    public partial struct ProgressDescription { }
}
public partial struct mwWeldingBasedTpCalcParams
{
    public partial struct LayerData { }
}
public partial struct mwWireframeBasedTpCalcParams { }
public partial struct mwmiscException { }
public partial struct post
{
    public partial struct mw5axControlDef { }
    public partial struct mwPostDefinition { }
    public partial struct mwPostDefinitionContainer { }
    public partial struct mwPosted3axMove { }
    public partial struct mwPosted4axMove { }
    public partial struct mwPosted5axMove { }
    public partial struct mwPosted6axMove { }
    public partial struct mwPostedArcMove { }
    public partial struct mwPostedMove { }
}
public partial struct qd { }
public partial struct rn { }
public partial struct sampleMxpuiParamInteractor { }
public partial struct smColor { }
public partial struct smEvent { }
public partial struct smFrameDef { }
public partial struct smMoveDef { }
public partial struct smMoveDefMill { }
public partial struct smMoveID { }
public partial struct smObjectID { }
public partial struct smOperationID { }
public partial struct smOrigin { }
public partial struct smProcessID { }
public partial struct smSynchronousPosition { }
public partial struct smToolID { }
public partial struct smTurningSpindleMode { }
public partial struct smWorkpieceParams
{
    public partial struct AccuracyLevel { }
    public partial struct DataModel { }
}
public partial struct tagHELPINFO { }
public partial struct tagMSG { }
public partial struct tagRECT { }
public partial struct tagVARIANT { }
namespace MATH
{
    public partial struct VectorHg { }
}

namespace MeldeRix
{
    public partial struct ChunkHandler { }
    public partial struct CollisionNotifier { }
    public partial struct DrawCallbackHost
    {
        public partial struct __l3
        {
            public partial struct InternalDrawCallback { }
        }
    }
    public partial struct InternalParamInteractor { }
    public partial struct ManagedInputStream { }
    public partial struct ManagedOutputStream { }
    public partial struct MyGeometryVisitor { }
    public partial struct MyPostedMoveVisitor { }
    public partial struct NativeAbstractRendererAdapter { }
    public partial struct NativeIndexedAbstractRendererAdapter { }
    public partial struct RenderedLine { }
    public partial struct RenderedTriangle { }
    public partial struct aa
    {
        public partial struct __l2
        {
            public partial struct MySolidVisitor { }
        }
    }
    public partial struct ab
    {
        public partial struct __l2
        {
            public partial struct MySolidVisitor { }
        }
    }
    public partial struct ac
    {
        public partial struct __l2
        {
            public partial struct MyToolVisitor { }
        }
    }
    public partial struct ad
    {
        public partial struct __l2
        {
            public partial struct MyToolVisitor { }
        }
    }
    public partial struct mwvAngleValues { }
}

namespace MeldeRix.Graphics.OpenGL
{
    public partial struct AsyncDLRendererEntities
    {
        public partial struct DLInfo { }
        public partial struct ElementTypeEnum { }
        public partial struct RendererActionComparer { }
        public partial struct RendererImplementation { }
    }
    public partial struct AsyncVBORendererEntities
    {
        public partial struct ElementTypeEnum { }
        public partial struct RendererActionComparer { }
        public partial struct RendererImplementation { }
        public partial struct VBOInfo { }
    }
}

namespace MeldeRix.Verifier
{
    public partial struct NativeOffsetterSettings { }
}

namespace Microsoft.VisualC
{
    internal partial struct NamespacePlaceholder { }
}

namespace Native
{
    /// <summary>The kernel's vector of doubles (positions, orientations of posted moves).</summary>
    public partial struct NativeVectorD { }
    public partial struct BarrelAdvancedMillPtr { }
    public partial struct ChainSawToolPtr { }
    public partial struct ControlEntryQf { }
    public partial struct ControlEntryQg { }
    public partial struct ControlEntryQi { }
    public partial struct ControlEntryQj { }
    public partial struct ControlEntryQk { }
    public partial struct CutterRecord { }
    public partial struct DefinitionRecord { }
    public partial struct DestructibleRecordAar { }
    public partial struct DestructibleRecordAbz { }
    public partial struct DestructibleRecordAca { }
    public partial struct DestructibleRecordAcn { }
    public partial struct DestructibleRecordAco { }
    public partial struct DestructibleRecordAcr { }
    public partial struct DestructibleRecordAcz { }
    public partial struct DestructibleRecordAda { }
    public partial struct DestructibleRecordAdb { }
    public partial struct DestructibleRecordAdc { }
    public partial struct DestructibleRecordAdf { }
    public partial struct DestructibleRecordQe { }
    public partial struct DiamondTurningToolPtr { }
    public partial struct EdgeBuffer { }
    public partial struct FaceList { }
    public partial struct FeedRecord { }
    public partial struct IndexHolder { }
    public partial struct IndexListAur
    {
        public partial struct iterator { }
    }
    public partial struct IndexListAut
    {
        public partial struct iterator { }
    }
    public partial struct IndexListAuu
    {
        public partial struct iterator { }
    }
    public partial struct IndexMap { }
    public partial struct MeshCache { }
    public partial struct Native3AxBuffer
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct Native3AxMoveList { }
    public partial struct Native4AxBuffer
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct Native5AxBuffer
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct Native6AxBuffer
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct NativeAdditionalInfo { }
    public partial struct NativeArc { }
    public partial struct NativeChuckJawsStateChange { }
    public partial struct NativeCoordinateSystem { }
    public partial struct NativeCurve { }
    public partial struct NativeCustomerMove { }
    public partial struct NativeEnrichedMoveSequence
    {
        public partial struct iterator { }
    }
    public partial struct NativeEnrichedPostedMoveList { }
    public partial struct NativeHelix { }
    public partial struct NativeKeepParts { }
    public partial struct NativeLine3d { }
    public partial struct NativeMemoryStream { }
    public partial struct NativeMoveBase { }
    public partial struct NativePosted6AxMove { }
    public partial struct NativePostedMove { }
    public partial struct NativeResourceHandle { }
    public partial struct NativeShortestPathRotation { }
    public partial struct NativeStockRemainParams { }
    public partial struct NativeSurface { }
    public partial struct NativeThread { }
    public partial struct NativeToolPath { }
    public partial struct NativeToolPathGraphicHandle { }
    public partial struct OutlineRecord { }
    public partial struct PoolRecordPw { }
    public partial struct ProfileRecord { }
    public partial struct RoundTurningToolPtr { }
    public partial struct SquareTurningToolPtr { }
    public partial struct TriangleTurningToolPtr { }
    public partial struct autoPtrData { }
    public partial struct bbu { }
    public partial struct hv { }
    public partial struct ip { }
    public partial struct kx { }
    public partial struct ky { }
    public partial struct kz { }
    public partial struct la { }
    public partial struct lb { }
    public partial struct mwBinOutputStreamDummy { }
    public partial struct mwMemoryHeap { }
    public partial struct mwMemoryMultiAllocator { }
    public partial struct mwMemoryPool { }
    public partial struct mwOFStream { }
    public partial struct nh { }
    public partial struct ot { }
    public partial struct ou { }
    public partial struct ov { }
    public partial struct ow { }
    public partial struct oz { }
    public partial struct pa { }
    public partial struct pc { }
    public partial struct pd { }
    public partial struct pe { }
    public partial struct pg { }
    public partial struct rg { }
    public partial struct rh { }
    public partial struct ri { }
    public partial struct rj { }
    public partial struct rk { }
    public partial struct vr { }
}

namespace Standard
{
    public partial struct AgvContainer { }
    public partial struct AllocatorStorage { }
    public partial struct ArcRecord { }
    public partial struct BgtValue { }
    public partial struct CCWith2DegOptionPair { }
    public partial struct CbzContainer { }
    public partial struct CcxContainer { }
    public partial struct CczContainer { }
    public partial struct CdbContainer { }
    public partial struct CddContainer { }
    public partial struct CftContainer { }
    public partial struct GgValue { }
    public partial struct IiContainer { }
    public partial struct KeyHolder { }
    public partial struct MatrixBase { }
    public partial struct MwStringHolder { }
    public partial struct NativeCollCheckOptionListVector { }
    public partial struct NativeCollCtrlOpParamsVector { }
    public partial struct NativeDoubleVector { }
    public partial struct NativeStockTypeVector { }
    public partial struct NodeListAol
    {
        public partial struct _Node { }
    }
    public partial struct NodeListAul
    {
        public partial struct _Node { }
    }
    public partial struct NodeListAwa
    {
        public partial struct _Node { }
    }
    public partial struct NodeListAwc
    {
        public partial struct _Node { }
    }
    public partial struct OptionList { }
    public partial struct ScratchBuffer { }
    public partial struct StockRecord { }
    public partial struct StringHolder { }
    public partial struct TableAvt { }
    public partial struct TableAvu { }
    public partial struct TableAvv { }
    public partial struct VectorBase { }
    public partial struct WideCharAllocator { }
    public partial struct WideStringBuffer { }
    public partial struct WrapperKg { }
    public partial struct _Exception_ptr { }
    public partial struct _Fac_node { }
    public partial struct _Fac_tidy_reg_t { }
    public partial struct _Iterator_base12 { }
    public partial struct atj
    {
        public partial struct _Node { }
    }
    public partial struct blk
    {
        public partial struct _Node { }
    }
    public partial struct bmr
    {
        public partial struct _Node { }
    }
    public partial struct bnj { }
    public partial struct boz { }
    public partial struct bpa { }
    public partial struct ios_base
    {
        public partial struct failure { }
    }
    public partial struct kf { }
    public partial struct locale
    {
        public partial struct facet { }
    }
    public partial struct nd { }
    public partial struct ne { }
    public partial struct nf { }
    public partial struct ox { }
    public partial struct pb { }
    public partial struct pf { }
    public partial struct ph { }
    public partial struct runtime_error { }
    public partial struct system_error { }
}

namespace StockManager
{
    public partial struct StockId { }
}

namespace VerifierUtil
{
    public partial struct AbstractRendererAttributes
    {
        public partial struct VertexAttributes { }
    }
    public partial struct GougeReport { }
    public partial struct RenderOptions { }
    public partial struct mwMachSimVerifierProgressHandlerJobType { }
    public partial struct mwRefineHelpers
    {
        public partial struct DepthBufferContent { }
    }
    public partial struct mwSetToolParameters { }
    public partial struct mwvAbstractRendererPrimitives
    {
        public partial struct LineVertex { }
        public partial struct RenderedLine { }
        public partial struct RenderedTriangle { }
        public partial struct TriangleVertex { }
    }
    public partial struct mwvColor { }
    public partial struct mwvKinematicUtils { }
    public partial struct mwvNcInterpreter
    {
        public partial struct TargetContainer { }
    }
    public partial struct mwvSectionPlaneRenderer
    {
        public partial struct mwvSectionPlane { }
    }
    public partial struct mwvThreadStep { }
}

namespace cadcam
{
    public partial struct CadCamToolPathState { }
    public partial struct BoundingBoxTriple { }
    public partial struct BoundingDataBd { }
    public partial struct BoundingPointAy { }
    public partial struct GeometryEntityHj { }
    public partial struct GeometryEntityHk { }
    public partial struct GeometryEntityHl { }
    public partial struct GeometryEntityHm { }
    public partial struct GeometryEntityHo { }
    public partial struct GeometryEntityXf { }
    public partial struct GeometryEntityXg { }
    public partial struct NativeArborHandle { }
    public partial struct NativeHolderHandle { }
    public partial struct PointPair { }
    public partial struct SegmentHolder { }
    public partial struct TriangulationState
    {
        public partial struct EdgeList { }
        public partial struct TriIndices { }
    }
    public partial struct ajy
    {
        public partial struct mwTPoint3dTInd { }
    }
    public partial struct akc
    {
        public partial struct mwTPoint3dTInd { }
    }
    public partial struct bch
    {
        public partial struct TriIndexSet { }
    }
    public partial struct bn { }
    public partial struct hu { }
    public partial struct hz { }
    public partial struct mw2dControlMatrix { }
    public partial struct mw2dPoint3dMatrix { }
    public partial struct mw2dWeightMatrix { }
    public partial struct mw5axMove { }
    public partial struct mw6axMove { }
    public partial struct mwBarrelAdvancedMill
    {
        public partial struct AxialPositionDefinition { }
        public partial struct FluteHeightDefinition { }
        public partial struct RadialPositionDefinition { }
    }
    public partial struct mwBarrelMill { }
    public partial struct mwBoreBar { }
    public partial struct mwBullMill { }
    public partial struct mwCNCMove { }
    public partial struct mwCSink { }
    public partial struct mwChainSawTool { }
    public partial struct mwChamferMill { }
    public partial struct mwCntrBore { }
    public partial struct mwConvexTipMill { }
    public partial struct mwCoordinateSystem { }
    public partial struct mwCtrDrill { }
    public partial struct mwDiamondTurningTool { }
    public partial struct mwDoveMill { }
    public partial struct mwDrill { }
    public partial struct mwEndMill { }
    public partial struct mwEnrichedPostedTP { }
    public partial struct mwEnrichedTool { }
    public partial struct mwFaceMill { }
    public partial struct mwGenericExtrudedTool { }
    public partial struct mwGenericRevolvedTool { }
    public partial struct mwHelixFitInfoGetter { }
    public partial struct mwLolMill { }
    public partial struct mwMarkerKeyWrapper { }
    public partial struct mwMoveGenericMarker { }
    public partial struct mwRadMill { }
    public partial struct mwReamer { }
    public partial struct mwRevolvedTool { }
    public partial struct mwRoundTurningTool { }
    public partial struct mwSlotMill { }
    public partial struct mwSpherMill { }
    public partial struct mwSpotDrill { }
    public partial struct mwSquareTurningTool { }
    public partial struct mwTPPass { }
    public partial struct mwTPPolyLineFit { }
    public partial struct mwTPSectionFit { }
    public partial struct mwTapLH { }
    public partial struct mwTapRH { }
    public partial struct mwTaperMill { }
    public partial struct mwTool { }
    public partial struct mwToolPath { }
    public partial struct mwTriangleTurningTool { }
    public partial struct mwTypedRevolvedTool
    {
        public partial struct mwShoulderDefinitionExtender { }
    }
    public partial struct mwWireTool { }
}

namespace geo
{
    internal partial struct NamespacePlaceholder { }
}

namespace machsim
{
    public partial struct AgxContainer { }
    public partial struct CdfContainer { }
    public partial struct NativeToolPathHandle
    {
        public partial struct mwMoveGrabber { }
    }
}

namespace mw
{
    internal partial struct NamespacePlaceholder { }
}

namespace mwcfg
{
    internal partial struct NamespacePlaceholder { }
}

