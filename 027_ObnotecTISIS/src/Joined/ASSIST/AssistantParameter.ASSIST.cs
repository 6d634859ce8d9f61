// Joins the names under which the assistants (the G9xx assistants and the element assistants) read and set
// an assistant parameter and its values to the members that hold them (AssistantParameterValue.cs).
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public partial class AssistantParameterValue
    {
        private readonly Dictionary<string, string> mTexts = new Dictionary<string, string>();

        /// <summary>A value with its programmed value and its shown label.</summary>
        public AssistantParameterValue(string _Value, string _Label) : this()
        {
            mValue = _Value;
            mLabel = _Label;
        }

        /// <summary>A new empty value.</summary>
        public static AssistantParameterValue CreateParameterValue()
        {
            return new AssistantParameterValue();
        }

        /// <summary>A new empty list that collects the choices of a parameter.</summary>
        public static List<AssistantParameterValue> CreateParentParameterValue()
        {
            return new List<AssistantParameterValue>();
        }

        /// <summary>Sets the programmed value.</summary>
        public AssistantParameterValue SetValue(string _Value)
        {
            Value = _Value;
            return this;
        }

        /// <summary>Sets the shown label (second text of the value).</summary>
        public AssistantParameterValue SetSecondValue(string _Label)
        {
            Label = _Label;
            return this;
        }

        public AssistantParameterValue SetDescription(string _Label)
        {
            Label = _Label;
            return this;
        }

        public AssistantParameterValue SetDisplayName(string _Label)
        {
            Label = _Label;
            return this;
        }

        public AssistantParameterValue SetValueEditor(string _Label)
        {
            Label = _Label;
            return this;
        }

        /// <summary>Sets the programmed value and the shown label.</summary>
        public AssistantParameterValue Set(string _Value, string _Label)
        {
            Value = _Value;
            Label = _Label;
            return this;
        }

        /// <summary>The index of the text that describes the value.</summary>
        public int DisplayInformation { get; private set; }

        public void AddOrUpdateValueDisplayInformation(int _TextIndex)
        {
            DisplayInformation = _TextIndex;
        }

        /// <summary>The programmed value as a number.</summary>
        public int ToInt()
        {
            return int.Parse(Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>A value is given.</summary>
        public bool HasValue
        {
            get { return !string.IsNullOrEmpty(Value); }
        }

        /// <summary>The argument the value stands for.</summary>
        public object Argument { get; set; }

        private string GetText(string _Name)
        {
            string text;
            return mTexts.TryGetValue(_Name, out text) ? text : string.Empty;
        }

        private void SetText(string _Name, string _Text)
        {
            mTexts[_Name] = _Text;
            OnPropertyChanged(_Name);
        }

        /// <summary>The shown label (Label).</summary>
        public string Description
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string DisplayValue
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string Text
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string Display
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string ValueDescription
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string DisplayedText
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string DisplayName
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string Title
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string Desc
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string InterfaceString
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string ParameterDescription
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string TranslatedValue
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string ParameterValueName
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string ShortDisplay
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string DisplayText
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string ValueCaption
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string ActionDescription
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string Detail
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string HelpText
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string DisplayedValue
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string ValueNeededToTriggerValueRelatedLoad
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string ValueForAssistant
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string Name
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string PreviewValue
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The shown label (Label).</summary>
        public string StringValue
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string ParameterValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string Code
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string ValueForNC
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string RealValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string ValueText
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string Key
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string CodeParameterValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string SubstitutionString
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string InternalName
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string ValueProgramming
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string Content
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string TechnicalValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string CommandValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string AssignText
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string StorageValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string ISOValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string ValueExpression
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string ValueValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string NumericalValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string Operator
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The programmed value (Value).</summary>
        public string M
        {
            get { return Value; }
            set { Value = value; }
        }

        public string ExecuteMessage
        {
            get { return GetText("ExecuteMessage"); }
            set { SetText("ExecuteMessage", value); }
        }

        public string CancelMessage
        {
            get { return GetText("CancelMessage"); }
            set { SetText("CancelMessage", value); }
        }

        public string HeaderType
        {
            get { return GetText("HeaderType"); }
            set { SetText("HeaderType", value); }
        }

        public string HeaderId
        {
            get { return GetText("HeaderId"); }
            set { SetText("HeaderId", value); }
        }

        public string PreValue
        {
            get { return GetText("PreValue"); }
            set { SetText("PreValue", value); }
        }

        public string PostValue
        {
            get { return GetText("PostValue"); }
            set { SetText("PostValue", value); }
        }

        public string DisplayValueTranslationFileID
        {
            get { return GetText("DisplayValueTranslationFileID"); }
            set { SetText("DisplayValueTranslationFileID", value); }
        }

        public string Unit
        {
            get { return GetText("Unit"); }
            set { SetText("Unit", value); }
        }

        public string TagObject
        {
            get { return GetText("TagObject"); }
            set { SetText("TagObject", value); }
        }

        public string Signe
        {
            get { return GetText("Signe"); }
            set { SetText("Signe", value); }
        }

        public string Informations
        {
            get { return GetText("Informations"); }
            set { SetText("Informations", value); }
        }

        public string AdditionalInformationID
        {
            get { return GetText("AdditionalInformationID"); }
            set { SetText("AdditionalInformationID", value); }
        }

        public string TranslationID
        {
            get { return GetText("TranslationID"); }
            set { SetText("TranslationID", value); }
        }

        public string Type
        {
            get { return GetText("Type"); }
            set { SetText("Type", value); }
        }

        public string ID
        {
            get { return GetText("ID"); }
            set { SetText("ID", value); }
        }

        public string Reference
        {
            get { return GetText("Reference"); }
            set { SetText("Reference", value); }
        }

        public string AdditionalDataValue
        {
            get { return GetText("AdditionalDataValue"); }
            set { SetText("AdditionalDataValue", value); }
        }

        public string Format
        {
            get { return GetText("Format"); }
            set { SetText("Format", value); }
        }

        public string Id
        {
            get { return GetText("Id"); }
            set { SetText("Id", value); }
        }

        public string LongDisplay
        {
            get { return GetText("LongDisplay"); }
            set { SetText("LongDisplay", value); }
        }

    }

    /// <summary>
    /// The shown state of a parameter as the assistants give it: a flag (true = shown) or a WPF visibility
    /// (Visible = shown).
    /// </summary>
    public struct ParameterVisibility
    {
        private readonly bool mVisible;

        public ParameterVisibility(bool _Visible)
        {
            mVisible = _Visible;
        }

        public static implicit operator bool(ParameterVisibility _Visibility)
        {
            return _Visibility.mVisible;
        }

        public static implicit operator ParameterVisibility(bool _Visible)
        {
            return new ParameterVisibility(_Visible);
        }

        public static implicit operator ParameterVisibility(System.Windows.Visibility _Visibility)
        {
            return new ParameterVisibility(_Visibility == System.Windows.Visibility.Visible);
        }
    }

    public partial class AssistantParameter
    {
        private bool mIsChecked;
        private bool mDisplayOnlyIfPresent;
        private bool mCanBeRemoved = true;
        private bool mIsVisibleDefault = true;

        /// <summary>A parameter with its shown name and its programmed function parameter.</summary>
        public AssistantParameter(string _Name, FunctionParameter _Parameter) : this()
        {
            Name = _Name;
            LocalizableName = _Name;
            Parameter = _Parameter;
            if (_Parameter != null)
            {
                HasValue = _Parameter.HasValue;
            }
        }

        /// <summary>The parameter is shown (Visible), set as a flag or as a WPF visibility.</summary>
        public ParameterVisibility Visibility
        {
            get { return new ParameterVisibility(Visible); }
            set { Visible = value; }
        }

        public bool IsChecked
        {
            get { return mIsChecked; }
            set { mIsChecked = value; OnPropertyChanged("IsChecked"); }
        }

        public bool Checked
        {
            get { return IsChecked; }
            set { IsChecked = value; }
        }

        public bool DisplayOnlyIfPresent
        {
            get { return mDisplayOnlyIfPresent; }
            set { mDisplayOnlyIfPresent = value; OnPropertyChanged("DisplayOnlyIfPresent"); }
        }

        public bool CanBeRemoved
        {
            get { return mCanBeRemoved; }
            set { mCanBeRemoved = value; OnPropertyChanged("CanBeRemoved"); }
        }

        public bool IsVisibleDefault
        {
            get { return mIsVisibleDefault; }
            set { mIsVisibleDefault = value; OnPropertyChanged("IsVisibleDefault"); }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool IsSpecified()
        {
            return HasValue;
        }

        /// <summary>Shows or hides the parameter (Visible).</summary>
        public void SetIsVisible(bool _Visible)
        {
            Visible = _Visible;
        }

        /// <summary>The programmed function parameter the parameter stands for.</summary>
        public FunctionParameter GetIdentity()
        {
            return Parameter;
        }

        /// <summary>The programmed value (Value.Value).</summary>
        public string GetValue()
        {
            return Value != null ? Value.Value : null;
        }

        /// <summary>The picture of the parameter (Image).</summary>
        public string ImageName
        {
            get { return Image; }
            set { Image = value; }
        }

        /// <summary>The address letter of the programmed parameter.</summary>
        public char PCode
        {
            get { return string.IsNullOrEmpty(Key) ? '\0' : Key[0]; }
        }

        public char Char
        {
            get { return PCode; }
        }

        /// <summary>The order of the parameter (LineOrder).</summary>
        public int ParameterId
        {
            get { return LineOrder; }
        }

        /// <summary>The function property the parameter stands for (PropertyName, else the address).</summary>
        public ParameterKey Id
        {
            get { return PropertyName ?? Key; }
        }

        public string ParameterInternalName
        {
            get { return PropertyName ?? Key; }
        }

        public string ParameterVariable
        {
            get { return PropertyName ?? Key; }
        }

        public string UniqueId
        {
            get { return PropertyName ?? Key; }
        }

        public string ValueContextName
        {
            get { return PropertyName ?? Key; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> Values
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ListOfValues
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> AvailableValues
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ListValue
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ItemsSource
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ParameterValues
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ListValues
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> AssociatedValue
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> AssistantParameterValueScheme
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> AssistantParameterValueList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ParameterPossibleValues
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> PreviewValues
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> AcceptableValueCollection
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> AvailablesValuesList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ValuesList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> RefValues
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ValueList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> SInClause
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> ValuesSource
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> Components
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetValues(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetPossibleValues(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetValuesList(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetLinkValues(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetListValues(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void AssociateAssistantParameterValuesCollection(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void ChangeAvailableValues(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetAvailableValues(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetValueList(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetParameterValueList(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>Sets the choices of the value (AllowedValues).</summary>
        public void SetAssistantParameterValues(List<AssistantParameterValue> _Values)
        {
            AllowedValues = _Values;
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string Modifier
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string ISO
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string ParameterArg
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string Code
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string Identifier
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string ParaName
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string ParameterName
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string ParameterCode
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string Letter
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string UpperSymbol
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string Variablename
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string Reference
        {
            get { return Key; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string Argument
        {
            get { return Key; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string ParameterCaption
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string ISOParameter
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string FieldByte
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string HeaderId
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string Function_Argument_Id
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string ParameterNameTranslationFileID
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string DisplayString
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string Designation
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string ParameterDesignator
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string InternalName
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public ParameterKey ID
        {
            get { return Name; }
        }

        /// <summary>The number of the parameter (its key, compared as a number: x.Number == 942).</summary>
        public ParameterKey Number
        {
            get { return ID; }
        }

        /// <summary>The identifier of the parameter (its key) as the assistants compare it with their identifier tables.</summary>
        public ParameterKey Type
        {
            get { return ID; }
        }

        /// <summary>The identifier of the parameter (its key).</summary>
        public ParameterKey Uid
        {
            get { return ID; }
        }

        /// <summary>The identifier of the parameter (its key).</summary>
        public ParameterKey IDParameter
        {
            get { return ID; }
        }

        /// <summary>The number of the parameter as the coolant assistants read it (p.Motion.ToString() == "132839").</summary>
        public ParameterKey Motion
        {
            get { return ID; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string Text
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string Label
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string _Parameter
        {
            get { return Name; }
        }

        /// <summary>The name of the parameter (Name).</summary>
        public string HeaderValue
        {
            get { return Name; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool IsPresent
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool IsDefined
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool ArgumentIsPresent
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool Present
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool IsSet
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool IsUsed
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool Selected
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool ValueDeterminationDone
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool IsVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool IsDisplayed
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool Displayed
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool IsToBeDisplayed
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool ParameterIsVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool DisplayArgument
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool IsArgumentNecessaryToDisplay
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool Display
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is shown (Visible).</summary>
        public bool IsActive
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>The parameter is hidden (not Visible).</summary>
        public bool Hidden
        {
            get { return !Visible; }
            set { Visible = !value; }
        }

        /// <summary>The parameter is hidden (not Visible).</summary>
        public bool IsHidden
        {
            get { return !Visible; }
            set { Visible = !value; }
        }

        /// <summary>The value may be changed (IsEditable).</summary>
        public bool IsEnabled
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        /// <summary>The value may be changed (IsEditable).</summary>
        public bool Enabled
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        /// <summary>The value may be changed (IsEditable).</summary>
        public bool Modifiable
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        /// <summary>The value may be changed (IsEditable).</summary>
        public bool CanBeSet
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        /// <summary>The value may not be changed (not IsEditable).</summary>
        public bool IsReadOnly
        {
            get { return !IsEditable; }
            set { IsEditable = !value; }
        }

        /// <summary>The chosen value (Value).</summary>
        public AssistantParameterValue SelectedValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The chosen value (Value).</summary>
        public AssistantParameterValue CurrentValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The chosen value (Value).</summary>
        public AssistantParameterValue AssistantParameterValue
        {
            get { return Value; }
            set { Value = value; }
        }

    }
}
