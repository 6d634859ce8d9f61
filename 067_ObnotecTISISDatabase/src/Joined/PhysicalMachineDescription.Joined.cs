using System.Xml.Serialization;
using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS.Database
{
    public partial class PhysicalMachineDescription
    {
        /// <summary>Reads the description file (ReadCorrectionFile); null when it cannot be read.</summary>
        public static PhysicalMachineDescription Deserialize(string _Path, string _FileName)
        {
            return ReadCorrectionFile(_Path, _FileName);
        }

        /// <summary>The ID of the machine (NC) the description belongs to.</summary>
        [XmlIgnore]
        public uint Nc2Id
        {
            get { return MachineID; }
            set { MachineID = value; }
        }
    }

    /// <summary>
    /// The application's folders as the description asks for them (PathManager of TISIS.Common).
    /// </summary>
    internal class PathConfigurationSingletonClass
    {
        internal static PathConfigurationSingletonClass Instance { get; } = new PathConfigurationSingletonClass();

        internal string GetPath(EnumConfigurationPath _Path)
        {
            return PathManager.InstanceOf[_Path];
        }
    }

    internal static class PathConfigurationNames
    {
        extension(EnumConfigurationPath)
        {
            /// <summary>The machine information folder, where the description files lie.</summary>
            public static EnumConfigurationPath Application_Machine_Info_Path => EnumConfigurationPath.MachineInformation;
        }
    }

    /// <summary>Spindle numbers; Default is the ID of a description that names no machine.</summary>
    internal enum EnumSpindles
    {
        Default
    }

    /// <summary>Events the database logs.</summary>
    internal enum DatabaseEvents
    {
        Exception,
        Cryptography
    }

    /// <summary>The database's error log: written to the trace.</summary>
    internal class ErrorLogging
    {
        private static readonly ErrorLogging s_Instance = new ErrorLogging();

        internal static ErrorLogging GetInstance()
        {
            return s_Instance;
        }

        internal void LogError(System.Exception _Exception, short _EventId, System.Diagnostics.EventLogEntryType _Type, string _Text)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}: {2} {3}", _Type, _EventId, _Text, _Exception));
        }
    }
}
