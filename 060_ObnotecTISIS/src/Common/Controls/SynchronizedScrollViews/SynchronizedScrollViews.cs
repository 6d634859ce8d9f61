/*
 * A content control with four separately settable content slots (header, fixed left header, left
 * and main) and a horizontal scroll bar visibility setting, all held in dependency properties
 * registered once in the static constructor. Its look comes from a default style keyed by the
 * control's own type. When a content slot changes, a static change callback forwards the old and
 * new values to an instance handler. That handler moves the values in and out of the control's
 * logical tree so they count as children of this control.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Common.Controls.SynchronizedScrollViews
{
    public class SynchronizedScrollViews : ContentControl
    {
        #region Fields
        /// <summary>
        /// Identifiers for the dependency properties; being static readonly they can only be
        /// assigned in the static constructor, which runs before any instance exists.
        /// </summary>
        public static readonly DependencyProperty HeaderContentProperty;
        public static readonly DependencyProperty FixedLeftHeaderContentProperty;
        public static readonly DependencyProperty LeftContentProperty;
        public static readonly DependencyProperty MainContentProperty;
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty;
        #endregion Fields

        #region Constructors
        static SynchronizedScrollViews()
        {
            // The content properties are typed object and get no default value, so they start as
            // null and the first assignment reaches the callback with a null old value.
            HeaderContentProperty = DependencyProperty.Register("HeaderContent", typeof(object), typeof(SynchronizedScrollViews), new PropertyMetadata(OnHeaderContentPropertyChanged));
            FixedLeftHeaderContentProperty = DependencyProperty.Register("FixedLeftHeaderContent", typeof(object), typeof(SynchronizedScrollViews), new PropertyMetadata(OnFixedLeftHeaderContentPropertyChanged));
            LeftContentProperty = DependencyProperty.Register("LeftContent", typeof(object), typeof(SynchronizedScrollViews), new PropertyMetadata(OnLeftContentPropertyChanged));
            MainContentProperty = DependencyProperty.Register("MainContent", typeof(object), typeof(SynchronizedScrollViews), new PropertyMetadata(OnMainContentPropertyChanged));
            // The visibility property defaults to Hidden and has no change callback, so setting it
            // never touches the logical tree.
            HorizontalScrollBarVisibilityProperty = DependencyProperty.Register("HorizontalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(SynchronizedScrollViews), new PropertyMetadata(ScrollBarVisibility.Hidden));

            // Without this override WPF would keep using the ContentControl default style; with
            // it, the theme style whose key is this type supplies the template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SynchronizedScrollViews), new FrameworkPropertyMetadata(typeof(SynchronizedScrollViews)));
        }

        public SynchronizedScrollViews()
        {

        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Each static callback casts the owner back to this control and hands the raw old and new
        /// values to the matching instance handler.
        /// </summary>
        private static void OnHeaderContentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as SynchronizedScrollViews).OnHeaderContentPropertyChanged(_E.OldValue, _E.NewValue);
        }

        private static void OnFixedLeftHeaderContentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as SynchronizedScrollViews).OnFixedLeftHeaderContentPropertyChanged(_E.OldValue, _E.NewValue);
        }

        /// <summary>
        /// MainContent and LeftContent changes are routed to the handlers named
        /// OnMainHeaderContentPropertyChanged and OnLeftHeaderContentPropertyChanged.
        /// </summary>
        private static void OnMainContentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as SynchronizedScrollViews).OnMainHeaderContentPropertyChanged(_E.OldValue, _E.NewValue);
        }

        private static void OnLeftContentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as SynchronizedScrollViews).OnLeftHeaderContentPropertyChanged(_E.OldValue, _E.NewValue);
        }

        /// <summary>
        /// The old value is removed before the new one is added, so replacing A with B leaves only
        /// B as a logical child. Null on either side is skipped, so clearing a slot only removes
        /// and filling an empty slot only adds. As logical children, the contents inherit
        /// DataContext and resolve resources through this control.
        /// </summary>
        private void OnHeaderContentPropertyChanged(object _Old, object _New)
        {
            if ((_Old != null))
            {
                this.RemoveLogicalChild(_Old);
            }
            if ((_New != null))
            {
                this.AddLogicalChild(_New);
            }
        }

        private void OnFixedLeftHeaderContentPropertyChanged(object _Old, object _New)
        {
            if ((_Old != null))
            {
                this.RemoveLogicalChild(_Old);
            }
            if ((_New != null))
            {
                this.AddLogicalChild(_New);
            }
        }

        private void OnMainHeaderContentPropertyChanged(object _Old, object _New)
        {
            if ((_Old != null))
            {
                this.RemoveLogicalChild(_Old);
            }
            if ((_New != null))
            {
                this.AddLogicalChild(_New);
            }
        }

        private void OnLeftHeaderContentPropertyChanged(object _Old, object _New)
        {
            if ((_Old != null))
            {
                this.RemoveLogicalChild(_Old);
            }
            if ((_New != null))
            {
                this.AddLogicalChild(_New);
            }
        }


        #endregion Methods

        #region Properties
        /// <summary>
        /// The wrapper only calls GetValue and SetValue; XAML and bindings set the dependency
        /// property directly, so code added to this setter would not run for them.
        /// </summary>
        [Category("Content")]
        [Bindable(true)]
        public object HeaderContent
        {
            get
            {
                return this.GetValue(HeaderContentProperty);
            }
            set
            {
                this.SetValue(HeaderContentProperty, value);
            }
        }

        [Bindable(true)]
        [Category("Content")]
        public object FixedLeftHeaderContent
        {
            get
            {
                return this.GetValue(FixedLeftHeaderContentProperty);
            }
            set
            {
                this.SetValue(FixedLeftHeaderContentProperty, value);
            }
        }

        [Category("Content")]
        [Bindable(true)]
        public object LeftContent
        {
            get
            {
                return this.GetValue(LeftContentProperty);
            }
            set
            {
                this.SetValue(LeftContentProperty, value);
            }
        }

        [Bindable(true)]
        [Category("Content")]
        public object MainContent
        {
            get
            {
                return this.GetValue(MainContentProperty);
            }
            set
            {
                this.SetValue(MainContentProperty, value);
            }
        }

        [Category("Content")]
        [Bindable(true)]
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                // The cast cannot fail because the property is registered with type
                // ScrollBarVisibility and a default of that type.
                return (ScrollBarVisibility)this.GetValue(HorizontalScrollBarVisibilityProperty);
            }
            set
            {
                this.SetValue(HorizontalScrollBarVisibilityProperty, value);
            }
        }
        #endregion Properties
    }
}
