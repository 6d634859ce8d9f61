// Helpers the PTO document's create-from-template path calls: the file extension
// of a template language (PTO files have one extension), the part file helpers (an empty part for a
// machine, its languages, its correctors, a new UUID), the current time and its Unix form, the
// users (TISIS.UserRights.UserManager over the rights manager) and the initial folder of the
// template dialog (the user's part template folder).
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private static class LanguageHelper
        {
            /// <summary>PTO files carry one extension whatever the template's language.</summary>
            public static string GetFileExtension(int _Language)
            {
                return PTO_FILE_EXTENSION;
            }
        }

        private static partial class PartFileHelper
        {
            /// <summary>An empty part for the machine, saved under the path.</summary>
            public static PartFile CreateEmpty(MachineBase _Machine, string _FilePath)
            {
                PartFile file = new PartFile();
                file.GetPartSetup().FileName = _FilePath;
                return file;
            }

            public static void ChangeAllLanguages(PartInfos _Infos, EnumLanguage _Language)
            {
                _Infos.Language = _Language;
            }

            /// <summary>The correctors the part lacks (by axis) are added to it.</summary>
            public static void ApplyCorrectors(PartFile _File, List<ToolCorrector> _Correctors)
            {
                foreach (ToolCorrector corrector in _Correctors)
                {
                    if (!_File.ToolCorrectors.Any(c => c.AxisName == corrector.AxisName))
                    {
                        _File.ToolCorrectors.Add(corrector);
                    }
                }
            }

            /// <summary>The succession links of programs the part no longer has are removed.</summary>
            public static void UpdateProgramLinks(PartFile _File)
            {
                if (_File.Succession == null || _File.Succession.Links == null)
                {
                    return;
                }
                List<int> numbers = _File.Programs.Select(p => p.Number).ToList();
                foreach (Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink link in _File.Succession.Links.ToList())
                {
                    if (!numbers.Contains(link.SourceProgram) || !numbers.Contains(link.TargetProgram))
                    {
                        _File.Succession.RemoveLink(link);
                    }
                }
            }

            /// <summary>The part gets a new template UUID.</summary>
            public static void ChangeUUID(object _Repository, PartFile _File)
            {
                _File.Header.UUID = Guid.NewGuid().ToString();
            }
        }

        private static class clsglobal
        {
            public static DateTime DateTimeNow
            {
                get { return DateTime.Now; }
            }

            /// <summary>Seconds since 1970-01-01 UTC of the (local) time.</summary>
            public static long ConvertToUnixTime(ref DateTime _Time)
            {
                return new DateTimeOffset(_Time).ToUnixTimeSeconds();
            }
        }
    }
}

namespace TISIS.UserRights
{
    /// <summary>The users as the PTO document reads them: the logged-in user of the rights manager.</summary>
    internal static class UserManager
    {
        /// <summary>Name written for a part created without a logged-in user.</summary>
        public const string DefaultUserName = Obnotec.TISIS.Document.UserRightService.UNKNOWN_USER_NAME;

        public static string CurrentUserName
        {
            get
            {
                global::TISIS.UserRights.Data.Users.User user = global::TISIS.UserRights.Data.UserRightsManager.GetData().GetCurrentUser();
                return user == null ? null : user.UserName;
            }
        }

        /// <summary>The logged-in user when the name is his; null otherwise.</summary>
        public static global::TISIS.UserRights.Data.Users.User GetUser(string _Name)
        {
            global::TISIS.UserRights.Data.Users.User user = global::TISIS.UserRights.Data.UserRightsManager.GetData().GetCurrentUser();
            return user != null && _Name != null && string.Equals(user.UserName, _Name, StringComparison.OrdinalIgnoreCase) ? user : null;
        }
    }
}

namespace Obnotec.TISIS.Controls
{
    internal static class DialogHelper
    {
        /// <summary>The user's part template folder of the settings (empty when none is set).</summary>
        public static string GetInitialDirectoryTemplates(object _Document)
        {
            Obnotec.TISIS.Settings.Configuration.Settings settings = Obnotec.TISIS.Settings.Configuration.SettingsManager.GetSettings();
            return settings == null || settings.General == null ? string.Empty : settings.General.PartTemplateUserPath ?? string.Empty;
        }
    }
}
