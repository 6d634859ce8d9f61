/*
 * Hosts the tools and article comparison list and routes user actions to the bound TabToolArticle:
 * copy buttons, undo and redo buttons, Ctrl+Z and Ctrl+Y shortcuts, and clicks on list items.
 * After each button action or article click it re-reads TabToolArticle.CurrentItemSelected into
 * CurrentSelectedItem, whose setter raises PropertyChanged so bindings follow the selection.
 * Clicks on article rows are handled here, while selections made in nested CompareToolsView
 * controls arrive through their bubbling routed event. The window key handler is attached on
 * Loaded and detached on Unloaded, with the window reference kept between the two.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISISDiff.Diff.ToolsDiff;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;
using Obnotec.TISISDiff.Views.ToolsDiffView.ArticleView;
using Obnotec.TISISDiff.Views.ToolsDiffView.ToolView;

namespace Obnotec.TISISDiff.Views.ToolsDiffView
{
   /// <inheritdoc cref="UserControl" />
   /// <summary>
   /// Interaction logic for MainCompareView.xaml
   /// </summary>
   public partial class MainCompareView : INotifyPropertyChanged
   {
      #region DependencyProperty

      /// <summary>
      /// Registered with BindsTwoWayByDefault, so a binding on this property writes changes back to
      /// its source without an explicit Mode.
      /// </summary>
      public static readonly DependencyProperty TabToolArticleProperty =
         DependencyProperty.Register(nameof(TabToolArticle),
                                     typeof(TabToolArticle),
                                     typeof(MainCompareView),
                                     new FrameworkPropertyMetadata(default(TabToolArticle),
                                                                   FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

      public static readonly DependencyProperty MainViewModelProperty =
         DependencyProperty.Register(nameof(MainViewModel),
                                     typeof(MainViewModel),
                                     typeof(MainCompareView),
                                     new FrameworkPropertyMetadata(default(MainViewModel),
                                                                   FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

      #endregion DependencyProperty

      #region attributs

      private CompareItem mCurrentSelectedItem;

      #endregion attributs

      #region Methods

      private void CopyLeftToRight_OnClick(object _Sender, RoutedEventArgs _E)
      {
         // The selection is re-read after the copy so CurrentSelectedItem, and anything bound to
         // it, reflects TabToolArticle's state after the operation.
         TabToolArticle.Copy(TypeDiff.LeftToRight);
         CurrentSelectedItem = TabToolArticle.CurrentItemSelected;
      }

      private void CopyRightToLeft_OnClick(object _Sender, RoutedEventArgs _E)
      {
         TabToolArticle.Copy(TypeDiff.RightToLeft);
         CurrentSelectedItem = TabToolArticle.CurrentItemSelected;
      }

      private void ListView_OnMouseWheel(object _Sender, MouseWheelEventArgs _E)
      {
         // Looks up a ScrollViewer below this control and scrolls it directly; when none is found
         // the null-conditional call leaves the wheel without effect here.
         var scrollViewer = Utilities.FindDescendant<ScrollViewer>(this);

         // Wheel delta is positive when rolling up, so subtracting it moves the view up: offset
         // 300 with delta 120 becomes 180, and delta -120 gives 420.
         scrollViewer?.ScrollToVerticalOffset(scrollViewer.VerticalOffset - _E.Delta);
      }


      /// <summary>
      /// Property de CompareItem sélectionné dans la liste 
      /// </summary>
      public CompareItem CurrentSelectedItem
      {
         get => mCurrentSelectedItem;
         set
         {
            mCurrentSelectedItem = value;
            OnPropertyChanged(nameof(CurrentSelectedItem));
         }
      }

      /// <summary>
      /// Evénement réalisé quand on sélectionne un CompareItem
      /// </summary>
      /// <param name="_Sender"></param>
      /// <param name="_E"></param>
      private void ListViewItemClick(object _Sender, MouseButtonEventArgs _E)
      {
         var item = (ListViewItem)_Sender;
         var geometryview = Utilities.FindDescendant<CompareArticleView>(item);
         var toolview = Utilities.FindDescendant<CompareToolsView>(item);
         // A click over a nested CompareToolsView is left to that control, which reports its
         // selection through its routed event instead.
         var isOverCompareToolsView = false;

         if (toolview != null)
            isOverCompareToolsView = toolview.IsMouseOver;

         if (geometryview != null)
         {
            if (geometryview.IsMouseOver && !isOverCompareToolsView)
            {
               // Only article rows are selected here; TabToolArticle updates the selected item and
               // its colour, and the result is then copied into CurrentSelectedItem.
               if (item.Content is CompareArticle compareArticle)
                  if ((TabToolArticle != null))
                  {
                     TabToolArticle.UpdateColorSelectedItem(compareArticle);
                     CurrentSelectedItem = TabToolArticle.CurrentItemSelected;
                  }
            }
         }
      }

      private void RedoButton_OnClick(object _Sender, RoutedEventArgs _E)
      {
         TabToolArticle.CommandManager.Redo();
         CurrentSelectedItem = TabToolArticle.CurrentItemSelected;
      }

      private void UndoButton_OnClick(object _Sender, RoutedEventArgs _E)
      {
         TabToolArticle.CommandManager.Undo();
         CurrentSelectedItem = TabToolArticle.CurrentItemSelected;
      }

      private void Grid_OnPreviewMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
      {
         // Toggles the expander only when the press started on the TextBlock named HeaderLabel, so
         // presses elsewhere in the expander leave it unchanged; being a Preview event, it runs
         // before child controls see the press.
         if (_E.OriginalSource is TextBlock textBlock)
            if (textBlock.Name != null)
               if (textBlock.Name.Equals("HeaderLabel"))
               {
                  if (_Sender is Expander expander)
                     expander.IsExpanded = !expander.IsExpanded;
               }
      }

      private void ComparePartInfoView_OnLoaded(object _Sender, RoutedEventArgs _E)
      {
         // Subscribing at window level makes the shortcuts work wherever focus is inside that
         // window; the window is stored so Unloaded detaches from the same instance.
         Window = Window.GetWindow(this);

         if (Window != null)
            Window.PreviewKeyDown += WindowOnPreviewKeyDown;
      }

      private void ComparePartInfoView_OnUnloaded(object _Sender, RoutedEventArgs _E)
      {
         // Detaching balances the Loaded subscription, so loading the view again does not add a
         // second handler and the window stops calling it after unload.
         if (Window != null)
            Window.PreviewKeyDown -= WindowOnPreviewKeyDown;
      }

      private void WindowOnPreviewKeyDown(object _Sender, KeyEventArgs _KeyEventArgs)
      {
         // Equality with Control means only Ctrl on its own matches, so Ctrl+Shift+Z does nothing;
         // the IsUndoEnable check keeps Undo from running when nothing can be undone.
         if (Keyboard.Modifiers == ModifierKeys.Control)
            if (_KeyEventArgs.Key == Key.Z)
            {
               if (TabToolArticle.CommandManager.IsUndoEnable)
               {
                  TabToolArticle.CommandManager.Undo();

               }
            }
        
         if (Keyboard.Modifiers == ModifierKeys.Control)
            if (_KeyEventArgs.Key == Key.Y)
            {
               if (TabToolArticle.CommandManager.IsRedoEnable)
               {
                  TabToolArticle.CommandManager.Redo();

               }

            }
      }

      #endregion Methods

      #region Properties

      private Window Window { get; set; }

      public TabToolArticle TabToolArticle
      {
         get => (TabToolArticle)GetValue(TabToolArticleProperty);
         set => SetValue(TabToolArticleProperty, value);
      }

      public MainViewModel MainViewModel
      {
         get => (MainViewModel)GetValue(MainViewModelProperty);
         set => SetValue(MainViewModelProperty, value);
      }

      #endregion Properties

      public MainCompareView()
      {
         InitializeComponent();
      }

      #region INotifyPropertyChanged

      public event PropertyChangedEventHandler PropertyChanged;

      protected virtual void OnPropertyChanged(string _PropertyName)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
      }
      #endregion INotifyPropertyChanged

      #region EventHandler

      /// <summary>
      /// The sender is the CompareToolsView the handler is attached to; any other sender is
      /// ignored.
      /// </summary>
      private void CompareToolsView_OnChangedCurrentSelectedItem(object _Sender, RoutedEventArgs _E)
      {
         if (_Sender is CompareToolsView compareToolsView)
         {
            CurrentSelectedItem = compareToolsView.CurrentSelectedItem;
         }
      }

      #endregion EventHandler
   }
}
