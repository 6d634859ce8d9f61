/*
 * Keeps the path to an external executable and a name prefix for operations, and can find the
 * executable by scanning the Windows uninstall registry entries. Creating an instance calls
 * ResetDefault, which clears the path, sets the prefix and runs the registry scan. The path getter
 * repeats the scan whenever the stored path is empty or no longer exists on disk. A successful
 * scan writes its result through the path setter, so it also raises the base change notification.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Obnotec.TISIS.Configuration
{
    public class LANBENORSettings : SettingBase
    {
        public const string UNINSTALL_REGISTRY_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        public const string UNINSTALL_REGISTRY_KEY_WOW6432NODE = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
        public const string MASTERCAM_EXE_NAME = "sylvie.exe";
        /// <summary>
        /// Matches display names ending in a space, 'X', one digit and an optional '-x64'. For
        /// example, 'App X9-x64' yields MCXName 'App' and VerNr '9'. Only single-digit VerNr values
        /// match.
        /// </summary>
        public static Regex s_DisplayNameRegex = new Regex(@"^(?<MCXName>.*?)\sX(?<VerNr>\d)(-x64)?$");
        private string _mastercamExecutablePath;
        private string _lanbeNorOperationsNamePrefix;

        public LANBENORSettings()
        {
            this.ResetDefault();
        }

        public bool AutoDetectMastercamExecutablePath()
        {
            // Collects the uninstall keys to search. OpenSubKey returns null for a missing key,
            // which the loop below skips.
            List<RegistryKey> regKeysFound = new List<RegistryKey>();
            // On 64-bit systems the 64-bit registry view is opened and both uninstall paths are
            // read from it.
            if (Environment.Is64BitOperatingSystem)
            {
                RegistryKey hklMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                regKeysFound.Add(hklMachine.OpenSubKey(UNINSTALL_REGISTRY_KEY));
                regKeysFound.Add(hklMachine.OpenSubKey(UNINSTALL_REGISTRY_KEY_WOW6432NODE));
            }
            else
            {
                // On 32-bit systems only the default uninstall path is read.
                regKeysFound.Add(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(UNINSTALL_REGISTRY_KEY));
            }

            // Best candidate so far: mcxVersion holds the digit from the display name, and
            // mcxVerNr holds the integer DisplayVersion used to break ties.
            string mcxPath = "";
            int mcxVerNr = 0;
            Version mcxVersion = null;
            foreach (RegistryKey regKey in regKeysFound)
            {
                if (regKey != null)
                {
                    foreach (string subkeyName in regKey.GetSubKeyNames())
                    {
                        RegistryKey subkey = regKey.OpenSubKey(subkeyName);
                        // The subkey can be null when it cannot be opened, hence the
                        // null-conditional read.
                        string displayName = (string)subkey?.GetValue("DisplayName");
                        if (!string.IsNullOrEmpty(displayName))
                        {
                            Match m = s_DisplayNameRegex.Match(displayName);
                            if (m.Success)
                            {
                                string strMCXVersion = m.Groups["VerNr"].Value;
                                int intMCXVerNr = 0;
                                // When DisplayVersion is missing or not an integer, TryParse
                                // leaves intMCXVerNr at 0, so such an entry never beats an already
                                // chosen entry with the same major number.
                                bool isVerNrOk = int.TryParse((string)subkey.GetValue("DisplayVersion"),
                                    out intMCXVerNr);

                                // int.Parse cannot fail here because VerNr matched exactly one
                                // digit.
                                Version strMCXVersionVersion = new Version(int.Parse(strMCXVersion), 0);

                                // Version.CompareTo returns a positive value against null, so the
                                // first matching entry is always taken. A later entry replaces it
                                // only with a higher major number, or with the same major number
                                // and a higher DisplayVersion. For example, X8 then X9 picks X9,
                                // and two X9 entries with DisplayVersion 3 and 5 pick 5.
                                if (strMCXVersionVersion.CompareTo(mcxVersion) > 0
                                    || (strMCXVersionVersion.CompareTo(mcxVersion) == 0
                                    && intMCXVerNr > mcxVerNr))
                                {
                                    string path = (string)subkey.GetValue("InstallLocation");
                                    try
                                    {
                                        // Strips whitespace and surrounding backslashes, then
                                        // GetDirectoryName moves one level up. 'C:\A\B\' becomes
                                        // 'C:\A\B', then 'C:\A', and the executable name is
                                        // appended under 'C:\A'.
                                        path = path.Trim().Trim('\\');
                                        path = Path.GetDirectoryName(path);
                                        mcxPath = Path.Combine(path, MASTERCAM_EXE_NAME);
                                        mcxVerNr = intMCXVerNr;
                                        mcxVersion = strMCXVersionVersion;

                                    }
                                    catch (Exception)
                                    {
                                        // If InstallLocation is absent, Trim throws, and this
                                        // entry is skipped without touching the best candidate,
                                        // because the candidate fields are assigned only after the
                                        // path steps succeed.
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The chosen path is stored only if the file exists; otherwise the current value is
            // kept and false is returned.
            if (mcxVersion != null && !String.IsNullOrEmpty(mcxPath) && File.Exists(mcxPath))
            {
                this.MastercamExecutablePath = mcxPath;
                return true;
            }

            return false;
        }


        public override void ResetDefault()
        {
            // Writes the fields directly, so the reset itself raises no notification; only a
            // successful detection does, through the setter.
            this._mastercamExecutablePath = "";
            this._lanbeNorOperationsNamePrefix = "TISIS_";
            AutoDetectMastercamExecutablePath();
        }

        public override object Clone()
        {
            // The new instance runs its own detection in its constructor before these values
            // overwrite the result. Reading this.MastercamExecutablePath may also trigger
            // detection on the source.
            return new LANBENORSettings()
            {
                MastercamExecutablePath = this.MastercamExecutablePath,
                LANBENOROperationsNamePrefix = this.LANBENOROperationsNamePrefix
            };
        }

        public string MastercamExecutablePath
        {
            get
            {
                // If detection fails, the stored value is returned as is, which may be empty or
                // point to a missing file.
                if (string.IsNullOrEmpty(this._mastercamExecutablePath) || !File.Exists(this._mastercamExecutablePath))
                {
                    AutoDetectMastercamExecutablePath();
                }
                return _mastercamExecutablePath;
            }
            set
            {
                var old = this._mastercamExecutablePath;
                this._mastercamExecutablePath = value;
                OnPropertyChanged(nameof(MastercamExecutablePath), old);
            }
        }

        public string LANBENOROperationsNamePrefix
        {
            get { return _lanbeNorOperationsNamePrefix; }
            set
            {
                var old = this._lanbeNorOperationsNamePrefix;
                this._lanbeNorOperationsNamePrefix = value;
                OnPropertyChanged(nameof(LANBENOROperationsNamePrefix), old);
            }
        }

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }

    }
}
