using System;
using System.Configuration;
using System.Globalization;

namespace Obnotec.TISIS.Database
{
    /// <summary>The program's saved settings as the edit dialog reads them (<see cref="SettingsRepository"/>).</summary>
    internal static class DatabaseContext
    {
        public static SettingsRepository SettingsRepository { get; } = new SettingsRepository();
    }

    /// <summary>
    /// Settings saved under a key, read from the application's settings (appSettings, as the assistants
    /// read their defaults); a missing key reads as the type's default.
    /// </summary>
    internal sealed class SettingsRepository
    {
        public T Get<T>(string _Key)
        {
            string value = ConfigurationManager.AppSettings.Get(_Key);
            if (value == null)
            {
                return default(T);
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>Keys of the simulation window's display switches in the saved settings (each key is its own name).</summary>
    internal static class ConstDatabaseKeyContext
    {
        internal const string WINDOW_SIMULATION_DISPLAY_PITCH = "WINDOW_SIMULATION_DISPLAY_PITCH";

        internal const string WINDOW_SIMULATION_DISPLAY_CURVE_LIMITE = "WINDOW_SIMULATION_DISPLAY_CURVE_LIMITE";

        internal const string WINDOW_SIMULATION_DISPLAY_COORDINATES = "WINDOW_SIMULATION_DISPLAY_COORDINATES";
    }
}
