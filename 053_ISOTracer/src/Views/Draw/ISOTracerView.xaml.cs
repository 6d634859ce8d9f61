/*
 * Drawing step of the wizard. It owns an ISOTracerViewModel that receives the ISOTracerFile from
 * the previous step, and it keeps the zoom control, the bottom pane and two rulers in step. Zoom
 * requests from the bottom pane drive the zoom control, and zoom changes from the control update
 * the pane. Both paths recompute the ruler ranges from the file's coordinate system, divided by
 * the zoom. Loaded builds the rulers and hooks the step manager's Closing event, so the view model
 * can refuse to close.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Data;
using ISOTracer.Drawing;
using ISOTracer.Drawing.Zoom;
using ISOTracer.Events;
using ISOTracer.Steps;
using MahApps.Metro.Controls;
using RulerControl.Wpf;
using ISOTracer.Controls.BottomPane;
using Obnotec.TISIS.CommandManager;

namespace ISOTracer.Views.Draw
{
	internal partial class ISOTracerView : UserControl, IStepView, IResettable, IDisposable
	{
		private StepManager m_StepManager;
		private ZoomControl m_ZoomControl;

		private Ruler m_RulerX;
		private Ruler m_RulerY;

		private DrawBottomPane m_BottomPane;

		/// <summary>
		/// SelectedFunction is a dependency property so it can be bound. It defaults to null.
		/// </summary>
		public static readonly DependencyProperty SelectedFunctionProperty = DependencyProperty.Register("SelectedFunction", typeof(IDrawableElement), typeof(ISOTracerView), new PropertyMetadata(null));

		public ISOTracerView()
		{
			// The view model is a plain property with no change notification. Creating it before
			// InitializeComponent means any binding the markup makes to it already finds the
			// instance.
			ISOTracerViewModel = new ISOTracerViewModel();

			InitializeComponent();

			ISOTracerViewModel.RefreshRequest += OnRefresh;
		}

		#region Properties

		public ISOTracerViewModel ISOTracerViewModel { get; set; }

		/// <summary>
		/// The setter also gives the step manager to the view model. It must be set before Loaded,
		/// because OnLoaded subscribes to StepManager.Closing without a null check.
		/// </summary>
		public StepManager StepManager
		{
			get { return m_StepManager; }
			set
			{
				m_StepManager = value;
				ISOTracerViewModel.StepManager = value;
			}

		}

		public CommandManager CommandManager => DrawCanvas.CommandManager;

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// The file is cleared before the canvas is reset; with no view model, only the canvas is
		/// reset.
		/// </summary>
		public void Reset()
		{
			if (ISOTracerViewModel != null)
			{
				ISOTracerViewModel.ISOTracerFile = null;
			}

			DrawCanvas.Reset();
		}

		#endregion Public Methods

		#region Dependency Properties

		public IDrawableElement SelectedFunction
		{
			get => (IDrawableElement) GetValue(SelectedFunctionProperty);
			set => SetValue(SelectedFunctionProperty, value);
		}
		#endregion Dependency Properties

		private void FunctionsView_OnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
		}

		#region Events

		private void BottomPaneOnZoomValueChangedRequest(object _Sender, ZoomEventArgs _E)
		{
			// Reading the ZoomControl property runs the lookup and fills m_ZoomControl, so the
			// field used below is non-null once this check passes.
			if (ZoomControl == null)
			{
				return;
			}

			// ZoomToFit takes precedence over the requested zoom value, and the rulers follow the
			// zoom actually applied; a fit zooms to 1, which ZoomToFill sets only once its
			// animation has run.
			if (_E.ZoomToFit)
			{
				m_ZoomControl.ZoomToFill();
			}
			else
			{
				m_ZoomControl.ZoomTo(_E.Zoom);
			}

			UpdateRulers(_E.ZoomToFit ? 1 : m_ZoomControl.Zoom);

		}

		/// <summary>
		/// Each ruler's maximum is the real coordinate of the canvas's far corner, measured from
		/// the origin, divided by the zoom. For example, a RealX of 1000 at zoom 2 gives an X ruler
		/// running from 0 to 500. Y uses the absolute value because real Y can be negative. Before
		/// OnLoaded creates the rulers, RulerX is null and the resulting exception is caught here.
		/// </summary>
		private void UpdateRulers(double _ZoomValue)
		{
			try
			{
				ZoomControl?.UpdateLayout();

				// Set rulers
				if (ISOTracerViewModel.ISOTracerFile != null)
				{
					ISOTracer.Data.System.Point bottomRightPoint = ISOTracerViewModel.ISOTracerFile.CoordinateSystem.CreatePoint(ISOTracerViewModel.ISOTracerFile.CoordinateSystem.Origin.Point.X + DrawCanvas.Width, ISOTracerViewModel.ISOTracerFile.CoordinateSystem.Origin.Point.Y + DrawCanvas.Height);
					ISOTracerViewModel.ISOTracerFile.CoordinateSystem.CreatePoint(0, 0);

					RulerX.MinValue = 0;
					RulerY.MinValue = 0;

					RulerX.MaxValue = bottomRightPoint.RealX / _ZoomValue;
					RulerY.MaxValue = Math.Abs(bottomRightPoint.RealY) / _ZoomValue;
				}
			}
			catch
			{
				// Do not propagate exception.
			}
		}

		/// <summary>
		/// Keeps the pane's zoom range and value in line with the zoom control, then rescales the
		/// rulers. Without a bottom pane, the rulers are not updated either.
		/// </summary>
		private void OnZoomValueChanged(object _Sender, ZoomEventArgs _E)
		{
			if (BottomPane == null)
			{
				return;
			}

			BottomPane.UpdateZoom(_E.MinZoom, _E.MaxZoom, _E.Zoom);
			UpdateRulers(_E.Zoom);
		}

		private void OnRefresh(object _Sender, EventArgs _E)
		{
			FunctionsCodeView.RefreshAll();
		}

		private void OnLoaded(object _Sender, RoutedEventArgs _E)
		{
			// Subscribes before the null checks, so Closing is handled even when the pane or zoom
			// control is missing.
			StepManager.Closing += StepManagerOnClosing;

			if (BottomPane == null || ZoomControl == null)
			{
				return;
			}

			BottomPane.UpdateZoom(ZoomControl.MinZoom, ZoomControl.MaxZoom, ZoomControl.Zoom);

			// One implicit TextBlock style, with 5-unit side margins, is shared by both rulers'
			// labels.
			Style style = new Style(typeof(TextBlock));
			style.Setters.Add(new Setter(MarginProperty, new Thickness(5, 0, 5, 0)));

			m_RulerX = new Ruler();
			m_RulerX.Resources[typeof(TextBlock)] = style;
			m_RulerX.MarkerControlReference = this;

			// Clearing first keeps a repeated Loaded from stacking extra rulers in the panel.
			DockPanelX.Children.Clear();
			DockPanelX.Children.Add(m_RulerX);

			m_RulerY = new Ruler();
			m_RulerY.Position = RulerControl.Wpf.PositionManagers.RulerPosition.Left;
			m_RulerY.Resources[typeof(TextBlock)] = style;
			m_RulerY.MarkerControlReference = this;

			DockPanelY.Children.Clear();
			DockPanelY.Children.Add(m_RulerY);

			UpdateRulers(ZoomControl.Zoom);
		}

		private void OnUnloaded(object _Sender, RoutedEventArgs _E)
		{
			StepManager.Closing -= StepManagerOnClosing;
		}

		private void StepManagerOnClosing(object _Sender, CancelEventArgs _E)
		{
			// If the view model's Close returns false, the step manager's closing is cancelled.
			if (!ISOTracerViewModel.Close())
			{
				_E.Cancel = true;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The child lookup is cached once it finds a control. A null result is retried on the next
		/// access.
		/// </summary>
		private ZoomControl ZoomControl
		{
			get
			{
				if (m_ZoomControl == null)
				{
					m_ZoomControl = this.FindChild<ZoomControl>("");
				}

				return m_ZoomControl;
			}
		}

		private Ruler RulerX
		{
			get
			{
				return m_RulerX;
			}
		}

		private Ruler RulerY
		{
			get
			{
				return m_RulerY;
			}
		}

		private DrawBottomPane BottomPane
		{
			get
			{
				if (m_BottomPane == null)
				{
					m_BottomPane = this.FindChild<DrawBottomPane>("");
				}

				return m_BottomPane;
			}
		}
		
		#endregion

		#region Steps.IStepView properties

		public string WindowTitle => "Draw";
		#endregion

		#region Steps.IStepView methods

		/// <summary>
		/// Result code 0 takes the file from the shared object named "ISOTracerFile", which throws
		/// if no such entry exists. Any other code passes the first result's object to
		/// OpenFileCommand. A null result array changes nothing.
		/// </summary>
		public void OnNavigateTo(int _CodeResult, SharedObject[] _Results)
		{
			if (_Results != null)
			{
				if (_CodeResult == 0)
				{
					ISOTracerFile openFile = _Results.FirstOrDefault(a => a.PropertyName == "ISOTracerFile").Object as ISOTracerFile;
					ISOTracerViewModel.ISOTracerFile = openFile;
				}
				else
				{
					if (ISOTracerViewModel.OpenFileCommand.CanExecute(null))
					{
						ISOTracerViewModel.OpenFileCommand.Execute(_Results[0].Object);
					}		
				}
			}
		}

		/// <summary>
		/// This step passes nothing on to later steps.
		/// </summary>
		public SharedObject[] GetSharedObject()
		{
			return null;
		}
		#endregion

		#region IDisposable methods
		/// <summary>
		/// Like OnLoaded, this assumes StepManager was set.
		/// </summary>
		public void Dispose()
		{
			ISOTracerViewModel?.Dispose();

			StepManager.Closing -= StepManagerOnClosing;
		}
		#endregion
	}
}
