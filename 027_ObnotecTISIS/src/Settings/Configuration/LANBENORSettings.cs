/*
 * Holds the settings used to launch Mastercam: the path of its executable and a prefix for
 * operation names. The path is found by scanning the machine's uninstall entries in the registry
 * for a display name with "Mastercam" followed by a number, keeping the highest number and
 * building the executable path from that entry's install location. The path getter re-runs this
 * detection whenever the stored path is empty or no longer names an existing file. Both setters
 * pass the old value to RaiseItemChanged.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Obnotec.TISIS.Common.Settings;

namespace Obnotec.TISIS.Settings.Configuration
{
    public class LANBENORSettings : SettingBase
    {
        #region Constants
        public const string UNINSTALL_REGISTRY_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        public const string UNINSTALL_REGISTRY_KEY_WOW6432NODE = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
        public const string MASTERCAM_EXE_NAME = "sylvie.exe";

        /// <summary>
        /// Matches anywhere in the display name and allows no space, so "Mastercam 2024" and
        /// "Mastercam2024" both yield version "2024".
        /// </summary>
        public static Regex s_DisplayNameRegex = new Regex(@"Mastercam\s*(?<version>\d+)");
        #endregion Constants

        #region Fields

        private string m_MastercamExecutablePath;
        private string m_LANBENOROperationsNamePrefix;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Retourne le chemin complet de l'exécutable Mastercam utilisé pour ouvrir et éditer les fichiers CAO.
        /// L'exécutable sera typiquement : sylvie.exe
        /// </summary>
        public string MastercamExecutablePath
        {
            get
            {
                // Detection only replaces the field when it succeeds, so after a failed detection
                // the getter still returns the old, possibly empty or missing, path.
                if (string.IsNullOrEmpty(m_MastercamExecutablePath) || !System.IO.File.Exists(m_MastercamExecutablePath))
                    AutoDetectMastercamExecutablePath();

                return m_MastercamExecutablePath;
            }
            set
            {
                string sOldValue = m_MastercamExecutablePath;
                m_MastercamExecutablePath = value;
                RaiseItemChanged(this, nameof(MastercamExecutablePath), sOldValue);
            }
        }

        /// <summary>
        /// Préfixe appliqué au nom de l'opération placée sur la machine lors de l'ouverture d'un programme CAO dans Mastercam
        /// </summary>
        public string LANBENOROperationsNamePrefix
        {
            get
            {
                return m_LANBENOROperationsNamePrefix;
            } set
            {
                string sOldvalue = m_LANBENOROperationsNamePrefix;
                m_LANBENOROperationsNamePrefix = value;
                RaiseItemChanged(this, nameof(LANBENOROperationsNamePrefix), sOldvalue);
            }
        }
        #endregion Properties

        #region Constructors

        public LANBENORSettings()
        {
            BindEvents();
        }
        #endregion Constructors
        #region Methods

        public bool AutoDetectMastercamExecutablePath()
        {
            List<RegistryKey> lstRegistryKeys = new List<RegistryKey>();
            // On a 64-bit system the 64-bit registry view is opened explicitly, so both the native
            // and the WOW6432Node uninstall lists are scanned whatever the process bitness.
            if (Environment.Is64BitOperatingSystem)
            {
                //Uninstall path key for possible Mastercam uninstall entries (in HKEY_LOCAL_MACHINE)
                RegistryKey k = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                lstRegistryKeys.Add(k.OpenSubKey(UNINSTALL_REGISTRY_KEY, false));
                lstRegistryKeys.Add(k.OpenSubKey(UNINSTALL_REGISTRY_KEY_WOW6432NODE, false));
            }
            else
            {
                lstRegistryKeys.Add(Registry.LocalMachine.OpenSubKey(UNINSTALL_REGISTRY_KEY, false));
            }

            string strMastercamExePath = "";
            // These three locals track the best entry so far; a null RegisteredVersion means
            // nothing has been accepted yet.
            int iYearOfVersionFound = -1;
            Version RegisteredVersion = null;
            foreach (var registryKey in lstRegistryKeys)
            {
                if (registryKey != null)
                {
                    var subKeyNames = registryKey.GetSubKeyNames();
                    for (int i = 0; i < subKeyNames.Length; i++)
                    {
                        var subKeyName = subKeyNames[i];
                        RegistryKey registryKeyApp = registryKey.OpenSubKey(subKeyName);
                        string strDisplayName = (string)registryKeyApp?.GetValue("DisplayName");
                        if (string.IsNullOrEmpty(strDisplayName))
                            continue;

                        Match matchDisplayName = s_DisplayNameRegex.Match(strDisplayName);
                        if (matchDisplayName.Success)
                        {
                            string strVersion = matchDisplayName.Groups["version"].Value;
                            int iYear;
                            // A missing or non-numeric "year" value leaves iYear at 0.
                            int.TryParse((string)registryKeyApp.GetValue("year"), out iYear);
                            // The display name match yields only digits, such as "2024", which
                            // gives Version 2024.0.
                            Version version = new Version(int.Parse(strVersion), 0);

                            // Version.CompareTo(null) returns a positive value, so the first match
                            // always passes. For example, 2023 then 2024 keeps 2024, and two 2024
                            // entries with year values 1 and 2 keep the second.
                            if (version.CompareTo(RegisteredVersion) > 0 ||
                                (version.CompareTo(RegisteredVersion) == 0 && iYear > iYearOfVersionFound))
                            {
                                string strLocation = (string)registryKeyApp.GetValue("InstallLocation");
                                try
                                {
                                    // GetFullPath throws on a null or invalid InstallLocation. The
                                    // catch then skips the entry without updating the best
                                    // candidate, so a later valid entry of the same version can
                                    // still win.
                                    string strLocationPath = System.IO.Path.GetFullPath(strLocation);
                                    // Trailing backslashes are trimmed before the executable name
                                    // is appended, e.g. "C:\Mastercam 2024\" becomes "C:\Mastercam
                                    // 2024\sylvie.exe".
                                    strLocationPath = System.IO.Path.GetFullPath(strLocationPath.TrimEnd(new char[] { '\\' }));
                                    strMastercamExePath = System.IO.Path.Combine(strLocationPath, MASTERCAM_EXE_NAME);
                                    iYearOfVersionFound = iYear;
                                    RegisteredVersion = version;
                                }
                                catch (Exception)
                                {
                                    //On ne fait rien pour l'instant, on vérifie juste que la localisation est
                                    //valide
                                }
                            }
                        }
                    }
                }
            }

            // The executable must exist on disk. Otherwise the current setting is left untouched
            // and false is returned.
            if ((RegisteredVersion == null) || (string.IsNullOrEmpty(strMastercamExePath)) || (!System.IO.File.Exists(strMastercamExePath)))
                return false;

            // Assigned through the property rather than the field, so a change notification is
            // raised with the previous path.
            MastercamExecutablePath = strMastercamExePath;
            return true;
        }

        public override void ResetDefault()
        {
            // Fields are written directly, so resetting raises no change events for these two
            // values; only a successful detection raises one, for the path.
            m_MastercamExecutablePath = "";
            m_LANBENOROperationsNamePrefix = "TISIS-";
            AutoDetectMastercamExecutablePath();
        }

        public override object Clone()
        {
            LANBENORSettings r = new LANBENORSettings();
            // Reading the source's getter may itself trigger detection on the source, and each
            // assignment raises a change event on the new copy.
            r.MastercamExecutablePath = this.MastercamExecutablePath;
            r.LANBENOROperationsNamePrefix = this.LANBENOROperationsNamePrefix;
            return r;
        }

        /// <summary>
        /// Both version numbers are ignored; no migration is done.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
            //Cela permet de spécifier la manière de mettre à jour un fichier de configuration lorsque on change
            //la version du code source (ajout de variables ou retrait de variables).
            //Nous n'avons pas à le spécifier pour le moment.
            return;
        }

        #endregion Methods
    }
}
