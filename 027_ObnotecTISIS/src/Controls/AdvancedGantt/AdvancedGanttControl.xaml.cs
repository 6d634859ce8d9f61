/*
 * Hosts a Gantt chart in a WPF user control. The control keeps the main Gantt scroll view, a
 * resource graph and a horizontal scroll bar scrolled together, keeps the current-time reticle in
 * view, and handles zoom, full-screen toggling and dragging of the reticle. All state lives in the
 * GanttChart held by the Chart dependency property, whose change callback moves event handlers
 * from the old chart to the new one. Times map to pixels as milliseconds × Multiplier ×
 * PixelByMilliSeconds. The main ScrollViewer is found lazily in the visual tree, so scrolling has
 * no effect until the template has produced it, and the current-time text binding is installed on
 * Loaded.
 */
namespace Obnotec.TISIS.Controls.AdvancedGantt
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Data;
  using System.Windows.Input;
  using System.Windows.Media;

  using Obnotec.TISIS.Controls.ResourceGraph;
  using Obnotec.TISIS.Common.Controls.SynchronizedScrollViews;
  using Obnotec.TISIS.Controls.AdvancedGantt.Components;
  using Obnotec.TISIS.Database.MachinePower;
  using Obnotec.TISIS.Controls.AdvancedGantt.Data;
  using Obnotec.TISIS.Controls.AdvancedGantt.Converters;

  /// <summary>
  /// Interaction logic for AdvancedGanttControl.xaml
  /// </summary>
  public partial class AdvancedGanttControl : UserControl, IDisposable, INotifyPropertyChanged 
  {
    /// <summary>
    /// Setting Chart runs ChartChangedCallback, which moves the chart's event subscriptions;
    /// AffectsRender asks for a redraw after each change.
    /// </summary>
    public static readonly DependencyProperty ChartProperty = DependencyProperty.Register("Chart", typeof(GanttChart), typeof(AdvancedGanttControl),
                                                                                          new FrameworkPropertyMetadata(null,
                                                                                                                        FrameworkPropertyMetadataOptions.AffectsRender,
                                                                                                                        ChartChangedCallback));

    /// <summary>
    /// Backing field for DiagramScrollValue; the setter raises a notification on every assignment,
    /// even when the value is unchanged.
    /// </summary>
    private double diagramScrollValue;

    /// <summary>
    /// Its type is bool.
    /// </summary>
    public static readonly DependencyProperty FullScreenProperty = DependencyProperty.Register("FullScreen", typeof(bool), typeof(AdvancedGanttControl),
                                                                                               new FrameworkPropertyMetadata(false)
                                                                                               {
                                                                                                 AffectsRender = true
                                                                                               });

    /// <summary>
    /// Cached main Gantt ScrollViewer, filled by the MainGanttContainer getter. Code that reads
    /// this field directly sees null until that getter has found the viewer once.
    /// </summary>
    private ScrollViewer mainGanttContainer;

    public AdvancedGanttControl()
    {
      // InitializeComponent runs first so the named parts exist before the Chart callback and
      // handlers use them.
      InitializeComponent();
      // Assigning a fresh chart goes through the dependency property and so triggers
      // ChartChangedCallback with a null old value.
      Chart = new GanttChart();

      this.Chart.Reticle.PropertyChanged += Reticle_PropertyChanged;
      this.Chart.SynchronizationInsertEnded += this.Chart_SynchronizationInsertEnded;
      this.Loaded                           += this.AdvancedGanttControl_Loaded;
      this.SizeChanged                      += this.OnSizeChanged;
    }

    /// <summary>
    /// Resizing the whole control recomputes the fit-to-width multiplier, the same as a size change
    /// of the main container.
    /// </summary>
    private void OnSizeChanged(object _Sender, SizeChangedEventArgs _E)
    {
      UpdateTimelineMultiplier();
    }

    /// <summary>
    /// Ends a synchronization insert by hiding the drag guide line and clearing the chart's cursor
    /// override.
    /// </summary>
    private void Chart_SynchronizationInsertEnded(object sender, EventArgs e)
    {
      currentTimeLine.Visibility = Visibility.Collapsed;
      this.Chart.OverrideCursor = null;
    }

    private void AdvancedGanttControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Installs the current-time text binding once the control is loaded.
      this.SetBinding();

      // HasConsumptionEstimation is computed on each read and raises no notification of its own,
      // so bindings are told to re-read it here.
      this.OnPropertyChanged(nameof(this.HasConsumptionEstimation));
    }

    /// <summary>
    /// Is called when the dependency property of AdvancedGanttControl is changed.
    /// The event will be unregistered from the old Chart and register the event to the new Chart.
    /// </summary>
    /// <param name="dependencyObject">The object to which the property was set (AdvancedGanttControl).</param>
    /// <param name="dependencyPropertyChangedEventArgs">The event argument that was passed in by the GanttChart object.</param>
    private static void ChartChangedCallback(DependencyObject                      dependencyObject,
                                             DependencyPropertyChangedEventArgs    dependencyPropertyChangedEventArgs)
    {
      // Remove events from old GanttChart.
      if (dependencyPropertyChangedEventArgs.OldValue != null)
      {
        ((GanttChart) dependencyPropertyChangedEventArgs.OldValue).PropertyChanged                    -=
                     ((AdvancedGanttControl) dependencyObject).GanttChart_PropertyChanged;
        ((GanttChart) dependencyPropertyChangedEventArgs.OldValue).Reticle.PropertyChanged            -= ((AdvancedGanttControl) dependencyObject).Reticle_PropertyChanged;
        ((GanttChart) dependencyPropertyChangedEventArgs.OldValue).SynchronizationInsertEnded         -= ((AdvancedGanttControl) dependencyObject).Chart_SynchronizationInsertEnded;
        ((GanttChart) dependencyPropertyChangedEventArgs.OldValue).RestoreChangedLinesColorAndHighlight();
      }

      // Register events to new GanttChart.
      if (dependencyPropertyChangedEventArgs.NewValue != null)
      {
        ((GanttChart) dependencyPropertyChangedEventArgs.NewValue).PropertyChanged        += ((AdvancedGanttControl) dependencyObject).GanttChart_PropertyChanged;
        ((GanttChart) dependencyPropertyChangedEventArgs.NewValue).Reticle.PropertyChanged += ((AdvancedGanttControl) dependencyObject).Reticle_PropertyChanged;
        ((GanttChart) dependencyPropertyChangedEventArgs.NewValue).SynchronizationInsertEnded  += ((AdvancedGanttControl) dependencyObject).Chart_SynchronizationInsertEnded;
      }

      ((AdvancedGanttControl) dependencyObject).OnPropertyChanged(nameof(Chart));
    }

    /// <summary>
    /// Reacts to chart changes. A new reticle, or a new total time while MultiplierIndex is 0,
    /// refits the multiplier; a position change centres the reticle in the viewport.
    /// </summary>
    private void GanttChart_PropertyChanged(object _Sender, PropertyChangedEventArgs e)
    {
      // The TotalTime case only matters in mode 0, since UpdateTimelineMultiplier changes nothing
      // in other modes.
      if (e.PropertyName == nameof(this.Chart.Reticle) || (this.Chart.MultiplierIndex == 0 && e.PropertyName == nameof(this.Chart.TotalTime)))
      {
        this.UpdateTimelineMultiplier();
      }
      else if (e.PropertyName == nameof(this.Chart.Position))
      {
        // Any exception in this block, for example from a null EditionView, is caught and ignored,
        // so the view stays where it was.
        try
        {
          // The converter turns the reticle time into a pixel x-coordinate. Subtracting half the
          // viewport width makes that pixel the centre of the view.
          var  reticlePositionTimeConverter = new ReticlePositionTimeConverter();
          var  newPosition                  = (double) reticlePositionTimeConverter.Convert(new object[]
                                                                                            {
                                                                                              this.Chart.Reticle.Position,
                                                                                              this.Chart.Multiplier,
                                                                                              this.Chart.PixelByMilliSeconds,
                                                                                              0d,
                                                                                              this.Chart.TimelineHasStaffDelayEnabled,
                                                                                              this.Chart.EditionView.ProgramDocumentBase.StaffDelayInMilliseconds
                                                                                            }, typeof(double), null, null) -
                               this.MainGanttContainer.ViewportWidth / 2;

          // Reticles near the start would give a negative offset. For example, a pixel position of
          // 200 in an 800 px viewport gives 200 − 400 = −200, which is raised to 0.
          if (newPosition < 0)
          {
            newPosition = 0;
          }

          // Both views get the same offset so the Gantt rows and the resource graph stay aligned.
          this.MainGanttContainer.ScrollToHorizontalOffset(newPosition);
          this.resourceGraph.ScrollToHorizontalOffset(newPosition);

          // The scroll bar's Value is bound, so its target is refreshed to show the new offset;
          // without a binding there is nothing to refresh.
          BindingExpression bindingExpression = this.horizontalScrollBar.GetBindingExpression(RangeBase.ValueProperty);
          if (bindingExpression == null)
          {
            return;
          }

          bindingExpression.UpdateTarget();
        }
        catch (Exception)
        {
        }
      }
    }

    #region Positioning of the current time.

    /// <summary>
    /// Is called when the current time reticle is moved.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void Reticle_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Fixed extra shift applied when the reticle leaves the view on the right.
      const double extraPixelsToOffset = 100;

      // The cached field is used directly, so this does nothing until MainGanttContainer has been
      // resolved.
      if (this.mainGanttContainer == null)
      {
        return;
      }

      // Auto-scroll only runs in multiplier mode 0.
      if (this.Chart.MultiplierIndex == 0)
      {
        // Converts the reticle time into pixels within the scrolled content.
        double position            = this.Chart.Reticle.Position * this.Chart.Multiplier * this.Chart.PixelByMilliSeconds;
        double offset              = this.mainGanttContainer.HorizontalOffset + this.mainGanttContainer.ViewportWidth;
        double leftOffset          = this.mainGanttContainer.HorizontalOffset;
        // The left margin is a tenth and the right margin a twentieth of the control width. For a
        // 1000 px control these are 100 and 50 px.
        double extraOffsetLeft     = this.ActualWidth / 10;
        double extraOffsetRight    = this.ActualWidth / 20;

        // Example: width 1000, offset 0, viewport 800. A reticle at 50 px is less than 0 + 100, so
        // the view scrolls to 50 − 100 = −50.
        if (position < leftOffset + extraOffsetLeft)
        {
          this.mainGanttContainer.ScrollToHorizontalOffset(position - extraOffsetLeft);
          this.resourceGraph.ScrollToHorizontalOffset(position - extraOffsetLeft);
        }
        else if (position > offset - extraOffsetRight)
        {
          // Same example with the reticle at 900 px: 900 is more than 800 − 50 = 750, so the view
          // scrolls to 0 + 100 + (900 − 750) = 250.
          this.mainGanttContainer.ScrollToHorizontalOffset(leftOffset + extraPixelsToOffset + (position - (offset - extraOffsetRight)));
          this.resourceGraph.ScrollToHorizontalOffset(leftOffset + extraPixelsToOffset + (position - (offset - extraOffsetRight)));
        }
      }
    }

    /// <summary>
    /// Update the multiplier on time line based on ActualWidth.
    /// </summary>
    private void UpdateTimelineMultiplier()
    {
      // Each check stops the update early: no chart, no resolved container, or a total time of 0
      // or less, which also rules out division by zero.
      if (this.Chart != null)
      {
        if (this.MainGanttContainer != null)
        {
          if (this.Chart.TotalTime > 0)
          {
            if (this.Chart.MultiplierIndex == 0)
            {
              // Fits the whole timeline into the container width. For an 800 px container and a
              // TotalTime of 40000 ms, the multiplier is 0.02.
              this.Chart.Multiplier = this.MainGanttContainer.ActualWidth / this.Chart.TotalTime;
            }
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Attached to the main ScrollViewer's SizeChanged when MainGanttContainer first finds it.
    /// </summary>
    private void GanttGridContainer_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      this.UpdateTimelineMultiplier();
    }

    #region Buttons to handle changes in zoom.

    /// <summary>
    /// Zooms out by 0.1 pixels per millisecond, with a floor of 0.02. From 0.1 the step gives 0.0,
    /// which is raised to 0.02.
    /// </summary>
    private void ButtonZoomOut_OnClick(object _Sender, RoutedEventArgs _E)
    {
      double pixelByMilliSeconds = this.Chart.PixelByMilliSeconds;
      pixelByMilliSeconds -= 0.1;

      if (pixelByMilliSeconds < 0.02)
      {
        pixelByMilliSeconds = 0.02;
      }

      this.Chart.PixelByMilliSeconds = pixelByMilliSeconds;
    }

    /// <summary>
    /// Zooms in by 0.1 pixels per millisecond; no upper limit is applied here.
    /// </summary>
    private void ButtonZoomIn_OnClick(object _Sender, RoutedEventArgs _E)
    {
      GanttChart ganttChart             = this.Chart;
      double     pixelByMilliSeconds    = ganttChart.PixelByMilliSeconds;
      ganttChart.PixelByMilliSeconds = pixelByMilliSeconds + 0.1;
    }

    /// <summary>
    /// Gets or sets the scroll value for the diagram.
    /// </summary>
    public double DiagramScrollValue
    {
      get
      {
        return this.diagramScrollValue;
      }

      set
      {
        this.diagramScrollValue = value;
        this.OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the gantt diagram is in fullscreen mode.
    /// </summary>
    public bool FullScreen
    {
      get
      {
        return (bool) this.GetValue(FullScreenProperty);
      }

      set
      {
        this.SetValue(FullScreenProperty, value);
      }
    }

    /// <summary>
    /// Is called when the button for enabling the fulslcreen mode for the Gantt diagram is clicked.
    /// </summary>
    /// <param name="_Sender">Not used.</param>
    /// <param name="_E">Not used.</param>
    private void ButtonGanttAllScreen_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Flips the value through the dependency property, so anything bound to FullScreen reacts.
      this.FullScreen = !this.FullScreen;
    }

    /// <summary>
    /// Gets or sets the chart which is represented through the gantt.
    /// </summary>
    public GanttChart Chart
    {
      get
      {
        return (GanttChart) this.GetValue(ChartProperty);
      }

      set
      {
        this.SetValue(ChartProperty, value);
      }
    }

    /// <summary>
    /// Updates the gantt diagram to the new position if it is dragged with the mouse button pressed. 
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">The event argument.</param>
    private void Reticle_OnMouseDown(object sender, MouseButtonEventArgs e)
    {
      // The reticle is not dragged while lines are being dragged. DragDrop.DoDragDrop blocks until
      // the drag ends, and the reticle object itself is the drag data.
      if (!this.Chart.DragDropOfLines)
      {
        DragDrop.DoDragDrop((DependencyObject) sender, this.Chart.Reticle, DragDropEffects.Move);
      }
    }

    /// <summary>
    /// Moves the reticle live while it is dragged over the canvas.
    /// </summary>
    private void ReticleCanvas_OnDragOver(object sender, DragEventArgs e)
    {
      // The data is compared by reference, so only a drag of this chart's own reticle is handled.
      if (e.Data.GetData(typeof(Reticle)) == Chart.Reticle)
      {
        Point position = e.GetPosition((IInputElement) sender);

        this.Chart.DragDropInProgress = true;
        // Reverses the time-to-pixel mapping. With X = 300, Multiplier 0.02 and
        // PixelByMilliSeconds 1, this gives 300 / 0.02 = 15000 ms.
        double positionInMiliseconds  = position.X / (this.Chart.Multiplier * this.Chart.PixelByMilliSeconds);

        // With staff delay on the timeline, the delay is added back so the reticle stores the full
        // time.
        if (this.Chart.TimelineHasStaffDelayEnabled)
        {
          positionInMiliseconds += this.Chart.EditionView.ProgramDocumentBase.StaffDelayInMilliseconds;
        }

        // DragDropInProgress is true only for the length of this call, so the chart can tell a
        // drag-driven update from other position changes.
        this.Chart.SetReticlePosition(positionInMiliseconds, true, false);

        this.Chart.DragDropInProgress = false;

        e.Handled = true;
      }
    }
    #endregion

    #region ScrollViewer
    /// <summary>
    /// Gets the ScrollViewer for the main view of gantt.
    /// </summary>
    public ScrollViewer MainGanttContainer
    {
      get
      {
        // Searches the visual tree once, for the ScrollViewer named MainGanttView under the
        // synchronized scroll views. The getter keeps returning null until that element exists.
        if (this.mainGanttContainer == null)
        {
          this.mainGanttContainer = this.GetChildOfType<ScrollViewer>(this.synchronizedScrollViews, "MainGanttView");

          if (this.mainGanttContainer != null)
          {
            // Attached only when the viewer is first found, so the handler is added once.
            this.mainGanttContainer.SizeChanged += this.GanttGridContainer_OnSizeChanged;
          }
        }

        return this.mainGanttContainer;
      }
    }
    #endregion

    public bool HasConsumptionEstimation
    {
      get
      {
        // The null-conditional chain yields null at the first missing link. The result is true
        // only when a chart with an edition view, program document and machine exposes a non-null
        // Powers.
        var machinePower = this.Chart?.EditionView?.ProgramDocumentBase?.Machine?.Powers;
        return machinePower != null;
      }
    }

    /// <summary>
    /// Gets the child model given by the type.
    /// </summary>
    /// <typeparam name="T">Model type to get.</typeparam>
    /// <param name="depObj">Parent child to get.</param>
    /// <returns>It returns the model subview.</returns>
    public T GetChildOfType<T>(DependencyObject depObj, string _Name) where T : DependencyObject
    {
      // Depth-first, pre-order search that returns the first descendant of type T whose
      // FrameworkElement Name matches; elements that are not FrameworkElements never match.
      if (depObj == null)
      {
        return null;
      }
      for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
      {
        var child = VisualTreeHelper.GetChild(depObj, i);

        // A non-matching child is searched recursively before its later siblings.
        var result = (child as T) != null && (child as FrameworkElement) != null &&
                     ((child as FrameworkElement).Name == _Name)
          ? (child as T)
          : this.GetChildOfType<T>(child, _Name);
        if (result != null)
        {
          return result;
        }
      }

      return null;
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// On the occurence of a property change, another view or the ViewModel itself iss forcibly changed.
    /// See https://msdn.microsoft.com/de-de/library/ms743695%28v=vs.110%29.aspx for a detailed description.
    /// </summary>
    /// <param name="_PropertyName">Name of the changed property.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // Copying the delegate to a local means a handler removed by another thread in between
      // cannot cause a null call.
      PropertyChangedEventHandler handler = this.PropertyChanged;
      // CallerMemberName supplies the calling property's name when none is passed.
      handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    /// <summary>
    /// Applies the scroll bar value as the horizontal offset of both the main view and the resource
    /// graph.
    /// </summary>
    private void HorizontalScrollBar_OnScroll(object sender, ScrollEventArgs e)
    {
      var scrollbar = sender as ScrollBar;

      if (scrollbar != null)
      {
        if (this.MainGanttContainer != null)
        {
          this.MainGanttContainer.ScrollToHorizontalOffset(scrollbar.Value);
        }
      }

      if (scrollbar != null && this.resourceGraph != null)
      {
        this.resourceGraph.ScrollToHorizontalOffset(scrollbar.Value);
      }
    }

    /// <summary>
    /// When the scroll bar is hidden, both views are reset to offset 0 so their content is not left
    /// shifted with no bar to move it back.
    /// </summary>
    private void HoriontalScrollBar_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var scrollbar = sender as ScrollBar;

      if (scrollbar != null)
      {
        if (this.MainGanttContainer != null)
        {
          if (!scrollbar.IsVisible)
          {
            this.MainGanttContainer.ScrollToHorizontalOffset(0);
          }
        }
      }

      if (scrollbar != null && this.resourceGraph != null)
      {
        if (!scrollbar.IsVisible)
        {
          this.resourceGraph.ScrollToHorizontalOffset(0);
        }
      }
    }
    /// <summary>
    /// Any mouse move reaching the Gantt hides the drag guide line and clears the cursor override.
    /// </summary>
    private void Gantt_OnPreviewMouseMove(object _Sender, MouseEventArgs _E)
    {
      this.currentTimeLine.Visibility = Visibility.Collapsed;
      this.Chart.OverrideCursor       = null;
    }

    private void GanttContainerGrid_OnDragLeave(object _Sender, DragEventArgs _E)
    {
    }

    /// <summary>
    /// Draws the guide line from the center of the dragged line to the position wherein the mouse pointer is located.
    /// </summary>
    /// <param name="_Sender">Not used.</param>
    /// <param name="_E">The event argument.</param>
    private void GanttContainerGrid_OnDragOver(object _Sender, DragEventArgs _E)
    {
      // Only drawn while the chart reports a dragged line.
      if (this.Chart?.DraggedLine != null)
      {
        Point mousePosition = _E.GetPosition(this.containerGrid);
        // The centre of the dragged line's visual element is translated into the container grid's
        // coordinates, the same space as the mouse position, so both ends of the guide line agree.
        Point point         = this.Chart.DraggedLine.VisualElement.TranslatePoint(new Point(this.Chart.DraggedLine.VisualElement.ActualWidth / 2,
                                                                                            this.Chart.DraggedLine.VisualElement.ActualHeight / 2),
                                                                                  this.containerGrid);

        this.currentTimeLine.Visibility = Visibility.Visible;
        this.currentTimeLine.X1         = point.X;
        this.currentTimeLine.Y1         = point.Y;
        this.currentTimeLine.X2         = mousePosition.X;
        this.currentTimeLine.Y2         = mousePosition.Y;
      }
    }
    #region Current Time

    /// <summary>
    /// Changes the value of the Chart timer if the counter is made current Time editable
    /// and then changed from the user. Therefore, the new value is put in correct time format.
    /// </summary>
    /// <param name="_Sender">Not used.</param>
    /// <param name="_E">Not used.</param>
    private void CurrentGanttTimeTextBlock_OnEndEdit(object _Sender, EventArgs _E)
    {
      // Turns edited text into a reticle time, then rebinds the text.
      var currentTimeTextBlock = _Sender as TextBlock;
      if (currentTimeTextBlock != null)
      {
        if (this.Chart != null)
        {
          if (this.Chart.Reticle != null)
          {
            string text = currentTimeTextBlock.Text;
            // If a "-" appears anywhere in the text, the first character is removed before
            // parsing.
            if (text.IndexOf("-", StringComparison.Ordinal) >= 0)
            {
              text = text.Remove(0, 1);
            }
            // The text is parsed as a plain millisecond value. Text that does not parse leaves the
            // reticle where it was.
            double newPosition;
            // parse new Position of current reticle
            if (double.TryParse(text, out newPosition))
            {
              // DragDropInProgress is true only around the call, as in the drag handler.
              this.Chart.DragDropInProgress = true;
              this.Chart.SetReticlePosition(newPosition, true, false);
              this.Chart.DragDropInProgress = false;
            }
            // Runs whether or not parsing succeeded. The edit may have written a local Text value
            // over the binding, and rebinding makes the text follow the reticle again.
            this.SetBinding();
          }
        }
      }
    }

    /// <summary>
    /// Sets the binding of the current time.
    /// </summary>
    private void SetBinding()
    {
      // A one-way MultiBinding in which TimelineTimePositionInPixelsConverter, given the parameter
      // "Time", combines reticle position, total time and pixel scale into the displayed text.
      var converter = new MultiBinding();
      converter.Converter          = new TimelineTimePositionInPixelsConverter();
      converter.ConverterParameter = "Time";
      converter.Mode               = BindingMode.OneWay;
      // Each source path is resolved on the nearest AdvancedGanttControl ancestor of the text
      // block.
      converter.Bindings.Add(new Binding("Reticle.Position")
                             {
                               RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(AdvancedGanttControl), 1)
                             });
      converter.Bindings.Add(new Binding("TotalTime")
                             {
                               RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(AdvancedGanttControl), 1)
                             });
      converter.Bindings.Add(new Binding("PixelByMilliSeconds")
                             {
                               RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(AdvancedGanttControl), 1)
                             });
      BindingOperations.SetBinding(this.currentTimeTextBlock, TextBlock.TextProperty, converter);
    }
    #endregion

    #region IDispose
    /// <summary>
    /// Removes the handlers this instance added to the chart's reticle, the chart's insert-ended
    /// event and its own Loaded and SizeChanged events.
    /// </summary>
    public void Dispose()
    {
      // The chart handlers are removed only when a chart is present; the control's own handlers
      // are removed in every case.
      if (this.Chart != null)
      {
        this.Chart.Reticle.PropertyChanged -= this.Reticle_PropertyChanged;
        this.Chart.SynchronizationInsertEnded  -= this.Chart_SynchronizationInsertEnded;
      }

      this.Loaded                           -= this.AdvancedGanttControl_Loaded;
      this.SizeChanged                      -= this.OnSizeChanged;
    }
    #endregion
  }
}
