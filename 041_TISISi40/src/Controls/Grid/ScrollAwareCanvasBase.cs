/*
 * A Canvas that tracks which part of itself is visible inside a ScrollViewer. The viewer is either
 * assigned to ScrollOwner or, when FindScrollOwnerOnLoaded is true, found on Loaded by walking up
 * the visual tree. While attached, each ScrollChanged event copies the viewer's offsets and
 * viewport size into VisibleRect, which raises PropertyChanged("VisibleRect") only when the
 * rectangle actually changes. Unloading sets ScrollOwner to null, and that change callback
 * detaches the ScrollChanged handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TISIS.i40.Controls.Grid
{
  public abstract class ScrollAwareCanvasBase : Canvas, INotifyPropertyChanged, IScrollAware
  {
    public static readonly DependencyProperty ScrollOwnerProperty = DependencyProperty.Register(nameof (ScrollOwner), typeof (ScrollViewer), typeof (ScrollAwareCanvasBase), new FrameworkPropertyMetadata(new PropertyChangedCallback(ScrollAwareCanvasBase.OnScrollOwnerPropertyChanged)));
    public static readonly DependencyProperty FindScrollOwnerOnLoadedProperty = DependencyProperty.Register(nameof (FindScrollOwnerOnLoaded), typeof (bool), typeof (ScrollAwareCanvasBase), new FrameworkPropertyMetadata(false));
    public static readonly DependencyProperty PaddingProperty = DependencyProperty.Register(nameof (Padding), typeof (Thickness), typeof (ScrollAwareCanvasBase), new FrameworkPropertyMetadata(new Thickness(0.0, 0.0, 0.0, 0.0), new PropertyChangedCallback(ScrollAwareCanvasBase.OnPaddingPropertyChanged)));
    /// <summary>
    /// This is the content area shown by the viewer: its position is the scroll offset and its size
    /// the viewport size.
    /// </summary>
    private Rect m_VisibleRect;

    public event PropertyChangedEventHandler PropertyChanged;

    protected ScrollAwareCanvasBase()
    {
      this.Loaded += new RoutedEventHandler(this.OnLoaded);
      this.Unloaded += new RoutedEventHandler(this.OnUnloaded);
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
    }

    private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
    {
      // The search runs only when it is enabled and no owner is assigned yet, so an explicitly set
      // ScrollOwner is kept.
      if (!this.FindScrollOwnerOnLoaded || this.ScrollOwner != null)
        return;
      DependencyObject parent;
      // The walk starts at this control itself and matches the exact ScrollViewer type, so a class
      // derived from ScrollViewer is not found.
      for (parent = this; parent != null && !(parent.GetType() == typeof (ScrollViewer)); parent = VisualTreeHelper.GetParent(parent))
        ;
      if (parent == null)
        return;
      this.ScrollOwner = parent as ScrollViewer;
    }

    private void OnUnloaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
    {
      // This also clears an explicitly assigned owner; after the next Loaded it is found again
      // only if FindScrollOwnerOnLoaded is true.
      this.ScrollOwner = null;
    }

    private static void OnPaddingPropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
    }

    private static void OnScrollOwnerPropertyChanged(
      DependencyObject _Source,
      DependencyPropertyChangedEventArgs _E)
    {
      ScrollAwareCanvasBase scrollAwareCanvasBase = _Source as ScrollAwareCanvasBase;
      if (scrollAwareCanvasBase == null)
        return;
      ScrollViewer oldValue = _E.OldValue as ScrollViewer;
      ScrollViewer newValue = _E.NewValue as ScrollViewer;
      scrollAwareCanvasBase.OnScrollOwnerChanged(oldValue, newValue);
    }

    private void OnScrollOwnerChanged(
      ScrollViewer _OldScrollViewer,
      ScrollViewer _NewScrollViewer)
    {
      if (_OldScrollViewer != null)
        _OldScrollViewer.ScrollChanged -= new ScrollChangedEventHandler(this.ScrollOwnerOnScrollChanged);
      if (_NewScrollViewer == null)
        return;
      _NewScrollViewer.ScrollChanged += new ScrollChangedEventHandler(this.ScrollOwnerOnScrollChanged);
      // VisibleRect is seeded from the new viewer's current state, so subclasses need not wait for
      // the first scroll. When the new owner is null, VisibleRect keeps its last value.
      this.VisibleRect = new Rect(new Point(_NewScrollViewer.HorizontalOffset, _NewScrollViewer.VerticalOffset), new Size(_NewScrollViewer.ViewportWidth, _NewScrollViewer.ViewportHeight));
    }

    private void ScrollOwnerOnScrollChanged(
      object _Sender,
      ScrollChangedEventArgs _ScrollChangedEventArgs)
    {
      this.VisibleRect = new Rect(new Point(_ScrollChangedEventArgs.HorizontalOffset, _ScrollChangedEventArgs.VerticalOffset), new Size(_ScrollChangedEventArgs.ViewportWidth, _ScrollChangedEventArgs.ViewportHeight));
    }

    public ScrollViewer ScrollOwner
    {
      get
      {
        return (ScrollViewer) this.GetValue(ScrollAwareCanvasBase.ScrollOwnerProperty);
      }
      set
      {
        this.SetValue(ScrollAwareCanvasBase.ScrollOwnerProperty, value);
      }
    }

    public bool FindScrollOwnerOnLoaded
    {
      get
      {
        return (bool) this.GetValue(ScrollAwareCanvasBase.FindScrollOwnerOnLoadedProperty);
      }
      set
      {
        this.SetValue(ScrollAwareCanvasBase.FindScrollOwnerOnLoadedProperty, value);
      }
    }

    public Thickness Padding
    {
      get
      {
        return (Thickness) this.GetValue(ScrollAwareCanvasBase.PaddingProperty);
      }
      set
      {
        this.SetValue(ScrollAwareCanvasBase.PaddingProperty, value);
      }
    }

    public Rect VisibleRect
    {
      get
      {
        return this.m_VisibleRect;
      }
      set
      {
        Rect visibleRect = this.m_VisibleRect;
        this.m_VisibleRect = value;
        // The event is skipped for an equal rectangle, so repeated ScrollChanged events with the
        // same values cause no re-layout in subclasses.
        if (visibleRect.Equals(value))
          return;
        this.OnPropertyChanged(nameof (VisibleRect));
      }
    }
  }
}
