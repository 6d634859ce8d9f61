namespace Obnotec.TISIS.Controls
{
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Effects;

    /// <summary>
    /// Interaction logic for PopupTranslucentWindow.xaml.
    /// </summary>
    public class PopupTranslucentWindow : UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// The effect on construction
        /// </summary>
        private System.Windows.Media.Effects.Effect onConstructionEffect = null;

        /// <summary>
        /// True if this type has been initialized.
        /// </summary>
        private bool contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupTranslucentWindow"/> class.
        /// </summary>
        public PopupTranslucentWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>Identifies the <see cref="BlurRadiusProperty"/> dependency property.</summary>
        public static readonly DependencyProperty BlurRadiusProperty = DependencyProperty.Register(
            nameof(BlurRadius),
            typeof(double),
            typeof(PopupTranslucentWindow),
            new FrameworkPropertyMetadata(20.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        /// <summary>Identifies the <see cref="BackgroundGridProperty"/> dependency property.</summary>
        public static readonly DependencyProperty BackgroundGridProperty = DependencyProperty.Register(
            nameof(BackgroundGrid),
            typeof(Grid),
            typeof(PopupTranslucentWindow),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>Identifies the <see cref="ContentViewProperty"/> dependency property.</summary>
        public static readonly DependencyProperty ContentViewProperty = DependencyProperty.Register(
            nameof(ContentView),
            typeof(FrameworkElement),
            typeof(PopupTranslucentWindow),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Gets or sets PopupTranslucentWindow.BlurRadius
        /// </summary>
        public double BlurRadius
        {
            get
            {
                return (double)this.GetValue(BlurRadiusProperty);
            }

            set
            {
                this.SetValue(BlurRadiusProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets PopupTranslucentWindow.BackgroundGrid
        /// </summary>
        public Grid BackgroundGrid
        {
            get
            {
                return (Grid)this.GetValue(BackgroundGridProperty);
            }

            set
            {
                this.SetValue(BackgroundGridProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets PopupTranslucentWindow.ContentView
        /// </summary>
        public FrameworkElement ContentView
        {
            get
            {
                return (FrameworkElement)this.GetValue(ContentViewProperty);
            }

            set
            {
                this.SetValue(ContentViewProperty, value);
            }
        }

        /// <summary>
        /// For Applying effect when visibility of user control is changed
        /// </summary>
        /// <param name="_Sender">The object that called the function</param>
        /// <param name="_E">Used to determine if  visibility is visisble or not </param>
        private void PopupTranslucentWindow_OnIsVisibleChanged(object _Sender, DependencyPropertyChangedEventArgs _E)
        {
            if ((bool)_E.NewValue)
            {
                this.onConstructionEffect = this.BackgroundGrid.Effect;
                Grid backgroundGrid = this.BackgroundGrid;
                BlurEffect blurEffect = new BlurEffect();
                blurEffect.Radius = this.BlurRadius;
                backgroundGrid.Effect = blurEffect;
            }
            else
            {
                this.BackgroundGrid.Effect = this.onConstructionEffect;
            }
        }


        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this.contentLoaded)
            {
                return;
            }

            this.contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/TISIS.Base;component/controls/popuptranslucentwindow.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 2)
            {
                ((PopupTranslucentWindow)(target)).IsVisibleChanged += this.PopupTranslucentWindow_OnIsVisibleChanged;             
            }
            else
            {
                this.contentLoaded = true;
            }
        }
    }
}
