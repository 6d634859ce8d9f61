// The part-info page asks which tool articles a machine's support packages give.
// 030's conversion (under PACKAGE_CONVERSIONS) is left out of its build: it rests on members whose
// rules nothing in the code gives. This stands for it (a member the type declares is taken before
// this one) and throws, as 008's stand-in for the same call does.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Views.PartInfoView
{
    internal static class TspkManagerConversionsEdit
    {
        extension(global::TISIS.TspkManager.TspkManager)
        {
            public static IEnumerable<ToolArticle> ConvertSupportToToolArticle(EnumMachineType _MachineType, MachineBase _Machine, Dictionary<string, ObservableCollection<SupportPackage>> _MachineToolSupports)
            {
                throw new NotSupportedException("TspkManager.ConvertSupportToToolArticle: the conversion of support packages into tool articles is left out of 030's build (PACKAGE_CONVERSIONS).");
            }
        }
    }
}
