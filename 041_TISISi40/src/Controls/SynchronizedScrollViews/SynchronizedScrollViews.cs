/*
 * Content control with three extra content slots, HeaderContent, LeftContent and MainContent,
 * whose visual layout comes from the default style registered for this type. Each slot's change
 * callback removes the old object from the control's logical tree and adds the new one, so objects
 * placed in a slot are logical children of this control and can inherit values and resolve
 * resources through it.
 */
using System.Windows;
using System.Windows.Controls;

namespace TISIS.i40.Controls.SynchronizedScrollViews
{
    public class SynchronizedScrollViews : ContentControl
    {
        /// <summary>
        /// Each slot defaults to null and has its own callback, so the three slots update the
        /// logical tree independently.
        /// </summary>
        public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register("HeaderContent", typeof(object), typeof(SynchronizedScrollViews), new PropertyMetadata(null, OnHeaderContentPropertyChanged));
        public static readonly DependencyProperty LeftContentProperty = DependencyProperty.Register("LeftContent", typeof(object), typeof(SynchronizedScrollViews), new PropertyMetadata(null, OnLeftContentPropertyChanged));
        public static readonly DependencyProperty MainContentProperty = DependencyProperty.Register("MainContent", typeof(object), typeof(SynchronizedScrollViews), new PropertyMetadata(null, OnMainContentPropertyChanged));

        static SynchronizedScrollViews()
        {
            // Overriding the default style key makes WPF look up this type's own theme style
            // instead of using ContentControl's template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SynchronizedScrollViews), new FrameworkPropertyMetadata(typeof(SynchronizedScrollViews)));
        }

        private static void OnHeaderContentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as SynchronizedScrollViews).OnHeaderContentChanged(_E.OldValue, _E.NewValue);
        }

        private static void OnMainContentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as SynchronizedScrollViews).OnMainContentChanged(_E.OldValue, _E.NewValue);
        }

        private static void OnLeftContentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as SynchronizedScrollViews).OnLeftContentChanged(_E.OldValue, _E.NewValue);
        }

        /// <summary>
        /// Removing before adding keeps an object a logical child only while it sits in the slot; a
        /// null side is skipped, so clearing a slot only removes and filling an empty one only
        /// adds.
        /// </summary>
        private void OnHeaderContentChanged(object _OldHeaderContent, object _NewHeaderContent)
        {
            if (_OldHeaderContent != null)
            {
                RemoveLogicalChild(_OldHeaderContent);
            }

            if(_NewHeaderContent != null)
            {
                AddLogicalChild(_NewHeaderContent);
            }
        }

        private void OnMainContentChanged(object _OldMainContent, object _NewMainContent)
        {
            if (_OldMainContent != null)
            {
                RemoveLogicalChild(_OldMainContent);
            }

            if (_NewMainContent != null)
            {
                AddLogicalChild(_NewMainContent);
            }
        }

        private void OnLeftContentChanged(object _OldLeftContent, object _NewLeftContent)
        {
            if (_OldLeftContent != null)
            {
                RemoveLogicalChild(_OldLeftContent);
            }

            if (_NewLeftContent != null)
            {
                AddLogicalChild(_NewLeftContent);
            }
        }

        /// <summary>
        /// Bindable and Category only describe these properties for designers and tools; the
        /// behavior comes from the dependency properties.
        /// </summary>
        [System.ComponentModel.Bindable(true), System.ComponentModel.Category("Content")]
        public object HeaderContent
        {
            get { return GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }

        [System.ComponentModel.Bindable(true), System.ComponentModel.Category("Content")]
        public object LeftContent
        {
            get { return GetValue(LeftContentProperty); }
            set { SetValue(LeftContentProperty, value); }
        }

        [System.ComponentModel.Bindable(true), System.ComponentModel.Category("Content")]
        public object MainContent
        {
            get { return GetValue(MainContentProperty); }
            set { SetValue(MainContentProperty, value); }
        }
    }
}
