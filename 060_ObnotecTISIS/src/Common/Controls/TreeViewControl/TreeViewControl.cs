/*
 * Implements a WPF content control that shows TreeViewControlItem objects in a templated TreeView
 * and exposes the Content of the selected item as SelectedContent. A selection in the template's
 * PART_TreeView sets SelectedItem; its property callback then updates SelectedContent, and only
 * after that is the SelectedItemChanged event raised. Replacing the Items collection moves the
 * collection-changed subscription to the new collection and disposes the old items. Added items
 * are linked back to this control and receive its DataContext, which the constructor sets to the
 * control itself. Dispose removes the handlers and disposes the current items.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Obnotec.TISIS.Common.Controls.TreeViewControl
{
	[ContentProperty("Items")]
  [TemplatePart(Type = typeof(ContentPresenter), Name = "PART_ContentPresenter")]
  [TemplatePart(Type = typeof(TreeView), Name = "PART_TreeView")]
  public class TreeViewControl : ContentControl, IDisposable
  {
    /// <summary>
    /// The metadata default is null; the constructor assigns a fresh collection per instance, which
    /// also runs OnItemsPropertyChanged and subscribes to it.
    /// </summary>
    public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items", typeof(ObservableCollection<TreeViewControlItem>), typeof(TreeViewControl), new PropertyMetadata(default(ObservableCollection<TreeViewControlItem>), OnItemsPropertyChanged));

    /// <summary>
    /// Defaults to a margin of 10 on the left and right and 0 on the top and bottom.
    /// </summary>
    public static readonly DependencyProperty ItemsMarginProperty = DependencyProperty.Register("ItemsMargin", typeof(Thickness), typeof(TreeViewControl), new PropertyMetadata(new Thickness(10, 0, 10, 0)));

		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(TreeViewControlItem), typeof(TreeViewControl), new PropertyMetadata(OnSelecteItemPropertyChanged));

		public static readonly DependencyProperty SelectedContentProperty = DependencyProperty.Register("SelectedContent", typeof(Object), typeof(TreeViewControl), new PropertyMetadata());

    private ContentPresenter m_ContentPresenter;

		private TreeView m_TreeView;

		static TreeViewControl()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeViewControl), new FrameworkPropertyMetadata(typeof(TreeViewControl)));
		}

		public TreeViewControl()
		{
			// OnDataContextChanged is attached only after DataContext is set, so setting
			// DataContext to the control itself here does not run that handler.
			SetValue(ItemsProperty, new ObservableCollection<TreeViewControlItem>());
			DataContext = this;
			DataContextChanged += OnDataContextChanged;
			PreviewTouchDown += M_TreeViewControl_OnPreviewTouchDown;
      FontSize = 20;
    }

		public ObservableCollection<TreeViewControlItem> Items
		{
			get { return (ObservableCollection<TreeViewControlItem>)GetValue(ItemsProperty); }
			set { SetValue(ItemsProperty, value); }
		}

		public Thickness ItemMargin
		{
			get { return (Thickness)GetValue(ItemsMarginProperty); }
			set { SetValue(ItemsMarginProperty, value); }
		}

    public TreeViewControlItem SelectedItem
		{
			get { return (TreeViewControlItem)GetValue(SelectedItemProperty); }
			// SetValue runs the property callback first, so SelectedContent is already updated
			// when SelectedItemChanged handlers run.
			private set
			{
				SetValue(SelectedItemProperty, value);
				OnSelectedItemChanged(EventArgs.Empty);
			}
		}

		public object SelectedContent
		{
			get { return GetValue(SelectedContentProperty); }
			private set { SetValue(SelectedContentProperty, value); }
		}

    public override void OnApplyTemplate()
    {
      // Detaching from the previous template's tree view keeps a re-applied template from leaving
      // the old TreeView still driving the selection.
      if (m_TreeView != null)
      {
        m_TreeView.SelectedItemChanged -= TreeViewOnSelectedItemChanged;
      }

      base.OnApplyTemplate();

      m_TreeView = Template.FindName("PART_TreeView", this) as TreeView;
      m_ContentPresenter = Template.FindName("PART_ContentPresenter", this) as ContentPresenter;

      if (m_TreeView != null)
      {
        m_TreeView.SelectedItemChanged += TreeViewOnSelectedItemChanged;
      }
    }

    private void TreeViewOnSelectedItemChanged(object _Sender, RoutedPropertyChangedEventArgs<object> _RoutedPropertyChangedEventArgs)
    {
      // The cast expects every selected tree entry to be a TreeViewControlItem; a null new value
      // clears the selection and, through the callback, SelectedContent.
      SelectedItem = (TreeViewControlItem)_RoutedPropertyChangedEventArgs.NewValue;
    }

    private void OnDataContextChanged(object _Sender, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
      foreach (var item in Items)
			{
        if (item.Content is FrameworkElement element)
        {
          // Content that already has its own DataContext keeps it; only content with a null
          // DataContext, or the one it received from the control before, takes the control's.
          if (element.DataContext == null || element.DataContext == _DependencyPropertyChangedEventArgs.OldValue)
          {
            element.DataContext = DataContext;
          }	  
        }
			}
		}

		protected virtual void OnSelectedItemChanged(EventArgs e)
		{
      SelectedItemChanged?.Invoke(this, e);
    }

		/// <summary>
		/// Only Add actions are handled; removals, replacements and resets change no item state
		/// here.
		/// </summary>
		private void ItemsOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
		{
			if (_NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
			{
				// IsLast is set only while the collection has at most one item. Adding the first
				// item gives Count 1, so that item gets IsLast true. Adding a second gives Count
				// 2, so this block is skipped and the first item keeps its value.
				if (Items.Count <= 1)
				{
					TreeViewControlItem lItem = Items.FirstOrDefault();
          if (lItem != null)
          {
            lItem.IsLast = Items.Count == 1;
					}
				}

				foreach (TreeViewControlItem lItem in _NotifyCollectionChangedEventArgs.NewItems)
				{
					lItem.ParentTreeView = this;
          if (lItem.Content is FrameworkElement element)
					{
						// Unlike OnDataContextChanged, this replaces only a null DataContext, so
						// content that already has one keeps it.
						if (element.DataContext == null)
						{
							element.DataContext = DataContext;
						}
					}	  
        }
			}
		}

		private static void OnItemsPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
		{
			(_Source as TreeViewControl)?.OnItemsPropertyChaneged(_E.OldValue as ObservableCollection<TreeViewControlItem>,
				_E.NewValue as ObservableCollection<TreeViewControlItem>);
		}

		private static void OnSelecteItemPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
		{
			(_Source as TreeViewControl)?.OnSelectedItemPropertyChanged((TreeViewControlItem)_E.OldValue,
        (TreeViewControlItem)_E.NewValue);
		}

		private void OnSelectedItemPropertyChanged(TreeViewControlItem _OldItem, TreeViewControlItem _NewItem)
		{
      SelectedContent = _NewItem?.Content;
    }

		private void OnItemsPropertyChaneged(ObservableCollection<TreeViewControlItem> _OldValue,
			ObservableCollection<TreeViewControlItem> _NewValue)
		{
			// Items of a replaced collection are disposed. They therefore cannot be reused after
			// the Items property is set to another collection.
			if (_OldValue != null)
			{
				_OldValue.CollectionChanged -= ItemsOnCollectionChanged;
				foreach (var lItem in _OldValue)
				{
					lItem.Dispose();
				}
			}

			if (_NewValue != null)
			{
				_NewValue.CollectionChanged += ItemsOnCollectionChanged;
			}
		}

	  public event EventHandler SelectedItemChanged;

		/// <summary>
		/// Captures the touch device to the control when the touch lands within its rendered
		/// bounds. Later touch events for that device then go to the control, even if the touch
		/// moves outside it.
		/// </summary>
		private void M_TreeViewControl_OnPreviewTouchDown(object _Sender, TouchEventArgs _E)
		{
			var elem = _Sender as FrameworkElement;
			if (elem == null) return;

			var touchPoint = _E.GetTouchPoint(elem);

			var elemRect = new Rect(new Point(0, 0), elem.RenderSize);
			if (elemRect.Contains(touchPoint.Position))
			{
				_E.TouchDevice.Capture(elem);
			}
    }

		public void Dispose()
		{
			DataContextChanged -= OnDataContextChanged;
			PreviewTouchDown -= M_TreeViewControl_OnPreviewTouchDown;

			// Assumes Items is not null. Setting Items to null would make this line throw.
			Items.CollectionChanged -= ItemsOnCollectionChanged;
			foreach (var lItem in Items)
			{
				lItem.Dispose();
			}
		}
	}
}
