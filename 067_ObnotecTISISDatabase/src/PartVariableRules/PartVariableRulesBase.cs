/*
 * Builds lookup tables of part-variable rules and serves them by key: allowed-value lists and
 * activation and unit rules by string, category activation rules by category, and image strings by
 * integer variable number. The constructor fills every table first with the base entries from
 * InitBaseRules and then with the derived class's entries from the six abstract Init methods, so
 * derived entries are added on top of the base ones. Keys, numbers and strings all come from
 * EmbeddedStrings and EmbeddedBlob reads. Activation and unit rules hold delegates to the private
 * static predicates below. Each predicate scans a collection of PartVariableValue with Any and
 * maps a match or no match to a result read from EmbeddedBlob.
 */
using System.Collections.Generic;
using System.Linq;
using DelegateBinding;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public abstract partial class PartVariableRulesBase
    {
        /// <summary>
        /// Maps a list name to its allowed values; the lists stored here are handed out by
        /// reference from GetAllowedValues.
        /// </summary>
        protected IDictionary<string, List<PartVariableAllowedValue>> m_AllowedValues;
        /// <summary>
        /// The base class adds no validation rules, so this table holds only what
        /// InitValidationRules adds in a derived class.
        /// </summary>
        protected IDictionary<string, PartVariableValidationRule> m_ValidationRules;
        /// <summary>
        /// Each activation rule wraps a delegate that takes the whole value collection and returns
        /// a bool.
        /// </summary>
        protected IDictionary<string, PartVariableActivationRule> m_ActivationRules;
        /// <summary>
        /// Each unit rule wraps a delegate that picks an EnumUnitType from the value collection;
        /// the base adds one entry.
        /// </summary>
        protected IDictionary<string, PartVariableUnitRule> m_UnitRules;
        /// <summary>
        /// Keyed by category rather than by name; the base adds one entry whose key comes from an
        /// integer read cast to EnumVariableCategory.
        /// </summary>
        protected IDictionary<EnumVariableCategory, PartVariableCategoryActivationRule> m_CategoryActivationRules;
        /// <summary>
        /// Maps a variable number to an image string; some entries deliberately map to null.
        /// </summary>
        protected IDictionary<int, string> m_ImageRules;
        /// <summary>
        /// Holds the reference passed to the constructor, which may be null because the parameter
        /// defaults to null.
        /// </summary>
        protected IDictionary<int, double> m_MachineVariables;

        /// <summary>
        /// Called from the base constructor after the base allowed values exist, so a derived class
        /// that calls Add with a list name the base already used gets an ArgumentException from
        /// Dictionary.
        /// </summary>
        protected abstract void InitAllowedValues();

        /// <summary>
        /// Runs while the base constructor is still executing, before any derived constructor body,
        /// so it must not rely on fields that the derived constructor sets.
        /// </summary>
        protected abstract void InitValidationRules();

        /// <summary>
        /// Base activation rules are already present when this runs; adding a key the base used
        /// throws, while assigning through the indexer replaces the base rule.
        /// </summary>
        protected abstract void InitActivationRules();

        /// <summary>
        /// The base unit rule is already registered when this runs, so the same duplicate-key rule
        /// applies.
        /// </summary>
        protected abstract void InitUnitRules();

        /// <summary>
        /// The base category entry is present before this runs; a derived Add with the same
        /// category throws.
        /// </summary>
        protected abstract void InitCategoryActivationRules();

        /// <summary>
        /// Base image entries, including those mapped to null, already exist when this runs, so a
        /// derived Add on one of those numbers throws.
        /// </summary>
        protected abstract void InitImageRules();

        /// <summary>
        /// Every dictionary must exist before InitBaseRules runs, because the Init methods call Add
        /// on them directly.
        /// </summary>
        protected PartVariableRulesBase(IDictionary<int, double> _MachineVariables = null)
        {
            // Only the reference is stored; later changes made by the caller to that dictionary
            // are visible through this field.
            this.m_MachineVariables = _MachineVariables;
            this.m_AllowedValues = new Dictionary<string, List<PartVariableAllowedValue>>();
            this.m_ValidationRules = new Dictionary<string, PartVariableValidationRule>();
            this.m_ActivationRules = new Dictionary<string, PartVariableActivationRule>();
            this.m_UnitRules = new Dictionary<string, PartVariableUnitRule>();
            this.m_CategoryActivationRules = new Dictionary<EnumVariableCategory, PartVariableCategoryActivationRule>();
            this.m_ImageRules = new Dictionary<int, string>();

            // Runs before the derived Init methods, so base entries are always added first.
            this.InitBaseRules();

            // The six derived initialisers run in this fixed order; none of them depends on
            // another in the base code.
            this.InitAllowedValues();
            this.InitValidationRules();
            this.InitActivationRules();
            this.InitUnitRules();
            this.InitCategoryActivationRules();
            this.InitImageRules();
        }

        /// <summary>
        /// Returns the stored list itself, so a caller that adds or removes items changes the rule
        /// for every later caller; an unknown name gets a fresh empty list on each call instead. A
        /// null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public List<PartVariableAllowedValue> GetAllowedValues(string _ListName)
        {
            if (this.m_AllowedValues.ContainsKey(_ListName))
            {
                return this.m_AllowedValues[_ListName];
            }
            return new List<PartVariableAllowedValue>();
        }

        /// <summary>
        /// Returns null for an unknown name, and in the base class every name is unknown unless a
        /// derived class adds it in InitValidationRules.
        /// </summary>
        public PartVariableValidationRule GetValidationRule(string _RuleName)
        {
            if (this.m_ValidationRules.ContainsKey(_RuleName))
            {
                return this.m_ValidationRules[_RuleName];
            }
            return null;
        }

        /// <summary>
        /// Uses a ContainsKey check then the indexer, so a missing name gives null rather than
        /// KeyNotFoundException; callers must check for null before using ActivationMethod.
        /// </summary>
        public PartVariableActivationRule GetActivationRule(string _RuleName)
        {
            if (this.m_ActivationRules.ContainsKey(_RuleName))
            {
                return this.m_ActivationRules[_RuleName];
            }
            return null;
        }

        /// <summary>
        /// A missing name gives null; the base registers a single unit rule.
        /// </summary>
        public PartVariableUnitRule GetUnitRule(string _RuleName)
        {
            if (this.m_UnitRules.ContainsKey(_RuleName))
            {
                return this.m_UnitRules[_RuleName];
            }
            return null;
        }

        /// <summary>
        /// Being an enum, the category key can't be null, so this method has no null-key throw; an
        /// unregistered category gives null.
        /// </summary>
        public PartVariableCategoryActivationRule GetCategoryActivationRule(EnumVariableCategory _Category)
        {
            if (this.m_CategoryActivationRules.ContainsKey(_Category))
            {
                return this.m_CategoryActivationRules[_Category];
            }
            return null;
        }

        /// <summary>
        /// Null comes back both for a variable number that isn't registered and for the numbers
        /// registered with a null image, so callers can't tell those two cases apart from the
        /// return value.
        /// </summary>
        public string GetImage(int _Variable)
        {
            if (this.m_ImageRules.ContainsKey(_Variable))
            {
                return this.m_ImageRules[_Variable];
            }
            return null;
        }

        /// <summary>
        /// The order only sets which table is filled first; the steps share no data, so any order
        /// gives the same tables.
        /// </summary>
        private void InitBaseRules()
        {
            this.InitBaseAllowedValues();
            this.InitBaseValidationRules();
            this.InitBaseActivationRules();
            this.InitBaseCategoryActivationRules();
            this.InitBaseUnitRules();
            this.InitBaseImageRules();
        }

        private void InitBaseAllowedValues()
        {
            // Each list pairs a string with a double read from EmbeddedBlob, and the list keeps
            // insertion order, which is the order GetAllowedValues returns.
            this.m_AllowedValues.Add(EmbeddedStrings.ReadString(3854), new List<PartVariableAllowedValue>
            {
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(3877), EmbeddedBlob.ReadDouble(1276)),
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(3884), EmbeddedBlob.ReadDouble(1284))
            });
            this.m_AllowedValues.Add(EmbeddedStrings.ReadString(3891), new List<PartVariableAllowedValue>
            {
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(3920), EmbeddedBlob.ReadDouble(1292)),
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(3959), EmbeddedBlob.ReadDouble(1300))
            });
            this.m_AllowedValues.Add(EmbeddedStrings.ReadString(4002), new List<PartVariableAllowedValue>
            {
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4029), EmbeddedBlob.ReadDouble(1308)),
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4072), EmbeddedBlob.ReadDouble(1316))
            });
            // The same string read is used later as an activation rule key; the two dictionaries
            // are separate, so this causes no clash.
            this.m_AllowedValues.Add(EmbeddedStrings.ReadString(4119), new List<PartVariableAllowedValue>
            {
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4156), EmbeddedBlob.ReadDouble(1324)),
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4199), EmbeddedBlob.ReadDouble(1332))
            });
            // Only this list has three entries; each of the other five has two.
            this.m_AllowedValues.Add(EmbeddedStrings.ReadString(4238), new List<PartVariableAllowedValue>
            {
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4281), EmbeddedBlob.ReadDouble(1340)),
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4330), EmbeddedBlob.ReadDouble(1348)),
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4377), EmbeddedBlob.ReadDouble(1356))
            });
            this.m_AllowedValues.Add(EmbeddedStrings.ReadString(4424), new List<PartVariableAllowedValue>
            {
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4447), EmbeddedBlob.ReadDouble(1364)),
                new PartVariableAllowedValue(EmbeddedStrings.ReadString(4466), EmbeddedBlob.ReadDouble(1372))
            });
        }

        /// <summary>
        /// Left empty, so the base contributes no validation rules.
        /// </summary>
        private void InitBaseValidationRules()
        {
        }

        /// <summary>
        /// Each entry binds a method group to ActivationMethod; a duplicate key from two string
        /// reads would make Add throw and stop the constructor.
        /// </summary>
        private void InitBaseActivationRules()
        {
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4491), new PartVariableActivationRule { ActivationMethod = ActivateOnEqualZero });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4516), new PartVariableActivationRule { ActivationMethod = ActivateOnValueAboveZero });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4551), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckA });
            // Reuses the string read that names an allowed-value list, so one name can look up
            // both a value list and an activation rule.
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4119), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckB });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4582), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckC });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4631), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckD });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4682), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckE });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4721), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckF });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4816), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckG });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4883), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckH });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(4954), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckI });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(5015), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckJ });
            this.m_ActivationRules.Add(EmbeddedStrings.ReadString(5072), new PartVariableActivationRule { ActivationMethod = ActivateOnRangeCheckK });
        }

        private void InitBaseCategoryActivationRules()
        {
            // The integer read is cast straight to the enum, so any integer value is accepted as a
            // key even if no named member matches it.
            this.m_CategoryActivationRules.Add((EnumVariableCategory)EmbeddedBlob.ReadInt32(1380), new PartVariableCategoryActivationRule { ActivationMethod = ActivateOnRangeCheckL });
        }

        private void InitBaseUnitRules()
        {
            // UnitTypeFromRange picks between two unit types read from EmbeddedBlob depending on
            // whether any value in the collection matches.
            this.m_UnitRules.Add(EmbeddedStrings.ReadString(5133), new PartVariableUnitRule { GetUnitTypeMethod = UnitTypeFromRange });
        }

        private void InitBaseImageRules()
        {
            // Each key is an integer read from EmbeddedBlob at offsets four apart; all keys must
            // be distinct or Add throws ArgumentException during construction.
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1384), EmbeddedStrings.ReadString(5172));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1388), EmbeddedStrings.ReadString(5386));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1392), EmbeddedStrings.ReadString(5600));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1396), EmbeddedStrings.ReadString(5814));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1400), EmbeddedStrings.ReadString(6028));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1404), EmbeddedStrings.ReadString(6242));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1408), EmbeddedStrings.ReadString(6456));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1412), EmbeddedStrings.ReadString(6670));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1416), EmbeddedStrings.ReadString(6884));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1420), EmbeddedStrings.ReadString(7098));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1424), EmbeddedStrings.ReadString(7312));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1428), EmbeddedStrings.ReadString(7526));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1432), EmbeddedStrings.ReadString(7740));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1436), EmbeddedStrings.ReadString(7958));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1440), EmbeddedStrings.ReadString(8176));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1444), EmbeddedStrings.ReadString(8394));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1448), EmbeddedStrings.ReadString(8612));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1452), EmbeddedStrings.ReadString(8830));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1456), EmbeddedStrings.ReadString(9048));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1460), EmbeddedStrings.ReadString(9266));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1464), EmbeddedStrings.ReadString(9484));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1468), EmbeddedStrings.ReadString(9702));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1472), EmbeddedStrings.ReadString(9920));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1476), EmbeddedStrings.ReadString(10134));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1480), EmbeddedStrings.ReadString(10348));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1484), EmbeddedStrings.ReadString(10562));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1488), EmbeddedStrings.ReadString(10776));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1492), EmbeddedStrings.ReadString(10990));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1496), EmbeddedStrings.ReadString(11204));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1500), EmbeddedStrings.ReadString(11422));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1504), EmbeddedStrings.ReadString(11640));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1508), EmbeddedStrings.ReadString(11858));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1512), EmbeddedStrings.ReadString(12076));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1516), EmbeddedStrings.ReadString(12294));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1520), EmbeddedStrings.ReadString(12516));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1524), EmbeddedStrings.ReadString(12738));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1528), EmbeddedStrings.ReadString(12960));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1532), EmbeddedStrings.ReadString(13182));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1536), EmbeddedStrings.ReadString(13404));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1540), EmbeddedStrings.ReadString(13626));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1544), EmbeddedStrings.ReadString(13846));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1548), EmbeddedStrings.ReadString(14066));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1552), EmbeddedStrings.ReadString(14286));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1556), EmbeddedStrings.ReadString(14506));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1560), EmbeddedStrings.ReadString(14724));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1564), EmbeddedStrings.ReadString(14942));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1568), EmbeddedStrings.ReadString(15160));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1572), EmbeddedStrings.ReadString(15378));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1576), EmbeddedStrings.ReadString(15596));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1580), EmbeddedStrings.ReadString(15814));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1584), EmbeddedStrings.ReadString(16030));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1588), EmbeddedStrings.ReadString(16246));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1592), EmbeddedStrings.ReadString(16462));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1596), EmbeddedStrings.ReadString(16678));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1600), EmbeddedStrings.ReadString(16894));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1604), EmbeddedStrings.ReadString(17110));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1608), EmbeddedStrings.ReadString(17326));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1612), EmbeddedStrings.ReadString(17542));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1616), EmbeddedStrings.ReadString(17758));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1620), EmbeddedStrings.ReadString(17974));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1624), EmbeddedStrings.ReadString(18190));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1628), EmbeddedStrings.ReadString(18406));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1632), EmbeddedStrings.ReadString(18622));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1636), EmbeddedStrings.ReadString(18844));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1640), EmbeddedStrings.ReadString(19066));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1644), EmbeddedStrings.ReadString(19288));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1648), EmbeddedStrings.ReadString(19510));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1652), EmbeddedStrings.ReadString(19732));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1656), EmbeddedStrings.ReadString(19954));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1660), EmbeddedStrings.ReadString(20176));
            // A null image is stored on purpose here; GetImage returns null for it just as it does
            // for an unregistered number.
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1664), null);
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1668), null);
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1672), null);
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1676), null);
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1680), null);
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1684), EmbeddedStrings.ReadString(20398));
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1688), null);
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1692), null);
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1696), null);
            this.m_ImageRules.Add(EmbeddedBlob.ReadInt32(1700), EmbeddedStrings.ReadString(20636));
        }

        /// <summary>
        /// Any stops at the first value for which the per-value predicate is true; an empty
        /// collection makes Any false and gives the second result. A null collection makes Any
        /// throw ArgumentNullException.
        /// </summary>
        private static bool ActivateOnEqualZero(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnEqualZeroValue))
            {
                // The rule's result is a flag read from EmbeddedBlob and compared with zero, so
                // the bool returned here depends on stored data rather than on a literal.
                return EmbeddedBlob.ReadInt32(14868) != 0;
            }
            return EmbeddedBlob.ReadInt32(14872) != 0;
        }

        /// <summary>
        /// Only the value whose Number equals the read integer is tested; every other value gets
        /// the fixed fallback flag.
        /// </summary>
        private static bool ActivateOnEqualZeroValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(14876))
            {
                // The equality result becomes 1 or 0 and is compared with a stored integer: with a
                // stored 1 the predicate is true when Value equals the number, with a stored 0 it
                // is true when it doesn't, and any other stored integer makes it always false. A
                // null Value never equals a number, so it counts as 0.
                return (_Value.Value == EmbeddedBlob.ReadInt32(14880) ? 1 : 0) == EmbeddedBlob.ReadInt32(14884);
            }
            return EmbeddedBlob.ReadInt32(14888) != 0;
        }

        /// <summary>
        /// Same shape as the other rules: a match anywhere in the collection chooses the first
        /// stored flag, otherwise the second.
        /// </summary>
        private static bool ActivateOnValueAboveZero(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnValueAboveZeroValue))
            {
                return EmbeddedBlob.ReadInt32(14892) != 0;
            }
            return EmbeddedBlob.ReadInt32(14896) != 0;
        }

        private static bool ActivateOnValueAboveZeroValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(14900))
            {
                // Unlike the other predicates, this returns the plain lifted comparison of the
                // nullable Value with the integer read, so a null Value gives false.
                return _Value.Value == EmbeddedBlob.ReadInt32(14904);
            }
            // Values with a different Number fall back to this stored flag; if it is nonzero, Any
            // matches as soon as such a value exists.
            return EmbeddedBlob.ReadInt32(14908) != 0;
        }

        private static bool ActivateOnRangeCheckA(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckAValue))
            {
                return EmbeddedBlob.ReadInt32(14912) != 0;
            }
            return EmbeddedBlob.ReadInt32(14916) != 0;
        }

        /// <summary>
        /// Same test as ActivateOnEqualZeroValue, with its own offsets for the number, the
        /// comparison value and the expected flag.
        /// </summary>
        private static bool ActivateOnRangeCheckAValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(14920))
            {
                return (_Value.Value == EmbeddedBlob.ReadInt32(14924) ? 1 : 0) == EmbeddedBlob.ReadInt32(14928);
            }
            return EmbeddedBlob.ReadInt32(14932) != 0;
        }

        private static bool ActivateOnRangeCheckB(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckBValue))
            {
                return EmbeddedBlob.ReadInt32(14936) != 0;
            }
            return EmbeddedBlob.ReadInt32(14940) != 0;
        }

        /// <summary>
        /// Again an equality-flag test; only the offsets read from EmbeddedBlob differ.
        /// </summary>
        private static bool ActivateOnRangeCheckBValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(14944))
            {
                return (_Value.Value == EmbeddedBlob.ReadInt32(14948) ? 1 : 0) == EmbeddedBlob.ReadInt32(14952);
            }
            return EmbeddedBlob.ReadInt32(14956) != 0;
        }

        private static bool ActivateOnRangeCheckC(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckCValue))
            {
                return EmbeddedBlob.ReadInt32(14960) != 0;
            }
            return EmbeddedBlob.ReadInt32(14964) != 0;
        }

        /// <summary>
        /// Makes a two-step decision for the matching Number: an exact match with a stored double
        /// returns one flag, and any other value falls through to a check on whether Value is set.
        /// </summary>
        private static bool ActivateOnRangeCheckCValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(14968))
            {
                // Compares the nullable Value with a double read; a null Value makes this false
                // and moves on to the HasValue check.
                if (_Value.Value == EmbeddedBlob.ReadDouble(14972))
                {
                    return EmbeddedBlob.ReadInt32(14984) != 0;
                }
                // HasValue becomes 1 or 0 and is compared with a stored integer; for example, a
                // stored 1 makes any non-null value that missed the double above match, and a
                // stored 0 makes only a null Value match.
                return (_Value.Value.HasValue ? 1 : 0) == EmbeddedBlob.ReadInt32(14980);
            }
            return EmbeddedBlob.ReadInt32(14988) != 0;
        }

        private static bool ActivateOnRangeCheckD(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckDValue))
            {
                return EmbeddedBlob.ReadInt32(14992) != 0;
            }
            return EmbeddedBlob.ReadInt32(14996) != 0;
        }

        private static bool ActivateOnRangeCheckDValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15000))
            {
                // Same structure as ActivateOnRangeCheckCValue, with its own offsets.
                if (_Value.Value == EmbeddedBlob.ReadDouble(15004))
                {
                    return EmbeddedBlob.ReadInt32(15016) != 0;
                }
                return (_Value.Value.HasValue ? 1 : 0) == EmbeddedBlob.ReadInt32(15012);
            }
            return EmbeddedBlob.ReadInt32(15020) != 0;
        }

        private static bool ActivateOnRangeCheckE(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckEValue))
            {
                return EmbeddedBlob.ReadInt32(15024) != 0;
            }
            return EmbeddedBlob.ReadInt32(15028) != 0;
        }

        private static bool ActivateOnRangeCheckEValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15032))
            {
                // Any of three stored integers leads to the same stored flag; the checks run in
                // order and stop at the first equal one.
                if (_Value.Value == EmbeddedBlob.ReadInt32(15036)
                    || _Value.Value == EmbeddedBlob.ReadInt32(15040)
                    || _Value.Value == EmbeddedBlob.ReadInt32(15044))
                {
                    return EmbeddedBlob.ReadInt32(15056) != 0;
                }
                // Reached only when Value equals none of the three numbers above, and then tested
                // against a fourth number using the 1 or 0 flag comparison.
                return (_Value.Value == EmbeddedBlob.ReadInt32(15048) ? 1 : 0) == EmbeddedBlob.ReadInt32(15052);
            }
            return EmbeddedBlob.ReadInt32(15060) != 0;
        }

        /// <summary>
        /// The two predicates run as separate passes over the collection: the whole collection is
        /// scanned with the first predicate before the second runs at all, so a match on the first
        /// always takes priority even when the second would also match.
        /// </summary>
        private static bool ActivateOnRangeCheckF(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            // A match here returns at once; the second scan runs only when no value satisfies the
            // first predicate.
            if (_Values.Any(ActivateOnRangeCheckFFirstValue))
            {
                return EmbeddedBlob.ReadInt32(15064) != 0;
            }
            if (_Values.Any(ActivateOnRangeCheckFSecondValue))
            {
                return EmbeddedBlob.ReadInt32(15068) != 0;
            }
            // Reached only when neither pass finds a match, which also covers an empty collection.
            return EmbeddedBlob.ReadInt32(15072) != 0;
        }

        /// <summary>
        /// Same three-plus-one integer test as ActivateOnRangeCheckEValue, with its own offsets.
        /// </summary>
        private static bool ActivateOnRangeCheckFFirstValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15076))
            {
                if (_Value.Value == EmbeddedBlob.ReadInt32(15080)
                    || _Value.Value == EmbeddedBlob.ReadInt32(15084)
                    || _Value.Value == EmbeddedBlob.ReadInt32(15088))
                {
                    return EmbeddedBlob.ReadInt32(15100) != 0;
                }
                return (_Value.Value == EmbeddedBlob.ReadInt32(15092) ? 1 : 0) == EmbeddedBlob.ReadInt32(15096);
            }
            return EmbeddedBlob.ReadInt32(15104) != 0;
        }

        /// <summary>
        /// Same double-then-HasValue test as ActivateOnRangeCheckCValue, applied to whatever Number
        /// is read at this offset.
        /// </summary>
        private static bool ActivateOnRangeCheckFSecondValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15108))
            {
                if (_Value.Value == EmbeddedBlob.ReadDouble(15112))
                {
                    return EmbeddedBlob.ReadInt32(15124) != 0;
                }
                return (_Value.Value.HasValue ? 1 : 0) == EmbeddedBlob.ReadInt32(15120);
            }
            return EmbeddedBlob.ReadInt32(15128) != 0;
        }

        private static bool ActivateOnRangeCheckG(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckGValue))
            {
                return EmbeddedBlob.ReadInt32(15132) != 0;
            }
            return EmbeddedBlob.ReadInt32(15136) != 0;
        }

        private static bool ActivateOnRangeCheckGValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15140))
            {
                // A double comparison: a null Value is not equal, so it reaches the HasValue test,
                // where it counts as 0.
                if (_Value.Value == EmbeddedBlob.ReadDouble(15144))
                {
                    return EmbeddedBlob.ReadInt32(15156) != 0;
                }
                return (_Value.Value.HasValue ? 1 : 0) == EmbeddedBlob.ReadInt32(15152);
            }
            return EmbeddedBlob.ReadInt32(15160) != 0;
        }

        private static bool ActivateOnRangeCheckH(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckHValue))
            {
                return EmbeddedBlob.ReadInt32(15164) != 0;
            }
            return EmbeddedBlob.ReadInt32(15168) != 0;
        }

        private static bool ActivateOnRangeCheckHValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15172))
            {
                // Same double-then-HasValue structure; only the offsets differ.
                if (_Value.Value == EmbeddedBlob.ReadDouble(15176))
                {
                    return EmbeddedBlob.ReadInt32(15188) != 0;
                }
                return (_Value.Value.HasValue ? 1 : 0) == EmbeddedBlob.ReadInt32(15184);
            }
            return EmbeddedBlob.ReadInt32(15192) != 0;
        }

        private static bool ActivateOnRangeCheckI(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckIValue))
            {
                return EmbeddedBlob.ReadInt32(15196) != 0;
            }
            return EmbeddedBlob.ReadInt32(15200) != 0;
        }

        /// <summary>
        /// Here the order is inverted: the inner flag test applies only when the matching value is
        /// not equal to the stored double.
        /// </summary>
        private static bool ActivateOnRangeCheckIValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15204))
            {
                // With a null Value the lifted equality is false, so the negation is true and a
                // null Value goes on to the inner test.
                if (!(_Value.Value == EmbeddedBlob.ReadDouble(15208)))
                {
                    // A null Value compares as 0 in this flag test, so it matches only if the
                    // stored expected flag is 0.
                    return (_Value.Value == EmbeddedBlob.ReadInt32(15216) ? 1 : 0) == EmbeddedBlob.ReadInt32(15220);
                }
            }
            // Both a different Number and a Value equal to the stored double end up here, so those
            // two cases give the same result.
            return EmbeddedBlob.ReadInt32(15224) != 0;
        }

        private static bool ActivateOnRangeCheckJ(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckJValue))
            {
                return EmbeddedBlob.ReadInt32(15228) != 0;
            }
            return EmbeddedBlob.ReadInt32(15232) != 0;
        }

        private static bool ActivateOnRangeCheckJValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15236))
            {
                // Uses a double read for the comparison value, unlike ActivateOnRangeCheckKValue
                // below, which compares against an integer read.
                return (_Value.Value == EmbeddedBlob.ReadDouble(15240) ? 1 : 0) == EmbeddedBlob.ReadInt32(15248);
            }
            return EmbeddedBlob.ReadInt32(15252) != 0;
        }

        private static bool ActivateOnRangeCheckK(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckKValue))
            {
                return EmbeddedBlob.ReadInt32(15256) != 0;
            }
            return EmbeddedBlob.ReadInt32(15260) != 0;
        }

        private static bool ActivateOnRangeCheckKValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15264))
            {
                // Same equality-flag pattern as the earlier integer checks, with its own offsets.
                return (_Value.Value == EmbeddedBlob.ReadInt32(15268) ? 1 : 0) == EmbeddedBlob.ReadInt32(15272);
            }
            return EmbeddedBlob.ReadInt32(15276) != 0;
        }

        /// <summary>
        /// The enum result is a raw integer read cast to EnumUnitType, so the returned value isn't
        /// limited to named members.
        /// </summary>
        private static EnumUnitType UnitTypeFromRange(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(UnitTypeFromRangeValue))
            {
                // Returned when at least one value satisfies UnitTypeFromRangeValue; otherwise the
                // second stored type is returned, including for an empty collection.
                return (EnumUnitType)EmbeddedBlob.ReadInt32(15280);
            }
            return (EnumUnitType)EmbeddedBlob.ReadInt32(15284);
        }

        private static bool UnitTypeFromRangeValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15288))
            {
                // For the matching Number, the equality result as 1 or 0 must equal the stored
                // flag for this value to count as a match.
                return (_Value.Value == EmbeddedBlob.ReadInt32(15292) ? 1 : 0) == EmbeddedBlob.ReadInt32(15296);
            }
            return EmbeddedBlob.ReadInt32(15300) != 0;
        }

        /// <summary>
        /// Serves as the only category activation rule the base registers; it decides for the whole
        /// category, not for a single variable.
        /// </summary>
        private static bool ActivateOnRangeCheckL(ObservableTrackableCollection<PartVariableValue> _Values)
        {
            if (_Values.Any(ActivateOnRangeCheckLValue))
            {
                return EmbeddedBlob.ReadInt32(15304) != 0;
            }
            return EmbeddedBlob.ReadInt32(15308) != 0;
        }

        private static bool ActivateOnRangeCheckLValue(PartVariableValue _Value)
        {
            if (_Value.Number == EmbeddedBlob.ReadInt32(15312))
            {
                // Below the lower bound read from EmbeddedBlob, the result is a stored flag rather
                // than a comparison.
                if (_Value.Value < EmbeddedBlob.ReadInt32(15316))
                {
                    return EmbeddedBlob.ReadInt32(15324) != 0;
                }
                // At or above the lower bound, the predicate is true only when Value is strictly
                // greater than a second stored bound. A null Value fails both comparisons and
                // gives false here.
                return _Value.Value > EmbeddedBlob.ReadInt32(15320);
            }
            // Values with any other Number give this stored flag, which decides whether they alone
            // can satisfy Any.
            return EmbeddedBlob.ReadInt32(15328) != 0;
        }
    }
}
