/*
 * Shows the tool rows of a comparison and reports selection changes upward through the bubbling
 * ChangedCurrentSelectedItem routed event. A click on a row's UniformGrid selects that
 * CompareTools through TabToolArticle, stores the result in CurrentSelectedItem and raises the
 * event. Selections from nested CompareGeometryView controls are copied and re-raised the same
 * way. Parents read CurrentSelectedItem from the sender when the event arrives, since the property
 * itself raises no change notification.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Obnotec.TISISDiff.Diff.ToolsDiff;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;

namespace Obnotec.TISISDiff.Views.ToolsDiffView.ToolView
{
   /// <inheritdoc cref="UserControl" />
   /// <summary>
   /// Interaction logic for CompareToolsView.xaml
   /// </summary>
   public partial class CompareToolsView
   {
      #region DependencyProperty


      /// <summary>
      /// Bubble routing lets ancestors such as MainCompareView handle the event in their markup
      /// without holding a reference to this control.
      /// </summary>
      public static readonly RoutedEvent ChangedCurrentSelectedItemEvent = EventManager.RegisterRoutedEvent(
                                                                                                            nameof(ChangedCurrentSelectedItem),
                                                                                                            RoutingStrategy.Bubble,
                                                                                                            typeof(RoutedEventHandler),
                                                                                                            typeof(CompareToolsView));

      public static readonly DependencyProperty TabToolArticleProperty =
         DependencyProperty.Register(nameof(TabToolArticle),
                                     typeof(TabToolArticle),
                                     typeof(CompareToolsView),
                                     new FrameworkPropertyMetadata(default(TabToolArticle),
                                                                   FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

      #endregion DependencyProperty

      #region attributs

      private CompareItem mCurrentSelectedItem;

      #endregion attributs

      private void ListViewItemClick(object _Sender, MouseButtonEventArgs _E)
      {
         var item = (ListViewItem)_Sender;
         // Only a press over the row's UniformGrid counts; clicks on other parts of the item do
         // not select the tool row.
         var gridCompareTools = Utilities.FindDescendant<UniformGrid>(item);

         if (gridCompareTools != null)
         {
            if (gridCompareTools.IsMouseOver)
            {
               if (item.Content is CompareTools compareItem)
                  if (TabToolArticle != null)
                  {
                     TabToolArticle.UpdateColorSelectedItem(compareItem);
                     CurrentSelectedItem = TabToolArticle.CurrentItemSelected;
                     // Raised after CurrentSelectedItem is set, so handlers reading it from the
                     // sender get the new selection.
                     this.RaiseEvent(new RoutedEventArgs(CompareToolsView.ChangedCurrentSelectedItemEvent));
                  }
            }
         }
      }

      public CompareItem CurrentSelectedItem
      {
         get => mCurrentSelectedItem;
         set
         {
            // No change notification is raised here; listeners learn of updates only through
            // ChangedCurrentSelectedItem.
            mCurrentSelectedItem = value;
         }
      }
      public event RoutedEventHandler ChangedCurrentSelectedItem
      {
         add => AddHandler(ChangedCurrentSelectedItemEvent, value);
         remove => RemoveHandler(ChangedCurrentSelectedItemEvent, value);
      }

      public TabToolArticle TabToolArticle
      {
         get => (TabToolArticle)GetValue(TabToolArticleProperty);
         set => SetValue(TabToolArticleProperty, value);
      }

      public CompareToolsView()
      {
         InitializeComponent();
      }

      #region EventHandler

      private void CompareGeometryView_OnChangedCurrentSelectedItem(object _Sender, RoutedEventArgs _E)
      {
         if (_Sender is GeometryView.CompareGeometryView compareGeometryView)
         {
            // Relays a selection from a nested geometry view and re-raises the event from this
            // control, so it keeps bubbling upward with this view as the sender.
            CurrentSelectedItem = compareGeometryView.CurrentSelectedItem;
            this.RaiseEvent(new RoutedEventArgs(CompareToolsView.ChangedCurrentSelectedItemEvent));
         }
      }

      #endregion EventHandler
   }
}
