using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Native;

namespace MeldeRix
{
    // The toolpath model (ToolPath > TPPass > TPSlice > TPSection > TPSectionFit > CNCMove).
    // An object built with a public constructor keeps its children in managed lists (a toolpath
    // the caller fills and reads back); an object wrapping a kernel object (internal constructors)
    // reads them from the kernel.

    public partial class ToolPath
    {
        Unit units;

        /// <summary>Passes of a toolpath built in managed code; null when it wraps a kernel toolpath.</summary>
        internal List<TPPass> passList;

        /// <summary>Creates an empty toolpath in the given unit.</summary>
        public ToolPath(Unit units)
        {
            this.units = units;
            passList = new List<TPPass>();
            passes = new PassCollection(this);
        }

        public Unit Units
        {
            get
            {
                if (passList == null)
                    throw CamKernel.Kernel.Unavailable("ToolPath.Units");
                return units;
            }
        }

        public unsafe uint GetPassesCount()
        {
            if (passList == null)
                return global::Module1.GetPassesCount(GetMWToolPath());
            return (uint)passList.Count;
        }

        /// <summary>Appends a pass at the end of the toolpath.</summary>
        public unsafe void AddPass(TPPass pass)
        {
            if (passList == null)
            {
                global::Module1.AddPass(GetMWToolPath(), pass.GetMWObject());
                return;
            }
            pass.ParentToolPath = this;
            passList.Add(pass);
        }

        /// <summary>
        /// Appends a move at the end of the toolpath: to the last section fit of the last section
        /// of the last slice of the last pass; a level that is missing or empty is created
        /// (pass, slice, section, polyline fit).
        /// </summary>
        public void AddPtNr(CNCMove move)
        {
            List<TPPass> allPasses = GetPasses();
            TPPass pass = allPasses.Count > 0 ? allPasses[allPasses.Count - 1] : null;
            if (pass == null)
            {
                pass = new TPPass();
                AddPass(pass);
            }
            List<TPSlice> allSlices = pass.GetSlices();
            TPSlice slice = allSlices.Count > 0 ? allSlices[allSlices.Count - 1] : null;
            if (slice == null)
            {
                slice = new TPSlice();
                pass.AddSlice(slice);
            }
            List<TPSection> allSections = slice.GetSections();
            TPSection section = allSections.Count > 0 ? allSections[allSections.Count - 1] : null;
            if (section == null)
            {
                section = new TPSection();
                slice.AddTPSection(section);
            }
            List<TPSectionFit> allFits = section.GetSectionFits();
            TPSectionFit fit = allFits.Count > 0 ? allFits[allFits.Count - 1] : null;
            if (fit == null || fit is TPHelixFit)
            {
                fit = new TPPolyLineFit();
                section.Add(fit);
            }
            fit.AddMove(move);
        }

        /// <summary>All moves of the toolpath in order (passes, slices, sections, fits).</summary>
        public List<CNCMove> GetMoves()
        {
            List<CNCMove> moves = new List<CNCMove>();
            foreach (TPPass pass in GetPasses())
                foreach (TPSlice slice in pass.GetSlices())
                    foreach (TPSection section in slice.GetSections())
                        foreach (TPSectionFit fit in section.GetSectionFits())
                            moves.AddRange(fit.GetMoves());
            return moves;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            throw CamKernel.Kernel.Unavailable("ToolPath.GetObjectData");
        }
    }

    public partial class TPPass
    {
        /// <summary>Slices of a pass built in managed code; null when it wraps a kernel pass.</summary>
        internal List<TPSlice> sliceList;

        public TPPass()
        {
            sliceList = new List<TPSlice>();
            slices = new SliceCollection(this);
        }

        public unsafe uint GetSlicesCount()
        {
            if (sliceList == null)
                return global::Module1.GetSlicesCount(GetMWObject());
            return (uint)sliceList.Count;
        }

        /// <summary>Appends a slice at the end of the pass.</summary>
        public unsafe void AddSlice(TPSlice slice)
        {
            if (sliceList == null)
            {
                global::Module1.AddSlice(GetMWObject(), slice.GetMWObject());
                return;
            }
            slice.ParentPass = this;
            sliceList.Add(slice);
        }

        unsafe private void ReleaseNative()
        {
            if (null != pTPPass)
            {
                pTPPass->Destruct();
                Marshal.FreeHGlobal((IntPtr)pTPPass);
            }
            pTPPass = null;
            slices = null;
        }
    }

    public partial class TPSlice
    {
        /// <summary>Sections of a slice built in managed code; null when it wraps a kernel slice.</summary>
        internal List<TPSection> sectionList;

        public TPSlice()
        {
            sectionList = new List<TPSection>();
            sections = new SectionCollection(this);
        }

        public unsafe uint GetSectionsCount()
        {
            if (sectionList == null)
                return global::Module1.GetSectionsCount(GetMWObject());
            return (uint)sectionList.Count;
        }

        /// <summary>Appends a section at the end of the slice.</summary>
        public unsafe void AddTPSection(TPSection section)
        {
            if (sectionList == null)
            {
                global::Module1.AddSection(GetMWObject(), section.GetMWObject());
                return;
            }
            section.ParentSlice = this;
            sectionList.Add(section);
        }

        private unsafe void urg()
        {
            Native.pg* current = pTPSlice;
            if (current != null)
            {
                KernelObject.Destruct(current);
                global::Module1.delete(current);
            }
            pTPSlice = null;
            sections = null;
        }
    }

    public partial class TPSection
    {
        /// <summary>Section fits of a section built in managed code; null when it wraps a kernel section.</summary>
        internal List<TPSectionFit> fitList;

        public TPSection()
        {
            fitList = new List<TPSectionFit>();
            sectionFits = new SectionFitCollection(this);
        }

        public unsafe uint GetSectionsFitCount()
        {
            if (fitList == null)
                return global::Module1.GetSectionFitsCount(GetMWObject());
            return (uint)fitList.Count;
        }

        /// <summary>Appends a section fit (polyline or helix) at the end of the section.</summary>
        public unsafe void Add(TPSectionFit fit)
        {
            if (fitList == null)
            {
                global::Module1.AddSectionFit(GetMWObject(), fit.GetMWObject());
                return;
            }
            fit.ParentSection = this;
            fitList.Add(fit);
        }
    }

    public partial class TPContour
    {
        private unsafe void ura()
        {
            Native.pd* current = pTPContour;
            if (current != null)
            {
                KernelObject.Destruct(current);
                global::Module1.delete(current);
            }
            pTPContour = null;
        }
    }

    public partial class TPLink
    {
        private unsafe void urc()
        {
            Native.pe* current = pTPLink;
            if (current != null)
            {
                KernelObject.Destruct(current);
                global::Module1.delete(current);
            }
            pTPLink = null;
        }
    }

    public partial class TPSectionFit
    {
        /// <summary>Moves of a fit built in managed code; null when it wraps a kernel fit.</summary>
        internal List<CNCMove> moveList;

        internal TPSectionFit()
        {
            moveList = new List<CNCMove>();
            moveCollection = new CNCMoveCollection(this);
        }

        public unsafe uint GetMovesCount()
        {
            if (moveList == null)
                return global::Module1.GetMovesCount(GetMWObject());
            return (uint)moveList.Count;
        }

        /// <summary>Appends a move at the end of the fit.</summary>
        public unsafe void AddMove(CNCMove move)
        {
            if (moveList == null)
            {
                global::Module1.AddMove(GetMWObject(), move.GetMWObject());
                return;
            }
            move.ParentFit = this;
            moveList.Add(move);
        }
    }

    public partial class TPPolyLineFit
    {
        /// <summary>Creates an empty polyline fit (moves joined by straight lines).</summary>
        public TPPolyLineFit()
        {
        }
    }

    public partial class TPHelixFit
    {
        /// <summary>Parameters of a helix fit built in managed code; null when it wraps a kernel fit.</summary>
        HelixGenerationParameters parameters;

        /// <summary>Creates a helix fit from its generation parameters (a copy is kept).</summary>
        public TPHelixFit(HelixGenerationParameters parameters)
        {
            this.parameters = new HelixGenerationParameters(parameters);
        }

        public unsafe HelixInformation GetHelixInformation()
        {
            if (parameters == null)
                return new HelixInformation(GetMWObject());
            return new HelixInformation(parameters);
        }
    }
}
