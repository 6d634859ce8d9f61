// SwissDT32_5_ISO_C, SwissDT13S_ISO_A + its PELDANIX part, SwissDT13S_ISO_C: members whose target nothing shows,
// each throwing NotSupportedException("<Name>: target not determined"):
//   FeaturesManagementBase.ExtendedMachine, .UpperSpindle, .Use_SwissDT13S_ISO_Features (this file);
//   ISOTerms.* (30 terms, ISOTerms.LangSwissDT13S.cs);
//   SwissDT13S_ISO_A.Get, .Set (2), .GetMachineInformation, .GetDefaultParameter, .ApplyProbeManagement,
//   .ApplyHFSpindleManagement; Constants.AUK.DOC__* (6), Constants.SpindleState_.MBG__spz_hand (hidden constants);
//   Singletons.CompileFunctionHelper.CompileMultiLineFunction<T> (SwissDT13S_ISO_A.Decoders.LangSwissDT13S.cs);
//   13 UndeterminedFunction classes (UndeterminedFunctions.LangSwissDT13S.cs).
// Members the dialects SwissDT32_5_ISO_C, SwissDT13S_ISO_A and SwissDT13S_ISO_C call under names the types do not
// declare: each forwards to the member its name and types point to. Machine options the feature sets do not declare
// are not determined: reading one throws NotSupportedException.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class SwissDT13SJoins
    {
        extension(EnumUnit)
        {
            /// <summary><see cref="EnumUnit.MM"/> (SwissDT32_5ISO_C).</summary>
            public static EnumUnit EU_Millimeter { get { return EnumUnit.MM; } }
            /// <summary><see cref="EnumUnit.MM"/> (SwissDT13S_ISO_C).</summary>
            public static EnumUnit Milimetres { get { return EnumUnit.MM; } }
        }

        extension(FeaturesManagementBase _Features)
        {
            /// <summary>Option of SwissDT32_5ISO_C (extended machine, M132..M230 coolant): not declared by the feature sets.</summary>
            public bool ExtendedMachine { get { throw NotDetermined("ExtendedMachine"); } }
            /// <summary>Option of SwissDT13S_ISO_A (upper spindle): not declared by the feature sets.</summary>
            public bool UpperSpindle { get { throw NotDetermined("UpperSpindle"); } }
            /// <summary>Option of SwissDT13S_ISO_C (M1500..M1503, M1261 spindle selection): not declared by the feature sets.</summary>
            public bool Use_SwissDT13S_ISO_Features { get { throw NotDetermined("Use_SwissDT13S_ISO_Features"); } }
        }

        private static NotSupportedException NotDetermined(string _Option)
        {
            return new NotSupportedException("Machine option " + _Option + ": target not determined");
        }
    }
}
