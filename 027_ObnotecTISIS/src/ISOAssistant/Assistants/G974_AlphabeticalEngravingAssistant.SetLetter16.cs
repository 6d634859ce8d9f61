/*
 * Fills the choice list of one assistant parameter. SetLetter16 looks up the parameter whose
 * ParameterId is 8 in this assistant's Parameters and, if one exists, gives it a fixed list of 28
 * value/description pairs. The first pair is empty in both fields. The other 27 take their value
 * and description text from StringResources.ReadInternedString calls, each with its own numeric
 * key. Apart from reading Parameters, the method touches only the found parameter, through one
 * SetAvailableValues call at the end, so calling it before that parameter is present changes
 * nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Singletons;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAssistant.Windows;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        #region Metode protejate

        /// <summary>
        /// Builds the whole list locally and hands it over in a single call, so the parameter never
        /// sees a partly built list. Calling the method again builds a new list with fresh entry
        /// objects and passes that instead.
        /// </summary>
        protected void SetLetter16()
        {
            // FirstOrDefault stops at the first parameter with ParameterId 8. If Parameters held
            // two such entries, only the earlier one would receive the list and the later one
            // would keep whatever values it had.
            AssistantParameter lSignParameter = this.Parameters.FirstOrDefault(lParameter => lParameter.ParameterId == 8);
            // With no matching parameter the method returns before creating any entries, so no
            // resource strings are read and nothing is changed.
            if (lSignParameter == null) return;

            // Entries keep the order of the Add calls below. The empty entry is therefore at index
            // 0 and the last one added, lPassportHolderTypeEntry, is at index 27.
            List<AssistantParameterValue> lValues = new List<AssistantParameterValue>();
            // This is the only entry whose value and description are set from literals rather than
            // resource keys. Both are empty strings, which gives the list a blank first choice
            // ahead of the 27 resource-backed ones.
            AssistantParameterValue lNoCarriageEntry = new AssistantParameterValue();
            lNoCarriageEntry.SetValue("");
            lNoCarriageEntry.SetDescription("");
            lValues.Add(lNoCarriageEntry);
            AssistantParameterValue lFullNameEntry = new AssistantParameterValue();
            // From here on each entry reads two different keys, one for SetValue and one for
            // SetDescription, for example 45932 and 68746. Editing one key changes only that side
            // of the pair.
            lFullNameEntry.SetValue(StringResources.ReadInternedString(45932));
            lFullNameEntry.SetDescription(StringResources.ReadInternedString(68746));
            lValues.Add(lFullNameEntry);
            // Every entry is created with its own new AssistantParameterValue. Reusing one
            // instance across several Add calls would put the same object into several list slots,
            // and the last SetValue and SetDescription calls would show in all of them.
            AssistantParameterValue lExtensionEntry = new AssistantParameterValue();
            lExtensionEntry.SetValue(StringResources.ReadInternedString(45935));
            lExtensionEntry.SetDescription(StringResources.ReadInternedString(69000));
            lValues.Add(lExtensionEntry);
            AssistantParameterValue lSecondnameEntry = new AssistantParameterValue();
            lSecondnameEntry.SetValue(StringResources.ReadInternedString(45938));
            lSecondnameEntry.SetDescription(StringResources.ReadInternedString(69377));
            lValues.Add(lSecondnameEntry);
            AssistantParameterValue lFirstnameEntry = new AssistantParameterValue();
            lFirstnameEntry.SetValue(StringResources.ReadInternedString(71162));
            lFirstnameEntry.SetDescription(StringResources.ReadInternedString(68951));
            lValues.Add(lFirstnameEntry);
            AssistantParameterValue lTitleEntry = new AssistantParameterValue();
            lTitleEntry.SetValue(StringResources.ReadInternedString(71165));
            lTitleEntry.SetDescription(StringResources.ReadInternedString(70965));
            lValues.Add(lTitleEntry);
            AssistantParameterValue lSuffixEntry = new AssistantParameterValue();
            lSuffixEntry.SetValue(StringResources.ReadInternedString(71168));
            lSuffixEntry.SetDescription(StringResources.ReadInternedString(71171));
            lValues.Add(lSuffixEntry);
            AssistantParameterValue lTownEntry = new AssistantParameterValue();
            lTownEntry.SetValue(StringResources.ReadInternedString(71174));
            lTownEntry.SetDescription(StringResources.ReadInternedString(71177));
            lValues.Add(lTownEntry);
            // The keys do not rise steadily down the list: 45950 here follows 71174 in the entry
            // above. The position of each entry comes only from where its Add call sits, not from
            // its key.
            AssistantParameterValue lPostalCodeEntry = new AssistantParameterValue();
            lPostalCodeEntry.SetValue(StringResources.ReadInternedString(45950));
            lPostalCodeEntry.SetDescription(StringResources.ReadInternedString(71180));
            lValues.Add(lPostalCodeEntry);
            AssistantParameterValue lCompanyEntry = new AssistantParameterValue();
            lCompanyEntry.SetValue(StringResources.ReadInternedString(71183));
            lCompanyEntry.SetDescription(StringResources.ReadInternedString(71186));
            lValues.Add(lCompanyEntry);
            AssistantParameterValue lCarregnbrEntry = new AssistantParameterValue();
            lCarregnbrEntry.SetValue(StringResources.ReadInternedString(71189));
            lCarregnbrEntry.SetDescription(StringResources.ReadInternedString(71192));
            lValues.Add(lCarregnbrEntry);
            AssistantParameterValue lCarbrndclrEntry = new AssistantParameterValue();
            lCarbrndclrEntry.SetValue(StringResources.ReadInternedString(71197));
            lCarbrndclrEntry.SetDescription(StringResources.ReadInternedString(71200));
            lValues.Add(lCarbrndclrEntry);
            AssistantParameterValue lCartypecrbdyEntry = new AssistantParameterValue();
            lCartypecrbdyEntry.SetValue(StringResources.ReadInternedString(71205));
            lCartypecrbdyEntry.SetDescription(StringResources.ReadInternedString(71208));
            lValues.Add(lCartypecrbdyEntry);
            AssistantParameterValue lCarvehiclenbrEntry = new AssistantParameterValue();
            lCarvehiclenbrEntry.SetValue(StringResources.ReadInternedString(71213));
            lCarvehiclenbrEntry.SetDescription(StringResources.ReadInternedString(71216));
            lValues.Add(lCarvehiclenbrEntry);
            AssistantParameterValue lYearEntry = new AssistantParameterValue();
            lYearEntry.SetValue(StringResources.ReadInternedString(71221));
            lYearEntry.SetDescription(StringResources.ReadInternedString(71224));
            lValues.Add(lYearEntry);
            AssistantParameterValue lMonthEntry = new AssistantParameterValue();
            // Value keys come from several separate numeric ranges, such as 23945 here, 47845
            // below and 21254 further on. No key in this method is used twice, for a value or for
            // a description.
            lMonthEntry.SetValue(StringResources.ReadInternedString(23945));
            lMonthEntry.SetDescription(StringResources.ReadInternedString(71229));
            lValues.Add(lMonthEntry);
            AssistantParameterValue lPlaceOfBirthEntry = new AssistantParameterValue();
            lPlaceOfBirthEntry.SetValue(StringResources.ReadInternedString(47845));
            lPlaceOfBirthEntry.SetDescription(StringResources.ReadInternedString(71234));
            lValues.Add(lPlaceOfBirthEntry);
            AssistantParameterValue lCountryOfBirthEntry = new AssistantParameterValue();
            lCountryOfBirthEntry.SetValue(StringResources.ReadInternedString(71239));
            lCountryOfBirthEntry.SetDescription(StringResources.ReadInternedString(71242));
            lValues.Add(lCountryOfBirthEntry);
            AssistantParameterValue lDocumentTypeEntry = new AssistantParameterValue();
            lDocumentTypeEntry.SetValue(StringResources.ReadInternedString(64392));
            lDocumentTypeEntry.SetDescription(StringResources.ReadInternedString(71247));
            lValues.Add(lDocumentTypeEntry);
            AssistantParameterValue lPinEntry = new AssistantParameterValue();
            lPinEntry.SetValue(StringResources.ReadInternedString(71252));
            lPinEntry.SetDescription(StringResources.ReadInternedString(71255));
            lValues.Add(lPinEntry);
            AssistantParameterValue lNamesEntry = new AssistantParameterValue();
            lNamesEntry.SetValue(StringResources.ReadInternedString(21254));
            lNamesEntry.SetDescription(StringResources.ReadInternedString(71260));
            lValues.Add(lNamesEntry);
            AssistantParameterValue lIssuingCountryEntry = new AssistantParameterValue();
            lIssuingCountryEntry.SetValue(StringResources.ReadInternedString(45941));
            lIssuingCountryEntry.SetDescription(StringResources.ReadInternedString(71265));
            lValues.Add(lIssuingCountryEntry);
            // Each of the entries from here to the end follows the same three steps as those
            // above. The new object is filled with both strings before it is added, so the list
            // never holds an entry with only one field set.
            AssistantParameterValue lExpirationmonthEntry = new AssistantParameterValue();
            lExpirationmonthEntry.SetValue(StringResources.ReadInternedString(45944));
            lExpirationmonthEntry.SetDescription(StringResources.ReadInternedString(71270));
            lValues.Add(lExpirationmonthEntry);
            AssistantParameterValue lPassportStateEntry = new AssistantParameterValue();
            lPassportStateEntry.SetValue(StringResources.ReadInternedString(45947));
            lPassportStateEntry.SetDescription(StringResources.ReadInternedString(71275));
            lValues.Add(lPassportStateEntry);
            AssistantParameterValue lPassportRemarksEntry = new AssistantParameterValue();
            lPassportRemarksEntry.SetValue(StringResources.ReadInternedString(21842));
            lPassportRemarksEntry.SetDescription(StringResources.ReadInternedString(71280));
            lValues.Add(lPassportRemarksEntry);
            AssistantParameterValue lPassportGivenNameEntry = new AssistantParameterValue();
            lPassportGivenNameEntry.SetValue(StringResources.ReadInternedString(21845));
            lPassportGivenNameEntry.SetDescription(StringResources.ReadInternedString(71285));
            lValues.Add(lPassportGivenNameEntry);
            AssistantParameterValue lPassportPlaceOfBirthEntry = new AssistantParameterValue();
            lPassportPlaceOfBirthEntry.SetValue(StringResources.ReadInternedString(21848));
            lPassportPlaceOfBirthEntry.SetDescription(StringResources.ReadInternedString(71290));
            lValues.Add(lPassportPlaceOfBirthEntry);
            // This is the last entry built. Adding another choice means creating, filling and
            // adding it before the SetAvailableValues call below, or it will not be part of the
            // list the parameter receives.
            AssistantParameterValue lPassportHolderTypeEntry = new AssistantParameterValue();
            lPassportHolderTypeEntry.SetValue(StringResources.ReadInternedString(49153));
            lPassportHolderTypeEntry.SetDescription(StringResources.ReadInternedString(71295));
            lValues.Add(lPassportHolderTypeEntry);
            // Reached only when the parameter with ParameterId 8 was found. It passes the finished
            // 28-entry list, with the empty entry first, in one call.
            lSignParameter.SetAvailableValues(lValues);
        }

        #endregion
    }
}
