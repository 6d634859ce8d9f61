/*
 * Keeps a ToolSystemGroupsContainerViewModel in step with this control. IsReadOnly is copied into
 * the view model both when the property changes and when a new DataContext arrives, so the order
 * of the two does not matter. Changes to the view model's selected rectangle are re-raised as this
 * control's SelectionChanged event. Switching tabs clears that selection, which raises
 * SelectionChanged again with a null added item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ArticleEditor.ViewModels.ToolSystem;

namespace ArticleEditor.Controls.ToolSystem
{
    public partial class ToolSystemGroupsContainer : UserControl
    {
        #region Events

        #region SelectionChanged
        /// <summary>
        /// Identifies the SelectionChanged routed event.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged",
                                                                                                    RoutingStrategy.Bubble,
                                                                                                    typeof(SelectionChangedEventHandler),
                                                                                                    typeof(ToolSystemGroupsContainer));

        /// <summary>
        /// Occurs when the selection in this control changes.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;
        #endregion
        #endregion
        #region DependencyProperties
        /// <summary>
        /// Defaults to false. The change callback copies the new value into the view model, but
        /// only when a view model is already the DataContext.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyDependencyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ToolSystemGroupsContainer), new FrameworkPropertyMetadata(false, OnIsReadOnlyPropertyChanged));

        private static void OnIsReadOnlyPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered for this type, so source is always a
            // ToolSystemGroupsContainer.
            ToolSystemGroupsContainer control = source as ToolSystemGroupsContainer;
            if(control.DataContext is ToolSystemGroupsContainerViewModel toolSystemGroupsContainerViewModel)
            {
                toolSystemGroupsContainerViewModel.IsReadOnly = (bool) e.NewValue;
            }
        }

        /// <summary>
        /// This is the CLR wrapper. WPF bindings and XAML set the dependency property directly,
        /// bypassing this setter, so the sync logic lives in the change callback rather than here.
        /// </summary>
        public bool IsReadOnly
        {
            get => (bool) this.GetValue(IsReadOnlyDependencyProperty);
            set => this.SetValue(IsReadOnlyDependencyProperty, value);
        }
        #endregion

        public ToolSystemGroupsContainer()
        {
            InitializeComponent();
            // This covers the case where IsReadOnly was set before the view model arrived. In that
            // case the change callback found no view model, so the value is copied here instead.
            this.DataContextChanged += (s,e) =>
                                       {
                                           if(DataContext is ToolSystemGroupsContainerViewModel toolSystemGroupsContainerViewModel)
                                           {
                                               toolSystemGroupsContainerViewModel.IsReadOnly  =  IsReadOnly;
                                               // Each view model assigned as DataContext gets its
                                               // own handler. The handler stays attached after the
                                               // DataContext changes to another object.
                                               toolSystemGroupsContainerViewModel.PropertyChanged += (_Sender,_Args)  =>
                                                                                                     {
                                                                                                         if(string.Equals(_Args.PropertyName,nameof(ToolSystemGroupsContainerViewModel.SelectedToolSystemRectangleViewModel)))
                                                                                                         {
                                                                                                             // The removed list is always empty, and the added
                                                                                                             // list holds exactly one entry: the new selection.
                                                                                                             // For example, after a tab change sets the selection
                                                                                                             // to null, the added list contains one null.
                                                                                                             IList empty  = new List<ToolSystemRectangleViewModel>();
                                                                                                             IList wrapper = new List<ToolSystemRectangleViewModel>();
                                                                                                             wrapper.Add(toolSystemGroupsContainerViewModel.SelectedToolSystemRectangleViewModel);

                                                                                                             // The args carry SelectionChangedEvent, but they go
                                                                                                             // to the plain CLR SelectionChanged event rather
                                                                                                             // than through RaiseEvent. As a result, only direct
                                                                                                             // subscribers are called and nothing bubbles.
                                                                                                             SelectionChangedEventArgs args = new SelectionChangedEventArgs(SelectionChangedEvent,empty,wrapper);
                                                                                                             SelectionChanged?.Invoke(this, args);
                                                                                                         }
                                                                                                     };
                                           }
                                       };
        }

        #region Events

        #region Event handler

        /// <summary>
        /// Any selection change reaching this handler clears the selected rectangle. Through the
        /// PropertyChanged handler above, that in turn raises this control's SelectionChanged.
        /// </summary>
        private void TabControl_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            if(DataContext is ToolSystemGroupsContainerViewModel viewModel)
            {
                viewModel.SelectedToolSystemRectangleViewModel = null;
            }
            

          
        }
        #endregion

        #endregion
    }
}
