using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Obnotec.TISIS.Common.Controls.TreeViewControl;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Views.MachineSettings
{
    /// <summary>
    /// Logique d'interaction pour MachineSettingsMainView.xaml
    /// </summary>
    public partial class MachineSettingsMainView : UserControl
    {
        #region Dependency Property
        /// <summary>
        /// <see cref="MachineViewModel"/>
        /// </summary>
        public static readonly DependencyProperty MachineViewModelProperty =
            DependencyProperty.Register("MachineViewModel", typeof(MachineViewModel), typeof(MachineSettingsMainView), new FrameworkPropertyMetadata());

        /// <summary>
        /// Machine datacontext shared with all Machine settings.
        /// </summary>
        public MachineViewModel MachineViewModel
        {
            get
            {
                return (MachineViewModel)GetValue(MachineViewModelProperty);
            }
            set
            {
                SetValue(MachineViewModelProperty, value);
            }
        }
        #endregion

        #region Constructor
        public MachineSettingsMainView()
        {
            InitializeComponent();
            // The control is its own DataContext so bindings can reach MachineViewModel directly.
            DataContext = this;

            //Initiate tree view items datacontext only once.
            //Useful for Tree childs as the parent
            //needs also to have a Machine data context that the TreeChildItem 
            //retrieve through datacontext inheritance.
            foreach (TreeViewControlItem treeViewControlItem in m_TreeViewControl.Items)
            {
                // Each tree item's content gets this view as DataContext, so child views bind to
                // the shared MachineViewModel. Items added to the tree after construction do not
                // get it.
                SetDataContext(treeViewControlItem, this);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Allow to initialize x:name View datacontext from code behind and recursively.
        /// </summary>
        /// <param name="_Item"></param>
        /// <param name="_DataContext"></param>
        public void SetDataContext(TreeViewControlItem _Item, object _DataContext)
        {
            (_Item.Content as Control).DataContext = _DataContext;
            // Recurses through the whole subtree. Content must be a Control, otherwise the cast
            // yields null and the assignment throws.
            foreach (TreeViewControlItem treeViewControlItem in _Item.SubItems)
            {
                SetDataContext(treeViewControlItem, _DataContext);
            }
        }
        #endregion
    }
}
