/*
 * Validates a tool holder's support number in two steps. First it rejects a number already used by
 * another holder in the same shared list. Then it checks the number against the ranges allowed for
 * the holder's type. Those ranges live in a static dictionary that the first constructed instance
 * fills and every later instance reuses.
 */
using ArticleEditor.Model;
using ArticleEditor.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using ArticleEditor;
using Obnotec.TISIS.Package.Model;
using Settings = ArticleEditor.Properties.Settings;
using Obnotec.TISIS.Localization;

namespace ArticleEditor.Validation
{
    public class ToolHolderNumberAttribute : ValidationAttribute
    {
        /// <summary>
        /// Filled once, by whichever instance is constructed first, and keyed by holder type.
        /// </summary>
        private static IDictionary<EnumTspkType, IList<Range<int>>> s_Ranges = null;
        public ToolHolderNumberAttribute(string _ErrorMessage = "") : base(_ErrorMessage)
        {
            if (s_Ranges == null)
            {
                s_Ranges = new Dictionary<EnumTspkType, IList<Range<int>>>();
                // Obnotec holders accept 1 to 99 or 100000 to 99999999. Customer holders accept
                // only 101 to 99999.
                Range<int> nRange = new Range<int>(1, 99);
                Range<int> dRange = new Range<int>(100000, 99999999);
                Range<int> xRange = new Range<int>(101, 99999);
                IList<Range<int>> xRangeList = new List<Range<int>>();
                xRangeList.Add(nRange);
                xRangeList.Add(dRange);
                IList<Range<int>> tsRangeList = new List<Range<int>>();
                tsRangeList.Add(xRange);
                s_Ranges.Add(EnumTspkType.Obnotec, xRangeList);
                s_Ranges.Add(EnumTspkType.Customer, tsRangeList);
                // Local and Undefined get empty lists. In IsValueInRange the count then stays 0,
                // and 0 >= 0 holds, so every value fails for these types.
                s_Ranges.Add(EnumTspkType.Local, new List<Range<int>>());
                s_Ranges.Add(EnumTspkType.Undefined, new List<Range<int>>());
            }
        }

        protected override ValidationResult IsValid(object _Value, ValidationContext _ValidationContext)
        {
            // Unboxing fails before the type check: a null value throws NullReferenceException,
            // and a boxed non-int throws InvalidCastException.
            int typedValue = (int)_Value;
            // An unsupported owner type throws instead of returning a failed result.
            if (_ValidationContext.ObjectType != typeof(ToolHolderViewModel))
            {
                throw new NotSupportedException(string.Format(LocalizationManager.GetLocalizedString(Translations.Instance.ValidationValidatingTypeNotSupported, true), _ValidationContext.ObjectType));
            }
            ToolHolderViewModel tnvm = _ValidationContext.ObjectInstance as ToolHolderViewModel;
            // The taken check runs first, so a duplicate number reports as taken even when it is
            // also out of range.
            ValidationResult notTakenResult = IsValueNotTaken(tnvm, typedValue);
            if (notTakenResult != ValidationResult.Success)
            {
                return notTakenResult;
            }
            return IsValueInRange(tnvm.ToolHolderType, typedValue);
        }
        private ValidationResult IsValueInRange(EnumTspkType _ToolType, int _Value)
        {
            IList<string> memberNames = new List<string>();
            memberNames.Add("(Member name for error message)");
            int count = 0;
            // Counts the ranges the value lies outside of. The value passes if it lies inside at
            // least one. For Obnotec, 50 gives count 1 of 2 and passes, while 150 gives count 2 of
            // 2 and fails. For Customer, 150 gives count 0 and passes.
            foreach (Range<int> range in s_Ranges[_ToolType])
            {
                if (_Value < range.Start || _Value > range.End)
                {
                    count++;
                }
            }
            // A type with no key in the dictionary throws KeyNotFoundException.
            if (count >= s_Ranges[_ToolType].Count)
            {
                return new ValidationResult(ConstructOutOfRangeErrorMessage(_ToolType, s_Ranges[_ToolType]), memberNames);

            }
            return ValidationResult.Success;

        }
        private ValidationResult IsValueNotTaken(ToolHolderViewModel _ThisToolHolder, int _ToolSupportNo)
        {
            IList<string> memberNames = new List<string>();
            memberNames.Add("(Member name for error message)");
            // Finds the first other holder in the shared list with this support number. Matching itself
            // is not a conflict, so a holder keeps its own number.
            ToolHolderViewModel otherViewModel = _ThisToolHolder.ToolHoldersViewModel.ToolHolderViewModels.FirstOrDefault(x => x != _ThisToolHolder && x.ToolSupport.SupportNumber == _ToolSupportNo);
            if (otherViewModel != null)
            {
                if (otherViewModel != _ThisToolHolder)
                {
                    return new ValidationResult(string.Format(LocalizationManager.GetLocalizedString(Translations.Instance.ValidationToolHolderSupportNumberTaken, true), _ToolSupportNo), memberNames);
                }
            }
            return ValidationResult.Success;
        }

        private static string ConstructOutOfRangeErrorMessage(EnumTspkType _ToolType, IList<Range<int>> _Ranges)
        {
            StringBuilder message = new StringBuilder();
            // The message starts with the localized out-of-range text formatted with the type. It
            // then adds one segment per range: the first uses the first-range text and any later
            // one uses the second-range text. An empty list yields only the opening text.
            message.AppendFormat(LocalizationManager.GetLocalizedString(Translations.Instance.ValidationValueOutOfRange, true), _ToolType);
            int i = 0;
            foreach (Range<int> range in _Ranges)
            {
                if (i == 0)
                {
                    message.AppendFormat(LocalizationManager.GetLocalizedString(Translations.Instance.ValidationFirstRange, true), range.Start, range.End);
                }
                else
                {
                    message.AppendFormat(LocalizationManager.GetLocalizedString(Translations.Instance.ValidationSecondRange, true), range.Start, range.End);
                }
                i++;
            }
            return message.ToString();
        }

    }

}
