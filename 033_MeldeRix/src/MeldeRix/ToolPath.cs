using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;


namespace MeldeRix
{
    /// <summary>
    /// Class whose instances represent arc moves contained in a <see cref="PostedArcMoveList" />.
    /// </summary>
    public partial class PostedArcMove : IDisposable
    {
        private unsafe Native.ControlEntryQf* pArc;

        /// <summary>
        /// Direction of the arc move.
        /// </summary>
        public unsafe PostedArcMoveDirection Direction
        {
            get
            {
                // mdr resolves the wrapper to the native arc. Reads and writes go directly to
                // native memory, so they are only valid before Dispose.
                return Module1.ruj(Module1.mdr(this.pArc));
            }
            set
            {
                Module1.sgr(Module1.mdr(this.pArc), value);
            }
        }

        /// <summary>
        /// Type of the arc move as defined by the selected axis mode.
        /// </summary>
        public unsafe PostedArcMoveType Type
        {
            get
            {
                return Module1.rui(Module1.mdr(this.pArc));
            }
            set
            {
                Module1.sgq(Module1.mdr(this.pArc), value);
            }
        }

        /// <summary>
        /// Radius of the arc move.
        /// </summary>
        public unsafe double Radius
        {
            get
            {
                return Module1.rug(Module1.mdr(this.pArc));
            }
            set
            {
                Module1.sgp(Module1.mdr(this.pArc), value);
            }
        }

        /// <summary>
        /// Describes a flag associated with an arc (if any). This flag is specific to Heidenhain.
        /// </summary>
        public unsafe PostedArcMoveFlag Flag
        {
            get
            {
                return Module1.sgm(Module1.mdr(this.pArc));
            }
            set
            {
                Module1.sgl(Module1.mdr(this.pArc), value);
            }
        }

        internal unsafe post.mwPostedArcMove* GetMWObject()
        {
            return Module1.mdr(this.pArc);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                // The finalizer and the explicit path both call usv().
                this.usv();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseOnDispose()
        {
            this.usv();
        }
    }

    /// <summary>
    /// Base class representing moves contained in a <see cref="PostedMoveList" />. This base class
    /// provides the base members to access the posted move data. There are derived
    /// classes for every move type used in the machining process, i.e.,
    /// Pos3AxMove, Pos4AxMove etc. and allow to access the move data in a more
    /// convenient manner.
    /// </summary>
    public abstract partial class PostedMove : IDisposable
    {
        private PostType type;

        /// <summary>
        /// Owns a native copy of the move, created in the constructor and released by usy().
        /// </summary>
        private unsafe Native.ControlEntryQg* pMove;

        /// <summary>
        /// Absolute position of the machine tool.
        /// </summary>
        public unsafe Vectord AbsoluteMachinePosition
        {
            get
            {
                return Converters.ConvertVector(Module1.qjd(Module1.mdt(this.pMove)));
            }
        }

        /// <summary>
        /// return the Posted Move type
        /// </summary>
        /// <returns>the Post Move type</returns>
        public virtual PostType Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary>
        /// Flag specifying whether the move has a potential contact point set.
        /// The ContactPointIndex property corresponds to the surface ID of the
        /// simulation object (solid or revolved) and can be used to inspect the
        /// ContactPointType::contactPoint at index ContactPointIndex of the
        /// array taking into account the axis selection by the client (e.g.,
        /// SimulationSolid::GetCutterPoints().
        /// </summary>
        public unsafe bool HasPotentialSurfaceContactPoint
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.qjc(Module1.mdt(this.pMove));
            }
        }

        /// <summary>
        /// For Ncs with unspecified Dimension of axis combination, ContactPointIndex cannot be
        /// determined during Toolpath calculation. Instead, NonDeterminateSurfaceId holds
        /// the Surface ID for the pair of two ContactPointTypes, at which collision of the
        /// Tool axis Orientation to toolAxis and to rotToolAxis occured at index positions
        /// ContactPointIndex(of toolAxis) and ContactPointIndex+1(of rotToolAxis).
        /// </summary>
        public unsafe uint NonDeterminateSurfaceId
        {
            get
            {
                return Module1.qjb(Module1.mdt(this.pMove));
            }
        }

        /// <summary>
        /// Get/Set Index of toolAxis surface contact point in simulation toolpath in case the
        /// remaining Degrees of Freedom between the axis combination allow multiple solutions.
        /// This can happen for 5 Axis with same trans toolAxis and rotToolAxis that have identical Z-values. 
        /// </summary>
        public unsafe uint PotentialSurfaceID
        {
            get
            {
                return Module1.qja(Module1.mdt(this.pMove));
            }
            set
            {
                Module1.sgj(Module1.mdt(this.pMove), value);
            }
        }

        /// <summary>
        /// point on the tool axis surface closest to the previous move.
        /// Note this property is either 3, 4, or 5 depending on active axes.
        /// </summary>
        public unsafe Vectord PotentialSurfaceContactPoint
        {
            get
            {
                return Converters.ConvertVector(Module1.qiz(Module1.mdt(this.pMove)));
            }
        }

        /// <summary>
        /// axis orientation considering the potential surface contact point closest
        /// to the previous move. Note this Vector has always 5 entries.
        /// </summary>
        public unsafe Vectord PotentialSurfaceContactPointOrientation
        {
            get
            {
                return Converters.ConvertVector(Module1.qiy(Module1.mdt(this.pMove)));
            }
        }

        /// <summary>
        /// Feed rate to reach this position. The fed rate unit may be distance per time or distance per
        /// tooth according to the setting made in the MachineDefinitionClass.
        /// The FeedRate always represents the movement of the tool center point.
        /// If MachiningParameters::CalculateSimultaneousFeedRate == true, FeedRate can have one of
        /// the following values: Mode::MachiningParams::ZeroStaysZero, Mode::MachiningParams::MaxVelocityForLinAxisReached,
        /// Mode::MachiningParams::MaxVelocityRotAxisReached, Mode::MachiningParams::MaxAccBreakThreshReached,
        /// Mode::MachiningParams::MaxDecBreakThreshReached, Mode::MachiningParams::MaxAccRotAxisReached,
        /// Mode::MachiningParams::MaxDecRotAxisReached, Mode::MachiningParams::MaxAngAccReached,
        /// Mode::MachiningParams::MaxAngDecReached, Mode::MachiningParams::ComputedFeedrateUsed.
        /// </summary>
        public unsafe double FeedRate
        {
            get
            {
                return Module1.qix(Module1.mdt(this.pMove));
            }
            set
            {
                Module1.sgg(Module1.mdt(this.pMove), value);
            }
        }

        /// <summary>
        /// Orientation of the tool.
        /// </summary>
        public unsafe Vectord Orientation
        {
            get
            {
                return Converters.ConvertVector(Module1.qiw(Module1.mdt(this.pMove)));
            }
        }

        /// <summary>
        /// Position of the part.
        /// </summary>
        public unsafe Vectord PartPosition
        {
            get
            {
                return Converters.ConvertVector(Module1.qiv(Module1.mdt(this.pMove)));
            }
        }

        /// <summary>
        /// Flag specifying whether the move is rapid move or not.
        /// </summary>
        public unsafe bool IsRapid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.qiu(Module1.mdt(this.pMove));
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.sgd(Module1.mdt(this.pMove), value);
            }
        }

        /// <summary>
        /// Time to reach this position. Time is not specified if post processing is not performed.
        /// </summary>
        public unsafe double Time
        {
            get
            {
                return Module1.qit(Module1.mdt(this.pMove));
            }
            set
            {
                Module1.sgc(Module1.mdt(this.pMove), value);
            }
        }

        /// <summary>
        /// Type of the posted move.
        /// </summary>
        public unsafe PostedMoveType MoveType
        {
            get
            {
                return Module1.sgb(Module1.mdt(this.pMove));
            }
            set
            {
                Module1.sga(Module1.mdt(this.pMove), value);
            }
        }

        /// <summary>
        /// Spindle speed in RPM to reach this position.
        /// </summary>
        public unsafe float SpindleSpeed
        {
            get
            {
                return Module1.qis(Module1.mdt(this.pMove));
            }
            set
            {
                Module1.sfz(Module1.mdt(this.pMove), value);
            }
        }

        /// <summary>
        /// The value of this property corresponds to the value returned by the SimulationCLData.Index property
        /// of the <see cref="SimulationCLData" /> object at or before the time this posted move was created. This allows to
        /// find the corresponding position of an intermediate posted move in the simulation toolpath
        /// and vice versa.
        /// </summary>
        public unsafe uint ReferenceToOriginalToolpath
        {
            get
            {
                return Module1.qir(Module1.mdt(this.pMove));
            }
            set
            {
                Module1.sfy(Module1.mdt(this.pMove), value);
            }
        }

        /// <summary>
        /// Does this move was added while post processing? Some of the moves are added to ensure
        /// some safety measures for fixed or changeable tools in subroutines.  In the original tool
        /// path these positions are not present. There are the following cases : 
        /// 1. a move is added to retract the tool from the previous position to the given plane if the
        /// first move in a subroutine is not a rapid move. (Then the move with rWasAdded==true is a rapid);
        /// 2. in the case if changeable tool in a subroutine - additional moves are added after M06 List_L0 and
        /// between arcs in the list of the form List_L0 -> List_L1(arc) -> List_L2 -> List_L3(arc) -> List_L4;
        /// 3. a move with WasAdded==true is inserted if FeedRate is set for Workpiece Guided movement and a changeable tool is used.
        /// </summary>
        public unsafe bool WasAddedByPost
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.qiq(Module1.mdt(this.pMove));
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.sfx(Module1.mdt(this.pMove), value);
            }
        }

        /// <summary>
        /// Is this move an arc?
        /// </summary>
        public unsafe bool IsArcMove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.qip(Module1.mdt(this.pMove));
            }
        }

        internal unsafe PostedMove(Native.ControlEntryQg* source)
        {
            // Copy-constructs the source move into an 8-byte native wrapper. On failure the raw
            // block is freed and the exception propagates.
            Native.ControlEntryQg* memory = (Native.ControlEntryQg*)Module1.@new(8u);
            bool constructed = false;
            Native.ControlEntryQg* move;
            try
            {
                move = memory != null ? Module1.mfm(memory, source) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory);
                }
            }
            this.pMove = move;
        }

        internal unsafe post.mwPostedMove* GetMWObject()
        {
            return Module1.mdt(this.pMove);
        }

        internal unsafe Native.ControlEntryQg* GetMWObjectPtr()
        {
            return this.pMove;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.usy();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseOnDispose()
        {
            this.usy();
        }
    }

    public partial class Posted3AxMove : PostedMove
    {
        /// <summary>
        /// The fixed override means the base type field is not used for this subclass.
        /// </summary>
        public override PostType Type
        {
            get
            {
                return PostType.Pos3Ax;
            }
        }

        private unsafe Native.ControlEntryQi* p3AxMove;

        private void ReleaseOnDispose()
        {
            this.uta();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The finally always runs base.Dispose(true), even if the derived release throws. The
            // early return skips the finalizer branch below.
            if (disposing)
            {
                try
                {
                    this.ReleaseOnDispose();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            // Finalizer path. The derived release runs first, then the base release runs in
            // finally whatever happens.
            try
            {
                this.uta();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        internal unsafe post.mwPosted3axMove* GetMWObject()
        {
            return Module1.mdu(this.p3AxMove);
        }

        internal unsafe Native.ControlEntryQi* GetMWObjectPtr()
        {
            return this.p3AxMove;
        }
    }

    /// <summary>
    /// only valid for moveType four axis
    /// </summary>
    public partial class Posted4AxMove : PostedMove
    {
        public override PostType Type
        {
            get
            {
                return PostType.Pos4Ax;
            }
        }

        /// <summary>
        /// 4 axis
        /// after computation of angle normalization the rotation axis is realigned to not skip
        /// alternate values.
        /// </summary>
        public unsafe double RotationAxisValue
        {
            get
            {
                // Dereferences the native pointer that qii returns, so the value is read at call
                // time.
                return *(Module1.qii(Module1.mdv(this.p4AxMove)));
            }
            set
            {
                Module1.mfe(Module1.mdv(this.p4AxMove), value);
            }
        }

        private unsafe Native.ControlEntryQj* p4AxMove;

        private void ReleaseOnDispose()
        {
            this.utc();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Same order as the 3-axis move: the 4-axis data is released first, then the base move
            // is released in finally.
            if (disposing)
            {
                try
                {
                    this.ReleaseOnDispose();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.utc();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        internal unsafe post.mwPosted4axMove* GetMWObject()
        {
            return Module1.mdv(this.p4AxMove);
        }

        internal unsafe Native.ControlEntryQj* GetMWObjectPtr()
        {
            return this.p4AxMove;
        }
    }

    public partial class Posted5AxMove : PostedMove
    {
        public override PostType Type
        {
            get
            {
                return PostType.Pos5Ax;
            }
        }

        private unsafe Native.ControlEntryQk* p5AxMove;

        private void ReleaseOnDispose()
        {
            this.ute();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The 5-axis data is released before the base. base.Dispose runs even if ute() throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseOnDispose();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.ute();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        internal unsafe post.mwPosted5axMove* GetMWObject()
        {
            return Module1.mdx(this.p5AxMove);
        }

        internal unsafe Native.ControlEntryQk* GetMWObjectPtr()
        {
            return this.p5AxMove;
        }
    }

    public partial class Posted6AxMove : PostedMove
    {
        public override PostType Type
        {
            get
            {
                return PostType.Pos6Ax;
            }
        }

        private unsafe Native.NativePosted6AxMove* p6AxMove;

        private void ReleaseOnDispose()
        {
            this.utg();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The 6-axis data is released before the base. base.Dispose runs even if utg() throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseOnDispose();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.utg();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        internal unsafe post.mwPosted6axMove* GetMWObject()
        {
            return Module1.mdz(this.p6AxMove);
        }

        internal unsafe Native.NativePosted6AxMove* GetMWObjectPtr()
        {
            return this.p6AxMove;
        }
    }
}
