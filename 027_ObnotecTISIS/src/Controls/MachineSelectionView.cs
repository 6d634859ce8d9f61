namespace Obnotec.TISIS.Controls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Obnotec.TISIS.Monitoring;

    /// <summary>
    /// Interaction logic for MachineSelectionView.xaml
    /// </summary>
    public class MachineSelectionView : UserControl, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        private PropertyChangedEventHandler propertyChanged;
        private bool contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineSelectionView"/> class.
        /// </summary>
        public MachineSelectionView()
        {
            this.InitializeComponent();
        }

        /// <summary>Identifies the <see cref="SelectedMachineProperty"/> dependency property.</summary>
        public static readonly DependencyProperty SelectedMachineProperty = DependencyProperty.Register(
            nameof(SelectedMachine),
            typeof(TRIMachine),
            typeof(MachineSelectionView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>Identifies the <see cref="MainViewModelProperty"/> dependency property.</summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
            nameof(MainViewModel),
            typeof(MainViewModel),
            typeof(MachineSelectionView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>Identifies the <see cref="FilterProperty"/> dependency property.</summary>
        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register(
            nameof(Filter),
            typeof(FilterEventHandler),
            typeof(MachineSelectionView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, FilterPropertyChangedCallback));

        /// <summary>
        /// Gets and sets the <see cref="SelectedMachineProperty"/> dependency property.
        /// </summary>
        public TRIMachine SelectedMachine
        {
            get
            {
                return (TRIMachine)this.GetValue(SelectedMachineProperty);
            }

            set
            {
                this.SetValue(SelectedMachineProperty, value);
                this.OnPropertyChanged(nameof(this.SelectedMachine));
            }
        }

        /// <summary>
        /// Gets or sets MachineSelectionView.MainViewModel
        /// </summary>
        public MainViewModel MainViewModel
        {
            get
            {
                return (MainViewModel)this.GetValue(MainViewModelProperty);
            }

            set
            {
                this.SetValue(MainViewModelProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets MachineSelectionView.Filter
        /// </summary>
        public FilterEventHandler Filter
        {
            get
            {
                return (FilterEventHandler)this.GetValue(FilterProperty);
            }

            set
            {
                this.SetValue(FilterProperty, value);
            }
        }

        /// <summary>
        /// INotifyPropertyChanged - The event that is called when data in this view model has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldHandler = this.propertyChanged;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = oldHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref this.propertyChanged, newHandler, comparand);
                }
                while (oldHandler != comparand);
            }

            remove
            {
                PropertyChangedEventHandler oldHandler = this.propertyChanged;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = oldHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    oldHandler = Interlocked.CompareExchange(ref this.propertyChanged, newHandler, comparand);
                }
                while (oldHandler != comparand);
            }
        }

        /// <summary>
        /// Method to call when this object's properties have changed.
        /// </summary>
        /// <param name="_PropertyName">The name of the property changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler invocationList = this.propertyChanged;
            if (invocationList != null)
            {
                invocationList(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// This function is called when the value property is changed
        /// </summary>
        /// <param name="_DependencyObject">The object which value property is changed</param>
        /// <param name="_DependencyPropertyChangedEventArgs">The event Arguments containing the old and new values of the dependency property</param>
        private static void FilterPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            CollectionViewSource collectionViewSource = (CollectionViewSource)((MachineSelectionView)_DependencyObject).FindResource("collectionViewSource");
            if (collectionViewSource != null)
            {
                if (collectionViewSource.View != null)
                {
                    collectionViewSource.View.Refresh();
                }
            }
        }

        /// <summary>
        /// For filtering the list
        /// </summary>
        /// <param name="_Sender">The object that called the function</param>
        /// <param name="_E">Used to determine if to filter item or not</param>
        private void CollectionViewSource_OnFilter(object _Sender, FilterEventArgs _E)
        {
            if (this.Filter != null)
            {
                this.Filter(_Sender, _E);
            }
            else
            {
                _E.Accepted = true;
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
            System.Uri resourceLocater = new System.Uri("/TISIS.Base;component/views/machineselectionview.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 3)
            {
                ((System.Windows.Data.CollectionViewSource)(target)).Filter += this.CollectionViewSource_OnFilter;  
            }
            else
            {
                this.contentLoaded = true;
            }
        }
    }
}
