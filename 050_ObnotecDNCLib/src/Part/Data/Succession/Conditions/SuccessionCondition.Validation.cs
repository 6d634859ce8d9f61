using System;
using System.ComponentModel;

namespace Obnotec.DNCLib.Part.Data.Succession.Conditions
{
    /// <summary>Result of validating a condition or one of its operands: the verdict and a text key (empty when valid).</summary>
    public class SuccessionValidation
    {
        public SuccessionValidation(EnumSuccessionValidationResult _Valid, string _Message)
        {
            Valid = _Valid;
            Message = _Message ?? string.Empty;
        }

        public EnumSuccessionValidationResult Valid { get; private set; }

        public string Message { get; private set; }

        public static SuccessionValidation Ok()
        {
            return new SuccessionValidation(EnumSuccessionValidationResult.Valid, string.Empty);
        }
    }

    /// <summary>
    /// An operand of a succession condition as the link editor edits it: its text and the result of
    /// its last validation (an empty operand is an error).
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(SuccessionExpressionToken))]
    public abstract partial class SuccessionTokenBase : INotifyPropertyChanged, ICloneable
    {
        private string m_Text = string.Empty;
        private SuccessionValidation m_CurrentValidation = SuccessionValidation.Ok();

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? string.Empty;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text)));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SuccessionValidation CurrentValidation
        {
            get { return m_CurrentValidation; }
            protected set
            {
                m_CurrentValidation = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentValidation)));
            }
        }

        public virtual SuccessionValidation Validate()
        {
            CurrentValidation = string.IsNullOrWhiteSpace(Text)
                ? new SuccessionValidation(EnumSuccessionValidationResult.Error, "TEXT_SUCCESSION_EDIT_LINK_CONDITION_EMPTY")
                : SuccessionValidation.Ok();
            return CurrentValidation;
        }

        public abstract object Clone();

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>An operand written as a text expression (a variable or a value).</summary>
    public class SuccessionExpressionToken : SuccessionTokenBase
    {
        public override object Clone()
        {
            return new SuccessionExpressionToken { Text = Text };
        }
    }

    /// <summary>
    /// A condition compares two operands (Left, Right) with an operator; its validation is the worst
    /// of its operands'.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(DNCConditionEveryEvent))]
    public abstract partial class SuccessionCondition
    {
        private SuccessionValidation m_CurrentValidation = SuccessionValidation.Ok();

        [System.Xml.Serialization.XmlIgnore]
        public SuccessionTokenBase Left { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public SuccessionTokenBase Right { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public EnumSuccessionComparisonOperator ComparisonOperator { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public SuccessionValidation CurrentValidation
        {
            get { return m_CurrentValidation; }
            protected set { m_CurrentValidation = value; }
        }

        public virtual SuccessionValidation Validate()
        {
            SuccessionValidation result = SuccessionValidation.Ok();
            foreach (SuccessionTokenBase token in new[] { Left, Right })
            {
                if (token == null)
                    continue;
                SuccessionValidation tokenValidation = token.Validate();
                if (tokenValidation.Valid < result.Valid)
                    result = tokenValidation;
            }
            CurrentValidation = result;
            return result;
        }

        /// <summary>ISO text of the comparison operator.</summary>
        protected string OperatorToISO()
        {
            switch (ComparisonOperator)
            {
                case EnumSuccessionComparisonOperator.NotEqual:
                    return "!=";
                case EnumSuccessionComparisonOperator.LessThan:
                    return "<";
                case EnumSuccessionComparisonOperator.LessThanOrEqual:
                    return "<=";
                case EnumSuccessionComparisonOperator.GreaterThan:
                    return ">";
                case EnumSuccessionComparisonOperator.GreaterThanOrEqual:
                    return ">=";
                default:
                    return "==";
            }
        }
    }

    /// <summary>
    /// The condition the link editor starts a condition link with: "Left operator Right", checked
    /// at every event; its ISO text is the comparison followed by the logical operator that joins
    /// it to the next condition.
    /// </summary>
    public class DNCConditionEveryEvent : SuccessionCondition
    {
        public DNCConditionEveryEvent()
        {
            Left = new SuccessionExpressionToken();
            Right = new SuccessionExpressionToken();
            ComparisonOperator = EnumSuccessionComparisonOperator.Equal;
            LogicalOperator = EnumSuccessionLogicalOperator.None;
        }

        public override object Clone()
        {
            return new DNCConditionEveryEvent
            {
                Left = (SuccessionTokenBase)Left?.Clone(),
                Right = (SuccessionTokenBase)Right?.Clone(),
                ComparisonOperator = ComparisonOperator,
                LogicalOperator = LogicalOperator,
            };
        }

        public override string ToISO(bool hide_index)
        {
            string text = string.Concat(Left?.Text, OperatorToISO(), Right?.Text);
            switch (LogicalOperator)
            {
                case EnumSuccessionLogicalOperator.AND:
                    return text + " AND";
                case EnumSuccessionLogicalOperator.OR:
                    return text + " OR";
                default:
                    return text;
            }
        }
    }
}
