/*
 * A WPF list of CompareGeometry items that reports selection changes to its ancestors. A click is
 * handled only when the pointer is over the item's UniformGrid. The click is passed to the bound
 * TabToolArticle, whose CurrentItemSelected is then copied into CurrentSelectedItem. Finally the
 * bubbling ChangedCurrentSelectedItem event is raised, so that handlers higher in the tree can
 * read the new selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;
using Obnotec.TISISDiff.Diff.ToolsDiff;

namespace Obnotec.TISISDiff.Views.ToolsDiffView.GeometryView
{
	/// <summary>
	/// Interaction logic for CompareGeometryView.xaml
	/// </summary>
    public partial class CompareGeometryView : UserControl
    {
        #region : Events :
        #region ChangedCurrentSelectedItem
        /// <summary>
        /// Bubble routing lets any ancestor element handle the event, not only code holding a
        /// reference to this control.
        /// </summary>
        public static readonly RoutedEvent ChangedCurrentSelectedItemEvent = EventManager.RegisterRoutedEvent("ChangedCurrentSelectedItem",
                                                                                                  RoutingStrategy.Bubble, typeof(RoutedEventHandler),
                                                                                                  typeof(CompareGeometryView));
        public event RoutedEventHandler ChangedCurrentSelectedItem 
        { 
            add{ AddHandler(ChangedCurrentSelectedItemEvent, value); }
            remove { RemoveHandler(ChangedCurrentSelectedItemEvent, value);}
        }
        #endregion
        #endregion
        #region : TabToolArticle :
        /// <summary>
        /// Supplies the selection logic and the selected item. Clicks do nothing while it is null.
        /// </summary>
        public static readonly DependencyProperty TabToolArticleProperty = DependencyProperty.Register("TabToolArticle", typeof(TabToolArticle),
                                                            typeof(CompareGeometryView),
                                                            new FrameworkPropertyMetadata(
                                                                    null,
                                                                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
                                                                    );
        public TabToolArticle TabToolArticle
        {
            get { return (TabToolArticle)GetValue(TabToolArticleProperty); }
            set { SetValue(TabToolArticleProperty, value); }
        }
        #endregion
        #region : CurrentSelectedItem :
        /// <summary>
        /// A plain field-backed property rather than a dependency property, so bindings receive no
        /// change notification; consumers read it from the ChangedCurrentSelectedItem handler.
        /// </summary>
        private CompareItem m_CurrentSelectedItem;
        public CompareItem CurrentSelectedItem
        {
            get { return m_CurrentSelectedItem; }
            set { m_CurrentSelectedItem = value; }
        }
        #endregion
        public CompareGeometryView()
        {
            this.InitializeComponent();
        }
        #region Click sur un item de la liste
        /// <summary>
        /// The sender must be a ListViewItem, because the cast throws otherwise. Only the first
        /// UniformGrid found below it is checked for the mouse.
        /// </summary>
        private void ListViewItemClick(object _Sender, MouseButtonEventArgs _E)
        {
            var lvi = (ListViewItem)_Sender;
            var obj = Utilities.FindDescendant<System.Windows.Controls.Primitives.UniformGrid>(lvi);
            if (obj != null)
            {
                if (obj.IsMouseOver) // Sinon clic sur un Expander.
                {
                    var tool = lvi.Content as CompareGeometry;

                    if (TabToolArticle != null && tool != null)
                    {
                        TabToolArticle.UpdateColorSelectedItem(tool);
                        // Read only after UpdateColorSelectedItem has run for the clicked tool,
                        // and before the event is raised, so handlers see the value set here.
                        CurrentSelectedItem = TabToolArticle.CurrentItemSelected;

                        RaiseEvent(new RoutedEventArgs(ChangedCurrentSelectedItemEvent));
                    }

                }
            }
        }
        #endregion
    }
}
