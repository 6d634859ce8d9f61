/*
 * Describes one numbered part variable: its identity, display texts, channel, category, unit and
 * rule names. It carries both a nullable numeric Value and the text ValueString, which XML
 * serialization writes as the Value attribute. Most setters pass the old and new value to the
 * inherited OnPropertyChanged, while IsOptional, UnitType and the rule names change without
 * notice. IsUserDefined is derived state: a different ValueString sets it and turning
 * HasDialogInput on clears it, so the order of those assignments decides its final value. Clone
 * and Equals walk the same sixteen properties and leave IsUserDefined out.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartVariableValue : TrackableBase, IEquatable<PartVariableValue>, ICloneable
    {
        /// <summary>
        /// Fields are set directly rather than through the properties, so no change notifications
        /// fire during construction. m_Value, m_ValueString, the rule names and IsUserDefined keep
        /// their defaults of null or false.
        /// </summary>
        public PartVariableValue() {
            m_Number = 0;
            m_Name = "";
            m_Letter = "";
            m_Label = "";
            m_Description = "";
            m_Channel = 0;
            m_Category = EnumVariableCategory.User;
            m_UnitType = EnumUnitType.None;
            m_HasDialogInput = false;
        }

        /// <summary>
        /// These are bounds on Number for user constants (1100 to 6799) and user variables (6850 to
        /// 6899). Nothing in this class checks Number against them, so any range check rests with
        /// callers.
        /// </summary>
        public static readonly int MIN_USER_CONSTANT_NUMBER = 1100;
        public static readonly int MAX_USER_CONSTANT_NUMBER = 6799;
        public static readonly int MIN_USER_VARIABLE_NUMBER = 6850;
        public static readonly int MAX_USER_VARIABLE_NUMBER = 6899;

        private int m_Number;
        [XmlAttribute]
        public int Number {
            get { return m_Number; }
            set {
                // The old value is captured before the write so the three-argument
                // OnPropertyChanged receives both the previous and the new value. The same pattern
                // repeats in the setters below, and it notifies even when the value is unchanged.
                int oldValue = m_Number;

                m_Number = value;
                OnPropertyChanged("Number", oldValue, value);
            }
        }

        private string m_Name;
        [XmlAttribute]
        public string Name {
            get { return m_Name; }
            set {
                string oldValue = m_Name;

                m_Name = value;
                OnPropertyChanged("Name", oldValue, value);
            }
        }

        private string m_Letter;
        [XmlAttribute]
        public string Letter {
            get { return m_Letter; }
            set {
                string oldValue = m_Letter;

                m_Letter = value;
                OnPropertyChanged("Letter", oldValue, value);
            }
        }

        private string m_Label;
        [XmlAttribute]
        public string Label {
            get { return m_Label; }
            set {
                string oldValue = m_Label;

                m_Label = value;
                OnPropertyChanged("Label", oldValue, value);
            }
        }

        private string m_Description;
        [XmlAttribute]
        public string Description {
            get { return m_Description; }
            set {
                string oldValue = m_Description;

                m_Description = value;
                OnPropertyChanged("Description", oldValue, value);
            }
        }

        private short m_Channel;
        [XmlAttribute]
		public short Channel {
            get { return m_Channel; }
            set {
                short oldValue = m_Channel;

                m_Channel = value;
                OnPropertyChanged("Channel", oldValue, value);
            }
        }



        private bool m_HasDialogInput;
        [XmlAttribute]
        public bool HasDialogInput {
            get { return m_HasDialogInput; }
            set {
                bool oldValue = m_HasDialogInput;

                m_HasDialogInput = value;
                // Turning dialog input on clears IsUserDefined, which raises its own notification
                // before the HasDialogInput one. Turning it off leaves IsUserDefined as it was.
                if(m_HasDialogInput)
                    IsUserDefined = false;
                OnPropertyChanged("HasDialogInput", oldValue, value);
            }
        }

        private EnumVariableCategory m_Category;
        [XmlAttribute]
        public EnumVariableCategory Category {
            get { return m_Category; }
            set {
                EnumVariableCategory oldValue = m_Category;

                m_Category = value;
                OnPropertyChanged("Category", oldValue, value);
            }
        }

        private double? m_Value;
        /// <summary>
        /// Value is not serialized; only ValueString persists. SetValue is the only outside way to
        /// change Value, it notifies with the name alone, and it never updates ValueString, so the
        /// two are kept separately.
        /// </summary>
        [XmlIgnore]
		public double? Value {
            get { return m_Value; }
            private set {
                m_Value = value;
                OnPropertyChanged("Value");
            }
        }

        public void SetValue(double? _Value) {
            Value = _Value;
        }

        private string m_ValueString;
        [XmlAttribute("Value")]
        public string ValueString {
            get { return m_ValueString; }
            set {
                // Reassigning the same text neither notifies nor marks the variable as
                // user-defined. XmlSerializer assigns through this setter, so a variable loaded
                // with a non-null Value attribute comes back with IsUserDefined true.
                if(m_ValueString != value) {
                    string oldValue = m_ValueString;

                    m_ValueString = value;
                    IsUserDefined = true;
                    OnPropertyChanged("ValueString", oldValue, value);
                }
            }
        }



        private bool m_IsOptional;
        [XmlAttribute("IsOptional")]
        public bool IsOptional {
            get { return m_IsOptional; }
            set { m_IsOptional = value; }
        }

        private EnumUnitType m_UnitType;
        [XmlAttribute("UnitType")]
        public EnumUnitType UnitType {
            get { return m_UnitType; }
            set { m_UnitType = value; }
        }

        private string m_AllowedValuesListName;
        [XmlAttribute("AllowedValuesListName")]
        public string AllowedValuesListName {
            get { return m_AllowedValuesListName; }
            set { m_AllowedValuesListName = value; }
        }

        private string m_ValidationRuleName;
        [XmlAttribute("ValidationRuleName")]
        public string ValidationRuleName {
            get { return m_ValidationRuleName; }
            set { m_ValidationRuleName = value; }
        }

        private string m_ActivationRuleName;
        [XmlAttribute("ActivationRuleName")]
        public string ActivationRuleName {
            get { return m_ActivationRuleName; }
            set { m_ActivationRuleName = value; }
        }

        private string m_UnitRuleName;
        [XmlAttribute("UnitRuleName")]
        public string UnitRuleName {
            get { return m_UnitRuleName; }
            set { m_UnitRuleName = value; }
        }

        #region ICloneable Members

        public object Clone() {
            PartVariableValue variable = new PartVariableValue();

            variable.Number = Number;
            variable.Name = Name;
            variable.Letter = Letter;
            variable.Label = Label;

            variable.Description = Description;
            variable.Channel = Channel;
            variable.Category = Category;
            // Copy order matters here: HasDialogInput true clears IsUserDefined, then a non-null
            // ValueString sets it again. For example, a source with HasDialogInput true,
            // ValueString "5" and IsUserDefined false yields a clone with IsUserDefined true,
            // because IsUserDefined itself is never copied.
            variable.HasDialogInput = HasDialogInput;
            // This goes through Value's private setter, which is reachable because Clone is a
            // member of the same class.
            variable.Value = Value;
            variable.ValueString = ValueString;
            variable.IsOptional = IsOptional;
            variable.UnitType = UnitType;
            variable.AllowedValuesListName = AllowedValuesListName;
            variable.ValidationRuleName = ValidationRuleName;
            variable.ActivationRuleName = ActivationRuleName;
            variable.UnitRuleName = UnitRuleName;

            return variable;
        }

        #endregion

        #region IEquatable<PartVariableValue> Members
        /// <summary>
        /// This flag is excluded from serialization and from both Equals and Clone, so two
        /// variables can be equal yet differ here.
        /// </summary>
        private bool m_IsUserDefined;
        [XmlIgnore]
        public bool IsUserDefined {
            get { return m_IsUserDefined; }
            set {
                m_IsUserDefined = value;
                OnPropertyChanged("IsUserDefined");
            }
        }

        public bool Equals(PartVariableValue _Other) {
            if(_Other == null)
                return false;

            // Every nested check must pass to reach return true, and the first mismatch falls
            // through to return false. Strings compare by ordinal value, so null and "" differ.
            // Two null Values count as equal, while null against a number does not.
            if(Number == _Other.Number)
                if(Name == _Other.Name)
                    if(Letter == _Other.Letter)
                        if(Label == _Other.Label)
                            if(Description == _Other.Description)
                                if((Channel == _Other.Channel))

                                    if(Category == _Other.Category)
                                        if(HasDialogInput == _Other.HasDialogInput)
                                            if(Value == _Other.Value)
                                                if(ValueString == _Other.ValueString)
                                                    if(IsOptional == _Other.IsOptional)
                                                        if(UnitType == _Other.UnitType)
                                                            if(AllowedValuesListName == _Other.AllowedValuesListName)
                                                                if(ValidationRuleName == _Other.ValidationRuleName)
                                                                    if(ActivationRuleName == _Other.ActivationRuleName)
                                                                        if(UnitRuleName == _Other.UnitRuleName)
                                                                           return true;
            return false;
        }
        #endregion
    }
}
