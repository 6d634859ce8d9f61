using System.Collections.Generic;

namespace MeldeRix
{
    // The kernel's post-processing API as the ISO analyzer (021) calls it: an inverse kinematics
    // solver that turns toolpaths into posted machine moves, its parameters, and the members of
    // the toolpath, move and post-definition classes it reads. Solving and posting are done by the
    // kernel, so those calls go to the kernel stand-in; settings are kept here.

    /// <summary>How the solver interpolates between two tool orientations.</summary>
    public enum PostParameterInterpolation
    {
        Linear,
        Vector,
    }

    /// <summary>How the solver chooses the rotary angles of the first move.</summary>
    public enum PostParameterStartAngleType
    {
        Automatic,
        Selective,
    }

    /// <summary>Which of the rotary angle solutions the solver takes for the first move.</summary>
    public enum PostParameterSolutionForStartAngle
    {
        Other,
        FarthestFromZero,
    }

    /// <summary>Settings of an <see cref="InverseKinematics"/> solver.</summary>
    public class PostParameters
    {
        public bool AngleSelectAutoFrom2Pairs { get; set; }

        public bool AngleSelectOtherPair { get; set; }

        public bool UseRotaryAxis { get; set; }

        public bool ReverseEndAngle { get; set; }

        public PostParameterInterpolation Interpolation { get; set; }

        public PostParameterStartAngleType StartAngleType { get; set; }

        public PostParameterSolutionForStartAngle SolutionForStartAngle { get; set; }
    }

    /// <summary>Post processor created from a post definition (<see cref="PostDefinition"/>).</summary>
    public class PostProcessor
    {
        internal PostProcessor()
        {
        }
    }

    /// <summary>
    /// Inverse kinematics of a machine: solves the machine axes of a toolpath and posts the
    /// resulting moves. The settings are kept here; preparing and posting are done by the kernel.
    /// </summary>
    public class InverseKinematics
    {
        public InverseKinematics(Unit units)
        {
            Units = units;
            Parameters = new PostParameters();
        }

        public Unit Units { get; private set; }

        public MachineDefinition Machine { get; set; }

        public MachineDynamics Dynamics { get; set; }

        public PostProcessor PostProcessor { get; private set; }

        public double ToolLengthCompensation { get; set; }

        public double Scale { get; private set; } = 1.0;

        public PostParameters Parameters { get; private set; }

        public void AttachPostProcessor(PostProcessor postProcessor)
        {
            PostProcessor = postProcessor;
        }

        public void AttachMachineDynamics(MachineDynamics dynamics)
        {
            Dynamics = dynamics;
        }

        public void SetScale(double scale)
        {
            Scale = scale;
        }

        /// <summary>Hands the machine, dynamics and parameters to the kernel solver.</summary>
        public void Prepare()
        {
            throw CamKernel.Kernel.Unavailable("InverseKinematics.Prepare");
        }

        /// <summary>Hands the changed parameters to the kernel solver.</summary>
        public void ApplyParameters()
        {
            throw CamKernel.Kernel.Unavailable("InverseKinematics.ApplyParameters");
        }

        /// <summary>Posted moves of a toolpath in the given units.</summary>
        public PostedMoveList PostProcess(Unit units, ToolPath toolPath)
        {
            throw CamKernel.Kernel.Unavailable("InverseKinematics.PostProcess");
        }

        /// <summary>Posted moves of a toolpath cut with the given tool.</summary>
        public PostedMoveList PostToolPath(Tool tool, ToolPath toolPath)
        {
            throw CamKernel.Kernel.Unavailable("InverseKinematics.PostToolPath");
        }
    }

    public partial class ToolPath
    {
        /// <summary>Tool the toolpath is cut with.</summary>
        public Tool Tool { get; set; }
    }

    /// <summary>Kind of a toolpath move.</summary>
    public enum ToolPathMoveMoveType
    {
        tpmmtLinearMove,
        tpmmtArcMove,
    }

    public partial class CNCMove
    {
        /// <summary>Kind of the move.</summary>
        public ToolPathMoveMoveType MoveType { get; set; }

        /// <summary>The move is the last one of its trajectory.</summary>
        public bool IsLastMovementTrajectory { get; set; }

        /// <summary>Tool tip position of the move (<see cref="PositionX"/>, <see cref="PositionY"/>, <see cref="PositionZ"/>).</summary>
        public Vectord Position
        {
            get { return new Vectord(PositionX, PositionY, PositionZ); }
        }
    }

    public partial class TPSectionFit
    {
        /// <summary>Points of the fit: its moves in order (<see cref="GetMoves"/>).</summary>
        public List<CNCMove> GetPolyPoints()
        {
            return GetMoves();
        }
    }

    public partial class KinematicHelper
    {
        /// <summary>Attaches machine axes, by name, to the kinematic chain of the kernel.</summary>
        public static void AttachAxes(KinematicHelper kinematics, IEnumerable<string> axisNames)
        {
            throw CamKernel.Kernel.Unavailable("KinematicHelper.AttachAxes");
        }
    }

    /// <summary>Members of the machine definition and post classes that are read from the kernel.</summary>
    public static class PostDefinitionMembers
    {
        extension(PostDefinition postDefinition)
        {
            /// <summary>Post processor of the definition, created by the kernel.</summary>
            public PostProcessor CreatePostProcessor()
            {
                throw CamKernel.Kernel.Unavailable("PostDefinition.CreatePostProcessor");
            }
        }

        extension(PostDefinitionContainer container)
        {
            /// <summary>Loads the post definitions from the kernel.</summary>
            public void Load()
            {
                throw CamKernel.Kernel.Unavailable("PostDefinitionContainer.Load");
            }
        }

        extension(MachineDefinition machine)
        {
            /// <summary>Connects the definition to the kernel's machine model.</summary>
            public void Connect()
            {
                throw CamKernel.Kernel.Unavailable("MachineDefinition.Connect");
            }

            public MachineDynamics GetMachineDynamics()
            {
                throw CamKernel.Kernel.Unavailable("MachineDefinition.GetMachineDynamics");
            }

            public PostDefinitionContainer GetPostDefinitionContainer()
            {
                throw CamKernel.Kernel.Unavailable("MachineDefinition.GetPostDefinitionContainer");
            }

            /// <summary>Names of the machine's linear axes.</summary>
            public List<string> LinearAxes
            {
                get { throw CamKernel.Kernel.Unavailable("MachineDefinition.LinearAxes"); }
            }

            /// <summary>Names of the machine's rotary axes.</summary>
            public List<string> RotaryAxes
            {
                get { throw CamKernel.Kernel.Unavailable("MachineDefinition.RotaryAxes"); }
            }
        }
    }
}

namespace MeldeRix
{
    /// <summary>Posting of single moves without the solver's orientation search.</summary>
    public static class PostingInterface
    {
        /// <summary>
        /// Posts a single move given by its programmed start and end axes (X, Y, Z and two rotary
        /// angles) for the solver's machine and a part origin, without solving the orientation.
        /// </summary>
        public class Posting
        {
            public Posting(InverseKinematics kinematics, double originX, double originY, double originZ)
            {
                Kinematics = kinematics;
                OriginX = originX;
                OriginY = originY;
                OriginZ = originZ;
            }

            public InverseKinematics Kinematics { get; private set; }

            public double OriginX { get; private set; }

            public double OriginY { get; private set; }

            public double OriginZ { get; private set; }

            public PostedMoveList Post(double startX, double startY, double startZ, double startFirstAngle, double startSecondAngle,
                                       double endX, double endY, double endZ, double endFirstAngle, double endSecondAngle, double feedRate)
            {
                throw CamKernel.Kernel.Unavailable("Posting.Post");
            }
        }
    }
}
