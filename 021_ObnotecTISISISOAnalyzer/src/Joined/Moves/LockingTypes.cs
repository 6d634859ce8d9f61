using System;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    /// <summary>The command being interpreted: its channel, command number and sub-command number.</summary>
    public class CommandData
    {
        public int Channel { get; set; }
        public int CommandNumber { get; set; }
        public int SubCommandNumber { get; set; }
    }

    /// <summary>Command numbers of the axis locking commands.</summary>
    public enum EnumCommands
    {
        None,
        LockingAxesC,
        LockingAxesZ
    }

    /// <summary>Sub-commands of the C-axis locking command.</summary>
    public enum EnumLockingAxesCSubCommands
    {
        LockAxesC,
        UnlockAxesC
    }

    /// <summary>Sub-commands of the Z-axis locking command.</summary>
    public enum EnumLockingAxesZSubCommands
    {
        LockAxesZ,
        UnlockAxesZ
    }

    /// <summary>Names of the axes of the locking commands.</summary>
    public static class Commands
    {
        public const string AxisC1 = "C1";
        public const string AxisC2 = "C2";
        public const string AxisZ1 = "Z1";
        public const string AxisZ2 = "Z2";
    }

    /// <summary>Names of the axes a locking command can be given.</summary>
    public static class ParameterAxes
    {
        public const string Z1 = "Z1";
        public const string C4 = "C4";
    }

    /// <summary>Channel numbers.</summary>
    public static class ChannelId
    {
        public const int Channel1 = 1;
        public const int Channel3 = 3;
    }

    /// <summary>Machine types the locking commands tell apart.</summary>
    public enum MachineTypes
    {
        None,
        SDVI,
        SWISS_DEN_R,
        SWISS_Deco_G32,
        SWISS_DECO
    }

    /// <summary><see cref="MachineTypes"/> under the name some commands use.</summary>
    public static class MachineTypeEnum
    {
        public const MachineTypes SDVI = MachineTypes.SDVI;
    }

    /// <summary><see cref="MachineTypes"/> under the name some commands use.</summary>
    public static class EnumMachineType
    {
        public const MachineTypes SWISS_DECO = MachineTypes.SWISS_DECO;
    }

    /// <summary>Drivers (controls) the locking commands tell apart.</summary>
    public enum DriverType
    {
        None,
        SwissDeco
    }

    /// <summary>Localisation of the DNC (which pair of X axes the command is on).</summary>
    public enum LocalizationDNC
    {
        None,
        X1X2,
        X3X4
    }

    /// <summary>Kinds of unlocking function.</summary>
    public enum KnownFunctionKind
    {
        None,
        Unlock,
        UnlockRocker,
        UnlockMirror
    }

    /// <summary>CNC types.</summary>
    public enum CNCTypesISO
    {
        None,
        TISIS_M_TypeD
    }

    /// <summary>Kinds of parsing run.</summary>
    public enum TypesOfParsingEnum
    {
        Interpretation,
        SyntaxCheck
    }

    /// <summary>Execution modes.</summary>
    public enum ExecutionModeEnum
    {
        None,
        EndpointMode
    }

    /// <summary>Kinds of interpreter error.</summary>
    public enum InterpreterExceptionTypes
    {
        StructureBlocksException
    }

    /// <summary>
    /// Interpretation constants of the locking commands. The channel and axis identifiers are what their names say;
    /// the rocker code values are not part of the source: reading them throws NotSupportedException.
    /// </summary>
    public static class ISOAnalyzerConstants
    {
        public static class INTERPRETATION_DEFINITION_CHANNELS
        {
            public const int SECOND_CHANNEL = 2;
        }

        public static class INTERPRETATION_DEFINITION_AXIS
        {
            public const string Z_AXIS = "Z";
        }

        public static class SIMPLE_COMMAND_VALUES
        {
            public static string ROCKER_MASTER { get { throw new NotSupportedException("Constant ROCKER_MASTER is not available."); } }
            public static string ROCKER_SLAVE { get { throw new NotSupportedException("Constant ROCKER_SLAVE is not available."); } }
            public static string ROCKER_CHANNEL_II { get { throw new NotSupportedException("Constant ROCKER_CHANNEL_II is not available."); } }
            public static string ROCKER_CHANNEL_II_SLAVE_C { get { throw new NotSupportedException("Constant ROCKER_CHANNEL_II_SLAVE_C is not available."); } }
        }
    }

    /// <summary>Stand-in for the data-type constants of the unlocking values, which are not part of the source: every read throws NotSupportedException.</summary>
    public static class Constants
    {
        public static string DataTypeQUnlockingSpeed { get { throw new NotSupportedException("Constant DataTypeQUnlockingSpeed is not available."); } }
        public static string DataTypeUnlockingPressure { get { throw new NotSupportedException("Constant DataTypeUnlockingPressure is not available."); } }
    }

    /// <summary>Stand-in for the parameter texts of the unlocking commands, which are not part of the source: every read throws NotSupportedException.</summary>
    public static class P
    {
        public static string UX { get { throw new NotSupportedException("Text UX is not available."); } }
        public static string URhhbbccc { get { throw new NotSupportedException("Text URhhbbccc is not available."); } }
        public static string CH01513 { get { throw new NotSupportedException("Text CH01513 is not available."); } }
    }

    /// <summary>Stand-in for the stroke limit points of the rocker, which are not part of the source: every read throws NotSupportedException.</summary>
    public static class GeometryPoints
    {
        public static double SR1Point_X { get { throw new NotSupportedException("Point SR1Point_X is not available."); } }
        public static double SR3Point_X { get { throw new NotSupportedException("Point SR3Point_X is not available."); } }
    }

    /// <summary>Stand-in for the viewer texts, which are not part of the source: every read throws NotSupportedException.</summary>
    public static class ViewerTexts
    {
        public static string GetText(string _Key)
        {
            throw new NotSupportedException("Viewer text " + _Key + " is not available.");
        }
    }

    /// <summary>Axis names of the ISO steps, read from the string resources (<see cref="StringResources.ReadString"/>).</summary>
    internal static class BasicISO
    {
        internal static string GetSteps(int _Id)
        {
            return StringResources.ReadString(_Id);
        }
    }

    /// <summary>General interpretation data shared by the locking commands: the CNC design.</summary>
    public class GeneralInterpretationData
    {
        private static readonly GeneralInterpretationData s_Instance = new GeneralInterpretationData();

        public static GeneralInterpretationData Instance
        {
            get { return s_Instance; }
        }

        public CNCDesign CNCDesign { get; set; } = new CNCDesign();
    }

    /// <summary>CNC design: the tool motion elements of the lower unit along and across.</summary>
    public class CNCDesign
    {
        public ToolMotionElement ToolMotionElementForLUAlong { get; set; } = new ToolMotionElement();
        public ToolMotionElement ToolMotionElementForLUAcross { get; set; } = new ToolMotionElement();
    }

    /// <summary>A tool motion element: the path (axis) it moves on.</summary>
    public class ToolMotionElement
    {
        public string Path { get; set; }
    }

    /// <summary>Tool state: the Z4 position of the tool.</summary>
    public class ToolState
    {
        public double Z4_In { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    /// <summary>Stand-in for the locking commands' resource strings, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static class Resources
    {
        internal static string UnhandledFunctionError
        {
            get { throw new NotSupportedException("Resource UnhandledFunctionError is not available."); }
        }
    }
}
