/*
 * Hosts a multi-step wizard built from a list of step views. SelectedViewIndex is the single
 * navigation state that the button visibility flags, the visited marks and forward navigation all
 * derive from. Moving forward hands each step's shared object to the next step's OnNavigateTo.
 * Done passes the last step's shared objects to EndCommand. Next, Done and clicks on later step
 * headers are gated by each step's CanSkipped and CanGoToNextStep checks.
 */
using ISOTracer.Steps;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Common.Utils;

namespace ISOTracer.Controls.Wizard
{
    public partial class WizardViewer : INotifyPropertyChanged
    {
        private int m_SelectedViewIndex;
        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(WizardViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty EndCommandProperty = DependencyProperty.Register("EndCommand", typeof(ICommand), typeof(WizardViewer), new PropertyMetadata(null));

        public static readonly DependencyProperty ViewsProperty = DependencyProperty.Register("Views", typeof(List<IStepView>), typeof(WizardViewer), new PropertyMetadata(null, ViewPropertyChangedCallback));
        private WizardItem m_SelectedWizardItem;

        public WizardViewer()
        {
            // Always enabled at first. The SelectedWizardItem setter replaces this predicate with
            // one for the selected step.
            NextCommand = new RelayCommand(_ => Next(), _ => true);
            DoneCommand = new RelayCommand(_ => Done(),_ =>
            {
                WizardItem _LastItem = WizardItems.LastOrDefault();
                // Done only enables when the last step says it can move on, or has no check, as
                // for Next; it is asked with a null argument.
                return _LastItem != null && (_LastItem.WizardView.CanGoToNextStep == null || _LastItem.WizardView.CanGoToNextStep(null));
            });

            WizardItems = new ObservableCollection<WizardItem>();

            InitializeComponent();
        }

        public ICommand CancelCommand { get => (ICommand)GetValue(CancelCommandProperty); set => SetValue(CancelCommandProperty, value); }

        public ICommand EndCommand { get => (ICommand)GetValue(EndCommandProperty); set => SetValue(EndCommandProperty, value); }

        public ICommand NextCommand { get; set; }

        public ICommand DoneCommand { get; set; }

        private static void ViewPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            if (!(_D is WizardViewer _Viewer))
                return;

            if (_E.NewValue is List<IStepView> _Views)
            {
                // Numbers count only the accepted views. For views [A, B, C] where B is not a
                // UserControl, A becomes item 1 and C becomes item 2.
                short _Number = 1;
                foreach (IStepView _View in _Views)
                {
                    if (_View is UserControl _UserControl)
                    {
                        if (_View is IWizardView _WizardView)
                        {
                            WizardItem _WizardItem = new WizardItem { View = _UserControl, WizardView = _WizardView, Number = _Number };
                            _Viewer.WizardItems.Add(_WizardItem);
                            _Number++;
                        }
                    }
                }

                // This runs the index setter even when the index is already 0. Its 0-to-0 branch
                // reads WizardItems[0], so the list must yield at least one accepted view.
                _Viewer.SelectedViewIndex = 0;
            }
        }

        public List<IStepView> Views { get => (List<IStepView>)GetValue(ViewsProperty); set => SetValue(ViewsProperty, value); }

        public ObservableCollection<WizardItem> WizardItems { get; set; }

        /// <summary>
        /// With three items: at index 2, Done shows and Next hides; at index 0, Cancel and Next
        /// show. These flags are re-announced only when SelectedViewIndex is set.
        /// </summary>
        public bool IsDoneButtonVisible => SelectedViewIndex == WizardItems.Count - 1;

        public bool IsPreviousButtonVisible => SelectedViewIndex > 0;

        public bool IsNextButtonVisible => SelectedViewIndex < WizardItems.Count - 1;

        public bool IsCancelButtonVisibility => SelectedViewIndex == 0;

        // ReSharper disable once UnusedMember.Global
        public WizardItem SelectedWizardItem
        {
            get => m_SelectedWizardItem;
            set
            {
                m_SelectedWizardItem = value;
                if (value != null)
                {
                    ((RelayCommand)NextCommand).CanExecutePredicate = _ => value.WizardView.CanSkipped || value.WizardView.CanGoToNextStep == null || value.WizardView.CanGoToNextStep(null);
                }
                OnPropertyChanged();
            }
        }

        public int SelectedViewIndex
        {
            get => m_SelectedViewIndex;
            set
            {
                int _OldIndex = m_SelectedViewIndex;
                int _NewIndex = value;

                // Only a 0-to-0 assignment, as made after loading views, reaches this call. The
                // first step then gets OnNavigateTo(0) with no shared object.
                if (_OldIndex == 0 && _NewIndex == 0)
                    WizardItems[0].WizardView.OnNavigateTo(0);

                // A forward jump makes each step hand its GetSharedObject result to the following
                // step, in order. Going from 0 to 2 calls item 1's OnNavigateTo with item 0's
                // object, then item 2's with item 1's. Moving backwards calls nothing.
                if (_OldIndex < _NewIndex)
                {
                    for (int _Idx = _OldIndex; _Idx <= _NewIndex; _Idx++)
                    {
                        WizardItem _Item = WizardItems[_Idx];
                        if (_Idx + 1 <= _NewIndex)
                        {
                            WizardItems[_Idx + 1].WizardView.OnNavigateTo(0, _Item.WizardView.GetSharedObject());
                        }
                    }
                }

                // The field changes only after the chained calls. All four button visibility flags
                // are then re-announced, because each is computed from this index.
                m_SelectedViewIndex = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsPreviousButtonVisible));
                OnPropertyChanged(nameof(IsNextButtonVisible));
                OnPropertyChanged(nameof(IsDoneButtonVisible));
                OnPropertyChanged(nameof(IsCancelButtonVisibility));

                Visited();
            }
        }

        /// <summary>
        /// Marks every step up to and including the current one as visited and clears the rest.
        /// Going back from index 3 to 1 unmarks items 2 and 3.
        /// </summary>
        private void Visited()
        {
            if (WizardItems.Count == 0)
                return;

            for (int _Idx = 0; _Idx <= SelectedViewIndex; _Idx++)
                WizardItems[_Idx].IsVisited = true;

            for (int _Idx = SelectedViewIndex + 1; _Idx < WizardItems.Count; _Idx++)
                WizardItems[_Idx].IsVisited = false;
        }

        private void PreviousButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            if (SelectedViewIndex == 0)
                return;
            SelectedViewIndex--;
        }

        private void Next()
        {
            // Stops at the last item; finishing is left to DoneCommand.
            if (SelectedViewIndex + 1 == WizardItems.Count)
                return;
            SelectedViewIndex++;
        }

        private void Done()
        {
            // Nothing happens without an EndCommand. Otherwise it receives a new list holding only
            // the last step's shared objects, or an empty list when there are no items.
            if (EndCommand != null)
            {
                List<SharedObject> _FinalSharedObj = new List<SharedObject>();
                if (WizardItems.Count > 0)
                    _FinalSharedObj.AddRange(WizardItems.Last().WizardView.GetSharedObject());

                EndCommand.Execute(_FinalSharedObj);
            }
        }

        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
        }

        /// <summary>
        /// Filters clicks on step headers; setting Handled stops the preview mouse-down from going
        /// further. Earlier steps are let through. The current step, and a click whose DataContext
        /// is not a WizardItem, are swallowed. A header not found in WizardItems returns without
        /// setting Handled.
        /// </summary>
        private void TabItemOnPreviewMouseDown(object _Sender, MouseButtonEventArgs _E)
        {
            if (!(_Sender is FrameworkElement _FWE))
                return;

            bool _Handled = true;
            WizardItem _WizardItem = _FWE.DataContext as WizardItem;
            if (_WizardItem != null)
            {
                int _ClickedItemIndex = WizardItems.IndexOf(_WizardItem);

                if (_ClickedItemIndex < 0)
                    return;

                if (_ClickedItemIndex < m_SelectedViewIndex)
                    _Handled = false;

                if (_ClickedItemIndex > m_SelectedViewIndex)
                {
                    bool _Passed = false;
                    // Checks the current step and every step before the clicked one. For current 0
                    // and clicked 2, steps 0 and 1 are checked. The first step that cannot be
                    // skipped and fails its check blocks the click.
                    for (int _Idx = m_SelectedViewIndex; _Idx < _ClickedItemIndex; _Idx++)
                    {
                        WizardItem _Item = WizardItems[_Idx];
                        if (!_Item.WizardView.CanSkipped && _Item.WizardView.CanGoToNextStep != null && !_Item.WizardView.CanGoToNextStep(null))
                        {
                            _Passed = true;
                            break;
                        }
                    }
                    _Handled = _Passed;
                }
            }

            _E.Handled = _Handled;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        private void UIElement_OnPreviewMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
        }
    }
}
