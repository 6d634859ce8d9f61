// Stand-in for the native CAM/simulation kernel under MeldeRix: the kernel's native types,
// which the wrapper only holds by pointer, as empty declarations. Nothing here computes.

namespace Microsoft.VisualC
{
    public sealed class DebugInfoInPDBAttribute : System.Attribute { }
    public sealed class MiscellaneousBitsAttribute : System.Attribute { public MiscellaneousBitsAttribute(int bits) { } }
}

public struct ATL
{
    public struct CAtlReleaseManagedClassFactories { }
    public struct CComBSTR { }
    public struct CComCriticalSection { }
    public struct CComVariant { }
    public struct CFileTimeSpan { }
    public struct CHandle { }
    public struct CRegKey { }
}
public struct ApiBase { }
public struct BoundingDataBd { }
public struct CArchive { }
public struct CDumpContext { }
public struct CGdiObject { }
public struct DrawHandle { }
public struct HINSTANCE__ { }
public struct HKEY__ { }
public struct HandleSlot { }
public struct HelixParams { }
public struct IndexHolder { }
public struct IndexedRendererHandle { }
public struct InteractorHandle { }
public struct InternalParamInteractor { }
public struct MachParams { }
public struct ManagedInputHandle { }
public struct ManagedStreamHandle { }
public struct MessageHandle { }
public struct ModuleRuntime
{
    public struct LanguageSupport { }
}
public struct MyMoveVisitor { }
public struct MyRevolvedSolidVisitor { }
public struct MySectionFitVisitor { }
public struct MySectionVisitor { }
public struct NCBlock { }
public struct NativeArbor { }
public struct NativeBarrelMill { }
public struct NativeBoreBar { }
public struct NativeBullMill { }
public struct NativeChamferMill { }
public struct NativeCollCheckOptionListVector { }
public struct NativeCollCtrlOpParamsVector { }
public struct NativeContourBore { }
public struct NativeContourDrill { }
public struct NativeConvexTipMill { }
public struct NativeCounterSink { }
public struct NativeDoubleVector { }
public struct NativeDoveMill { }
public struct NativeDrill { }
public struct NativeEndMill { }
public struct NativeFaceMill { }
public struct NativeGenericRevolvedTool { }
public struct NativeHolder { }
public struct NativeLatheTool { }
public struct NativeLine3d { }
public struct NativeLollipopMill { }
public struct NativeMemoryStream { }
public struct NativeParamsMediatorHandle { }
public struct NativePartDefinition { }
public struct NativePassIterator { }
public struct NativePointVector { }
public struct NativeRadiusMill { }
public struct NativeReamer { }
public struct NativeRevolvedTool { }
public struct NativeSlotMill { }
public struct NativeSphereMill { }
public struct NativeSpotDrill { }
public struct NativeStockTypeHandle { }
public struct NativeStockTypeVector { }
public struct NativeSurface { }
public struct NativeTPPassHandle { }
public struct NativeTapLeftHand { }
public struct NativeTapRightHand { }
public struct NativeTaperMill { }
public struct NativeToolPath { }
public struct NativeToolPathGraphicHandle { }
public struct NativeToolSource { }
public struct NativeTypedRevolvedTool { }
public struct NativeWireTool { }
public struct PostedMoveHandle { }
public struct ProgressHandle { }
public struct RegionBase { }
public struct RendererHandle { }
public struct RendererHandle2 { }
public struct SectionFitGetter { }
public struct SolidHandle { }
public struct StandardTypes
{
    public struct bj { }
    public struct gp { }
    public struct ik { }
    public struct il { }
    public struct im { }
    public struct ix { }
    public struct jb { }
    public struct nd { }
    public struct ne { }
    public struct nf { }
    public struct nn { }
    public struct nr { }
    public struct rl { }
    public struct rm { }
    public struct ue { }
    public struct vm
    {
        public struct _Node { }
    }
    public struct vs { }
    public struct vw { }
    public struct vx { }
    public struct vy { }
    public struct wk { }
}
public struct StockId { }
public struct ToolpathParameters
{
    public struct CCWith2DegOptionsListCCWith2DegOptions { }
}
public struct TriangulationState
{
    public struct EdgeList { }
    public struct TriIndices { }
}
public struct UpdateHandler { }
public struct VectorHg { }
public struct VerificationProgressHandler { }
public struct WindowBase { }
public struct WindowHandle { }
public struct _GUID { }
public struct _RTL_CRITICAL_SECTION { }
public struct auw
{
    public struct _Node { }
}
public struct avg
{
    public struct _Node { }
}
public struct avj
{
    public struct _Node { }
}
public struct avm
{
    public struct _Node { }
}
public struct bgz { }
public struct bxp { }
public struct bxq { }
public struct bxv { }
public struct bzt { }
public struct bzu { }
public struct bzv { }
public struct bzw { }
public struct bzx { }
public struct bzy { }
public struct cae { }
public struct cah
{
    public struct _Node { }
}
public struct caj
{
    public struct _Node { }
}
public struct cap
{
    public struct _Node { }
}
public struct geoDef
{
    public struct CurveData { }
    public struct SurfaceData { }
}
public struct hw { }
public struct hx { }
public struct hy { }
public struct hz { }
public struct intersect
{
    public struct IntersectionContext { }
}
public struct mappedFile
{
    public struct SenderPoint { }
}
public struct measures
{
    public struct mwUnitsFactory
    {
        public struct Units { }
    }
}
public struct mg { }
public struct mh { }
public struct mi { }
public struct misc
{
    public struct HcContainer { }
    public struct HeContainer { }
    public struct MmContainer { }
    public struct NativeStockTypeHandle { }
    public struct OutputTime { }
    public struct RfContainer { }
}
public struct mj { }
public struct mk { }
public struct ml { }
public struct mw2dContainmentParams { }
public struct mw3axMove { }
public struct mw5axMove { }
public struct mw5axParams
{
    public struct StockRemainParams { }
}
public struct mw6axMove { }
public struct mwAreaRoughParams { }
public struct mwAutoPointerBase { }
public struct mwBILostData { }
public struct mwBlendRoughParams { }
public struct mwCCWith2DegOptionsList { }
public struct mwCNCMove { }
public struct mwCollCtrlOpBaseParams { }
public struct mwCollCtrlOpParams { }
public struct mwCollCtrlParams { }
public struct mwCollisionsReport { }
public struct mwColour { }
public struct mwCrcMarker { }
public struct mwCurve { }
public struct mwCutterRadiusCompParams { }
public struct mwDepthCutsRoughParams { }
public struct mwDrillingBasedTpCalcParams { }
public struct mwDummyParamInteractor { }
public struct mwEnrichedPostedMove { }
public struct mwExistingToolpathBasedTpCalcParams { }
public struct mwExtensionParams { }
public struct mwFeedControlZoneParams { }
public struct mwFeedRateForDirectSplineLinksParams { }
public struct mwFirstEntry { }
public struct mwGenericSawingTool { }
public struct mwGeoLib { }
public struct mwHelixFitInfoGetter { }
public struct mwHighSpeedLinksParams { }
public struct mwIGESLogger { }
public struct mwIParamsMediator { }
public struct mwImpellerAdaptiveParams { }
public struct mwImpellerBlendFinishParams { }
public struct mwImpellerCutParams { }
public struct mwImpellerMachLayerDefParams { }
public struct mwImpellerOffsetAndClearanceParams { }
public struct mwImpellerParams { }
public struct mwImpellerPatternParams { }
public struct mwImpellerRotationParams { }
public struct mwImpellerSmoothParams { }
public struct mwImpellerSplittersImpellerParams { }
public struct mwImpellerTiltParams { }
public struct mwImpellerTrimAndExtendParams { }
public struct mwInterlinkHandeler { }
public struct mwLastExit { }
public struct mwLeadController { }
public struct mwLeadInOutController { }
public struct mwLeadParams { }
public struct mwLink2ToolpathsParams { }
public struct mwLinkParams { }
public struct mwMPlusWriter { }
public struct mwMSimCollisionChecker { }
public struct mwMXPWriterParam { }
public struct mwMachSimCADCAMInputOperation { }
public struct mwMachSimCollisionDetectionParameters { }
public struct mwMachSimFacade { }
public struct mwMachSimGui { }
public struct mwMachSimIniParams { }
public struct mwMachSimMDef { }
public struct mwMachSimProximityDetectionParameters { }
public struct mwMachSimSimulation { }
public struct mwMachSimStartUpParams { }
public struct mwMachSimToolParams { }
public struct mwMachSimVerifierColorScheme { }
public struct mwMachSimVerifierProgressHandler { }
public struct mwMachiningAreaHeightsParams { }
public struct mwMachiningAreaOverhangParams { }
public struct mwMachiningAreaRestFinishingParams { }
public struct mwMachiningAreaRoughingParams { }
public struct mwMachiningAreaUndercutsParams { }
public struct mwMarkerKeyWrapper { }
public struct mwMemoryIOStream { }
public struct mwMirrorTpRoughParams { }
public struct mwMorphPocketRoughParams { }
public struct mwMoveHandling { }
public struct mwMoveTypeVisitor
{
    public struct moveType { }
}
public struct mwMultiCutsRoughParams { }
public struct mwMultiaxisRoughingBasedTpCalcParams { }
public struct mwMxpParamContainer { }
public struct mwOnTheFly5axData { }
public struct mwOpticParams { }
public struct mwPercentOrValueParameter { }
public struct mwPlungeRoughParams { }
public struct mwPoint3 { }
public struct mwPortMachiningBasedTpCalcParams { }
public struct mwProjectCurvesParams { }
public struct mwProjectionPatternTriMeshBasedParams { }
public struct mwRotaryMachiningBasedTpCalcParams { }
public struct mwRoughingParams { }
public struct mwSawMachiningBasedTpCalcParams { }
public struct mwShallowAndSteepAreaParams { }
public struct mwSharedMiscParams { }
public struct mwSmoothingCollParams { }
public struct mwSortTpRoughParams { }
public struct mwStockManagerInterface { }
public struct mwStockManagerLibraryLoader { }
public struct mwSurfEdgeHandlingParams { }
public struct mwSurface { }
public struct mwSwarfMillingBasedTpCalcParams { }
public struct mwTPContour { }
public struct mwTPHelixFit { }
public struct mwTPLink { }
public struct mwTPPass { }
public struct mwTPPolyLineFit { }
public struct mwTPRotationRoughParams { }
public struct mwTPSection { }
public struct mwTPSectionFit { }
public struct mwTPSlice { }
public struct mwTiltRelToImpellerMachLayerParams { }
public struct mwTiltRelativeToCutDirParams { }
public struct mwTool { }
public struct mwToolAxisControlParams { }
public struct mwToolAxisSmoothingParams { }
public struct mwToolpathCornerMarkerParams { }
public struct mwTpCalcMethodsParams { }
public struct mwTriangleMeshBasedTpCalcParams { }
public struct mwTrochoidalPatternParams { }
public struct mwTurningLinksParams { }
public struct mwTurningTpCalcParams { }
public struct mwUpdateHandler
{
    public struct OverallProgressDescription { }
    public struct ProgressDescription { }
}
public struct mwWeldingBasedTpCalcParams
{
    public struct LayerData { }
}
public struct mwWireframeBasedTpCalcParams { }
public struct mwmiscException { }
public struct ot { }
public struct ou { }
public struct ov { }
public struct ow { }
public struct oz { }
public struct pa { }
public struct pc { }
public struct pd { }
public struct pe { }
public struct pg { }
public struct post
{
    public struct mw5axControlDef { }
    public struct mwPostDefinition { }
    public struct mwPostDefinitionContainer { }
    public struct mwPosted3axMove { }
    public struct mwPosted4axMove { }
    public struct mwPosted5axMove { }
    public struct mwPosted6axMove { }
    public struct mwPostedArcMove { }
    public struct mwPostedMove { }
}
public struct qd { }
public struct rn { }
public struct sampleMxpuiParamInteractor { }
public struct smColor { }
public struct smEvent { }
public struct smFrameDef { }
public struct smMoveDef { }
public struct smMoveDefMill { }
public struct smMoveID { }
public struct smObjectID { }
public struct smOperationID { }
public struct smOrigin { }
public struct smProcessID { }
public struct smSynchronousPosition { }
public struct smToolID { }
public struct smTurningSpindleMode { }
public struct smWorkpieceParams
{
    public struct AccuracyLevel { }
    public struct DataModel { }
}
public struct tagHELPINFO { }
public struct tagMSG { }
public struct tagRECT { }
public struct tagVARIANT { }
namespace MATH
{
    internal struct NamespacePlaceholder { }
}

namespace MeldeRix
{
    public struct ChunkHandler { }
    public struct CollisionNotifier { }
    public struct DrawCallbackHost
    {
        public struct __l3
        {
            public struct InternalDrawCallback { }
        }
    }
    public struct InternalParamInteractor { }
    public struct ManagedInputStream { }
    public struct ManagedOutputStream { }
    public struct MyGeometryVisitor { }
    public struct MyPostedMoveVisitor { }
    public struct NativeAbstractRendererAdapter { }
    public struct NativeIndexedAbstractRendererAdapter { }
    public struct RenderedLine { }
    public struct RenderedTriangle { }
    public struct aa
    {
        public struct __l2
        {
            public struct MySolidVisitor { }
        }
    }
    public struct ab
    {
        public struct __l2
        {
            public struct MySolidVisitor { }
        }
    }
    public struct ac
    {
        public struct __l2
        {
            public struct MyToolVisitor { }
        }
    }
    public struct ad
    {
        public struct __l2
        {
            public struct MyToolVisitor { }
        }
    }
    public struct mwvAngleValues { }
}

namespace MeldeRix.Graphics.OpenGL
{
    public struct AsyncDLRendererEntities
    {
        public struct DLInfo { }
        public struct ElementTypeEnum { }
        public struct RendererActionComparer { }
        public struct RendererImplementation { }
    }
    public struct AsyncVBORendererEntities
    {
        public struct ElementTypeEnum { }
        public struct RendererActionComparer { }
        public struct RendererImplementation { }
        public struct VBOInfo { }
    }
}

namespace MeldeRix.Verifier
{
    internal struct NamespacePlaceholder { }
}

namespace Microsoft.VisualC
{
    internal struct NamespacePlaceholder { }
}

namespace Native
{
    public struct BarrelAdvancedMillPtr { }
    public struct ChainSawToolPtr { }
    public struct ControlEntryQf { }
    public struct ControlEntryQg { }
    public struct ControlEntryQi { }
    public struct ControlEntryQj { }
    public struct ControlEntryQk { }
    public struct CutterRecord { }
    public struct DefinitionRecord { }
    public struct DestructibleRecordAar { }
    public struct DestructibleRecordAbz { }
    public struct DestructibleRecordAca { }
    public struct DestructibleRecordAcn { }
    public struct DestructibleRecordAco { }
    public struct DestructibleRecordAcr { }
    public struct DestructibleRecordAcz { }
    public struct DestructibleRecordAda { }
    public struct DestructibleRecordAdb { }
    public struct DestructibleRecordAdc { }
    public struct DestructibleRecordAdf { }
    public struct DestructibleRecordQe { }
    public struct DiamondTurningToolPtr { }
    public struct EdgeBuffer { }
    public struct FaceList { }
    public struct FeedRecord { }
    public struct IndexHolder { }
    public struct IndexListAur
    {
        public struct iterator { }
    }
    public struct IndexListAut
    {
        public struct iterator { }
    }
    public struct IndexListAuu
    {
        public struct iterator { }
    }
    public struct IndexMap { }
    public struct MeshCache { }
    public struct Native3AxBuffer
    {
        public struct const_iterator { }
        public struct iterator { }
    }
    public struct Native3AxMoveList { }
    public struct Native4AxBuffer
    {
        public struct const_iterator { }
        public struct iterator { }
    }
    public struct Native5AxBuffer
    {
        public struct const_iterator { }
        public struct iterator { }
    }
    public struct Native6AxBuffer
    {
        public struct const_iterator { }
        public struct iterator { }
    }
    public struct NativeAdditionalInfo { }
    public struct NativeArc { }
    public struct NativeChuckJawsStateChange { }
    public struct NativeCoordinateSystem { }
    public struct NativeCurve { }
    public struct NativeCustomerMove { }
    public struct NativeEnrichedMoveSequence
    {
        public struct iterator { }
    }
    public struct NativeEnrichedPostedMoveList { }
    public struct NativeHelix { }
    public struct NativeKeepParts { }
    public struct NativeLine3d { }
    public struct NativeMemoryStream { }
    public struct NativeMoveBase { }
    public struct NativePosted6AxMove { }
    public struct NativePostedMove { }
    public struct NativeResourceHandle { }
    public struct NativeShortestPathRotation { }
    public struct NativeStockRemainParams { }
    public struct NativeSurface { }
    public struct NativeThread { }
    public struct NativeToolPath { }
    public struct NativeToolPathGraphicHandle { }
    public struct OutlineRecord { }
    public struct PoolRecordPw { }
    public struct ProfileRecord { }
    public struct RoundTurningToolPtr { }
    public struct SquareTurningToolPtr { }
    public struct TriangleTurningToolPtr { }
    public struct autoPtrData { }
    public struct bbu { }
    public struct hv { }
    public struct ip { }
    public struct kx { }
    public struct ky { }
    public struct kz { }
    public struct la { }
    public struct lb { }
    public struct mwBinOutputStreamDummy { }
    public struct mwMemoryHeap { }
    public struct mwMemoryMultiAllocator { }
    public struct mwMemoryPool { }
    public struct mwOFStream { }
    public struct nh { }
    public struct ot { }
    public struct ou { }
    public struct ov { }
    public struct ow { }
    public struct oz { }
    public struct pa { }
    public struct pc { }
    public struct pd { }
    public struct pe { }
    public struct pg { }
    public struct rg { }
    public struct rh { }
    public struct ri { }
    public struct rj { }
    public struct rk { }
    public struct vr { }
}

namespace Standard
{
    public struct AgvContainer { }
    public struct AllocatorStorage { }
    public struct ArcRecord { }
    public struct BgtValue { }
    public struct CCWith2DegOptionPair { }
    public struct CbzContainer { }
    public struct CcxContainer { }
    public struct CczContainer { }
    public struct CdbContainer { }
    public struct CddContainer { }
    public struct CftContainer { }
    public struct GgValue { }
    public struct IiContainer { }
    public struct KeyHolder { }
    public struct MatrixBase { }
    public struct MwStringHolder { }
    public struct NativeCollCheckOptionListVector { }
    public struct NativeCollCtrlOpParamsVector { }
    public struct NativeDoubleVector { }
    public struct NativeStockTypeVector { }
    public struct NodeListAol
    {
        public struct _Node { }
    }
    public struct NodeListAul
    {
        public struct _Node { }
    }
    public struct NodeListAwa
    {
        public struct _Node { }
    }
    public struct NodeListAwc
    {
        public struct _Node { }
    }
    public struct OptionList { }
    public struct ScratchBuffer { }
    public struct StockRecord { }
    public struct StringHolder { }
    public struct TableAvt { }
    public struct TableAvu { }
    public struct TableAvv { }
    public struct VectorBase { }
    public struct WideCharAllocator { }
    public struct WideStringBuffer { }
    public struct WrapperKg { }
    public struct _Exception_ptr { }
    public struct _Fac_node { }
    public struct _Fac_tidy_reg_t { }
    public struct _Iterator_base12 { }
    public struct atj
    {
        public struct _Node { }
    }
    public struct blk
    {
        public struct _Node { }
    }
    public struct bmr
    {
        public struct _Node { }
    }
    public struct bnj { }
    public struct boz { }
    public struct bpa { }
    public struct ios_base
    {
        public struct failure { }
    }
    public struct kf { }
    public struct locale
    {
        public struct facet { }
    }
    public struct nd { }
    public struct ne { }
    public struct nf { }
    public struct ox { }
    public struct pb { }
    public struct pf { }
    public struct ph { }
    public struct runtime_error { }
    public struct system_error { }
}

namespace StockManager
{
    public struct StockId { }
}

namespace VerifierUtil
{
    public struct AbstractRendererAttributes
    {
        public struct VertexAttributes { }
    }
    public struct GougeReport { }
    public struct RenderOptions { }
    public struct mwMachSimVerifierProgressHandlerJobType { }
    public struct mwRefineHelpers
    {
        public struct DepthBufferContent { }
    }
    public struct mwSetToolParameters { }
    public struct mwvAbstractRendererPrimitives
    {
        public struct LineVertex { }
        public struct RenderedLine { }
        public struct RenderedTriangle { }
        public struct TriangleVertex { }
    }
    public struct mwvColor { }
    public struct mwvKinematicUtils { }
    public struct mwvNcInterpreter
    {
        public struct TargetContainer { }
    }
    public struct mwvSectionPlaneRenderer
    {
        public struct mwvSectionPlane { }
    }
    public struct mwvThreadStep { }
}

namespace cadcam
{
    public struct BoundingBoxTriple { }
    public struct BoundingDataBd { }
    public struct BoundingPointAy { }
    public struct GeometryEntityHj { }
    public struct GeometryEntityHk { }
    public struct GeometryEntityHl { }
    public struct GeometryEntityHm { }
    public struct GeometryEntityHo { }
    public struct GeometryEntityXf { }
    public struct GeometryEntityXg { }
    public struct NativeArborHandle { }
    public struct NativeHolderHandle { }
    public struct PointPair { }
    public struct SegmentHolder { }
    public struct TriangulationState
    {
        public struct EdgeList { }
        public struct TriIndices { }
    }
    public struct ajy
    {
        public struct mwTPoint3dTInd { }
    }
    public struct akc
    {
        public struct mwTPoint3dTInd { }
    }
    public struct bch
    {
        public struct TriIndexSet { }
    }
    public struct bn { }
    public struct hu { }
    public struct hz { }
    public struct mw2dControlMatrix { }
    public struct mw2dPoint3dMatrix { }
    public struct mw2dWeightMatrix { }
    public struct mw5axMove { }
    public struct mw6axMove { }
    public struct mwBarrelAdvancedMill
    {
        public struct AxialPositionDefinition { }
        public struct FluteHeightDefinition { }
        public struct RadialPositionDefinition { }
    }
    public struct mwBarrelMill { }
    public struct mwBoreBar { }
    public struct mwBullMill { }
    public struct mwCNCMove { }
    public struct mwCSink { }
    public struct mwChainSawTool { }
    public struct mwChamferMill { }
    public struct mwCntrBore { }
    public struct mwConvexTipMill { }
    public struct mwCoordinateSystem { }
    public struct mwCtrDrill { }
    public struct mwDiamondTurningTool { }
    public struct mwDoveMill { }
    public struct mwDrill { }
    public struct mwEndMill { }
    public struct mwEnrichedPostedTP { }
    public struct mwEnrichedTool { }
    public struct mwFaceMill { }
    public struct mwGenericExtrudedTool { }
    public struct mwGenericRevolvedTool { }
    public struct mwHelixFitInfoGetter { }
    public struct mwLolMill { }
    public struct mwMarkerKeyWrapper { }
    public struct mwMoveGenericMarker { }
    public struct mwRadMill { }
    public struct mwReamer { }
    public struct mwRevolvedTool { }
    public struct mwRoundTurningTool { }
    public struct mwSlotMill { }
    public struct mwSpherMill { }
    public struct mwSpotDrill { }
    public struct mwSquareTurningTool { }
    public struct mwTPPass { }
    public struct mwTPPolyLineFit { }
    public struct mwTPSectionFit { }
    public struct mwTapLH { }
    public struct mwTapRH { }
    public struct mwTaperMill { }
    public struct mwTool { }
    public struct mwToolPath { }
    public struct mwTriangleTurningTool { }
    public struct mwTypedRevolvedTool
    {
        public struct mwShoulderDefinitionExtender { }
    }
    public struct mwWireTool { }
}

namespace geo
{
    internal struct NamespacePlaceholder { }
}

namespace machsim
{
    public struct AgxContainer { }
    public struct CdfContainer { }
    public struct NativeToolPathHandle
    {
        public struct mwMoveGrabber { }
    }
}

namespace mw
{
    internal struct NamespacePlaceholder { }
}

namespace mwcfg
{
    internal struct NamespacePlaceholder { }
}

