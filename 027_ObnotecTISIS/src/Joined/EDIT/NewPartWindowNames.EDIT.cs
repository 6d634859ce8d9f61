// What the new-part window reads on the main view-model and on a TTFTX file's
// part information.
using System;
using System.Linq;
using Obnotec.DNCLib.TTFTX.Data;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Templates;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The part templates installed and of the user (a manager over both folders).</summary>
        public PartTemplateManager PartTemplates
        {
            get { return PartTemplateManager.GetCurrentTemplateManager(this); }
        }

        /// <summary>The machine model chosen last for a new part (the preferred machine subtype).</summary>
        public Obnotec.DNCLib.EnumMachineSubtype PreferredModel
        {
            get { return GeneralSettings.PreferredMachineSubtype; }
        }
    }

    /// <summary>The machine family of a TTFTX file's part.</summary>
    public static class TTFTXPartInformationFamily
    {
        extension(TTFTXPartInformation _Information)
        {
            /// <summary>
            /// The family whose name the part's machine type name starts with (the longest such
            /// name); None when no family name matches.
            /// </summary>
            public EnumMachineFamily MachineFamily
            {
                get
                {
                    string lType = _Information.MachineType.ToString();
                    return Enum.GetValues(typeof(EnumMachineFamily)).Cast<EnumMachineFamily>()
                               .Where(_F => _F != EnumMachineFamily.None && lType.StartsWith(_F.ToString(), StringComparison.OrdinalIgnoreCase))
                               .OrderByDescending(_F => _F.ToString().Length)
                               .DefaultIfEmpty(EnumMachineFamily.None)
                               .First();
                }
            }
        }
    }
}
