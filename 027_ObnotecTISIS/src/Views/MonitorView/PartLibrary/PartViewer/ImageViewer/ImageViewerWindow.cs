using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Obnotec.TISIS.Controls.ZoomPan;
using Obnotec.TISIS.Monitoring;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Views.MonitorView.PartLibrary.PartViewer.ImageViewer
{
	/// <summary>
	///     Interaction logic for ImageViewerWindow.xaml
	/// </summary>
	public partial class ImageViewerWindow : Window, INotifyPropertyChanged
	{
		#region Member
		private MouseHandlingMode      m_CurMouseHandlingMode;
		private Point                  m_Origin, m_Start;
		private MouseButton            m_MouseButton;

		private Rect                   m_PrevZoomRectAfterContentLoaded;
		private double                 m_PrevZoomScaleAfterContentLoaded;
		private bool                   m_PrevZoomRectIsValid;
		
		private FileReference m_FileReference;
		
		TRIMachine m_TRIMachine;

		private PropertyChangedEventHandler m_PropertyChanged;
		private bool                        m_IsClosed;
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add => m_PropertyChanged += value;

			remove => m_PropertyChanged -= value;
		}
		
		/// <summary>
		/// Needed to multiply zoom-steps on TouchScreen
		/// </summary>
		private Point m_ZoomOriginTouch;
		/// <summary>
		/// Safes the Scaling when a Touch Zoom is started
		/// </summary>
		private double m_ScaleStartTouch = 0.0;
		#endregion Member

		#region Constructor

		public ImageViewerWindow(Window _Owner)
		{
			Owner = _Owner;
			
			if (Owner != null)
			{
				// Caps the SizeToContent growth relative to the owner; a 1000 px wide owner gives
				// a MaxWidth of 980. Without an owner there is no cap.
				MaxWidth = Owner.ActualWidth * 0.98;
				
				MaxHeight = Owner.ActualHeight * 0.96;
			}
			
			InitializeComponent();
		}

		#endregion Constructor

		#region Property

		public FileReference FileReference
		{
			get => m_FileReference;
			set
			{
				m_FileReference = value;
				OnPropertyChanged(nameof(FileReference));
			}
		}

		public TRIMachine Machine
		{
			get => m_TRIMachine;
			set
			{
				m_TRIMachine = value;
				OnPropertyChanged(nameof(Machine));
			}
		}
		
		#endregion Property

		#region EventHandler

		// Transform the mouse down coordinates into the image coordinates.
		private void zoomAndPanControl_MouseDown(object sender, MouseButtonEventArgs e)
		{
			fileViewer.Focus();

			Keyboard.Focus(fileViewer);

			m_MouseButton = e.ChangedButton;

			// m_Origin is in control coordinates, so the drag threshold does not depend on zoom.
			// m_Start is in content coordinates, for zoom points and the rectangle.
			m_Origin            = e.GetPosition(zoomAndPanControl);

			m_Start             = e.GetPosition(fileViewer);
			
			if ((Keyboard.Modifiers & ModifierKeys.Control) != 0 && (e.ChangedButton == MouseButton.Left || e.ChangedButton == MouseButton.Right))
				m_CurMouseHandlingMode = MouseHandlingMode.Zooming;
			else if (m_MouseButton == MouseButton.Left)
				m_CurMouseHandlingMode = MouseHandlingMode.Panning;

			if (m_CurMouseHandlingMode != MouseHandlingMode.None) {
				// Capture keeps MouseMove and MouseUp arriving when the cursor leaves the control
				// mid-drag.
				zoomAndPanControl.CaptureMouse();
				e.Handled = true;
			}
		}

		private void zoomAndPanControl_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (m_CurMouseHandlingMode != MouseHandlingMode.None)
			{
				if (m_CurMouseHandlingMode == MouseHandlingMode.Zooming)
				{
					if (m_MouseButton == MouseButton.Left)
					{
						// Left-click zooms in.
						ZoomIn(m_Start);
					}
					else if (m_MouseButton == MouseButton.Right)
					{
						// Right-click zooms out.
						ZoomOut(m_Start);
					}
				}
				else if (m_CurMouseHandlingMode == MouseHandlingMode.DragZooming)
				{
					// When drag-zooming has finished we zoom in on the rectangle that was highlighted.
					ApplyDragZoomRect();
				}

				zoomAndPanControl.ReleaseMouseCapture();
				m_CurMouseHandlingMode = MouseHandlingMode.None;
				e.Handled              = true;
			}
		}

		// Panning
		private void zoomAndPanControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_CurMouseHandlingMode == MouseHandlingMode.Panning)
			{
				//
				// The user is left-dragging the mouse.
				// Pan the viewport by the appropriate amount.
				//
				var _Delta = Point.Subtract(e.GetPosition(fileViewer), m_Start);

				zoomAndPanControl.ContentOffsetX -= _Delta.X;
				zoomAndPanControl.ContentOffsetY -= _Delta.Y;

				e.Handled = true;
			}
			else if (m_CurMouseHandlingMode == MouseHandlingMode.Zooming)
			{
				var _Delta = Point.Subtract(e.GetPosition(zoomAndPanControl), m_Origin);
				double threshold = 10.0;
				
				// Only Ctrl+left can turn into a drag-zoom, once it moves more than 10 px on
				// either axis; Ctrl+right always zooms out on release.
				if (m_MouseButton == MouseButton.Left &&
				    (Math.Abs(_Delta.X) > threshold || Math.Abs(_Delta.Y) > threshold))
				{
					m_CurMouseHandlingMode = MouseHandlingMode.DragZooming;
					var _Pos = e.GetPosition(fileViewer);
					InitDragZoomRect(m_Start, _Pos);
				}

				e.Handled = true;
			}
			else if (m_CurMouseHandlingMode == MouseHandlingMode.DragZooming)
			{
				// When in drag-zooming mode continuously update the position of the rectangle
				// that the user is dragging out.
				var _MousePos = e.GetPosition(fileViewer);
				SetDragZoomRect(m_Start, _MousePos);
				e.Handled = true;
			}
		}

		// Zoom the viewport out or in when the mouse wheel is rolled.
		private void zoomAndPanControl_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			e.Handled = true;

			if (e.Delta > 0)
			{
				var _MousePos = e.GetPosition(fileViewer);
				ZoomIn(_MousePos);
			}
			else if (e.Delta < 0)
			{
				var _MousePos = e.GetPosition(fileViewer);
				ZoomOut(_MousePos);
			}
		}

		private void ZoomIn_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			ZoomIn(new Point(zoomAndPanControl.ContentZoomFocusX, zoomAndPanControl.ContentZoomFocusY));
		}

		private void ZoomOut_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			ZoomOut(new Point(zoomAndPanControl.ContentZoomFocusX, zoomAndPanControl.ContentZoomFocusY));
		}

		private void JumpBackToPrevZoom_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			JumpBackToPrevZoom();
		}

		private void JumpBackToPrevZoom_CanExecuted(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = m_PrevZoomRectIsValid;
		}

		private void Fill_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			NotifyPropertyChanged();

			zoomAndPanControl.ZoomToFill();
		}

		private void OneHundredPercent_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			NotifyPropertyChanged();

			zoomAndPanControl.AnimatedScaleToFit(1.0);
		}

		#endregion EventHandler

		#region Methods

		private void JumpBackToPrevZoom()
		{
			// Jump-back works once per recording: the target is invalidated afterwards, which
			// disables the command through CanExecute.
			zoomAndPanControl.AnimatedZoomTo(m_PrevZoomScaleAfterContentLoaded, m_PrevZoomRectAfterContentLoaded);

			InvalidateNotifyPropertyChanged();
		}

		/// <summary>
		///     Zoom the viewport out, centering on the specified point (in content coordinates).
		/// </summary>
		private void ZoomOut(Point p_Point)
		{
			// The step is additive, not a factor: 1.0 becomes 0.85, but 3.0 becomes 2.85.
			zoomAndPanControl.ZoomAboutPoint(zoomAndPanControl.ContentScale - 0.15, p_Point);
		}

		private void ZoomIn(Point p_Point)
		{
			zoomAndPanControl.ZoomAboutPoint(zoomAndPanControl.ContentScale + 0.15, p_Point);
		}

		/// <summary>
		///     Shows the rectangle that the user drags out to zoom in on.
		/// </summary>
		private void InitDragZoomRect(Point p_Pt1, Point p_Pt2)
		{
			SetDragZoomRect(p_Pt1, p_Pt2);

			overlayCanvas.Visibility = Visibility.Visible;
			// The fade leaves opacity at 0, so it is restored for each new rectangle.
			selectionBorder.Opacity  = 0.5;
		}

		/// <summary>
		///     Updates the position and size of the rectangle between the two points.
		/// </summary>
		private void SetDragZoomRect(Point p_Pt1, Point p_Pt2)
		{
			double _X, _Y, _Width, _Height;

			// Normalises for any drag direction: from (50,40) to (20,60) gives X 20, width 30, Y
			// 40, height 20.
			if (p_Pt2.X < p_Pt1.X)
			{
				_X     = p_Pt2.X;
				_Width = p_Pt1.X - p_Pt2.X;
			}
			else
			{
				_X     = p_Pt1.X;
				_Width = p_Pt2.X - p_Pt1.X;
			}

			if (p_Pt2.Y < p_Pt1.Y)
			{
				_Y      = p_Pt2.Y;
				_Height = p_Pt1.Y - p_Pt2.Y;
			}
			else
			{
				_Y      = p_Pt1.Y;
				_Height = p_Pt2.Y - p_Pt1.Y;
			}

			Canvas.SetLeft(selectionBorder, _X);
			Canvas.SetTop(selectionBorder, _Y);
			selectionBorder.Width  = _Width;
			selectionBorder.Height = _Height;
		}

		/// <summary>
		///     When the user has finished dragging out the rectangle the zoom operation is applied.
		/// </summary>
		private void ApplyDragZoomRect()
		{
			//
			// Record the previous zoom level, so that we can jump back to it.
			//
			NotifyPropertyChanged();

			var _DragZoomRect = new Rect(
				Canvas.GetLeft(selectionBorder),
				Canvas.GetTop(selectionBorder),
				selectionBorder.Width,
				selectionBorder.Height);

			zoomAndPanControl.AnimatedZoomTo(_DragZoomRect);

			FadeOutDragZoomRect();
		}

		/// <summary>
		///     Fades out the drag zoom rectangle and hides it afterwards.
		/// </summary>
		private void FadeOutDragZoomRect()
		{
			AnimationHelper.StartAnimation(selectionBorder, UIElement.OpacityProperty, 0.0, 0.1,
				(object p_Sender, EventArgs p_E) =>
				{
					// The canvas is collapsed only when the fade ends, so the rectangle stays
					// visible while it fades.
					overlayCanvas.Visibility = Visibility.Collapsed;
				});
		}

		/// <summary>
		/// Records the current viewport and scale as the jump-back target. It must run before a
		/// zoom changes them. Wheel and click zooms do not call it, so jump-back skips over those
		/// steps.
		/// </summary>
		private void NotifyPropertyChanged()
		{
			m_PrevZoomRectAfterContentLoaded  = new Rect(zoomAndPanControl.ContentOffsetX, zoomAndPanControl.ContentOffsetY,
				zoomAndPanControl.ViewportWidth, zoomAndPanControl.ViewportHeight);
			m_PrevZoomScaleAfterContentLoaded = zoomAndPanControl.ContentScale;
			m_PrevZoomRectIsValid             = true;
		}

		private void InvalidateNotifyPropertyChanged()
		{
			m_PrevZoomRectIsValid = false;
		}

		private void zoomAndPanControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// With Ctrl held, the clicks belong to click-zoom instead of snapping.
			if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
			{
				var _Point = e.GetPosition(fileViewer);
				zoomAndPanControl.AnimatedSnapTo(_Point);
			}
		}
		#endregion Methods

		/// <summary>
		/// If the user clicks somewhere ohne the application
		/// </summary>
		private void ImageViewer_OnDeactivated(object p_Sender, EventArgs p_E)
		{
			if(m_IsClosed)
				return;

			// Set before Close() so that a Deactivated raised while this window closes, or a later
			// click on the close button, returns at the guard above and does not run the close
			// path a second time.
			m_IsClosed = true;

			Close();

			// Hands focus back to the owner after the popup is gone; the returned bool is not
			// used.
			bool _ToDo = Owner != null && Owner.Focus();
		}
		
		// Raise the event
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// The local copy means the null check and the call see the same delegate list.
			var _PropertyChanged = m_PropertyChanged;

			_PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
		
		private void ImageViewerWindow_OnLoaded(object _Sender, RoutedEventArgs _E)
		{
			// Records the initial view before filling, so jump-back can return to it.
			NotifyPropertyChanged();

			zoomAndPanControl.ZoomToFill();
		}

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if(m_IsClosed)
				return;

			m_IsClosed = true;

			Close();

			bool _ToDo = Owner != null && Owner.Focus();
		}

		#region TouchEvent

		/// <summary>
		/// Panning and Zooming with TouchGestures
		/// </summary>
		private void zoomAndPanControl_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
		{
			// Scaling (Zoom)
			Vector translation = e.CumulativeManipulation.Scale;
			if (translation.X != 1)
			{
				// Cumulative scale is applied to the scale saved at manipulation start, so deltas
				// do not compound; a start of 2.0 and a pinch of 1.5 give 3.0.
				zoomAndPanControl.ZoomAboutPoint(m_ScaleStartTouch * translation.X, m_ZoomOriginTouch);
			}

			// Moving (Pan)
			translation = e.CumulativeManipulation.Translation;
			// A pure pinch with no finger travel leaves the offset untouched.
			if (translation.X == 0 && translation.Y == 0)
				return;

			translation = e.DeltaManipulation.Translation;
			// DeltaManipulation is incremental and in screen units, so dividing by ContentScale
			// converts it to content units; at scale 2.0 a 10 px finger move shifts the offset by
			// 5.
			zoomAndPanControl.ContentOffsetX = zoomAndPanControl.ContentOffsetX - translation.X * (1.0 / zoomAndPanControl.ContentScale);
			zoomAndPanControl.ContentOffsetY = zoomAndPanControl.ContentOffsetY - translation.Y * (1.0 / zoomAndPanControl.ContentScale);
		}

		private void zoomAndPanControl_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
		{
			// To make the steps while Zooming smooth
			m_ScaleStartTouch = zoomAndPanControl.ContentScale;

			// To specify the zoom origin by the point of the touch on a Touch-Device
			m_ZoomOriginTouch = zoomAndPanControl.TranslatePoint(e.ManipulationOrigin, zoomAndPanControl.ElementDisplayContent as FrameworkElement);
		}

		#endregion
	}
}
