/*
 * Keeps a set of mode toggle buttons and a bound view model in step in both directions. Setting
 * the view model property moves the handler for the model's toolbar update request from the old
 * model to the new one. A request then checks the first button whose function and mode match. When
 * the user checks a button, its mode and function go to the model's change-mode command. Checks
 * made while applying a request are marked by m_SuspendUpdate and ignored, so the model is not
 * told about a change it asked for itself.
 */
using ISOTracer.Controls.ToggleButton;
using ISOTracer.Events;
using MahApps.Metro.Controls;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace ISOTracer.Controls.ToolBar
{
    /// <summary>
    /// Interaction logic for DrawToolBar.xaml
    /// </summary>
    internal partial class DrawToolBar : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to null. The change callback does all the event wiring, so assigning or binding
        /// this property is what subscribes the toolbar to update requests.
        /// </summary>
        public static readonly DependencyProperty ISOTracerViewModelProperty = DependencyProperty.Register("ISOTracerViewModel", typeof(ISOTracerViewModel), typeof(DrawToolBar), new PropertyMetadata(null, ISOTracerViewModelPropertyChangedCallback));

        /// <summary>
        /// True only while OnToolBarUpdateRequest is setting buttons. FunctionToggleButtonOnChecked
        /// returns early while it is set.
        /// </summary>
        private bool m_SuspendUpdate;

        public DrawToolBar()
        {
            m_SuspendUpdate = false;
            InitializeComponent();
        }

        private static void ISOTracerViewModelPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            if (!(_D is DrawToolBar _DrawToolBar))
                return;

            if (_E.OldValue is ISOTracerViewModel _OldViewModel)
                _OldViewModel.ToolBarUpdateRequest -= _DrawToolBar.OnToolBarUpdateRequest;

            if (_E.NewValue is ISOTracerViewModel _NewViewModel)
                _NewViewModel.ToolBarUpdateRequest += _DrawToolBar.OnToolBarUpdateRequest;
        }

        private void OnToolBarUpdateRequest(object _Sender, ModeEventArgs _E)
        {
            // Set before any button is checked, so a checked handler raised by setting IsChecked
            // below returns without sending the command back to the model.
            m_SuspendUpdate = true;
            foreach (ModeTypeToggleButton _Button in this.FindChildren<ModeTypeToggleButton>())
            {
                // Both functions are lower-cased before comparing. A null function in the request
                // never matches, because a string is never equal to null. Only the first match is
                // checked.
                if (_Button.Function.ToLower() == _E.Function?.ToLower() && _Button.Mode == _E.Mode)
                {
                    _Button.IsChecked = true;
                    break;
                }
            }

            m_SuspendUpdate = false;
        }

        public ISOTracerViewModel ISOTracerViewModel { get => (ISOTracerViewModel)GetValue(ISOTracerViewModelProperty); set => SetValue(ISOTracerViewModelProperty, value); }

        private void FunctionToggleButtonOnChecked(object _Sender, EventArgs _E)
        {
            // Nothing is sent while no model is bound or while an update request is being applied.
            if (ISOTracerViewModel == null || m_SuspendUpdate)
                return;
            if (!(_Sender is ModeTypeToggleButton _Checked))
                return;
            if (ISOTracerViewModel.ChangeModeCommand.CanExecute(null))
                ISOTracerViewModel.ChangeModeCommand.Execute(new object[] {_Checked.Mode, _Checked.Function});
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    };
}
