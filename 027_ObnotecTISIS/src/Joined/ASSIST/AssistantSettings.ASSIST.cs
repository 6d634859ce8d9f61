// The assistants' defaults read from the application's settings (appSettings, as the edition menu bar reads
// its settings), and the PTO spindle activation function under the name the PTO assistant gives it.
global using ActivationModeSpindlePto = Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation.ActivationModeSpindleAxisPto;

using System.Configuration;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal static class ObnotecSettings
    {
        /// <summary>The setting's value as bool; false when the setting is missing or not a bool.</summary>
        internal static bool GetSettingValueBoolean(string _Key)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings.Get(_Key), out value) && value;
        }
    }
}
