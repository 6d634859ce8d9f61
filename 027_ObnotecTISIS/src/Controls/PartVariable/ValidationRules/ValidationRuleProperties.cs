/*
 * Carries three values to the validation rules: the part variable being validated, the collection
 * it belongs to, and an optional PartVariableValidationRule. The rules themselves are
 * ValidationRule objects, not dependency objects. Deriving from DependencyObject lets these values
 * be supplied through bindings. Each one is registered with a null default and Inherits metadata.
 */
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.PartVariableRules;

namespace Obnotec.TISIS.Controls.PartVariable.ValidationRules
{
    public class ValidationRuleProperties : DependencyObject
    {
        public ValidationRuleProperties()
        {

        }

        public PartVariableValue PartVariable
        {
            get { return (PartVariableValue) GetValue(PartVariableProperty); }
            set { SetValue(PartVariableProperty, value); }
        }

        public ObservableTrackableCollection<PartVariableValue> PartVariables
        {
            get { return (ObservableTrackableCollection<PartVariableValue>)GetValue(PartVariablesProperty); }
            set { SetValue(PartVariablesProperty, value); }
        }

        /// <summary>
        /// When null, VariableValidationRule skips the extra rule check and returns after
        /// evaluation.
        /// </summary>
        public PartVariableValidationRule ValidationRule
        {
            get { return (PartVariableValidationRule)GetValue(ValidationRuleProperty); }
            set { SetValue(ValidationRuleProperty, value); }
        }

        /// <summary>
        /// Identifiers for the properties above; each registered name matches its CLR wrapper,
        /// which is the name XAML bindings use.
        /// </summary>
        public static readonly DependencyProperty PartVariableProperty =
            DependencyProperty.Register("PartVariable", typeof(PartVariableValue), typeof(ValidationRuleProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty PartVariablesProperty =
            DependencyProperty.Register("PartVariables", typeof(ObservableTrackableCollection<PartVariableValue>), typeof(ValidationRuleProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty ValidationRuleProperty =
            DependencyProperty.Register("ValidationRule", typeof(PartVariableValidationRule), typeof(ValidationRuleProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
    }
}
