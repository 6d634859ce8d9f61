// Kernel entry points the wrapper calls (global functions of the mixed-mode assembly). They
// read or build kernel objects, so each goes to the kernel stand-in, which throws
// NotSupportedException. (Generated from the call sites.)
#pragma warning disable
internal unsafe partial class Module1
{
    internal static global::mwCollCtrlOpParams* AddCollCtrlOpParams(global::Standard.NativeCollCtrlOpParamsVector* a0, global::MeldeRix.Unit a1) { throw CamKernel.Kernel.Unavailable("Module1.AddCollCtrlOpParams"); }
    internal static void AddMove(global::cadcam.mwTPSectionFit* a0, global::cadcam.mwCNCMove* a1) { throw CamKernel.Kernel.Unavailable("Module1.AddMove"); }
    internal static void AddPass(global::cadcam.mwToolPath* a0, global::cadcam.mwTPPass* a1) { throw CamKernel.Kernel.Unavailable("Module1.AddPass"); }
    internal static void AddSection(global::mwTPSlice* a0, global::mwTPSection* a1) { throw CamKernel.Kernel.Unavailable("Module1.AddSection"); }
    internal static void AddSectionFit(global::mwTPSection* a0, global::cadcam.mwTPSectionFit* a1) { throw CamKernel.Kernel.Unavailable("Module1.AddSectionFit"); }
    internal static void AddSlice(global::cadcam.mwTPPass* a0, global::mwTPSlice* a1) { throw CamKernel.Kernel.Unavailable("Module1.AddSlice"); }
    internal static global::System.Enum AddStockType(global::Standard.NativeStockTypeVector* a0) { throw CamKernel.Kernel.Unavailable("Module1.AddStockType"); }
    internal static global::cadcam.mwToolPath* CalculateToolPath(global::mwGeoLib* a0) { throw CamKernel.Kernel.Unavailable("Module1.CalculateToolPath"); }
    internal static global::Native.NativeMoveBase* CreateAdditionalInfoAttribute(global::Native.NativeAdditionalInfo* a0, global::Native.NativeMoveBase* a1) { throw CamKernel.Kernel.Unavailable("Module1.CreateAdditionalInfoAttribute"); }
    internal static global::Native.NativeMoveBase* CreateArcAttribute(global::Native.NativeArc* a0, global::Native.NativeMoveBase* a1) { throw CamKernel.Kernel.Unavailable("Module1.CreateArcAttribute"); }
    internal static global::mwCurve* CreateArcCurve(global::MeldeRix.Point3d<double> a0, global::MeldeRix.Point3d<double> a1, global::MeldeRix.Point3d<double> a2, global::MeldeRix.Point3d<double> a3, double a4, int a5) { throw CamKernel.Kernel.Unavailable("Module1.CreateArcCurve"); }
    internal static global::Native.NativeMoveBase* CreateChuckJawsStateChangeAttribute(global::Native.NativeChuckJawsStateChange* a0, global::Native.NativeMoveBase* a1) { throw CamKernel.Kernel.Unavailable("Module1.CreateChuckJawsStateChangeAttribute"); }
    internal static global::Native.NativeMoveBase* CreateCustomerMoveAttribute(global::Native.NativeCustomerMove* a0, global::Native.NativeMoveBase* a1) { throw CamKernel.Kernel.Unavailable("Module1.CreateCustomerMoveAttribute"); }
    internal static global::Native.NativeMoveBase* CreateKeepPartsAttribute(global::Native.NativeKeepParts* a0, global::Native.NativeMoveBase* a1) { throw CamKernel.Kernel.Unavailable("Module1.CreateKeepPartsAttribute"); }
    internal static global::Native.NativeMoveBase* CreateShortestPathRotationAttribute(global::Native.NativeShortestPathRotation* a0, global::Native.NativeMoveBase* a1) { throw CamKernel.Kernel.Unavailable("Module1.CreateShortestPathRotationAttribute"); }
    internal static global::Native.NativeMoveBase* CreateThreadAttribute(global::Native.NativeThread* a0, global::Native.NativeMoveBase* a1) { throw CamKernel.Kernel.Unavailable("Module1.CreateThreadAttribute"); }
    internal static void DestroyMachineSimulation(global::mwMachSimGui* a0, global::mwMachSimFacade* a1, global::HINSTANCE__* a2) { throw CamKernel.Kernel.Unavailable("Module1.DestroyMachineSimulation"); }
    internal static void DestroyRendererAdapter(nint a0) { throw CamKernel.Kernel.Unavailable("Module1.DestroyRendererAdapter"); }
    internal static void ExecuteDeleteAction(global::MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererImplementation* a0, global::MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.DeleteAction* a1) { throw CamKernel.Kernel.Unavailable("Module1.ExecuteDeleteAction"); }
    internal static void ExecuteDrawAction(global::MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererImplementation* a0, global::MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.DrawAction* a1) { throw CamKernel.Kernel.Unavailable("Module1.ExecuteDrawAction"); }
    internal static void ExecuteSetGroupVisibilityAction(global::MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererImplementation* a0, global::MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.SetGroupVisibilityAction* a1) { throw CamKernel.Kernel.Unavailable("Module1.ExecuteSetGroupVisibilityAction"); }
    internal static global::post.mwPosted3axMove* Get3AxMove(global::Native.Native3AxBuffer.iterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.Get3AxMove"); }
    internal static global::post.mwPosted4axMove* Get4AxMove(global::Native.Native4AxBuffer.iterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.Get4AxMove"); }
    internal static global::post.mwPosted5axMove* Get5AxMove(global::Native.Native5AxBuffer.iterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.Get5AxMove"); }
    internal static global::post.mwPosted6axMove* Get6AxMove(global::Native.Native6AxBuffer.iterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.Get6AxMove"); }
    internal static global::Native.NativeVectorD* GetArcAbsoluteCenter(global::post.mwPostedArcMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetArcAbsoluteCenter"); }
    internal static global::post.mwPostedArcMove* GetArcMove(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetArcMove"); }
    internal static double GetArcSweepAngle(global::post.mwPostedArcMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetArcSweepAngle"); }
    internal static global::mwCollCtrlOpParams* GetCollCtrlOpParams(global::Standard.NativeCollCtrlOpParamsVector* a0, int a1) { throw CamKernel.Kernel.Unavailable("Module1.GetCollCtrlOpParams"); }
    internal static global::MeldeRix.Point3d<double>[] GetCurveControlPoints(global::mwCurve* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetCurveControlPoints"); }
    internal static global::MeldeRix.Vector2d[] GetCurveControlPointsUV(global::mwCurve* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetCurveControlPointsUV"); }
    internal static double[] GetCurveKnots(global::mwCurve* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetCurveKnots"); }
    internal static uint GetMovesCount(global::cadcam.mwTPSectionFit* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetMovesCount"); }
    internal static uint GetPassesCount(global::cadcam.mwToolPath* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetPassesCount"); }
    internal static double[] GetRotationAxisValues(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetRotationAxisValues"); }
    internal static uint GetSectionFitsCount(global::mwTPSection* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetSectionFitsCount"); }
    internal static uint GetSectionsCount(global::mwTPSlice* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetSectionsCount"); }
    internal static uint GetSlicesCount(global::cadcam.mwTPPass* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetSlicesCount"); }
    internal static global::System.Enum GetStockType(global::Standard.NativeStockTypeVector* a0, int a1) { throw CamKernel.Kernel.Unavailable("Module1.GetStockType"); }
    internal static long GetStreamLength(global::mwMemoryIOStream* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetStreamLength"); }
    internal static long GetStreamPosition(global::mwMemoryIOStream* a0) { throw CamKernel.Kernel.Unavailable("Module1.GetStreamPosition"); }
    internal static void glewInit() { throw CamKernel.Kernel.Unavailable("Module1.glewInit"); }
    internal static bool Is3AxIteratorAt(global::Native.Native3AxBuffer.iterator* a0, global::Native.Native3AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.Is3AxIteratorAt"); }
    internal static bool Is4AxIteratorAt(global::Native.Native4AxBuffer.iterator* a0, global::Native.Native4AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.Is4AxIteratorAt"); }
    internal static bool Is5AxIteratorAt(global::Native.Native5AxBuffer.iterator* a0, global::Native.Native5AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.Is5AxIteratorAt"); }
    internal static bool Is6AxIteratorAt(global::Native.Native6AxBuffer.iterator* a0, global::Native.Native6AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.Is6AxIteratorAt"); }
    internal static bool IsPolyLineClosed(global::Native.PoolRecordPw* a0) { throw CamKernel.Kernel.Unavailable("Module1.IsPolyLineClosed"); }
    internal static global::mwMachSimStartUpParams* kcu(global::mwMachSimStartUpParams* a0, global::mwMachSimStartUpParams* a1) { throw CamKernel.Kernel.Unavailable("Module1.kcu"); }
    internal static global::mwMachSimIniParams* kcy(global::mwMachSimIniParams* a0, global::mwMachSimIniParams* a1) { throw CamKernel.Kernel.Unavailable("Module1.kcy"); }
    internal static global::mwMachSimCADCAMInputOperation* kdm(global::mwMachSimCADCAMInputOperation* a0, global::mwMachSimCADCAMInputOperation* a1) { throw CamKernel.Kernel.Unavailable("Module1.kdm"); }
    internal static global::mwMachSimCADCAMInputOperation* kdm(global::mwMachSimCADCAMInputOperation* a0) { throw CamKernel.Kernel.Unavailable("Module1.kdm"); }
    internal static global::mwMachSimSimulation* kem(global::mwMachSimSimulation* a0, global::mwMachSimSimulation* a1) { throw CamKernel.Kernel.Unavailable("Module1.kem"); }
    internal static global::MeldeRix.InternalParamInteractor* klo(global::MeldeRix.InternalParamInteractor* a0, global::MeldeRix.ParamInteractor a1) { throw CamKernel.Kernel.Unavailable("Module1.klo"); }
    internal static global::mwTPSlice* lgi(global::mwTPSlice* a0, global::mwTPSlice* a1) { throw CamKernel.Kernel.Unavailable("Module1.lgi"); }
    internal static void lyl(global::MATH.VectorHg* a0, global::MATH.VectorHg* a1) { throw CamKernel.Kernel.Unavailable("Module1.lyl"); }
    internal static uint mbi(global::Standard.ne* a0) { throw CamKernel.Kernel.Unavailable("Module1.mbi"); }
    internal static void mbl(global::Standard.ne* a0) { throw CamKernel.Kernel.Unavailable("Module1.mbl"); }
    internal static global::mw3axMove* mcr(global::Native.ou* a0) { throw CamKernel.Kernel.Unavailable("Module1.mcr"); }
    internal static global::cadcam.mw5axMove* mcs(global::Native.ov* a0) { throw CamKernel.Kernel.Unavailable("Module1.mcs"); }
    internal static global::cadcam.mw6axMove* mct(global::Native.ow* a0) { throw CamKernel.Kernel.Unavailable("Module1.mct"); }
    internal static global::mwTPHelixFit* mcu(global::Native.oz* a0) { throw CamKernel.Kernel.Unavailable("Module1.mcu"); }
    internal static global::cadcam.mwTPPolyLineFit* mcv(global::Native.pa* a0) { throw CamKernel.Kernel.Unavailable("Module1.mcv"); }
    internal static global::mwTPContour* mcw(global::Native.pd* a0) { throw CamKernel.Kernel.Unavailable("Module1.mcw"); }
    internal static global::mwTPLink* mcx(global::Native.pe* a0) { throw CamKernel.Kernel.Unavailable("Module1.mcx"); }
    internal static global::mwTPSlice* mcy(global::Native.pg* a0) { throw CamKernel.Kernel.Unavailable("Module1.mcy"); }
    internal static global::mw5axParams.StockRemainParams* mdg(global::Native.NativeStockRemainParams* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdg"); }
    internal static global::mwCurve* mdn(global::Native.NativeCurve* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdn"); }
    internal static global::mwSurface* mdo(global::Native.NativeSurface* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdo"); }
    internal static global::post.mwPostedArcMove* mdr(global::Native.ControlEntryQf* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdr"); }
    internal static global::post.mwPostedMove* mdt(global::Native.ControlEntryQg* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdt"); }
    internal static global::post.mwPosted3axMove* mdu(global::Native.ControlEntryQi* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdu"); }
    internal static global::post.mwPosted4axMove* mdv(global::Native.ControlEntryQj* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdv"); }
    internal static global::post.mwPosted5axMove* mdx(global::Native.ControlEntryQk* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdx"); }
    internal static global::post.mwPosted6axMove* mdz(global::Native.NativePosted6AxMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.mdz"); }
    internal static void mfe(global::post.mwPosted4axMove* a0, double a1) { throw CamKernel.Kernel.Unavailable("Module1.mfe"); }
    internal static void mfg(global::Native.DestructibleRecordQe* a0) { throw CamKernel.Kernel.Unavailable("Module1.mfg"); }
    internal static global::Native.ControlEntryQg* mfm(global::Native.ControlEntryQg* a0, global::Native.ControlEntryQg* a1) { throw CamKernel.Kernel.Unavailable("Module1.mfm"); }
    internal static global::Standard.ox* MoveIteratorBegin(global::cadcam.mwTPSectionFit* a0) { throw CamKernel.Kernel.Unavailable("Module1.MoveIteratorBegin"); }
    internal static global::Standard.ox* MoveIteratorEnd(global::cadcam.mwTPSectionFit* a0) { throw CamKernel.Kernel.Unavailable("Module1.MoveIteratorEnd"); }
    internal static global::MeldeRix.CNCMove MoveIteratorGet(global::Standard.ox* a0, global::MyMoveVisitor* a1) { throw CamKernel.Kernel.Unavailable("Module1.MoveIteratorGet"); }
    internal static bool MoveIteratorMoveNext(global::Standard.ox* a0, global::Standard.ox* a1) { throw CamKernel.Kernel.Unavailable("Module1.MoveIteratorMoveNext"); }
    internal static void MoveIteratorReset(global::cadcam.mwTPSectionFit* a0, global::Standard.ox* a1) { throw CamKernel.Kernel.Unavailable("Module1.MoveIteratorReset"); }
    internal static global::Native.ControlEntryQf* NewArcMoveEntry(global::post.mwPostedArcMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.NewArcMoveEntry"); }
    internal static global::Native.ControlEntryQi* NewPosted3AxEntry(global::post.mwPosted3axMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.NewPosted3AxEntry"); }
    internal static global::Native.ControlEntryQj* NewPosted4AxEntry(global::post.mwPosted4axMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.NewPosted4AxEntry"); }
    internal static global::Native.ControlEntryQk* NewPosted5AxEntry(global::post.mwPosted5axMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.NewPosted5AxEntry"); }
    internal static global::Native.NativePosted6AxMove* NewPosted6AxEntry(global::post.mwPosted6axMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.NewPosted6AxEntry"); }
    internal static global::Native.ControlEntryQg* NewPostedMoveEntry(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.NewPostedMoveEntry"); }
    internal static void Next3AxMove(global::Native.Native3AxBuffer.iterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.Next3AxMove"); }
    internal static void Next4AxMove(global::Native.Native4AxBuffer.iterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.Next4AxMove"); }
    internal static void Next5AxMove(global::Native.Native5AxBuffer.iterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.Next5AxMove"); }
    internal static void Next6AxMove(global::Native.Native6AxBuffer.iterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.Next6AxMove"); }
    internal static global::NativeTPPassHandle* PassIteratorGet(global::NativePassIterator* a0) { throw CamKernel.Kernel.Unavailable("Module1.PassIteratorGet"); }
    internal static bool PassIteratorMoveNext(global::NativePassIterator* a0, global::NativePassIterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.PassIteratorMoveNext"); }
    internal static void PassIteratorReset(global::cadcam.mwToolPath* a0, global::NativePassIterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.PassIteratorReset"); }
    internal static global::mwTPSection* ppt(global::Native.pc* a0) { throw CamKernel.Kernel.Unavailable("Module1.ppt"); }
    internal static global::cadcam.mwTPSectionFit* ppu(global::Native.OutlineRecord* a0) { throw CamKernel.Kernel.Unavailable("Module1.ppu"); }
    internal static global::cadcam.mwCNCMove* ppv(global::Native.ot* a0) { throw CamKernel.Kernel.Unavailable("Module1.ppv"); }
    internal static global::Native.NativeCoordinateSystem* psx(global::Native.NativeCoordinateSystem* a0, global::cadcam.mwCoordinateSystem* a1) { throw CamKernel.Kernel.Unavailable("Module1.psx"); }
    internal static global::Native.NativeCoordinateSystem* psx(global::Native.NativeCoordinateSystem* a0, global::Native.NativeCoordinateSystem* a1) { throw CamKernel.Kernel.Unavailable("Module1.psx"); }
    internal static global::cadcam.mwCoordinateSystem* psz(global::Native.NativeCoordinateSystem* a0) { throw CamKernel.Kernel.Unavailable("Module1.psz"); }
    internal static global::cadcam.mwCoordinateSystem* ptv(global::cadcam.mwCoordinateSystem* a0, global::cadcam.mwCoordinateSystem* a1) { throw CamKernel.Kernel.Unavailable("Module1.ptv"); }
    internal static global::Native.NativeHelix* qez(global::Native.NativeHelix* a0, global::Native.NativeHelix* a1) { throw CamKernel.Kernel.Unavailable("Module1.qez"); }
    internal static global::Native.Native3AxBuffer.iterator* qgb(global::Native.Native3AxBuffer* a0, global::Native.Native3AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.qgb"); }
    internal static global::Native.Native3AxBuffer.iterator* qgc(global::Native.Native3AxBuffer* a0, global::Native.Native3AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.qgc"); }
    internal static global::Native.Native4AxBuffer.iterator* qge(global::Native.Native4AxBuffer* a0, global::Native.Native4AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.qge"); }
    internal static global::Native.Native4AxBuffer.iterator* qgf(global::Native.Native4AxBuffer* a0, global::Native.Native4AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.qgf"); }
    internal static global::Native.Native5AxBuffer.iterator* qgh(global::Native.Native5AxBuffer* a0, global::Native.Native5AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.qgh"); }
    internal static global::Native.Native5AxBuffer.iterator* qgi(global::Native.Native5AxBuffer* a0, global::Native.Native5AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.qgi"); }
    internal static global::Native.Native6AxBuffer.iterator* qgk(global::Native.Native6AxBuffer* a0, global::Native.Native6AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.qgk"); }
    internal static global::Native.Native6AxBuffer.iterator* qgl(global::Native.Native6AxBuffer* a0, global::Native.Native6AxBuffer.iterator* a1) { throw CamKernel.Kernel.Unavailable("Module1.qgl"); }
    internal static double* qii(global::post.mwPosted4axMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qii"); }
    internal static bool qip(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qip"); }
    internal static bool qiq(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qiq"); }
    internal static uint qir(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qir"); }
    internal static float qis(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qis"); }
    internal static double qit(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qit"); }
    internal static bool qiu(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qiu"); }
    internal static global::Native.NativeVectorD* qiv(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qiv"); }
    internal static global::Native.NativeVectorD* qiw(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qiw"); }
    internal static double qix(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qix"); }
    internal static global::Native.NativeVectorD* qiy(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qiy"); }
    internal static global::Native.NativeVectorD* qiz(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qiz"); }
    internal static uint qja(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qja"); }
    internal static uint qjb(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qjb"); }
    internal static bool qjc(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qjc"); }
    internal static global::Native.NativeVectorD* qjd(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.qjd"); }
    internal static global::Native.DestructibleRecordQe* qje(global::Native.DestructibleRecordQe* a0, global::Native.DestructibleRecordQe* a1) { throw CamKernel.Kernel.Unavailable("Module1.qje"); }
    internal static global::mwMxpParamContainer* qmb(global::mwMxpParamContainer* a0, global::mwMxpParamContainer* a1) { throw CamKernel.Kernel.Unavailable("Module1.qmb"); }
    internal static global::Native.DestructibleRecordAar* qmi(global::Native.DestructibleRecordAar* a0, global::mwMxpParamContainer* a1) { throw CamKernel.Kernel.Unavailable("Module1.qmi"); }
    internal static global::Native.DestructibleRecordAar* qmi(global::Native.DestructibleRecordAar* a0, global::Native.DestructibleRecordAar* a1) { throw CamKernel.Kernel.Unavailable("Module1.qmi"); }
    internal static void qmj(global::Native.DestructibleRecordAar* a0) { throw CamKernel.Kernel.Unavailable("Module1.qmj"); }
    internal static global::mwMxpParamContainer* qmk(global::Native.DestructibleRecordAar* a0) { throw CamKernel.Kernel.Unavailable("Module1.qmk"); }
    internal static global::Native.DestructibleRecordAbz* qnq(global::Native.DestructibleRecordAbz* a0, global::Native.DestructibleRecordAbz* a1) { throw CamKernel.Kernel.Unavailable("Module1.qnq"); }
    internal static global::Native.DestructibleRecordAbz* qnq(global::Native.DestructibleRecordAbz* a0, global::VerifierUtil.mwvThreadStep* a1) { throw CamKernel.Kernel.Unavailable("Module1.qnq"); }
    internal static global::VerifierUtil.mwvThreadStep* qns(global::Native.DestructibleRecordAbz* a0) { throw CamKernel.Kernel.Unavailable("Module1.qns"); }
    internal static global::VerifierUtil.mwvKinematicUtils* qnv(global::Native.DestructibleRecordAca* a0) { throw CamKernel.Kernel.Unavailable("Module1.qnv"); }
    internal static void qrb(global::Standard.NativeAssignAct* a0, global::Standard.NativeAssignAct* a1) { throw CamKernel.Kernel.Unavailable("Module1.qrb"); }
    internal static global::machsim.NativeToolPathHandle* qrc(global::Native.NativeToolPathGraphicHandle* a0) { throw CamKernel.Kernel.Unavailable("Module1.qrc"); }
    internal static global::Native.DestructibleRecordAco* qrd(global::Native.DestructibleRecordAco* a0, global::mwMachSimStartUpParams* a1) { throw CamKernel.Kernel.Unavailable("Module1.qrd"); }
    internal static global::Native.DestructibleRecordAco* qrd(global::Native.DestructibleRecordAco* a0, global::Native.DestructibleRecordAco* a1) { throw CamKernel.Kernel.Unavailable("Module1.qrd"); }
    internal static void qre(global::Native.DestructibleRecordAco* a0) { throw CamKernel.Kernel.Unavailable("Module1.qre"); }
    internal static global::mwMachSimStartUpParams* qrf(global::Native.DestructibleRecordAco* a0) { throw CamKernel.Kernel.Unavailable("Module1.qrf"); }
    internal static void qrh(global::Native.NativeValueHolder* a0, global::Native.NativeValueHolder* a1) { throw CamKernel.Kernel.Unavailable("Module1.qrh"); }
    internal static void qri(global::Native.NativeValueHolder* a0) { throw CamKernel.Kernel.Unavailable("Module1.qri"); }
    internal static global::Native.DestructibleRecordAcr* qrj(global::Native.DestructibleRecordAcr* a0, global::mwMachSimMDef* a1) { throw CamKernel.Kernel.Unavailable("Module1.qrj"); }
    internal static global::Native.DestructibleRecordAcr* qrj(global::Native.DestructibleRecordAcr* a0, global::Native.DestructibleRecordAcr* a1) { throw CamKernel.Kernel.Unavailable("Module1.qrj"); }
    internal static global::Native.DestructibleRecordAcn* quq(global::Native.DestructibleRecordAcn* a0, global::Native.DestructibleRecordAcn* a1) { throw CamKernel.Kernel.Unavailable("Module1.quq"); }
    internal static void qur(global::Native.DestructibleRecordAcn* a0) { throw CamKernel.Kernel.Unavailable("Module1.qur"); }
    internal static global::mwMachSimCollisionDetectionParameters* qus(global::Native.DestructibleRecordAcn* a0) { throw CamKernel.Kernel.Unavailable("Module1.qus"); }
    internal static global::Native.DestructibleRecordAcz* qve(global::Native.DestructibleRecordAcz* a0, global::mwMachSimIniParams* a1) { throw CamKernel.Kernel.Unavailable("Module1.qve"); }
    internal static global::Native.DestructibleRecordAcz* qve(global::Native.DestructibleRecordAcz* a0, global::Native.DestructibleRecordAcz* a1) { throw CamKernel.Kernel.Unavailable("Module1.qve"); }
    internal static void qvf(global::Native.DestructibleRecordAcz* a0) { throw CamKernel.Kernel.Unavailable("Module1.qvf"); }
    internal static global::mwMachSimIniParams* qvg(global::Native.DestructibleRecordAcz* a0) { throw CamKernel.Kernel.Unavailable("Module1.qvg"); }
    internal static void qzy(global::Native.NativeStringHandle* a0, global::Native.NativeStringHandle* a1) { throw CamKernel.Kernel.Unavailable("Module1.qzy"); }
    internal static void qzz(global::Native.NativeStringHandle* a0) { throw CamKernel.Kernel.Unavailable("Module1.qzz"); }
    internal static global::mw5axParams* rap(global::mwGeoLib* a0) { throw CamKernel.Kernel.Unavailable("Module1.rap"); }
    internal static global::mwMachSimMDef* ray(global::Native.DestructibleRecordAcr* a0) { throw CamKernel.Kernel.Unavailable("Module1.ray"); }
    internal static global::mwMachSimMDef* rba(global::mwMachSimMDef* a0, global::mwMachSimMDef* a1) { throw CamKernel.Kernel.Unavailable("Module1.rba"); }
    internal static void rcw(global::Standard.NativeAssignAdw* a0, global::Standard.NativeAssignAdw* a1) { throw CamKernel.Kernel.Unavailable("Module1.rcw"); }
    internal static void rcx(global::Standard.NativeAssignAdy* a0, global::Standard.NativeAssignAdy* a1) { throw CamKernel.Kernel.Unavailable("Module1.rcx"); }
    internal static void rcy(global::Standard.NativeAssignAea* a0, global::Standard.NativeAssignAea* a1) { throw CamKernel.Kernel.Unavailable("Module1.rcy"); }
    internal static void rcz(global::Standard.NativeAssignAec* a0, global::Standard.NativeAssignAec* a1) { throw CamKernel.Kernel.Unavailable("Module1.rcz"); }
    internal static void rda(global::Standard.NativeAssignAee* a0, global::Standard.NativeAssignAee* a1) { throw CamKernel.Kernel.Unavailable("Module1.rda"); }
    internal static void rdb(global::Standard.NativeAssignAeg* a0, global::Standard.NativeAssignAeg* a1) { throw CamKernel.Kernel.Unavailable("Module1.rdb"); }
    internal static void rdc(global::Standard.NativeAssignAei* a0, global::Standard.NativeAssignAei* a1) { throw CamKernel.Kernel.Unavailable("Module1.rdc"); }
    internal static void rdd(global::Standard.NativeAssignAek* a0, global::Standard.NativeAssignAek* a1) { throw CamKernel.Kernel.Unavailable("Module1.rdd"); }
    internal static void rde(global::Standard.NativeAssignAfh* a0, global::Standard.NativeAssignAfh* a1) { throw CamKernel.Kernel.Unavailable("Module1.rde"); }
    internal static void rdf(global::Standard.NativeAssignAfk* a0, global::Standard.NativeAssignAfk* a1) { throw CamKernel.Kernel.Unavailable("Module1.rdf"); }
    internal static global::Native.DestructibleRecordAdc* rdg(global::Native.DestructibleRecordAdc* a0, global::mwMachSimCADCAMInputOperation* a1) { throw CamKernel.Kernel.Unavailable("Module1.rdg"); }
    internal static global::Native.DestructibleRecordAdc* rdg(global::Native.DestructibleRecordAdc* a0, global::Native.DestructibleRecordAdc* a1) { throw CamKernel.Kernel.Unavailable("Module1.rdg"); }
    internal static global::mwMachSimCADCAMInputOperation* rdi(global::Native.DestructibleRecordAdc* a0) { throw CamKernel.Kernel.Unavailable("Module1.rdi"); }
    internal static int ReadStream(global::mwMemoryIOStream* a0, byte* a1, int a2) { throw CamKernel.Kernel.Unavailable("Module1.ReadStream"); }
    internal static void ResizeMachineSimulation(global::mwMachSimGui* a0, int a1, int a2) { throw CamKernel.Kernel.Unavailable("Module1.ResizeMachineSimulation"); }
    internal static global::Native.DestructibleRecordAda* ret(global::Native.DestructibleRecordAda* a0, global::Native.DestructibleRecordAda* a1) { throw CamKernel.Kernel.Unavailable("Module1.ret"); }
    internal static void reu(global::Native.DestructibleRecordAda* a0) { throw CamKernel.Kernel.Unavailable("Module1.reu"); }
    internal static global::mwMachSimProximityDetectionParameters* rev(global::Native.DestructibleRecordAda* a0) { throw CamKernel.Kernel.Unavailable("Module1.rev"); }
    internal static void rft(global::Standard.NativeAssignAgp* a0, global::Standard.NativeAssignAgp* a1) { throw CamKernel.Kernel.Unavailable("Module1.rft"); }
    internal static global::Native.NativeToolPathGraphicHandle* rfu(global::Native.NativeToolPathGraphicHandle* a0, global::machsim.NativeToolPathHandle* a1) { throw CamKernel.Kernel.Unavailable("Module1.rfu"); }
    internal static global::Native.NativeToolPathGraphicHandle* rfu(global::Native.NativeToolPathGraphicHandle* a0, global::Native.NativeToolPathGraphicHandle* a1) { throw CamKernel.Kernel.Unavailable("Module1.rfu"); }
    internal static void rfv(global::Native.NativeToolPathGraphicHandle* a0) { throw CamKernel.Kernel.Unavailable("Module1.rfv"); }
    internal static global::Native.DestructibleRecordAdf* rfw(global::Native.DestructibleRecordAdf* a0, global::mwMachSimSimulation* a1) { throw CamKernel.Kernel.Unavailable("Module1.rfw"); }
    internal static global::Native.DestructibleRecordAdf* rfw(global::Native.DestructibleRecordAdf* a0, global::Native.DestructibleRecordAdf* a1) { throw CamKernel.Kernel.Unavailable("Module1.rfw"); }
    internal static void rfx(global::Native.DestructibleRecordAdf* a0) { throw CamKernel.Kernel.Unavailable("Module1.rfx"); }
    internal static global::mwMachSimSimulation* rfy(global::Native.DestructibleRecordAdf* a0) { throw CamKernel.Kernel.Unavailable("Module1.rfy"); }
    internal static global::Native.DestructibleRecordAdb* rhb(global::Native.DestructibleRecordAdb* a0, global::mwMachSimToolParams* a1) { throw CamKernel.Kernel.Unavailable("Module1.rhb"); }
    internal static global::Native.DestructibleRecordAdb* rhb(global::Native.DestructibleRecordAdb* a0, global::Native.DestructibleRecordAdb* a1) { throw CamKernel.Kernel.Unavailable("Module1.rhb"); }
    internal static void rhc(global::Native.DestructibleRecordAdb* a0) { throw CamKernel.Kernel.Unavailable("Module1.rhc"); }
    internal static global::mwMachSimToolParams* rhd(global::Native.DestructibleRecordAdb* a0) { throw CamKernel.Kernel.Unavailable("Module1.rhd"); }
    internal static global::mwMachSimToolParams* rhf(global::mwMachSimToolParams* a0, global::mwMachSimToolParams* a1) { throw CamKernel.Kernel.Unavailable("Module1.rhf"); }
    internal static global::mwMachSimToolParams* rhf(global::mwMachSimToolParams* a0) { throw CamKernel.Kernel.Unavailable("Module1.rhf"); }
    internal static void rmk(global::Native.NativeBufferHandle* a0) { throw CamKernel.Kernel.Unavailable("Module1.rmk"); }
    internal static void rnf(global::Standard.NativeAssignAmr* a0, global::Standard.NativeAssignAmr* a1) { throw CamKernel.Kernel.Unavailable("Module1.rnf"); }
    internal static void rng(global::Standard.NativeAssignAmu* a0, global::Standard.NativeAssignAmu* a1) { throw CamKernel.Kernel.Unavailable("Module1.rng"); }
    internal static void rnh(global::Standard.NativeAssignAmx* a0, global::Standard.NativeAssignAmx* a1) { throw CamKernel.Kernel.Unavailable("Module1.rnh"); }
    internal static void rni(global::Standard.NativeAssignAni* a0, global::Standard.NativeAssignAni* a1) { throw CamKernel.Kernel.Unavailable("Module1.rni"); }
    internal static void rnj(global::Standard.NativeAssignAnk* a0, global::Standard.NativeAssignAnk* a1) { throw CamKernel.Kernel.Unavailable("Module1.rnj"); }
    internal static global::Native.CutterRecord* rpj(global::Native.CutterRecord* a0, global::MeldeRix.Verifier.NativeOffsetterSettings* a1) { throw CamKernel.Kernel.Unavailable("Module1.rpj"); }
    internal static global::MeldeRix.Verifier.NativeOffsetterSettings* rqm(global::MeldeRix.Verifier.NativeOffsetterSettings* a0) { throw CamKernel.Kernel.Unavailable("Module1.rqm"); }
    internal static void rrq(global::Native.oz* a0) { throw CamKernel.Kernel.Unavailable("Module1.rrq"); }
    internal static void rrr(global::Native.pa* a0) { throw CamKernel.Kernel.Unavailable("Module1.rrr"); }
    internal static void rrt(global::Native.OutlineRecord* a0) { throw CamKernel.Kernel.Unavailable("Module1.rrt"); }
    internal static global::Native.OutlineRecord* rru(global::Native.OutlineRecord* a0, global::Native.OutlineRecord* a1) { throw CamKernel.Kernel.Unavailable("Module1.rru"); }
    internal static double rug(global::post.mwPostedArcMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.rug"); }
    internal static global::MeldeRix.PostedArcMoveType rui(global::post.mwPostedArcMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.rui"); }
    internal static global::MeldeRix.PostedArcMoveDirection ruj(global::post.mwPostedArcMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.ruj"); }
    internal static global::Native.NativeCurve* rzb(global::Native.NativeCurve* a0, global::mwCurve* a1) { throw CamKernel.Kernel.Unavailable("Module1.rzb"); }
    internal static global::Native.NativeCurve* rzb(global::Native.NativeCurve* a0, global::Native.NativeCurve* a1) { throw CamKernel.Kernel.Unavailable("Module1.rzb"); }
    internal static void rzc(global::Native.NativeCurve* a0) { throw CamKernel.Kernel.Unavailable("Module1.rzc"); }
    internal static global::Native.NativeSurface* rzd(global::Native.NativeSurface* a0, global::mwSurface* a1) { throw CamKernel.Kernel.Unavailable("Module1.rzd"); }
    internal static global::Native.NativeSurface* rzd(global::Native.NativeSurface* a0, global::Native.NativeSurface* a1) { throw CamKernel.Kernel.Unavailable("Module1.rzd"); }
    internal static void rze(global::Native.NativeSurface* a0) { throw CamKernel.Kernel.Unavailable("Module1.rze"); }
    internal static global::mwSurface* rzo(global::mwSurface* a0, global::mwSurface* a1) { throw CamKernel.Kernel.Unavailable("Module1.rzo"); }
    internal static short saf(global::mwSurface* a0) { throw CamKernel.Kernel.Unavailable("Module1.saf"); }
    internal static short sag(global::mwSurface* a0) { throw CamKernel.Kernel.Unavailable("Module1.sag"); }
    internal static bool saq(global::mwSurface* a0) { throw CamKernel.Kernel.Unavailable("Module1.saq"); }
    internal static bool sas(global::mwSurface* a0) { throw CamKernel.Kernel.Unavailable("Module1.sas"); }
    internal static bool sat(global::mwSurface* a0) { throw CamKernel.Kernel.Unavailable("Module1.sat"); }
    internal static global::mwCurve* sau(global::mwCurve* a0, global::mwCurve* a1) { throw CamKernel.Kernel.Unavailable("Module1.sau"); }
    internal static void sbs(global::mwCurve* a0, global::mwCurve* a1) { throw CamKernel.Kernel.Unavailable("Module1.sbs"); }
    internal static short scd(global::mwCurve* a0) { throw CamKernel.Kernel.Unavailable("Module1.scd"); }
    internal static double sch(global::mwOnTheFly5axData* a0) { throw CamKernel.Kernel.Unavailable("Module1.sch"); }
    internal static double sci(global::mwOnTheFly5axData* a0) { throw CamKernel.Kernel.Unavailable("Module1.sci"); }
    internal static double scj(global::mwOnTheFly5axData* a0) { throw CamKernel.Kernel.Unavailable("Module1.scj"); }
    internal static int scm(global::mwOnTheFly5axData* a0) { throw CamKernel.Kernel.Unavailable("Module1.scm"); }
    internal static bool scn(global::mwOnTheFly5axData* a0) { throw CamKernel.Kernel.Unavailable("Module1.scn"); }
    internal static global::Standard.pb* SectionFitIteratorBegin(global::mwTPSection* a0) { throw CamKernel.Kernel.Unavailable("Module1.SectionFitIteratorBegin"); }
    internal static global::Standard.pb* SectionFitIteratorEnd(global::mwTPSection* a0) { throw CamKernel.Kernel.Unavailable("Module1.SectionFitIteratorEnd"); }
    internal static global::MeldeRix.TPSectionFit SectionFitIteratorGet(global::Standard.pb* a0, global::MySectionFitVisitor* a1) { throw CamKernel.Kernel.Unavailable("Module1.SectionFitIteratorGet"); }
    internal static bool SectionFitIteratorMoveNext(global::Standard.pb* a0, global::Standard.pb* a1) { throw CamKernel.Kernel.Unavailable("Module1.SectionFitIteratorMoveNext"); }
    internal static void SectionFitIteratorReset(global::mwTPSection* a0, global::Standard.pb* a1) { throw CamKernel.Kernel.Unavailable("Module1.SectionFitIteratorReset"); }
    internal static global::Standard.pf* SectionIteratorBegin(global::mwTPSlice* a0) { throw CamKernel.Kernel.Unavailable("Module1.SectionIteratorBegin"); }
    internal static global::Standard.pf* SectionIteratorEnd(global::mwTPSlice* a0) { throw CamKernel.Kernel.Unavailable("Module1.SectionIteratorEnd"); }
    internal static global::MeldeRix.TPSection SectionIteratorGet(global::Standard.pf* a0, global::MySectionVisitor* a1) { throw CamKernel.Kernel.Unavailable("Module1.SectionIteratorGet"); }
    internal static bool SectionIteratorMoveNext(global::Standard.pf* a0, global::Standard.pf* a1) { throw CamKernel.Kernel.Unavailable("Module1.SectionIteratorMoveNext"); }
    internal static void SectionIteratorReset(global::mwTPSlice* a0, global::Standard.pf* a1) { throw CamKernel.Kernel.Unavailable("Module1.SectionIteratorReset"); }
    internal static global::Native.Native3AxMoveList* seo(global::Native.Native3AxMoveList* a0, global::Native.Native3AxMoveList* a1) { throw CamKernel.Kernel.Unavailable("Module1.seo"); }
    internal static global::Native.EdgeBuffer* seq(global::Native.EdgeBuffer* a0, global::Native.EdgeBuffer* a1) { throw CamKernel.Kernel.Unavailable("Module1.seq"); }
    internal static global::Native.MeshCache* ses(global::Native.MeshCache* a0, global::Native.MeshCache* a1) { throw CamKernel.Kernel.Unavailable("Module1.ses"); }
    internal static void SetCollCtrlOpParams(global::Standard.NativeCollCtrlOpParamsVector* a0, int a1, global::mwCollCtrlOpParams* a2) { throw CamKernel.Kernel.Unavailable("Module1.SetCollCtrlOpParams"); }
    internal static void SetStockType(global::Standard.NativeStockTypeVector* a0, int a1, global::System.Enum a2) { throw CamKernel.Kernel.Unavailable("Module1.SetStockType"); }
    internal static void SetStreamPosition(global::mwMemoryIOStream* a0, long a1) { throw CamKernel.Kernel.Unavailable("Module1.SetStreamPosition"); }
    internal static global::Native.FaceList* sev(global::Native.FaceList* a0, global::Native.FaceList* a1) { throw CamKernel.Kernel.Unavailable("Module1.sev"); }
    internal static void sfx(global::post.mwPostedMove* a0, bool a1) { throw CamKernel.Kernel.Unavailable("Module1.sfx"); }
    internal static void sfy(global::post.mwPostedMove* a0, uint a1) { throw CamKernel.Kernel.Unavailable("Module1.sfy"); }
    internal static void sfz(global::post.mwPostedMove* a0, float a1) { throw CamKernel.Kernel.Unavailable("Module1.sfz"); }
    internal static void sga(global::post.mwPostedMove* a0, global::MeldeRix.PostedMoveType a1) { throw CamKernel.Kernel.Unavailable("Module1.sga"); }
    internal static global::MeldeRix.PostedMoveType sgb(global::post.mwPostedMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.sgb"); }
    internal static void sgc(global::post.mwPostedMove* a0, double a1) { throw CamKernel.Kernel.Unavailable("Module1.sgc"); }
    internal static void sgd(global::post.mwPostedMove* a0, bool a1) { throw CamKernel.Kernel.Unavailable("Module1.sgd"); }
    internal static void sgg(global::post.mwPostedMove* a0, double a1) { throw CamKernel.Kernel.Unavailable("Module1.sgg"); }
    internal static void sgj(global::post.mwPostedMove* a0, uint a1) { throw CamKernel.Kernel.Unavailable("Module1.sgj"); }
    internal static void sgl(global::post.mwPostedArcMove* a0, global::MeldeRix.PostedArcMoveFlag a1) { throw CamKernel.Kernel.Unavailable("Module1.sgl"); }
    internal static global::MeldeRix.PostedArcMoveFlag sgm(global::post.mwPostedArcMove* a0) { throw CamKernel.Kernel.Unavailable("Module1.sgm"); }
    internal static void sgp(global::post.mwPostedArcMove* a0, double a1) { throw CamKernel.Kernel.Unavailable("Module1.sgp"); }
    internal static void sgq(global::post.mwPostedArcMove* a0, global::MeldeRix.PostedArcMoveType a1) { throw CamKernel.Kernel.Unavailable("Module1.sgq"); }
    internal static void sgr(global::post.mwPostedArcMove* a0, global::MeldeRix.PostedArcMoveDirection a1) { throw CamKernel.Kernel.Unavailable("Module1.sgr"); }
    internal static bool ShowParameterDialog(global::WindowBase* a0, global::System.Windows.Forms.Control a1) { throw CamKernel.Kernel.Unavailable("Module1.ShowParameterDialog"); }
    internal static global::cadcam.mwHelixFitInfoGetter* slf(global::cadcam.mwHelixFitInfoGetter* a0, global::cadcam.mwTPSectionFit* a1) { throw CamKernel.Kernel.Unavailable("Module1.slf"); }
    internal static global::mwTPSlice* SliceIteratorGet(global::Standard.ph* a0) { throw CamKernel.Kernel.Unavailable("Module1.SliceIteratorGet"); }
    internal static bool SliceIteratorMoveNext(global::Standard.ph* a0, global::Standard.ph* a1) { throw CamKernel.Kernel.Unavailable("Module1.SliceIteratorMoveNext"); }
    internal static void SliceIteratorReset(global::cadcam.mwTPPass* a0, global::Standard.ph* a1) { throw CamKernel.Kernel.Unavailable("Module1.SliceIteratorReset"); }
    internal static void spc(global::Standard.NativeAssignAjh* a0, global::Standard.NativeAssignAjh* a1) { throw CamKernel.Kernel.Unavailable("Module1.spc"); }
    internal static global::Native.ot* spe(global::Native.ot* a0, global::cadcam.mwCNCMove* a1) { throw CamKernel.Kernel.Unavailable("Module1.spe"); }
    internal static global::Native.ot* spe(global::Native.ot* a0, global::Native.ot* a1) { throw CamKernel.Kernel.Unavailable("Module1.spe"); }
    internal static global::Native.pc* spg(global::Native.pc* a0, global::Native.pc* a1) { throw CamKernel.Kernel.Unavailable("Module1.spg"); }
    internal static void sph(global::Native.pc* a0) { throw CamKernel.Kernel.Unavailable("Module1.sph"); }
    internal static global::Native.pg* spi(global::Native.pg* a0, global::mwTPSlice* a1) { throw CamKernel.Kernel.Unavailable("Module1.spi"); }
    internal static global::Native.pg* spi(global::Native.pg* a0, global::Native.pg* a1) { throw CamKernel.Kernel.Unavailable("Module1.spi"); }
    internal static void spl(global::Standard.NativeAssignAkl* a0, global::Standard.NativeAssignAkl* a1) { throw CamKernel.Kernel.Unavailable("Module1.spl"); }
    internal static void spm(global::Standard.NativeAssignAgf* a0, global::Standard.NativeAssignAgf* a1) { throw CamKernel.Kernel.Unavailable("Module1.spm"); }
    internal static void spn(global::Standard.NativeAssignAkn* a0, global::Standard.NativeAssignAkn* a1) { throw CamKernel.Kernel.Unavailable("Module1.spn"); }
    internal static void spo(global::Standard.NativeAssignAqc* a0, global::Standard.NativeAssignAqc* a1) { throw CamKernel.Kernel.Unavailable("Module1.spo"); }
    internal static void spp(global::Standard.NativeAssignAqk* a0, global::Standard.NativeAssignAqk* a1) { throw CamKernel.Kernel.Unavailable("Module1.spp"); }
    internal static bool thl(global::cadcam.CadCamToolPathState* a0) { throw CamKernel.Kernel.Unavailable("Module1.thl"); }
    internal static void tjr(global::Standard.ph* a0) { throw CamKernel.Kernel.Unavailable("Module1.tjr"); }
    internal static global::Standard.ph* tjs(global::cadcam.mwTPPass* a0, global::Standard.ph* a1) { throw CamKernel.Kernel.Unavailable("Module1.tjs"); }
    internal static global::Standard.ph* tjt(global::cadcam.mwTPPass* a0, global::Standard.ph* a1) { throw CamKernel.Kernel.Unavailable("Module1.tjt"); }
    internal static global::cadcam.mwCNCMove* tnj(global::cadcam.mwCNCMove* a0, global::cadcam.mwCNCMove* a1) { throw CamKernel.Kernel.Unavailable("Module1.tnj"); }
    internal static global::cadcam.CadCamToolPathState* tox(global::mwGeoLib* a0) { throw CamKernel.Kernel.Unavailable("Module1.tox"); }
    internal static global::Native.NativeToolPath* tsh(global::mwGeoLib* a0) { throw CamKernel.Kernel.Unavailable("Module1.tsh"); }
    internal static global::machsim.NativeToolPathHandle* ubo(global::machsim.NativeToolPathHandle* a0, global::machsim.NativeToolPathHandle* a1) { throw CamKernel.Kernel.Unavailable("Module1.ubo"); }
    internal static void ucm(global::Native.NativeBufferHandle* a0, global::Native.NativeBufferHandle* a1) { throw CamKernel.Kernel.Unavailable("Module1.ucm"); }
    internal static global::cadcam.CadCamToolPathState* vgd(global::Native.NativeToolPath* a0) { throw CamKernel.Kernel.Unavailable("Module1.vgd"); }
    internal static void WriteIgesCurve(global::mwIGESLogger* a0, global::mwCurve* a1) { throw CamKernel.Kernel.Unavailable("Module1.WriteIgesCurve"); }
    internal static void WriteIgesSurface(global::mwIGESLogger* a0, global::mwSurface* a1) { throw CamKernel.Kernel.Unavailable("Module1.WriteIgesSurface"); }
    internal static void WriteStream(global::mwMemoryIOStream* a0, byte* a1, int a2) { throw CamKernel.Kernel.Unavailable("Module1.WriteStream"); }
}
namespace MeldeRix
{
internal unsafe partial class NativeApi
{
    internal static void Add3AxMove(global::Native.Native3AxBuffer* a0, global::post.mwPosted3axMove* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Add3AxMove"); }
    internal static void Add4AxMove(global::Native.Native4AxBuffer* a0, global::post.mwPosted4axMove* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Add4AxMove"); }
    internal static void Add5AxMove(global::Native.Native5AxBuffer* a0, global::post.mwPosted5axMove* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Add5AxMove"); }
    internal static void Add6AxMove(global::Native.Native6AxBuffer* a0, global::post.mwPosted6axMove* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Add6AxMove"); }
    internal static void Clear3Ax(global::Native.Native3AxBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.Clear3Ax"); }
    internal static void Clear4Ax(global::Native.Native4AxBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.Clear4Ax"); }
    internal static void Clear5Ax(global::Native.Native5AxBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.Clear5Ax"); }
    internal static void Clear6Ax(global::Native.Native6AxBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.Clear6Ax"); }
    internal static global::Native.Native3AxBuffer* Construct3AxBuffer(global::Native.Native3AxBuffer* a0, global::Native.mwMemoryMultiAllocator* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct3AxBuffer"); }
    internal static global::Native.Native3AxMoveList* Construct3AxList(global::Native.Native3AxMoveList* a0, global::Native.Native3AxBuffer* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct3AxList"); }
    internal static global::Native.Native3AxMoveList* Construct3AxList(global::Native.Native3AxMoveList* a0, global::Native.Native3AxMoveList* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct3AxList"); }
    internal static global::Native.Native4AxBuffer* Construct4AxBuffer(global::Native.Native4AxBuffer* a0, global::Native.mwMemoryMultiAllocator* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct4AxBuffer"); }
    internal static global::Native.EdgeBuffer* Construct4AxList(global::Native.EdgeBuffer* a0, global::Native.EdgeBuffer* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct4AxList"); }
    internal static global::Native.EdgeBuffer* Construct4AxList(global::Native.EdgeBuffer* a0, global::Native.Native4AxBuffer* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct4AxList"); }
    internal static global::Native.Native5AxBuffer* Construct5AxBuffer(global::Native.Native5AxBuffer* a0, global::Native.mwMemoryMultiAllocator* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct5AxBuffer"); }
    internal static global::Native.MeshCache* Construct5AxList(global::Native.MeshCache* a0, global::Native.MeshCache* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct5AxList"); }
    internal static global::Native.MeshCache* Construct5AxList(global::Native.MeshCache* a0, global::Native.Native5AxBuffer* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct5AxList"); }
    internal static global::Native.Native6AxBuffer* Construct6AxBuffer(global::Native.Native6AxBuffer* a0, global::Native.mwMemoryMultiAllocator* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct6AxBuffer"); }
    internal static global::Native.FaceList* Construct6AxList(global::Native.FaceList* a0, global::Native.FaceList* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct6AxList"); }
    internal static global::Native.FaceList* Construct6AxList(global::Native.FaceList* a0, global::Native.Native6AxBuffer* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.Construct6AxList"); }
    internal static global::Native.mwMemoryMultiAllocator* ConstructAllocator(global::Native.mwMemoryMultiAllocator* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.ConstructAllocator"); }
    internal static global::Native.NativeEnrichedPostedMoveList* ConstructEnrichedList(global::Native.NativeEnrichedPostedMoveList* a0, global::Native.NativeEnrichedPostedMoveList* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.ConstructEnrichedList"); }
    internal static global::mwEnrichedPostedMove* ConstructEnrichedMove(global::mwEnrichedPostedMove* a0, global::mwEnrichedPostedMove* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.ConstructEnrichedMove"); }
    internal static global::mwEnrichedPostedMove* ConstructEnrichedMove(global::mwEnrichedPostedMove* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.ConstructEnrichedMove"); }
    internal static global::Native.NativePostedMove* ConstructPostedMove(global::Native.NativePostedMove* a0, global::mwEnrichedPostedMove* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.ConstructPostedMove"); }
    internal static global::Native.NativePostedMove* ConstructPostedMove(global::Native.NativePostedMove* a0, global::Native.NativePostedMove* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.ConstructPostedMove"); }
    internal static void Destruct3AxList(global::Native.Native3AxMoveList* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.Destruct3AxList"); }
    internal static void Destruct4AxList(global::Native.EdgeBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.Destruct4AxList"); }
    internal static void Destruct5AxList(global::Native.MeshCache* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.Destruct5AxList"); }
    internal static void Destruct6AxList(global::Native.FaceList* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.Destruct6AxList"); }
    internal static void DestructAllocator(global::Native.mwMemoryMultiAllocator* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.DestructAllocator"); }
    internal static int GetAxisCount(global::mwEnrichedPostedMove* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetAxisCount"); }
    internal static global::Native.NativeEnrichedMoveSequence.iterator* GetBegin(global::Native.NativeEnrichedMoveSequence* a0, global::Native.NativeEnrichedMoveSequence.iterator* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.GetBegin"); }
    internal static int GetCount3Ax(global::Native.Native3AxBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetCount3Ax"); }
    internal static int GetCount4Ax(global::Native.Native4AxBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetCount4Ax"); }
    internal static int GetCount5Ax(global::Native.Native5AxBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetCount5Ax"); }
    internal static int GetCount6Ax(global::Native.Native6AxBuffer* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetCount6Ax"); }
    internal static global::Native.NativeEnrichedMoveSequence.iterator* GetEnd(global::Native.NativeEnrichedMoveSequence* a0, global::Native.NativeEnrichedMoveSequence.iterator* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.GetEnd"); }
    internal static double GetFeedRate(global::mwEnrichedPostedMove* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetFeedRate"); }
    internal static global::MeldeRix.PostedMoveType GetMoveType(global::mwEnrichedPostedMove* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetMoveType"); }
    internal static double GetSpindleSpeed(global::mwEnrichedPostedMove* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetSpindleSpeed"); }
    internal static double GetTime(global::mwEnrichedPostedMove* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.GetTime"); }
    internal static bool IsEnrichedIteratorAt(global::Native.NativeEnrichedMoveSequence.iterator* a0, global::Native.NativeEnrichedMoveSequence.iterator* a1) { throw CamKernel.Kernel.Unavailable("NativeApi.IsEnrichedIteratorAt"); }
    internal static bool IsPhantom(global::mwEnrichedPostedMove* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.IsPhantom"); }
    internal static bool IsRapid(global::mwEnrichedPostedMove* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.IsRapid"); }
    internal static void NextEnrichedMove(global::Native.NativeEnrichedMoveSequence.iterator* a0) { throw CamKernel.Kernel.Unavailable("NativeApi.NextEnrichedMove"); }
}
}
