/*
 * Lists functions through a filtered collection view named FilterFunctions and keeps that list
 * current while the selected function is edited. The selection is a two-way dependency property
 * whose change callback moves a PropertyChanged subscription from the old function to the new one,
 * so any edit to the selected function refreshes the filter. The load and unload handlers re-add
 * and remove that same subscription, and the Delete key forwards the selection to the view model's
 * delete command.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ISOTracer.Drawing;
using ISOTracer.Functions;

namespace ISOTracer.Views.Functions
{
    /// <summary>
    ///     Logique d'interaction pour FunctionsView.xaml
    /// </summary>
    internal partial class FunctionsView : UserControl, INotifyPropertyChanged
    {
        #region CONSTRUCTEURS
        public FunctionsView()
        {
            InitializeComponent();
            // Loaded is hooked in code so the subscription is restored whenever the control
            // returns to the visual tree.
            Loaded += FunctionsView_OnLoaded;
        }
        #endregion

        #region DEPENDENCY PROPERTIES
        public static readonly DependencyProperty ISOTracerViewModelProperty =
            DependencyProperty.Register(
                nameof(ISOTracerViewModel),
                typeof (ISOTracerViewModel),
                typeof (FunctionsView),
                new PropertyMetadata(null));

        /// <summary>
        /// Binds two-way by default, so a selection made in the list flows back to the bound source
        /// without an explicit Mode.
        /// </summary>
        public static readonly DependencyProperty SelectedFunctionProperty =
            DependencyProperty.Register(
                nameof(SelectedFunction),
                typeof (IDrawableElement),
                typeof (FunctionsView),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    SelectedFunctionPropertyChangedCallback));
        #endregion

        #region PROPRIÉTÉS
        public ISOTracerViewModel ISOTracerViewModel
        {
            get { return (ISOTracerViewModel) GetValue(ISOTracerViewModelProperty); }
            set { SetValue(ISOTracerViewModelProperty, value); }
        }

        public IDrawableElement SelectedFunction
        {
            get { return (IDrawableElement) GetValue(SelectedFunctionProperty); }
            set { SetValue(SelectedFunctionProperty, value); }
        }
        #endregion

        #region MÉTHODES
        private static void SelectedFunctionPropertyChangedCallback(DependencyObject _D,
            DependencyPropertyChangedEventArgs _E)
        {
            var view = _D as FunctionsView;

            if (view == null)
            {
                return;
            }

            // Only a FunctionBase is subscribed here; other IDrawableElement values are neither
            // subscribed nor scrolled to. Dropping the old handler first stops a previous
            // selection from still refreshing the list.
            var oldValue = _E.OldValue as FunctionBase;
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= view.FuncOnPropertyChanged;
            }

            var newValue = _E.NewValue as FunctionBase;
            if (newValue != null)
            {
                newValue.PropertyChanged += view.FuncOnPropertyChanged;
                // Brings a selection made from outside the list into view.
                view.FuncListView.ScrollIntoView(newValue);
            }

        }

        /// <summary>
        /// Forces the filter to run again. If the resource is missing or is not a
        /// CollectionViewSource, the cast gives null and the call does nothing.
        /// </summary>
        public void RefreshAll()
        {
            var collectionViewSource = Resources["FilterFunctions"] as CollectionViewSource;

            if (collectionViewSource != null)
            {
                collectionViewSource.View.Refresh();
            }
        }

        /// <summary>
        /// Re-evaluates the filter whenever any property of the selected function changes, so an
        /// altered function can move in the list or leave it at once.
        /// </summary>
        private void FuncOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            var collectionViewSource = Resources["FilterFunctions"] as CollectionViewSource;

            if (collectionViewSource != null)
            {
                collectionViewSource.View.Refresh();
            }
        }

        #endregion

        #region Évènementiels

        private void ListViewOnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Delete)
            {
                // The null-conditional covers both a missing view model and a missing command, and
                // CanExecute is asked with the same selection that is then executed.
                if (ISOTracerViewModel?.RequestDeleteFunctionCommand != null
                    && ISOTracerViewModel.RequestDeleteFunctionCommand.CanExecute(SelectedFunction))
                {
                    ISOTracerViewModel.RequestDeleteFunctionCommand.Execute(SelectedFunction);
                }
            }
        }

        /// <summary>
        /// Unhooks the selected function on unload so it does not keep this view alive; a reload
        /// with the same selection resubscribes it.
        /// </summary>
        private void FunctionsView_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            var oldValue = SelectedFunction as FunctionBase;
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= FuncOnPropertyChanged;
            }
        }

        private void FunctionsView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            var current = SelectedFunction as FunctionBase;
            if (current != null)
            {
                // Removing before adding leaves exactly one subscription even if the change
                // callback already attached it; a second += would make each change refresh twice.
                current.PropertyChanged -= FuncOnPropertyChanged;
                current.PropertyChanged += FuncOnPropertyChanged;
            }
        }

        #endregion

        #region Implémentation de l'interface INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
