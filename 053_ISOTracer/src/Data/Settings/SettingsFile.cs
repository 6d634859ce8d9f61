/*
 * Root of the persisted settings: a version string, set to ACTUAL_VERSION on construction, plus
 * the settings groups, serialized through their shared base type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ISOTracer.Data.Settings
{
    [DataContract(Name = "SettingsFile")]
    public class SettingsFile
    {
        public const string ACTUAL_VERSION = "1.0";
        public SettingsFile()
        {
            Version = ACTUAL_VERSION;
            Settings = new List<SettingsBase>();
        }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public List<SettingsBase> Settings { get; set; }
    }
}
