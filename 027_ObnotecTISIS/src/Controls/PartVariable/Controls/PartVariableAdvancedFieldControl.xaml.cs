/*
 * A WPF user control that exposes a part variable, the collection it belongs to, a validation
 * rule, a rules object and an edit flag as dependency properties for its own XAML to bind to. The
 * constructor makes the control its own DataContext before loading the markup, so source-less
 * bindings in the XAML resolve against these properties. Every property binds two-way by default,
 * so an outer binding set without a Mode writes edits back to its source. ModificationEnabled
 * defaults to true and the others to null. Only PartVariable has a change callback, and it keeps
 * the control's tooltip in step with the variable's number.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable.Controls
{
    /// <summary>
    /// Interaction logic for PartVariableAdvancedFieldControl.xaml
    /// </summary>
    public partial class PartVariableAdvancedFieldControl : UserControl
    {
        #region Constructor

        public PartVariableAdvancedFieldControl()
        {
            // DataContext must be set before InitializeComponent so the bindings created while
            // loading the XAML already find this control as their source; it also replaces any
            // DataContext inherited from the parent, so a binding placed on this element's own
            // properties without an explicit source resolves against the control itself.
            this.DataContext = this;
            this.InitializeComponent();
        }

        #endregion

        #region Public properties

        #region PartVariable property

        /// <summary>
        /// The metadata holds a null default, two-way binding by default, and the callback below,
        /// which runs after each change of the value.
        /// </summary>
        public static readonly DependencyProperty PartVariableProperty = DependencyProperty.Register("PartVariable", typeof(PartVariableValue), typeof(PartVariableAdvancedFieldControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PartVariablePropertyChangedCallback));

        /// <summary>
        /// This <see cref="PartVariableValue"/> is acting on and is affected by.
        /// </summary>
        public PartVariableValue PartVariable
        {
            get
            {
                return (PartVariableValue)GetValue(PartVariableProperty);
            }
            set
            {
                SetValue(PartVariableProperty, value);
            }
        }

        /// <summary>
        /// WPF calls this static callback after PartVariable changes; it reads the new value back
        /// through the property rather than from _EventArgs. For example, a variable whose Number
        /// is 500 gives a tooltip showing 500.
        /// </summary>
        private static void PartVariablePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            // The cast with as yields null for any other DependencyObject, and the guard below
            // then leaves it untouched.
            PartVariableAdvancedFieldControl partVariableAdvancedFieldControl = _DependencyObject as PartVariableAdvancedFieldControl;

            if (partVariableAdvancedFieldControl != null)
            {
                // PartVariable may be null, in which case the tooltip is cleared.
                if (partVariableAdvancedFieldControl.PartVariable != null)
                    partVariableAdvancedFieldControl.ToolTip = partVariableAdvancedFieldControl.PartVariable.Number;
                else
                    partVariableAdvancedFieldControl.ToolTip = null;
            }
        }

        #endregion

        #region PartVariables property

        /// <summary>
        /// Registered with no change callback, so replacing the collection only updates bindings
        /// and never touches the tooltip.
        /// </summary>
        public static readonly DependencyProperty PartVariablesProperty = DependencyProperty.Register("PartVariables", typeof(ObservableTrackableCollection<PartVariableValue>), typeof(PartVariableAdvancedFieldControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// This <see cref="PartVariableValue"/>s is acting on and is affected by.
        /// </summary>
        public ObservableTrackableCollection<PartVariableValue> PartVariables
        {
            get
            {
                return (ObservableTrackableCollection<PartVariableValue>)GetValue(PartVariablesProperty);
            }
            set
            {
                SetValue(PartVariablesProperty, value);
            }
        }

        #endregion

        
        #region ValidationRule property

        /// <summary>
        /// Null by default and without a callback; its value reaches the markup only through
        /// bindings.
        /// </summary>
        public static readonly DependencyProperty ValidationRuleProperty = DependencyProperty.Register("ValidationRule", typeof(PartVariableValidationRule), typeof(PartVariableAdvancedFieldControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The custom rules for this <see cref="PartVariableValue"/> is validating against.
        /// </summary>
        public PartVariableValidationRule ValidationRule
        {
            get
            {
                return (PartVariableValidationRule)GetValue(ValidationRuleProperty);
            }
            set
            {
                SetValue(ValidationRuleProperty, value);
            }
        }

       #endregion

        #region PartVariableRules property

        /// <summary>
        /// Like ValidationRule, this has a null default and no callback, so the control itself
        /// never reads it in code.
        /// </summary>
        public static readonly DependencyProperty PartVariableRulesProperty = DependencyProperty.Register("PartVariableRules", typeof(PartVariableRulesBase), typeof(PartVariableAdvancedFieldControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public PartVariableRulesBase PartVariableRules
        {
            get
            {
                return (PartVariableRulesBase)GetValue(PartVariableRulesProperty);
            }
            set
            {
                SetValue(PartVariableRulesProperty, value);
            }
        }

        #endregion


        #region ModificationEnabled property

        /// <summary>
        /// The default of true keeps the field editable until a binding or setter sets it to false.
        /// </summary>
        public static readonly DependencyProperty ModificationEnabledProperty = DependencyProperty.Register("ModificationEnabled", typeof(bool), typeof(PartVariableAdvancedFieldControl), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// This field can be modified.
        /// </summary>
        public bool ModificationEnabled
        {
            get
            {
                return (bool)GetValue(ModificationEnabledProperty);
            }
            set
            {
                SetValue(ModificationEnabledProperty, value);
            }
        }

        #endregion

        #endregion

    }
}
