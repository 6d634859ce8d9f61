using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.TISIS.ISOAssistant;

namespace Obnotec.TISIS.Controls.ISOAssistants.Move
{
    /// <summary>
    /// Interaction logic for MoveISOAssistantControl.xaml
    /// </summary>
    public partial class MoveISOAssistantControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Dependency property for the ISO assistant.
        /// </summary>
        public static readonly DependencyProperty ISOAssistantProperty = DependencyProperty.Register(
            nameof(ISOAssistant),
            typeof(ISOAssistantBase),
            typeof(MoveISOAssistantControl),
            new FrameworkPropertyMetadata(
                default(ISOAssistantBase),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.OverridesInheritanceBehavior,
                ISOAssistantPropertyChangedCallback));

        /// <summary>
        /// Backing field for the axis parameters.
        /// </summary>
        private ObservableCollection<AssistantParameter> parametersField;

        /// <summary>
        /// Event that is raised when a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveISOAssistantControl"/> class.
        /// </summary>
        public MoveISOAssistantControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the ISO assistant.
        /// </summary>
        public ISOAssistantBase ISOAssistant
        {
            get
            {
                return (ISOAssistantBase)this.GetValue(ISOAssistantProperty);
            }

            set
            {
                this.SetValue(ISOAssistantProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the axis parameters.
        /// </summary>
        public ObservableCollection<AssistantParameter> AxisParameters
        {
            get
            {
                return this.parametersField;
            }

            set
            {
                // There is no equality check, so assigning the same instance still raises
                // PropertyChanged.
                this.parametersField = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Called when the value of the ISO assistant property has changed.
        /// </summary>
        /// <param name="_DependencyObject">The object that fires the event.</param>
        /// <param name="_DependencyPropertyChangedEventArgs">Information about the changed property.</param>
        private static void ISOAssistantPropertyChangedCallback(
            DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            (_DependencyObject as MoveISOAssistantControl).ISOAssistantPropertyChangedCallback();
        }

        /// <summary>
        /// Is called when the value of the ISO assistant property has changed.
        /// </summary>
        private void ISOAssistantPropertyChangedCallback()
        {
            var parameterList = new ObservableCollection<AssistantParameter>();
            var moveParameters = new List<AssistantParameter>();
            var deeParameters = new List<AssistantParameter>();
            var reserveParameters = new List<AssistantParameter>();
            var otherParameters = new List<AssistantParameter>();

            // Runs on every change of ISOAssistant. It is dereferenced without a null check, so
            // clearing the property to null throws here.
            var allAssistantParameters = this.ISOAssistant.Parameters;
            // Hidden parameters are dropped here. Visible is reread later by the view filter, so a
            // parameter hidden afterwards is removed from the view without rebuilding this list.
            foreach (var allParameter in allAssistantParameters.Where(_Parameter => _Parameter.Visible == true))
            {
                // Keys are matched exactly and case-sensitively. A visible parameter whose key is
                // in none of the four families, for example "LIY", never reaches the list.
                if (allParameter.Key == "L" || allParameter.Key == "LX" || allParameter.Key == "LY")
                {
                    moveParameters.Add(allParameter);
                }
                else if (allParameter.Key == "LM" || allParameter.Key == "LMX" || allParameter.Key == "LMY")
                {
                    deeParameters.Add(allParameter);
                }
                else if (allParameter.Key == "LD" || allParameter.Key == "LDX" || allParameter.Key == "LDY")
                {
                    reserveParameters.Add(allParameter);
                }
                else if (allParameter.Key == "LI" || allParameter.Key == "LIX")
                {
                    otherParameters.Add(allParameter);
                }
            }

            // Each family is sorted on its own with ordinal-insensitive culture string order, so
            // "L" sorts before "LX" and "LX" before "LY". The families are then appended in a
            // fixed order: move, then LM, then LD, then LI.
            foreach (var movePara in moveParameters.OrderBy(_Parameter => _Parameter.Key))
            {
                parameterList.Add(movePara);
            }

            foreach (var deePara in deeParameters.OrderBy(_Parameter => _Parameter.Key))
            {
                parameterList.Add(deePara);
            }

            foreach (var reservePara in reserveParameters.OrderBy(_Parameter => _Parameter.Key))
            {
                parameterList.Add(reservePara);
            }

            foreach (var otherPara in otherParameters.OrderBy(_Parameter => _Parameter.Key))
            {
                parameterList.Add(otherPara);
            }

            // A new collection is assigned instead of being cleared and refilled, so bindings get
            // one PropertyChanged for AxisParameters rather than one change notification per item.
            this.AxisParameters = parameterList;
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="_PropertyName">The name of the changed property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first so that a subscriber removed on another
            // thread between the check and the call cannot cause a null invocation.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// For an item that is not an AssistantParameter, Accepted is left unchanged, and it starts
        /// out true.
        /// </summary>
        private void ParametersViewSource_OnFilter(object _Sender, FilterEventArgs _E)
        {
            if (_E.Item is AssistantParameter)
            {
                if ((_E.Item as AssistantParameter).Visible)
                {
                    _E.Accepted = true;
                }
                else
                {
                    _E.Accepted = false;
                }
            }
        }
    }
}
