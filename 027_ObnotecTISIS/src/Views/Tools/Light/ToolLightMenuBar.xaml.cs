/*
 * A WPF menu bar control for the light tool view. It exposes Document and MainViewModel as
 * dependency properties, which bind two-way by default. ToolsLightMainView is an ordinary property
 * that announces changes through INotifyPropertyChanged. The constructor makes the control its own
 * DataContext, so bindings in its XAML resolve against these properties. Button clicks are passed
 * straight to ToolsLightMainView, so it must be set before any button is pressed.
 */
#region Imports

using System;
using System.Windows;
using System.Windows.Controls;

using ComponentModel = System.ComponentModel;

using Obnotec.TISIS.Document;

#endregion Imports

namespace Obnotec.TISIS.Views.Tools.Light
{
    /// <summary>
    /// Logica di interazione per ToolLightMenuBar.xaml
    /// </summary>
    public partial class ToolLightMenuBar : UserControl, ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// BindsTwoWayByDefault makes a binding on Document without an explicit Mode push values
        /// back to its source. The default value is null.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty =
                   DependencyProperty.Register("Document",
                                               typeof(ProgramDocument),
                                               typeof(ToolLightMenuBar),
                                               new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty MainViewModelProperty =
                    DependencyProperty.Register("MainViewModel",
                                                typeof(MainViewModel),
                                                typeof(ToolLightMenuBar),
                                                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ProgramDocument Document
        {
            get
            {
                return (ProgramDocument)GetValue(DocumentProperty);
            }
            set
            {
                SetValue(DocumentProperty, value);
            }
        }

        public MainViewModel MainViewModel
        {
            get
            {
                return (MainViewModel)GetValue(MainViewModelProperty);
            }
            set
            {
                SetValue(MainViewModelProperty, value);
            }
        }

        /// <summary>
        /// This is a plain CLR property rather than a dependency property. Bindings learn of a new
        /// value only through the PropertyChanged event raised in the setter.
        /// </summary>
        private ToolsLightMainView m_ToolsLightMainView;
        public ToolsLightMainView ToolsLightMainView
        {
            get
            {
                return m_ToolsLightMainView;
            }
            set
            {
                m_ToolsLightMainView = value;
                OnPropertyChanged("ToolsLightMainView");
            }
        }

        #endregion Properties

        #region Constructor
        public ToolLightMenuBar()
        {
            InitializeComponent();
            // Setting DataContext after InitializeComponent replaces any inherited context. A
            // binding placed on this control's own properties without an explicit source therefore
            // resolves against the control itself, not the parent's data.
            DataContext = this;
        }
        #endregion Constructor

        #region Events

        public event ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            ComponentModel.PropertyChangedEventHandler LocalPropertyChanged = PropertyChanged;
            if (LocalPropertyChanged != null) LocalPropertyChanged(this, new ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// If ToolsLightMainView has not been set, this call throws a NullReferenceException.
        /// </summary>
        private void ButtonAddTool_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            ToolsLightMainView.AddToolLight();
        }

        /// <summary>
        /// Sorting is delegated entirely to the main view. This handler passes no arguments and
        /// does not read the sort result.
        /// </summary>
        private void ButtonSortArticleNumber_OnClick(Object _Sender, RoutedEventArgs _E)
        {
            ToolsLightMainView.SortByArticleNumber();
        }

        #endregion
    }
}
