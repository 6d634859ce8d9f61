using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Package.Model;

// A class of the DNC library (050) that this program calls and 050 does not build: its
// ISO-code normaliser is missing (Common.NormalizeISO holds the sort-rule classes only, no
// algorithm and no rule table). Only this program calls it; kept here, internal, until 050 takes
// it in. It throws, as nothing in the source says what it returns.

namespace Obnotec.DNCLib.Common
{
    internal static class ISOCodeNormalizer
    {
        /// <summary>Normalises the ISO code of a channel; _Position is the position in the code.</summary>
        public static string NormalizeISOCode(string _ISOCode, ref int _Position)
        {
            throw new NotSupportedException("ISOCodeNormalizer.NormalizeISOCode: the ISO normalisation rules are not in the source.");
        }
    }
}

namespace Obnotec.TISISDiff.ToolArticlesManager
{
    /// <summary>
    /// The Tspk manager (030) does not build its conversion of the machine's support packages into
    /// tool articles: it rests on the package model's conversion and on machine converters whose
    /// rules are not in the source. This stands for it until 030 builds it (a member the type
    /// declares is then taken before this one) and throws.
    /// </summary>
    internal static class TspkManagerConversions
    {
        extension(global::TISIS.TspkManager.TspkManager)
        {
            public static IEnumerable<ToolArticle> ConvertSupportToToolArticle(EnumMachineType _MachineType, MachineBase _Machine, Dictionary<string, ObservableCollection<SupportPackage>> _MachineToolSupports)
            {
                throw new NotSupportedException("TspkManager.ConvertSupportToToolArticle: the conversion of support packages into tool articles is not in the source.");
            }
        }
    }
}
