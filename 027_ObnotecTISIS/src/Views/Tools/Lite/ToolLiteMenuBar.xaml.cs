/*
 * Code-behind for a menu bar control that binds to itself and forwards its add-tool and
 * sort-by-article button clicks to an attached ToolsLiteMainView. Document and MainViewModel are
 * dependency properties meant for binding from outside, while ToolsLiteMainView is a plain
 * property that raises PropertyChanged.
 */
namespace Obnotec.TISIS.Views.Tools.Lite
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    using Obnotec.TISIS.Dockables;
    using Obnotec.TISIS.Document;

    public partial class ToolLiteMenuBar : UserControl, INotifyPropertyChanged
    {
        #region Fields

        private ToolsLiteMainView _ToolsLiteMainViewField;

        /// <summary>
        /// The default is default(UIElement), which is null, and a change triggers a new arrange
        /// pass.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(ProgramDocumentBase), typeof(ToolLiteMenuBar), new FrameworkPropertyMetadata(default(UIElement), FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(ToolLiteMenuBar), new FrameworkPropertyMetadata(default(UIElement), FrameworkPropertyMetadataOptions.AffectsArrange));

        #endregion Fields

        #region Constructor

        public ToolLiteMenuBar()
        {
            InitializeComponent();
            // Making the control its own DataContext lets bindings in its XAML that name no
            // explicit source resolve against its own properties.
            DataContext = this;
        }

        #endregion Constructor

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Properties

        public ProgramDocumentBase Document
        {
            get
            {
                return (ProgramDocumentBase)GetValue(DocumentProperty);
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

        public ToolsLiteMainView ToolsLiteMainView
        {
            get
            {
                return _ToolsLiteMainViewField;
            }

            set
            {
                // There is no equality check, so assigning the same view again still raises
                // PropertyChanged.
                _ToolsLiteMainViewField = value;
                OnPropertyChanged("ToolsLiteMainView");
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// CallerMemberName fills in the name when a caller omits it; the setter above passes it
        /// explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion Methods

        #region Other

        /// <summary>
        /// ToolsLiteMainView must be assigned before either button is clicked, because these
        /// handlers dereference it without a null check.
        /// </summary>
        private void ButtonAddTool_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolsLiteMainView.AddToolLite();
        }

        private void ButtonSortArticleNumber_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ToolsLiteMainView.SortToolArticle();
        }

        #endregion Other
    }
}
