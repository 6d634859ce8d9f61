using System;
using System.Collections.Generic;

namespace MeldeRix
{
    /// <summary>
    /// Tool radius compensation of a toolpath by the kernel: the input toolpath is filled by the
    /// caller, the kernel offsets it and fits the result into section fits (lines, helices) with
    /// CRC markers and the index of the first input point of each fit.
    /// </summary>
    public class CutterCompensation
    {
        public enum CutterCompensationDirection
        {
            CCD_MILL_CLIMB,
            CCD_MILL_CONVENTIONAL,
        }

        private readonly ToolPath input;
        private readonly double compensation;

        /// <param name="input">Toolpath the caller fills with the moves to compensate.</param>
        /// <param name="compensation">Compensation value (offset distance).</param>
        public CutterCompensation(ToolPath input, double compensation)
        {
            this.input = input;
            this.compensation = compensation;
        }

        /// <summary>A new five-axis move for the input toolpath.</summary>
        public static CNC5AxMove GetCNC5AxMove()
        {
            return new CNC5AxMove();
        }

        public void Setup(double toolDiameter, CutterCompensationDirection direction)
        {
            throw CamKernel.Kernel.Unavailable("CutterCompensation.Setup");
        }

        public void StartCutterCompensation(double forwardOffset, CutterCompensationDirection direction)
        {
            throw CamKernel.Kernel.Unavailable("CutterCompensation.StartCutterCompensation");
        }

        public void LoadTrajectory()
        {
            throw CamKernel.Kernel.Unavailable("CutterCompensation.LoadTrajectory");
        }

        public void EndCutterCompensation()
        {
            throw CamKernel.Kernel.Unavailable("CutterCompensation.EndCutterCompensation");
        }

        public void ApplyCutterCompensation()
        {
            throw CamKernel.Kernel.Unavailable("CutterCompensation.ApplyCutterCompensation");
        }

        public List<int> GetFirstInputPointIndices()
        {
            throw CamKernel.Kernel.Unavailable("CutterCompensation.GetFirstInputPointIndices");
        }

        public List<TPSectionFit> GetTPSectionFitList()
        {
            throw CamKernel.Kernel.Unavailable("CutterCompensation.GetTPSectionFitList");
        }

        public List<MwCrcMarkerWrapper> GetCrcMarkerList()
        {
            throw CamKernel.Kernel.Unavailable("CutterCompensation.GetCrcMarkerList");
        }
    }

    /// <summary>Cutter radius compensation marker of one compensated section fit.</summary>
    public class MwCrcMarkerWrapper
    {
        internal MwCrcMarkerWrapper()
        {
        }
    }
}
