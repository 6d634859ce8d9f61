namespace MeldeRix
{
    /// <summary>Length unit of a toolpath or machine definition.</summary>
    public enum Unit
    {
        Millimeter,
        Inch,
    }

    /// <summary>Kind of a tool, one member per concrete tool class.</summary>
    public enum ToolType
    {
        DRILL,
        CTRDRILL,
        SPOTDRILL,
        REAMER,
        CNTRBORE,
        BOREBAR,
        COUNTERSINK,
        TAPLEFTHAND,
        TAPRIGHTHAND,
        ENDMILL,
        BULLMILL,
        SPHEREMILL,
        FACEMILL,
        RADIUSMILL,
        CHAMFERMILL,
        SLOTMILL,
        DOVEMILL,
        TAPERMILL,
        LOLLIPOPMILL,
        BARRELMILL,
        CONVEXTIPMILL,
        LATHETOOL,
        WIRETOOL,
        GENERIC_REVOLVED_TOOL,
        BarrelAdvancedMill,
        DiamondTurningTool,
        RoundTurningTool,
        SquareTurningTool,
        TriangleTurningTool,
        ChainSawTool,
    }

    /// <summary>Number of axes of a posted move.</summary>
    public enum PostType
    {
        Post3Ax,
        Post4Ax,
        Post5Ax,
        Post6Ax,
        Pos3Ax = Post3Ax,
        Pos4Ax = Post4Ax,
        Pos5Ax = Post5Ax,
        Pos6Ax = Post6Ax,
    }

    /// <summary>Turning direction of a posted arc move.</summary>
    public enum PostedArcMoveDirection
    {
        CW,
        CCW,
        Clockwise = CW,
        AntiClockwise = CCW,
    }

    /// <summary>Controller specific flag of a posted arc move.</summary>
    public enum PostedArcMoveFlag
    {
        None,
        Start,
    }

    /// <summary>Progress display styles of a verification run; values combine as bits.</summary>
    [System.Flags]
    public enum ProgressStyle
    {
        NoStyle = 0,
    }
}

namespace MeldeRix
{
    /// <summary>Job that a verification progress report is about.</summary>
    public enum VerifierProgressType
    {
    }

    /// <summary>Outcome of verifying one move.</summary>
    public enum VerificationResult
    {
    }

    /// <summary>Kind of move of an interpreted NC block.</summary>
    public enum NCMoveType
    {
    }
}
