// The part informations a new or saved PTO document writes: the file time, the
// machine type and author of the header, and the count of template saves (the part's version).
using System;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    internal static class PartInfosHelper
    {
        /// <summary>Writes the part's date from a Unix time (seconds, UTC), in local time.</summary>
        public static void SetPartFileTime(PartInfos _Infos, uint _UnixTime)
        {
            _Infos.Date = DateTimeOffset.FromUnixTimeSeconds(_UnixTime).LocalDateTime.ToString();
        }

        public static void SetMachineType(PartFileHeader _Header, EnumMachineType _MachineType)
        {
            _Header.MachineType = _MachineType;
        }

        public static void SetAuthor(PartFileHeader _Header, string _Author)
        {
            _Header.Author = _Author;
        }

        /// <summary>Number of times the template was saved (the part's version).</summary>
        public static int GetIncTemplatesSave(PartInfos _Infos)
        {
            return _Infos.Version;
        }

        public static void SetIncTemplatesSaveValues(PartInfos _Infos, int _Value)
        {
            _Infos.Version = _Value;
        }
    }
}
