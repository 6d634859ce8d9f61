using System;
using System.Globalization;
using Obnotec.TISIS.Services.Focas.Configuration;

namespace Obnotec.TISIS.Services.Focas
{
    /// <summary>Running modes of the backend (NCControllerService): the two development modes read their controllers' settings.</summary>
    internal enum ERunningMode
    {
        Standard,
        Monitoring_Development,
        Help_Development
    }

    /// <summary>
    /// The backend settings NCControllerService builds its controllers from: the running mode,
    /// the connection settings of each FOCAS library by key, and the controller of the machine's
    /// station. They are read from the environment as TISIS_&lt;key&gt; (e.g.
    /// TISIS_LocalFwLib_Target, TISIS_Station_Target); a missing key reads as the type's default.
    /// </summary>
    internal static class BackendManager
    {
        public static ERunningMode RunningMode
        {
            get { return Get<ERunningMode>("RunningMode"); }
        }

        public static T Get<T>(string _Key)
        {
            string value = Environment.GetEnvironmentVariable("TISIS_" + _Key);
            if (value == null)
            {
                return default(T);
            }
            if (typeof(T).IsEnum)
            {
                return (T)Enum.Parse(typeof(T), value);
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>Connection of the controller of the machine's station.</summary>
        public static NCConfiguration StandardMachineStationsManager
        {
            get
            {
                return new NCConfiguration
                {
                    ConnectionType = Get<EnumNCConnectionType>("Station_ConnectionType"),
                    Address = Get<string>("Station_Target"),
                    Port = Get<ushort>("Station_Port"),
                    Timeout = Get<int>("Station_Timeout"),
                    PollingInterval = Get<int>("Station_PollingInterval")
                };
            }
        }
    }
}
