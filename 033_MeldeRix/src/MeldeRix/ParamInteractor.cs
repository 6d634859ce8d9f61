/*
 * Links managed code to a native InternalParamInteractor. A concrete subclass must implement the
 * abstract members. The constructor hands the instance to Module1.klo while building the native
 * object, and GetMWInteractor returns that object to internal callers. GetMsg,
 * GetExternalExceptionMsg and OnHelp have defaults that a subclass may override. Dispose and the
 * finalizer both end in DisposeObject.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using MeldeRix.ToolpathParameters;

using Native;
using cadcam;

namespace MeldeRix
{
    public abstract partial class ParamInteractor : IDisposable
    {
        /// <summary>
        /// Set once by the constructor; it is null if the 24-byte block could not be obtained.
        /// </summary>
        private unsafe InternalParamInteractor* pParamInteractor;
        private MachiningParams activeParams;

        /// <summary>
        /// A concrete subclass must override every abstract member. Each bool-returning member is
        /// marked to marshal its result as a single byte (U1).
        /// </summary>
        public abstract void InitActiveParameterSet(MachiningParams activeParams);
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool SelectCoordinate(string msg, MeasurableAxis<double> axis);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool EditPoint(string msg, MeasurablePointd value);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool SelectLine(string msg, MeasurablePointd p1, MeasurablePointd p2);

        /// <summary>
        /// angInZ and angInXY are passed by ref, so the implementation sees the caller's current
        /// values and may write new ones back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool SelectParallelMachAngles(string msg, ref double angInZ, ref double angInXY);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool SelectView(string msg, MeasurablePointd viewNormal);

		public abstract void EditDriveSurfaces();

		/// <summary>
		/// surfaceIndex here is a signed int.
		/// </summary>
		public abstract void EditCheckSurfaces(int surfaceIndex);

        public abstract void EditCheckSurfaces4Link2Toolpaths();

		public abstract void EditStockDefinition();

		public abstract void EditProjectionCurves();
		public abstract void Edit2dContainmentCurves();
		public abstract void EditEdgeCurves();
        public abstract void EditUpperEdgeCurve();

        public abstract void EditLowerEdgeCurve(); 

		public abstract void EditTiltCurve();
        public abstract void EditLeadCurve();
        public abstract void EditTiltLines();
        public abstract void EditToolPath();
        public abstract void EditSingleEdgeSurfaces();
        public abstract void EditUpperEdgeSurfaces();
        public abstract void EditLowerEdgeSurfaces();
        public abstract void EditMachiningSurfaces();
        public abstract void EditStock2dContainment();
        public abstract void OnHide();
        public abstract Unit GetUnits();

        public abstract void EditDrillHoleLines();
        public abstract void EditDrillPoints();
        public abstract void EditOrientationLines(); 
        public abstract void EditDriveCurves();
        public abstract void EditContainmentCurvesForLinks();
        public abstract void EditSwarfMillSyncLines();
        public abstract void EditSwarfMillFloorSurfaces();
        public abstract void EditSwarfMillPartSurfaces();
        public abstract void EditSwarfMillCheckSurfacesForDegouging();
        public abstract void EditSwarfMillCheckSurfacesForRelinking();
        public abstract void EditSwarfMillCheckSurfacesForRetracting();
        public abstract void EditPortMachiningSpine();
        public abstract void EditUserDefinedContainment();

        public abstract void EditFeedControlZone();

        public abstract void EditFloorSurfaces();
        public abstract void EditCeilingSurfaces();
        public abstract void EditWallSurfaces();

        public abstract void EditImpellerBladeSurfaces();
        public abstract void EditImpellerHubSurfaces();
        public abstract void EditImpellerShroudSurfaces();
        public abstract void EditImpellerCheckSurfaces();

        public abstract void EditSawMachiningModelSurfaces();
        public abstract void EditSawMachiningTrimmingSurfaces();
        public abstract void EditSawMachiningSlottingSurfaces();
        public abstract void EditSawMachiningStockSurfaces();
        public abstract void EditSawMachiningCheckSurfaces();

        public abstract void EditOpticMainSurfaces();
        public abstract void EditOpticMainPointGrid();
        public abstract void EditOpticCompensationPointGrid();

        public abstract void EditPartSupportSurfaces();

        public abstract void EditWireframeExtrudeProfileCurve();
        public abstract void EditWireframeExtrudeSweepRail();

        public abstract void EditTabsPoints();

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool SelectFirstTPLastMoveLink2Toolpaths(string message, Vectord movePosition, Vectord moveOrientation);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool SelectLastTPStartMoveLink2Toolpaths(string message, Vectord movePosition, Vectord moveOrientation);

        public abstract void EditTargetSurfaces();
        public abstract void EditReferenceCurve();
        public abstract void EditOverhangArea(); 

        public abstract void EditRotaryMachiningWallSurfaces();
        public abstract void EditRotaryMachiningHubSurfaces();
        public abstract void EditRotaryMachiningShroudSurfaces();

        public abstract void EditRestStock();

        public abstract void EditCheckSurfacesForUndercut3Plus2();

        public abstract void EditFixtureCurves();

        public abstract void EditStartPoints();

        public abstract void EditStockAreaLimit2dContainment();

        /// <summary>
        /// Add takes no index, while Edit, Remove and Delete below take a uint index, so negative
        /// values cannot be passed to them.
        /// </summary>
        public abstract void AddAdditionalMachiningSurface();

        public abstract void EditAdditionalMachiningSurface(uint index);

        public abstract void RemoveAdditionalMachiningSurface(uint index);

        public abstract void DeleteAdditionalMachiningSurface(uint index);

        internal unsafe InternalParamInteractor* GetMWInteractor()
        {
            return this.pParamInteractor;
        }

        

        /// <summary>
        /// Hands this to Module1.klo before any derived constructor body has run, so fields that a
        /// subclass sets in its own constructor still hold their defaults at that moment. If klo
        /// throws, the 24-byte block goes to Module1.delete. If the block is null, ok stays false
        /// and that null is passed to Module1.delete.
        /// </summary>
        public unsafe ParamInteractor()
        {
            InternalParamInteractor *ptr = (InternalParamInteractor*)Module1.@new(24);
            bool ok = false;
            InternalParamInteractor* created;
            try
            {
                if (ptr == null)
                {
                    created = null;
                }
                else
                {
                    InternalParamInteractor *result = Module1.klo(ptr, this);
                    ok = true;
                    created = result;
                }
            }
            finally
            {
                if (!ok)
                {
                    Module1.delete(ptr);
                }
            }
            this.pParamInteractor = created;
        }
        /// <summary>
        /// By default returns the marker string "USERESOURCEMSG" for any msgNr and section; a
        /// subclass overrides this to supply its own text.
        /// </summary>
        virtual public string GetMsg(uint msgNr, string section)
        {
            return "USERESOURCEMSG";
        }

        /// <summary>
        /// Returns the same default marker as GetMsg, here for external exception messages.
        /// </summary>
        virtual public string GetExternalExceptionMsg(uint msgNr, string section)
        {
            return "USERESOURCEMSG";
        }

        /// <summary>
        /// The default only sets alsoCall5axuiHelp to true. Because it is an out parameter, an
        /// override must assign it on every path.
        /// </summary>
        virtual public void OnHelp(HelpInformation helpInfo, int pageId, out bool alsoCall5axuiHelp)
        {
            alsoCall5axuiHelp = true;
        }

        ~ParamInteractor()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// Both branches call DisposeObject, so explicit disposal and finalization release the
        /// native object in the same way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeObject();
                return;
            }
            this.DisposeObject();
        }

        /// <summary>
        /// SuppressFinalize after Dispose(true) keeps the finalizer from running DisposeObject a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
