using ICSharpCode.AvalonEdit.Document;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>
    /// Names under which the assistants (ISOAssistantBase and the G9xx assistants) read and set the
    /// members of a parameter, joined to the members that hold them.
    /// </summary>
    public partial class AssistantParameter
    {
        private string mShortName;
        private string mExtendedPath;
        private string mCheckText;
        private bool mIsEditable = true;

        /// <summary>The programmed function parameter (Parameter).</summary>
        public FunctionParameter MacroParameter
        {
            get { return Parameter; }
            set { Parameter = value; }
        }

        /// <summary>The parameter is programmed (HasValue).</summary>
        public bool IsValid
        {
            get { return HasValue; }
            set { HasValue = value; }
        }

        /// <summary>The shown value (Value).</summary>
        public AssistantParameterValue ParameterValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The anchor on the programmed value (StartOffset).</summary>
        public TextAnchor ValueAnchor
        {
            get { return StartOffset; }
            set { StartOffset = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> PossibleValues
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The order of the parameter in the block (LineOrder).</summary>
        public int Index
        {
            get { return LineOrder; }
            set { LineOrder = value; }
        }

        /// <summary>The unit shown beside the value (UnitType).</summary>
        public string Unit
        {
            get { return UnitType; }
            set { UnitType = value; }
        }

        /// <summary>The parameter must be given (not IsOptional).</summary>
        public bool IsRequired
        {
            get { return !IsOptional; }
            set { IsOptional = !value; }
        }

        /// <summary>The description key of the parameter (LocalizableDescription).</summary>
        public string Description
        {
            get { return LocalizableDescription; }
            set { LocalizableDescription = value; }
        }

        /// <summary>The address of the programmed parameter (its function parameter's name).</summary>
        public string Key
        {
            get { return Parameter != null ? Parameter.ParameterName : null; }
        }

        /// <summary>The value may be typed (the assistant control fills a blank one with DefaultText).</summary>
        public bool IsEditable
        {
            get { return mIsEditable; }
            set { mIsEditable = value; OnPropertyChanged("IsEditable"); }
        }

        public string ShortName
        {
            get { return mShortName; }
            set { mShortName = value; OnPropertyChanged("ShortName"); }
        }

        public string ExtendedPath
        {
            get { return mExtendedPath; }
            set { mExtendedPath = value; OnPropertyChanged("ExtendedPath"); }
        }

        public string CheckText
        {
            get { return mCheckText; }
            set { mCheckText = value; OnPropertyChanged("CheckText"); }
        }
    }

    /// <summary>
    /// The second text of a value, under which the element assistants give its shown label (Label).
    /// </summary>
    public partial class AssistantParameterValue
    {
        public string Value2
        {
            get { return Label; }
            set { Label = value; }
        }
    }
}
