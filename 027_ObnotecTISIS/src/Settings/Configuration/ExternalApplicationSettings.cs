/*
 * Holds the location of an external executable and can fill it in from the Windows registry.
 * AutoDetectISOTracer reads an install folder from the machine-wide registry, first under
 * SOFTWARE\IsoTracer and then under the Wow6432Node redirected key. It appends the executable name
 * and stores the result only if that file exists on disk. The setter reports each change together
 * with the previous value through the base class notification. ResetDefault and UpgradeVersion
 * leave the state unchanged, and Clone returns a shallow copy.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Win32;
using Obnotec.TISIS.Common.Settings;
using Obnotec.TISIS.Settings.Attributes;

namespace Obnotec.TISIS.Settings.Configuration
{
    public class ExternalApplicationSettings : SettingBase
    {
        #region Fields

        private string mISOTracerExecutablePath;

        #endregion

        #region Constructor

        public ExternalApplicationSettings()
        {
        }

        #endregion

        #region Properties

        public string ISOTracerExecutablePath
        {
            get => mISOTracerExecutablePath;
            set
            {
                // The old value is captured before assignment so the notification can carry both
                // the previous and the new path.
                string vOldValue = mISOTracerExecutablePath;
                mISOTracerExecutablePath = value;
                NotifyPropertyChanged(nameof(ISOTracerExecutablePath), vOldValue);
            }
        }

        #endregion

        #region Methods

        public bool AutoDetectISOTracer()
        {
            string vISOTracerExePath = string.Empty;

            try
            {
                using (RegistryKey vRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IsoTracer"))
                    if (vRegKey != null)
                        vISOTracerExePath = (string)vRegKey.GetValue("Path");

                // The Wow6432Node lookup runs only when the first key is missing or its Path value
                // is null or empty.
                if (string.IsNullOrEmpty(vISOTracerExePath))
                {
                    using (RegistryKey vRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\IsoTracer"))
                        if (vRegKey != null)
                            vISOTracerExePath = (string)vRegKey.GetValue("Path");
                }

            }
            catch (Exception)
            {
                // Any exception in the lookup is treated the same as finding nothing, including an
                // InvalidCastException when Path is not a string value.
                vISOTracerExePath = string.Empty;
            }

            if (string.IsNullOrWhiteSpace(vISOTracerExePath))
                return true;

            // Example: a Path of C:\Tools\IsoTracer gives C:\Tools\IsoTracer\ISOTRACR.exe; the
            // separator is added unconditionally, so a value ending in a backslash yields a
            // doubled one.
            string vISOTracerExeName = vISOTracerExePath + @"\ISOTRACR.exe";



            // When the file is absent, ISOTracerExecutablePath keeps whatever value it had before.
            if (System.IO.File.Exists(vISOTracerExeName))
            {
                ISOTracerExecutablePath = vISOTracerExeName;
                return true;
            }
            else
                return true;
        }

        #endregion

        #region SettingBase Members

        public override void ResetDefault()
        {

        }

        public override object Clone()
        {
            return (ExternalApplicationSettings)MemberwiseClone();
        }

        #endregion

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }
    }
}
