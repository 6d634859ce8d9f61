// Stand-in for the native CAM/simulation kernel under MeldeRix: the kernel's native types,
// which the wrapper only holds by pointer, as empty declarations. Nothing here computes.

namespace Microsoft.VisualC
{
    public sealed class DebugInfoInPDBAttribute : System.Attribute { }
    public sealed class MiscellaneousBitsAttribute : System.Attribute { public MiscellaneousBitsAttribute(int bits) { } }
}
public partial struct BoundingDataBd { }
public partial struct HINSTANCE__ { }
public partial struct MyMoveVisitor { }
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
public partial struct ToolpathParameters
{
}
public partial struct UpdateHandler { }
public partial struct VerificationProgressHandler { }
public partial struct WindowBase { }
public partial struct WindowHandle { }
public partial struct _RTL_CRITICAL_SECTION { }
public partial struct measures
{
    public partial struct mwUnitsFactory
    {
        public partial struct Units { }
    }
}
public partial struct mw2dContainmentParams { }
public partial struct mw3axMove { }
public partial struct mw5axParams
{
    public partial struct StockRemainParams { }
}
public partial struct mwAreaRoughParams { }
public partial struct mwAutoPointerBase { }
public partial struct mwBlendRoughParams { }
public partial struct mwCCWith2DegOptionsList { }
public partial struct mwCollCtrlOpBaseParams { }
public partial struct mwCollCtrlOpParams { }
public partial struct mwCollCtrlParams { }
public partial struct mwColour { }
public partial struct mwCurve { }
public partial struct mwCutterRadiusCompParams { }
public partial struct mwDepthCutsRoughParams { }
public partial struct mwDrillingBasedTpCalcParams { }
public partial struct mwEnrichedPostedMove { }
public partial struct mwExistingToolpathBasedTpCalcParams { }
public partial struct mwExtensionParams { }
public partial struct mwFeedControlZoneParams { }
public partial struct mwFeedRateForDirectSplineLinksParams { }
public partial struct mwFirstEntry { }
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
public partial struct mwMachiningAreaHeightsParams { }
public partial struct mwMachiningAreaOverhangParams { }
public partial struct mwMachiningAreaRestFinishingParams { }
public partial struct mwMachiningAreaRoughingParams { }
public partial struct mwMachiningAreaUndercutsParams { }
public partial struct mwMemoryIOStream { }
public partial struct mwMirrorTpRoughParams { }
public partial struct mwMorphPocketRoughParams { }
public partial struct mwMoveHandling { }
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
public partial struct mwWireframeBasedTpCalcParams { }
public partial struct post
{
    public partial struct mw5axControlDef { }
    public partial struct mwPosted3axMove { }
    public partial struct mwPosted4axMove { }
    public partial struct mwPosted5axMove { }
    public partial struct mwPosted6axMove { }
    public partial struct mwPostedArcMove { }
    public partial struct mwPostedMove { }
}
public partial struct smWorkpieceParams
{
    public partial struct DataModel { }
}
namespace MATH
{
    public partial struct VectorHg { }
}

namespace MeldeRix
{
    public partial struct InternalParamInteractor { }
    public partial struct RenderedLine { }
    public partial struct RenderedTriangle { }
}

namespace MeldeRix.Graphics.OpenGL
{
    public partial struct AsyncVBORendererEntities
    {
        public partial struct RendererImplementation { }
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
    public partial struct IndexHolder { }
    public partial struct MeshCache { }
    public partial struct Native3AxBuffer
    {
        public partial struct iterator { }
    }
    public partial struct Native3AxMoveList { }
    public partial struct Native4AxBuffer
    {
        public partial struct iterator { }
    }
    public partial struct Native5AxBuffer
    {
        public partial struct iterator { }
    }
    public partial struct Native6AxBuffer
    {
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
    public partial struct RoundTurningToolPtr { }
    public partial struct SquareTurningToolPtr { }
    public partial struct TriangleTurningToolPtr { }
    public partial struct mwMemoryMultiAllocator { }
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
}

namespace Standard
{
    public partial struct NativeCollCheckOptionListVector { }
    public partial struct NativeCollCtrlOpParamsVector { }
    public partial struct NativeDoubleVector { }
    public partial struct NativeStockTypeVector { }
    public partial struct nd { }
    public partial struct ne { }
    public partial struct nf { }
    public partial struct ox { }
    public partial struct pb { }
    public partial struct pf { }
    public partial struct ph { }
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
    public partial struct RenderOptions { }
    public partial struct mwvAbstractRendererPrimitives
    {
        public partial struct LineVertex { }
        public partial struct RenderedLine { }
        public partial struct RenderedTriangle { }
        public partial struct TriangleVertex { }
    }
    public partial struct mwvKinematicUtils { }
    public partial struct mwvNcInterpreter
    {
    }
    public partial struct mwvThreadStep { }
}

namespace cadcam
{
    public partial struct CadCamToolPathState { }
    public partial struct NativeArborHandle { }
    public partial struct NativeHolderHandle { }
    public partial struct TriangulationState
    {
    }
    public partial struct hz { }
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
    public partial struct mwFaceMill { }
    public partial struct mwGenericExtrudedTool { }
    public partial struct mwGenericRevolvedTool { }
    public partial struct mwHelixFitInfoGetter { }
    public partial struct mwLolMill { }
    public partial struct mwMarkerKeyWrapper { }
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
    public partial struct NativeToolPathHandle
    {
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

