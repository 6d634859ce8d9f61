#pragma warning disable 1591

namespace Obnotec.TISIS.Controls {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shapes;
    using System.Windows.Shell;
    using Singletons;
    
    
    /// <summary>
    /// PartTimeBar
    /// </summary>
    public class PartTimeBar : System.Windows.Controls.ProgressBar, System.Windows.Markup.IComponentConnector {
        
        private System.Windows.Shapes.Rectangle partBackground;
        
        private System.Windows.Shapes.Rectangle partTransparent;
        
        private System.Windows.Shapes.Polygon partMin;
        
        private System.Windows.Shapes.Polygon partMax;
        
        private System.Windows.Shapes.Polygon partAverage;
        
        private bool _contentLoaded;
        
        public PartTimeBar() {
            InitializeComponent();
            Loaded += new RoutedEventHandler(PartTimeBar_Loaded);
        }
        
        public static readonly DependencyProperty CurrentPartTimeProperty = DependencyProperty.Register(StringResources.ReadInternedString(84175), typeof(double), typeof(PartTimeBar), new PropertyMetadata(ResourceReader.ReadDouble(34656), new PropertyChangedCallback(OnCurrentPartTimeChanged)));
        
        public static readonly DependencyProperty MinPartTimeProperty = DependencyProperty.Register(StringResources.ReadInternedString(84206), typeof(double), typeof(PartTimeBar), new PropertyMetadata(ResourceReader.ReadDouble(34664), new PropertyChangedCallback(OnMinPartTimeChanged)));
        
        public static readonly DependencyProperty MaxPartTimeProperty = DependencyProperty.Register(StringResources.ReadInternedString(84229), typeof(double), typeof(PartTimeBar), new PropertyMetadata(ResourceReader.ReadDouble(34672), new PropertyChangedCallback(OnMaxPartTimeChanged)));
        
        public static readonly DependencyProperty AveragePartTimeProperty = DependencyProperty.Register(StringResources.ReadInternedString(84252), typeof(double), typeof(PartTimeBar), new PropertyMetadata(ResourceReader.ReadDouble(34680), new PropertyChangedCallback(OnAveragePartTimeChanged)));
        
        private static void OnCurrentPartTimeChanged(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs) {
            (_DependencyObject as PartTimeBar).SetValue((double)_DependencyPropertyChangedEventArgs.NewValue);
        }
        
        private static void OnMinPartTimeChanged(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs) {
            (_DependencyObject as PartTimeBar).SetMinimum((double)_DependencyPropertyChangedEventArgs.NewValue);
        }
        
        private static void OnMaxPartTimeChanged(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs) {
            (_DependencyObject as PartTimeBar).SetMaximum((double)_DependencyPropertyChangedEventArgs.NewValue);
        }
        
        private static void OnAveragePartTimeChanged(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs) {
            (_DependencyObject as PartTimeBar).SetAverage((double)_DependencyPropertyChangedEventArgs.NewValue);
        }
        
        public double CurrentPartTime {
            get { return (double)GetValue(CurrentPartTimeProperty); }
            set { SetValue(CurrentPartTimeProperty, value); }
        }
        
        public double MinPartTime {
            get { return (double)GetValue(MinPartTimeProperty); }
            set { SetValue(MinPartTimeProperty, value); }
        }
        
        public double MaxPartTime {
            get { return (double)GetValue(MaxPartTimeProperty); }
            set { SetValue(MaxPartTimeProperty, value); }
        }
        
        public double AveragePartTime {
            get { return (double)GetValue(AveragePartTimeProperty); }
            set { SetValue(AveragePartTimeProperty, value); }
        }
        
        private void PartTimeBar_Loaded(object sender, RoutedEventArgs e) {
            partTransparent = GetTemplateChild(StringResources.ReadInternedString(83887)) as System.Windows.Shapes.Rectangle;
            partBackground = GetTemplateChild(StringResources.ReadInternedString(83916)) as System.Windows.Shapes.Rectangle;
            partMin = GetTemplateChild(StringResources.ReadInternedString(83937)) as System.Windows.Shapes.Polygon;
            partMax = GetTemplateChild(StringResources.ReadInternedString(83982)) as System.Windows.Shapes.Polygon;
            partAverage = GetTemplateChild(StringResources.ReadInternedString(84027)) as System.Windows.Shapes.Polygon;
            SetMaximum(MaxPartTime);
            SetMinimum(MinPartTime);
            SetAverage(AveragePartTime);
        }
        
        public void SetMaximum(double _MaxPartTime) {
            if (partMax == null && partBackground == null) {
                return;
            }
            Maximum = _MaxPartTime * ResourceReader.ReadDouble(34480);
            RefreshIndicators();
        }
        
        public void SetMinimum(double _MinPartTime) {
            if (partMin == null && partBackground == null) {
                return;
            }
            Minimum = _MinPartTime * ResourceReader.ReadDouble(34488);
            RefreshIndicators();
        }
        
        public void SetAverage(double _AveragePartTime) {
            if (partAverage == null && partBackground == null) {
                return;
            }
            RefreshIndicators();
        }
        
        public void RefreshIndicators() {
            double position = partBackground.ActualWidth / (Maximum - Minimum) * (MinPartTime - Minimum);
            position -= partMin.ActualWidth / ResourceReader.ReadDouble(34496);
            if (double.IsNaN(position) || double.IsInfinity(position) || position < ResourceReader.ReadDouble(34504)) {
                position = ResourceReader.ReadDouble(34512);
            }
            partMin.Margin = new Thickness(position, ResourceReader.ReadDouble(34520), ResourceReader.ReadDouble(34528), ResourceReader.ReadDouble(34536));
            
            position = partBackground.ActualWidth / (Maximum - Minimum) * (MaxPartTime - Minimum);
            position -= partMax.ActualWidth / ResourceReader.ReadDouble(34544);
            if (double.IsNaN(position) || double.IsInfinity(position) || position < ResourceReader.ReadDouble(34552)) {
                position = ResourceReader.ReadDouble(34560);
            }
            partMax.Margin = new Thickness(position, ResourceReader.ReadDouble(34568), ResourceReader.ReadDouble(34576), ResourceReader.ReadDouble(34584));
            
            position = partBackground.ActualWidth / (Maximum - Minimum) * (AveragePartTime - Minimum);
            position -= partAverage.ActualWidth / ResourceReader.ReadDouble(34592);
            if (double.IsNaN(position) || double.IsInfinity(position) || position < ResourceReader.ReadDouble(34600)) {
                position = ResourceReader.ReadDouble(34608);
            }
            partAverage.Margin = new Thickness(position, ResourceReader.ReadDouble(34616), ResourceReader.ReadDouble(34624), ResourceReader.ReadDouble(34632));
        }
        
        public void SetValue(double _CurrentPartTime) {
            Value = Math.Round(_CurrentPartTime, ResourceReader.ReadInt32(34640));
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/TISIS.Base;component/progressbar.xaml", System.UriKind.Relative);
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            _contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
