/*
 * Provides the menu bar control for part variable views. It holds a document and a MainViewModel
 * in dependency properties that bind two-way by default. The control sets itself as its own
 * DataContext, so its XAML binds to those properties.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.PartVariableView
{
    /// <summary>
    /// Interaction logic for PartVariableMenuBar.xaml
    /// </summary>
    public partial class PartVariableMenuBar : UserControl
    {
        public static readonly DependencyProperty DocumentProperty =
    DependencyProperty.Register("Document", typeof(ProgramDocumentBase), typeof(PartVariableMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        /// <summary>
        /// The default is null. Two-way by default, so updates flow back to the bound source.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(PartVariableMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

        public PartVariableMenuBar()
        {
            InitializeComponent();
            // This replaces any inherited DataContext for the control and its children.
            DataContext = this;
        }
    }
}
