using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Position = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    /// <summary>
    /// Members ToolsManagerIso calls that its files do not hold: the empty call where the machine
    /// gives nothing to update, the tool life notification, the positions it reloads and the axis
    /// tests that pick the line, radius and height axes of a channel.
    /// </summary>
    public static partial class ToolsManagerIso
    {
        private static EventHandler toolLifeChanged;

        /// <summary>Raised after every tool life count.</summary>
        public static event EventHandler ToolLifeChanged
        {
            add => toolLifeChanged += value;
            remove => toolLifeChanged -= value;
        }

        /// <summary>Does nothing: called where the machine gives nothing to update.</summary>
        private static void NoOp()
        {
        }

        private static void NotifyToolLifeChanged()
        {
            var handler = toolLifeChanged;
            if (handler == null) return;
            handler(null, EventArgs.Empty);
        }

        /// <summary>The line axis of a channel: Z.</summary>
        private static bool MatchesFirstAxisState(AxisInfos _Axis) => _Axis.Letter == "Z";

        /// <summary>The radius axis of a channel: X.</summary>
        private static bool MatchesSecondAxisState(AxisInfos _Axis) => _Axis.Letter == "X";

        /// <summary>The height axis of a channel: Y.</summary>
        private static bool MatchesThirdAxisState(AxisInfos _Axis) => _Axis.Letter == "Y";

        /// <summary>The positions of the manager and those of the machine model they are reloaded from.</summary>
        private static class PositionsManager
        {
            public static IList<Position> Positions
            {
                get => ToolsManagerIso.Positions;
                set => ToolsManagerIso.Positions = value;
            }

            public static IList<Position> DataBasePositions => machine.Positions;
        }

        /// <summary>Takes each tool again once the positions are reloaded.</summary>
        private static class Coder
        {
            // Nothing in the source says what taking a tool does; like the hidden constants, it refuses.
            public static void Take(Tool _Tool)
            {
                throw new NotSupportedException("Coder.Take: not in the source.");
            }
        }

        /// <summary>The machine positions, in the order of their index.</summary>
        private static class MachineExtension
        {
            public static List<Position> GetSortedPositions() => Positions.OrderBy(p => p.Index).ToList();

            /// <summary>Positions read from their XML text.</summary>
            public static List<Position> LoadPositions(string _Xml)
            {
                using (TextReader reader = new StringReader(_Xml))
                {
                    return (List<Position>)new XmlSerializer(typeof(List<Position>)).Deserialize(reader);
                }
            }
        }
    }

    /// <summary>Tests a position against a position number.</summary>
    internal class PositionFilter
    {
        public int positionNumber;

        public bool MatchesPositionNumber(Position _Position) => _Position.Number == positionNumber;
    }

    /// <summary>The machine files: one file per machine, named after it, in the machine information folder.</summary>
    internal static class ConfigAccess
    {
        public static string GetMachinesDirectory() => PathManager.InstanceOf[EnumConfigurationPath.MachineInformation];

        public static string GetPositionsKey(string _Directory, string _MachineName) => Path.Combine(_Directory, _MachineName);

        /// <summary>Text of the file a key names, relative to a configuration folder.</summary>
        public static string ReadConfigurationValue(string _ConfigurationPath, string _Key) => File.ReadAllText(Path.Combine(_ConfigurationPath, _Key));
    }

    /// <summary>Folders of the application settings.</summary>
    internal class ConfigurationManager
    {
        private static readonly ConfigurationManager s_Instance = new ConfigurationManager();

        public static ConfigurationManager GetInstance() => s_Instance;

        public string GetConfigurationPath(EnumConfigurationPath _Path) => PathManager.InstanceOf[_Path];
    }

    /// <summary>Full paths of the configuration files.</summary>
    internal class PathConfiguration
    {
        public static PathConfiguration Instance { get; } = new PathConfiguration();

        public string GetFileFullPath(EnumConfigurationPath _Path) => PathManager.InstanceOf[_Path];
    }

    internal static class ConfigurationPathNames
    {
        extension(EnumConfigurationPath)
        {
            /// <summary>Settings of the ISO emulator: part of the tool management configuration.</summary>
            public static EnumConfigurationPath PathLrmEmulator => EnumConfigurationPath.ToolManagementConfiguration;
        }
    }

    /// <summary>Settings of the tool manager.</summary>
    internal class ToolSettings
    {
        public static ToolSettings Current { get; } = new ToolSettings();

        /// <summary>Mark, on the geometry, correctors of the machine that differ from it.</summary>
        public bool MarkCorrectorDeviations { get; set; }
    }

    internal static class MachineServiceNames
    {
        extension(MachineService)
        {
            // Nothing in the source says which configuration type a tool's letter A gives; like
            // the hidden constants, it refuses.
            public static void UpdateConfigurationType(Tool _Tool)
            {
                throw new NotSupportedException("MachineService.UpdateConfigurationType: not in the source.");
            }
        }
    }
}
