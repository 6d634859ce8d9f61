/*
 * Draws a time scale along the top of a Gantt chart and lets the user place and drag the chart's
 * reticle from it. Assigning a GanttChart to Chart subscribes the ruler to that chart's
 * PropertyChanged, and every chart change or resize calls DrawRuler. DrawRuler skips the work when
 * zoom, display mode, resolution or step count, total time and width all match the m_Last values
 * cached by the previous draw. A press on the reticle canvas turns the pointer X into a time
 * stamp, moves the reticle there and starts a drag whose DragOver events keep moving it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
	/// <summary>
	/// Ruler.xaml 的交互逻辑
	/// </summary>
	public partial class Ruler : INotifyPropertyChanged
	{
		/// <summary>
		/// Brushes are built once per ruler and reused by every redraw.
		/// </summary>
		private readonly Brush m_FontColor = new SolidColorBrush(Color.FromRgb(0x49, 0x49, 0x49));
		private readonly Brush m_LineColor = new SolidColorBrush(Color.FromRgb(0xdc, 0xdf, 0xe5));
		private readonly Brush m_CoherenceColor = new SolidColorBrush(Color.FromRgb(0xeb, 0xf7, 0xed));
		private readonly Brush m_BackLineColor = new SolidColorBrush(Color.FromRgb(0xf5, 0xf7, 0xfa));
		private readonly Brush m_ReticleColor = new SolidColorBrush(Color.FromRgb(0xaa, 0xcd, 0xca));

		/// <summary>
		/// These m_Last values record the chart state of the last finished draw, which DrawRuler
		/// compares against to skip identical redraws.
		/// </summary>
		public double m_LastTotalTime;
		public double m_LastResolution;
		public EnumGanttDisplayMode m_LastDisplayMode;
		public double m_LastZoomFactor;
		public double m_LastWidth;
		private int m_LastStepCount;

		public Ruler()
		{
			InitializeComponent();
			this.SizeChanged += Ruler_SizeChanged;
			ReticleCanvas.AddHandler(DragOverEvent, new DragEventHandler(ReticleCanvas_OnDragOver));
			ReticleCanvas.AddHandler(MouseDownEvent, new MouseButtonEventHandler(Ruler_MouseDown));
			// AllowDrop lets WPF raise drag events over the ruler, which ReticleCanvas_OnDragOver
			// needs while the reticle is dragged.
			this.AllowDrop = true;
		}

		/// <summary>
		/// Changing the chart runs ChartPropertyChangedCallback, which moves the PropertyChanged
		/// subscription from the old chart to the new one.
		/// </summary>
		public static readonly DependencyProperty ChartProperty = DependencyProperty.Register(
			nameof(Chart), typeof(GanttChart), typeof(Ruler), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, ChartPropertyChangedCallback));

		private void Ruler_MouseDown(object _Sender, MouseButtonEventArgs _E)
		{
			if (Chart != null)
			{
				Point position = _E.GetPosition(_Sender as IInputElement);
				// Redraw stays suspended while the drag runs. DoDragDrop blocks until the drag
				// ends, and the suspension is released once it returns.
				Chart.IsRedrawSuspended = true;
				// Pixels divide by pixels per time unit, e.g. X 300 with Resolution 2 and
				// ZoomFactor 1.5 gives 300 / 3 = 100, plus the viewport offset when horizontal
				// offset is enabled.
				double timeStamp = position.X / (Chart.Resolution * Chart.ZoomFactor);
				if (Chart.EnableHorizontalOffset)
				{
					timeStamp = timeStamp + Chart.ViewPort.HorizontalOffset.TimeStamp;
				}

				Chart.MoveReticle(timeStamp, true, false);
				_E.Handled = true;

				DragDropEffects effects = DragDrop.DoDragDrop(_Sender as DependencyObject, Chart.Reticle, DragDropEffects.Move);
				Chart.IsRedrawSuspended = false;
			}
		}

		private void Ruler_SizeChanged(object _Sender, EventArgs _E)
		{
			DrawRuler();
		}

		private static void ChartPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			// Detaching from the old chart stops its later changes from redrawing this ruler.
			if (_DependencyPropertyChangedEventArgs.OldValue != null)
				(_DependencyPropertyChangedEventArgs.OldValue as GanttChart).PropertyChanged -= (_DependencyObject as Ruler).GanttChart_PropertyChanged;
			if (_DependencyPropertyChangedEventArgs.NewValue != null)
				(_DependencyPropertyChangedEventArgs.NewValue as GanttChart).PropertyChanged += (_DependencyObject as Ruler).GanttChart_PropertyChanged;
		}

		private void GanttChart_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			this.DrawRuler();
		}

		public GanttChart Chart
		{
			get
			{
				return (GanttChart)GetValue(ChartProperty);
			}
			set
			{
				SetValue(ChartProperty, value);
			}
		}

		/// <summary>
		/// Starts a reticle drag without first moving the reticle, unlike Ruler_MouseDown.
		/// </summary>
		private void Reticle_OnMouseDown(object _Sender, MouseButtonEventArgs _E)
		{
			if (Chart != null)
			{
				DragDrop.DoDragDrop(_Sender as DependencyObject, Chart.Reticle, DragDropEffects.Move);
			}
		}

		private void ReticleCanvas_OnDragOver(object _Sender, DragEventArgs _E)
		{
			// Only a drag carrying the chart's own Reticle instance moves it; any other dragged
			// data is ignored and left unhandled.
			if (_E.Data.GetData(typeof(Reticle)) == Chart.Reticle)
			{
				Point position = _E.GetPosition(_Sender as IInputElement);
				Chart.IsRedrawSuspended = true;
				double timeStamp = position.X / (Chart.Resolution * Chart.ZoomFactor);
				if (Chart.EnableHorizontalOffset)
				{
					timeStamp = timeStamp + Chart.ViewPort.HorizontalOffset.TimeStamp;
				}

				Chart.MoveReticle(timeStamp, false, true);
				Chart.IsRedrawSuspended = false;
				_E.Handled = true;
			}
		}

		private void DrawRuler()
		{
			// Nothing is drawn without a chart, with near-zero zoom, near-zero resolution in
			// Minute mode, no steps in Second mode, or non-positive total time or width; && binds
			// tighter than ||, so each mode test pairs with its own value.
			if (Chart == null || Chart.ZoomFactor <= 0.0001 || (Chart.Resolution <= 0.0001 && Chart.DisplayMode == EnumGanttDisplayMode.Minute || (Chart.StepCount <= 0 && Chart.DisplayMode == EnumGanttDisplayMode.Second || (Chart.TotalTime <= 0.0 || ActualWidth <= 0.0))))
			{
				return;
			}

			if (m_LastZoomFactor == Chart.ZoomFactor)
			{
				if (m_LastDisplayMode == Chart.DisplayMode)
				{
					if (m_LastResolution == Chart.Resolution && Chart.DisplayMode == EnumGanttDisplayMode.Minute || Chart.StepCount == m_LastStepCount && Chart.DisplayMode == EnumGanttDisplayMode.Second)
					{
						if (m_LastTotalTime == Chart.TotalTime && m_LastWidth == ActualWidth)
						{
							return;
						}
					}
				}
			}

			Pen linePenPrimary = new Pen(m_LineColor, 1.0);
			Pen linePenSecondary = new Pen(m_CoherenceColor, 1.0);
			// The canvas holds a single visual that is rebuilt from scratch on each draw and added
			// back at the end.
			RulerCanvas.Children.Clear();
			DrawingVisualElement drawingVisual = new DrawingVisualElement();

			if (Chart.DisplayMode == EnumGanttDisplayMode.Minute)
			{
				this.HorizontalAlignment = HorizontalAlignment.Left;
				double realwidth = Chart.Resolution * Chart.ZoomFactor;
				// The ruler is widened to cover the whole time span, e.g. Resolution 2, ZoomFactor
				// 1.5 and TotalTime 600 give 3 px per unit and 1800 px.
				Width = realwidth * Chart.TotalTime;
				drawingVisual.Height = Height;
				drawingVisual.Width = ActualWidth;
				double factor = 30;
				int count = 0;
				// The interval grows 60, 120, 180, 300, 420 and so on (the first pass always
				// leaves 30) until each tick gets at least 120 px or ten ticks or fewer remain;
				// for TotalTime 3600 at 1800 px, 180 gives 20 ticks of 90 px, so it moves on to
				// 300, giving 12 ticks of 150 px.
				do
				{
					if (factor == 30)
					{
						factor = 60;
					}
					else if (factor == 60)
					{
						factor = 120;
					}
					else if (factor == 120)
					{
						factor = 180;
					}
					else
					{
						factor = factor + 120;
					}

					count = (int)Math.Ceiling(Chart.TotalTime / factor);
				}
				while (ActualWidth / count < 120 && count > 10);
				DrawingContext drawingContext = drawingVisual.Visual.RenderOpen();

				try
				{
					// 画出表的背景
					drawingContext.DrawRectangle(m_BackLineColor, null, new Rect(0, 0, ActualWidth, Height));

					// Even indices draw shorter, lighter ticks without labels and odd ones draw
					// taller ticks labelled index * factor; the first and last ticks are skipped,
					// and tick 1 with interval 60 at 3 px per unit sits at 180 px.
					for (int index = 0; index < count; index += 1)
					{
						bool showFont = true;
						bool primaryPen = true;
						double adjustedLineLength = Height * 0.5;
						if (index % 2 == 0)
						{
							adjustedLineLength = Height * 0.3;
							showFont = false;
							primaryPen = false;
						}

						if (index != 0 && index != count - 1)
						{
							drawingContext.DrawLine(primaryPen ? linePenPrimary : linePenSecondary, new Point(realwidth * index * factor, Height - adjustedLineLength), new Point(realwidth * index * factor, Height));
							if (showFont)
							{
								FormattedText formattedText = new FormattedText((index * factor).ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 12, m_FontColor);
								formattedText.TextAlignment = TextAlignment.Center;
								drawingContext.DrawText(formattedText, new Point(realwidth * index * factor, 15));
							}
						}
					}

					// 画底部线条
					drawingContext.DrawLine(new Pen(m_ReticleColor, 1), new Point(0, Height - 1), new Point(ActualWidth, Height - 1));
				}
				finally
				{
					// Closing the context commits the drawn content to the visual.
					drawingContext?.Close();
				}
			}
			else if (Chart.DisplayMode == EnumGanttDisplayMode.Second)
			{
				this.HorizontalAlignment = HorizontalAlignment.Left;
				int totalSpace = Chart.StepCount;
				// Each step gets a slot of StepWidth plus 20 scaled by StepZoomFactor, with one
				// extra slot; 4 steps of width 40 at factor 1 give 5 * 60 = 300 px.
				Width = (totalSpace + 1) * (Chart.StepWidth + 20 * Chart.StepZoomFactor);
				drawingVisual.Height = Height;
				drawingVisual.Width = Width;
				DrawingContext drawingContext = drawingVisual.Visual.RenderOpen();
				try
				{
					// 画出表的背景
					drawingContext.DrawRectangle(m_BackLineColor, null, new Rect(0, 0, ActualWidth, Height));

					// A line marks the left edge of every slot after the first, and the label
					// index + 1 is centred in its slot, so label 1 sits at 60 - 30 = 30 px.
					for (int index = 0; index <= totalSpace; index += 1)
					{
						int showFont = 1;
						double adjustedLineLength = Height * 0.5;

						if (index != 0)
						{
							drawingContext.DrawLine(linePenPrimary, new Point((Chart.StepWidth + 20 * Chart.StepZoomFactor) * index, Height - adjustedLineLength), new Point((Chart.StepWidth + 20 * Chart.StepZoomFactor) * index, Height));
						}

						if (showFont == 1)
						{
							FormattedText formattedText = new FormattedText((index + 1).ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 12, m_FontColor);
							formattedText.TextAlignment = TextAlignment.Center;
							drawingContext.DrawText(formattedText, new Point((Chart.StepWidth + 20 * Chart.StepZoomFactor) * (index + 1) - ((Chart.StepWidth + 20 * Chart.StepZoomFactor) / 2), 15));
						}
					}

					// 画底部线条
					drawingContext.DrawLine(new Pen(m_ReticleColor, 1), new Point(0, Height - 1), new Point(ActualWidth, Height - 1));
				}
				finally
				{
					drawingContext?.Close();
				}
			}

			// The cache is updated only after drawing, so an early return leaves the previous
			// values in place.
			m_LastTotalTime = Chart.TotalTime;
			m_LastResolution = Chart.Resolution;
			m_LastDisplayMode = Chart.DisplayMode;
			m_LastZoomFactor = Chart.ZoomFactor;
			m_LastStepCount = Chart.StepCount;
			m_LastWidth = ActualWidth;

			int addIndex = RulerCanvas.Children.Add(drawingVisual);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Copying the handler to a local keeps a concurrent unsubscribe from nulling it between
		/// the check and the call, and CallerMemberName supplies the caller's name.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler localHandler = PropertyChanged;
			localHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
	}
}
