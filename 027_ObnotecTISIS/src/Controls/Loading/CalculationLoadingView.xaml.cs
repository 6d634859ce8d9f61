/*
 * A MahApps flyout that moves between a started and a hidden visual state as it opens and closes,
 * and keeps a root grid translated off one side by its own measured width. Each open change first
 * switches the visual state and then sets TranslateHeight from the hosting window's position. The
 * _IsOpen and _OpenedBefore fields carry state between the open handler, the state switch and the
 * show storyboard's completion handler. The keyframes can only be adjusted after the template is
 * applied, so OnApplyTemplate performs the first positioning.
 */
using MahApps.Metro.Controls;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization.Languages;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.Views.EditionView;

namespace Obnotec.TISIS.Controls.Loading
{
    /// <summary>
    /// Interaction logic for CalculationLoadingView.xaml
    /// </summary>
    public partial class CalculationLoadingView : Flyout, INotifyPropertyChanged, IDisposable
    {
        #region Private members

        /// <summary>
        /// _IsOpen holds the last IsOpen value seen by the open handler; _OpenedBefore becomes true
        /// after the first state switch or show-storyboard completion and lets a close play the
        /// hide state.
        /// </summary>
        private bool _OpenedBefore = false, _IsOpen = false;
        private ProgramDocumentBase _Document;
        private double _TranslateHeight;
        private Settings.Configuration.Settings _Settings;
        private EditionMainView _EditionMainView;

        #endregion Private members

        #region Construcotrs

        static CalculationLoadingView()
        {
            // Overriding the default style key makes template lookup use this type's style rather
            // than the base Flyout style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CalculationLoadingView), new FrameworkPropertyMetadata(typeof(CalculationLoadingView)));
        }

        public CalculationLoadingView(EditionMainView _EditionMainView)
        {
            _OpenedBefore = false;

            // EditionMainView is assigned before the handler is attached because the open handler
            // reads its window.
            this.EditionMainView = _EditionMainView;

            InitializeComponent();

            IsOpenChanged += OnIsOpenChanged;
        }

        #endregion Construcotrs

        #region Event Handlers

        private void OnIsOpenChanged(object _Sender, RoutedEventArgs _E)
        {
            OnIsOpenChanged(IsOpen);

            // Adds the hosting window's top edge, in main-window coordinates, to that window's
            // height and subtracts 130; for example Y = 50 and ActualHeight = 600 give 520.
            var offset = (Window.GetWindow(EditionMainView).TranslatePoint(new Point(0, 0), Application.Current.MainWindow)).Y +
                            Window.GetWindow(EditionMainView).ActualHeight - 130;

            TranslateHeight = offset;
        }

        #endregion Event Handlers

        #region Properties

        /// <summary>
        /// Each setter raises PropertyChanged with its own name and has no equality check, so every
        /// assignment notifies.
        /// </summary>
        public EditionMainView EditionMainView
        {
            get { return _EditionMainView; }
            set
            {
                _EditionMainView = value;
                OnPropertyChanged(nameof(EditionMainView));
            }
        }

        public Settings.Configuration.Settings Settings
        {
            get { return _Settings; }
            set
            {
                _Settings = value;
                OnPropertyChanged(nameof(Settings));
            }
        }

        public ProgramDocumentBase Document
        {
            get
            {
                return _Document;
            }
            set
            {
                _Document = value;
                OnPropertyChanged(nameof(Document));
            }
        }

        public double TranslateHeight
        {
            get { return _TranslateHeight; }
            set
            {
                _TranslateHeight = value;
                OnPropertyChanged(nameof(TranslateHeight));
            }
        }

        #endregion Properties

        #region Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template has no show storyboard, neither the completion handler nor the
            // initial positioning is applied.
            Storyboard _ShowStoryboard = (Storyboard)GetTemplateChild(CalculationLoadingResources.ShowStoryboard);

            if (_ShowStoryboard == null)
            {
                return;
            }

            _ShowStoryboard.Completed += OnCompletedShowStoryboard;

            AnimateToPosition(Position);
        }

        /// <summary>
        /// The hide-top margin depends on the Position property, while the horizontal side depends
        /// on the argument.
        /// </summary>
        internal void AnimateToPosition(Position _Position)
        {
            Grid _RealRoot = (Grid)GetTemplateChild(CalculationLoadingResources.PART_RealRoot);

            if (_RealRoot == null)
            {
                return;
            }

            EasingDoubleKeyFrame leftOpenAnimation = (EasingDoubleKeyFrame)GetTemplateChild(CalculationLoadingResources.LeftOpenAnimation);
            EasingDoubleKeyFrame rightOpenAnimation = (EasingDoubleKeyFrame)GetTemplateChild(CalculationLoadingResources.RightOpenAnimation);
            EasingDoubleKeyFrame hideTopMarginAnimation = (EasingDoubleKeyFrame)GetTemplateChild(CalculationLoadingResources.HideTopMarginAnimation);
            EasingDoubleKeyFrame topOpenAnimation = (EasingDoubleKeyFrame)GetTemplateChild(CalculationLoadingResources.TopOpenAnimation);

            // All four keyframes must exist, even though only the left-open and hide-top-margin
            // keyframes are written here.
            if (leftOpenAnimation == null || hideTopMarginAnimation == null || rightOpenAnimation == null || topOpenAnimation == null)
            {
                return;
            }

            if (Position == Position.Left || Position == Position.Top)
            {
                hideTopMarginAnimation.Value = Constants.VisibleMarginTwo;
            }
            // Measuring with unbounded size gives the grid's natural DesiredSize regardless of
            // current layout, which the offsets below depend on.
            _RealRoot.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            VerticalAlignment = VerticalAlignment.Stretch;

            // With a DesiredSize.Width of 300, any side except Right sets the keyframe and the
            // starting X translation to -300, just off the left edge. Right uses +300.
            if (_Position != Position.Right)
            {
                HorizontalAlignment = HorizontalAlignment.Left;
                leftOpenAnimation.Value = -_RealRoot.DesiredSize.Width;
                _RealRoot.RenderTransform = new TranslateTransform(-_RealRoot.DesiredSize.Width, 0);
            }
            else
            {
                HorizontalAlignment = HorizontalAlignment.Right;
                leftOpenAnimation.Value = _RealRoot.DesiredSize.Width;
                _RealRoot.RenderTransform = new TranslateTransform(_RealRoot.DesiredSize.Width, 0);
            }
        }

        /// <summary>
        /// Unlike AnimateToPosition, this path neither re-measures nor resets RenderTransform while
        /// open, so only the keyframe values follow the last measured width.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo _SizeInfo)
        {
            base.OnRenderSizeChanged(_SizeInfo);

            if (!_SizeInfo.WidthChanged && !_SizeInfo.HeightChanged)
            {
                return;
            }

            // When closed, a full reposition is done, including the render transform.
            if (!IsOpen)
            {
                AnimateToPosition(Position);
                return;
            }

            Grid _RealRoot = (Grid)GetTemplateChild(CalculationLoadingResources.PART_RealRoot);

            if (_RealRoot == null)
            {
                return;
            }

            EasingDoubleKeyFrame leftOpenAnimation = (EasingDoubleKeyFrame)GetTemplateChild(CalculationLoadingResources.LeftOpenAnimation);
            EasingDoubleKeyFrame rightOpenAnimation = (EasingDoubleKeyFrame)GetTemplateChild(CalculationLoadingResources.RightOpenAnimation);
            EasingDoubleKeyFrame hideTopMarginAnimation = (EasingDoubleKeyFrame)GetTemplateChild(CalculationLoadingResources.HideTopMarginAnimation);
            EasingDoubleKeyFrame topOpenAnimation = (EasingDoubleKeyFrame)GetTemplateChild(CalculationLoadingResources.TopOpenAnimation);

            if (leftOpenAnimation == null || hideTopMarginAnimation == null || rightOpenAnimation == null || topOpenAnimation == null)
            {
                return;
            }

            if (Position == Position.Left || Position == Position.Top)
            {
                hideTopMarginAnimation.Value = Constants.VisibleMarginTwo;
            }

            if (Position != Position.Right)
            {
                leftOpenAnimation.Value = -_RealRoot.DesiredSize.Width;
                return;
            }

            leftOpenAnimation.Value = _RealRoot.DesiredSize.Width;
        }

        /// <summary>
        /// Opening always switches to the started state. Closing switches to hide only after an
        /// earlier open or completed show, so a flyout that was never opened plays no hide
        /// transition.
        /// </summary>
        private void OnIsOpenChanged(object obj)
        {
            _IsOpen = (bool)obj;

            if (_IsOpen)
            {
                _CalculationStarted();
                return;
            }

            if (_OpenedBefore)
            {
                _CalculationStarted();
            }
        }

        private void _CalculationStarted()
        {
            _OpenedBefore = true;

            // Chooses the state from _IsOpen, so the same method serves both opening and closing.
            var res = VisualStateManager.GoToState(this, _IsOpen ? CalculationLoadingResources.StartedStateName : CalculationLoadingResources.HideStateName, true);
        }

        /// <summary>
        /// If the flyout was closed while the show storyboard ran, the control ends in the hidden
        /// state once that animation finishes.
        /// </summary>
        private void OnCompletedShowStoryboard(object _Sender, EventArgs _E)
        {
            _OpenedBefore = true;
            if (!_IsOpen)
            {
                var res = VisualStateManager.GoToState(this, CalculationLoadingResources.HideStateName, true);
            }
        }

        public void Dispose()
        {
            // Only the IsOpenChanged handler is detached. The storyboard Completed subscription
            // remains.
            IsOpenChanged -= OnIsOpenChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list even if subscribers change in between.
            PropertyChangedEventHandler _Handler = PropertyChanged;

            if (_Handler == null)
            {
                return;
            }

            _Handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion Methods
    }
}
