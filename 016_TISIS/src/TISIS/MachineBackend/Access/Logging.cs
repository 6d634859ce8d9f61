using System;
using System.Diagnostics;

namespace TISIS.MachineBackend.Access.Log
{
    /// <summary>
    ///     Journal du service d'accès : les erreurs vont aux écouteurs de System.Diagnostics.Trace.
    /// </summary>
    public static class Log
    {
        public static Logger Logger { get; } = new Logger();

        public static void FlushLoggerEvents()
        {
            Trace.Flush();
        }
    }

    public class Logger
    {
        public void Error(Exception _Exception, short _Category, EventLogEntryType _EntryType, int _EventId)
        {
            Trace.TraceError("[{0}/{1}/{2}] {3}", _Category, _EntryType, _EventId, _Exception);
        }
    }
}

namespace TISIS.MachineBackend.Access.EventLogger
{
    using System.Diagnostics;

    /// <summary>
    ///     Journal d'événements du service d'accès (System.Diagnostics.Trace).
    /// </summary>
    public class EventLogger
    {
        private static readonly EventLogger sInstance = new EventLogger();

        public static EventLogger GetInstance() => sInstance;

        public void LogError(string _Message)
        {
            Trace.TraceError(_Message);
        }
    }
}

namespace TISIS.MachineBackend.Access.Data.Machine
{
    using System.Diagnostics;

    /// <summary>
    ///     Trace des informations d'initialisation de la machine.
    /// </summary>
    public static class Logging
    {
        public static void Log(string _Message)
        {
            Trace.TraceInformation(_Message);
        }
    }

    /// <summary>
    ///     Handle de connexion au CNC du thread courant.
    /// </summary>
    public static class TFocasUnsafeFunc
    {
        public static ushort StaticGetCncHandle() => DataAccess.CncDataAccessService.GetFocasConnectionHandle();
    }

    /// <summary>
    ///     Informations statiques de la machine, lues dans StaticInformations{modèle}.xml.
    /// </summary>
    public static class InformationFromTemplateFactory
    {
        public static StaticsMachineInformations GetStaticsMachineInformations(TISIS.MachineBackend.Common.Enums.EnumMachineTemplates _MachineType)
            => XMLSerializable.StaticsMachineInformationsConfiguration.GetStaticsMachineInformations(_MachineType);
    }
}

namespace TISIS.MachineBackend.Common
{
    using TISIS.MachineBackend.Access.Data.Enum;
    using TISIS.MachineBackend.Access.Data.Machine;
    using TISIS.MachineBackend.Access.DataAccess;

    /// <summary>
    ///     Le CNC vu par les données : handle de connexion du thread et période de pooling.
    /// </summary>
    public static class Devices
    {
        public static CncDevice Machine { get; } = new CncDevice();
    }

    public class CncDevice
    {
        /// <summary>Handle de connexion au CNC du thread courant.</summary>
        public ushort ClientIdentificator => CncDataAccessService.GetFocasConnectionHandle();

        /// <summary>
        ///     Ouvre (ou reprend) la connexion du thread et retourne la période de pooling en millisecondes,
        ///     0 quand le CNC ne répond pas.
        /// </summary>
        public ushort GetPollingTimeBackendMsec(out EnumNCState _NcState)
        {
            CncDataAccessService.GetFocasConnectionHandle(out _NcState);
            return _NcState == EnumNCState.Opened ? (ushort)MachineConstants.Refresh100MilliSecond.TotalMilliseconds : (ushort)0;
        }
    }
}
