/*
 * A WPF control that shows a bound camera client's image and toolbar. The toolbar switches the
 * strobe light and freeze, saves a JPEG snapshot, opens a separate window, and drives calibration
 * and measurement. Setting the Camera dependency property moves a PropertyChanged subscription
 * from the old client camera to the new one. That handler runs on the dispatcher and picks the
 * calibration help text for the overlay. Loaded and Unloaded attach and detach a DrawingPoints
 * handler, paired by mWithGui. The measurement buttons read a wire-diameter parameter from the
 * machine backend, and a failed read makes the camera leave its modes and receive a diameter mode.
 * Most handlers dereference Camera.ClientCamera without a null check, so they need a bound camera.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Win32;
using TISIS.Localization;
using TISIS.MachineBackend.Access;
using LanbeNor;
using LanbeNor.Client;
using LanbeNor.Client.SubCam;
using Obnotec.TISIS.Monitoring;


namespace Obnotec.TISIS.Views.MonitorView.Camera
{
/// <summary>
/// Interaktionslogik für CameraView.xaml
/// </summary>
	public partial class CameraView : UserControl, INotifyPropertyChanged, ICameraView, IDisposable
	{
		/// <summary>
		/// Binds two-way by default. The callback moves the client camera's PropertyChanged
		/// subscription from the old camera to the new one.
		/// </summary>
		public static readonly DependencyProperty CameraProperty =
			DependencyProperty.Register(
				"Camera",
				typeof( TRICamera ),
				typeof( CameraView ),
				new FrameworkPropertyMetadata(
					null,
					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					CameraPropertyChangedCallback ) );


		public CameraView()
		{
			InitializeComponent();

			// These property sets run before any binding has subscribed, so their PropertyChanged
			// notifications reach no handler. Calibrate starts out true.
			Loaded += CameraView_Loaded;
			Unloaded += CameraView_Unloaded;
			KeyDown += CameraView_KeyDown;
			ToolBarExtended = false;

			Calibrate = true;
		}


		private bool mToolBarExtended = false;

		public bool ToolBarExtended
		{
			get { return mToolBarExtended; }
			set
			{
				mToolBarExtended = value;
				OnPropertyChanged( "ToolBarExtended" );
			}
		}

		private bool mCalibrate = false;

		public bool Calibrate
		{
			get { return mCalibrate; }
			set
			{
				mCalibrate = value;
				OnPropertyChanged( "Calibrate" );
			}
		}

		private bool mMeasureViewVisible = false;

		public bool MeasureViewVisible
		{
			get { return mMeasureViewVisible; }
			set
			{
				mMeasureViewVisible = value;
				// Needs a bound Camera, or this throws. It sets OnTheFly on every current
				// measurement object to the new value. While the image is frozen, it refreshes the
				// frozen image so the change is redrawn.
				foreach( MeasurementObject _MeasurementObject in this.Camera.ClientCamera.DrawingPoints )
				{
					_MeasurementObject.OnTheFly = value;
				}
				if( this.Camera.ClientCamera.IsFreeze )
					this.Camera.ClientCamera.FrozenImage.Refresh();
				OnPropertyChanged( "MeasureViewVisible" );
			}
		}


		private bool mOpenWindow = false;

		public bool OpenWindow
		{
			get { return mOpenWindow; }
			set
			{
				mOpenWindow = value;
				OnPropertyChanged( "OpenWindow" );
			}
		}


		string mOverlayHelpMessage;

		public string OverlayHelpMessage
		{
			get { return mOverlayHelpMessage; }
			set
			{
				mOverlayHelpMessage = value;
				OnPropertyChanged( "OverlayHelpMessage" );
			}
		}

		private void CameraView_KeyDown( object sender, KeyEventArgs e )
		{
			// Enter passes false to the calibration, measurement and drawing actions and clears
			// the help overlay.
			if( e.Key == Key.Enter )
			{
				this.Camera.ClientCamera.ExecuteCalibration( false );
				this.Camera.ClientCamera.ExecuteMeasurementAction( false );
				this.Camera.ClientCamera.ExecuteDrawingAction( false );
				OverlayHelpMessage = null;
			}
		}

		private void CameraView_Unloaded( object sender, RoutedEventArgs e )
		{
			if( this.Camera != null )
			{
				// Detaches only if Loaded attached, so an unload without a prior load does
				// nothing.
				if( mWithGui )
				{
					this.Camera.ClientCamera.DrawingPoints.CollectionChanged -= DrawingPointList_CollectionChanged;
					mWithGui = false;
				}
			}
		}

		private void CameraView_Loaded( object sender, RoutedEventArgs e )
		{
			if( this.Camera != null )
			{
				// The guard stops a second Loaded, without an Unloaded in between, from
				// subscribing twice. Client widgets are refreshed only when the subscription is
				// made.
				if( !mWithGui )
				{
					this.Camera.ClientCamera.DrawingPoints.CollectionChanged += DrawingPointList_CollectionChanged;
					mWithGui = true;
					this.Camera.RefreshClientWidgets( this );
				}
			}
		}

		void DrawingPointList_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			if( e.NewItems != null )
			{
				// Acts only when one change adds more than 10 items at once; for example, 11 added
				// together stops measurement and leaves measurement and drawing mode. Ten or
				// fewer, and removals, are ignored.
				if( e.NewItems.Count > 10 )
				{
					this.Camera.ClientCamera.StopMeasurement();
					this.Camera.ClientCamera.ExecuteMeasurementAction( false );
					this.Camera.ClientCamera.ExecuteDrawingAction( false );
					OverlayHelpMessage = null;
				}
			}
		}


		/// <summary>
		/// True while this view is subscribed to the client camera's DrawingPoints collection.
		/// </summary>
		private bool mWithGui;

		/// <summary>
		/// Bindet den aktuellen Client an die GUI
		/// </summary>
		public TRICamera Camera
		{
			get { return (TRICamera)GetValue( CameraProperty ); }
			set { SetValue( CameraProperty, value ); }
		}

		private static void CameraPropertyChangedCallback( DependencyObject _DependencyObject,
															DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
		{
			CameraView _CameraView = _DependencyObject as CameraView;
			if( _CameraView != null )
			{
				// Unsubscribes from the replaced camera so that it no longer updates this view's
				// overlay.
				if( _DependencyPropertyChangedEventArgs.OldValue != null )
				{
					( _DependencyPropertyChangedEventArgs.OldValue as TRICamera ).ClientCamera.PropertyChanged -= _CameraView.ClientCamera_PropertyChanged;
				}

				TRICamera _TricameraExtended = _DependencyPropertyChangedEventArgs.NewValue as TRICamera;
				if( _TricameraExtended != null )
				{
					_TricameraExtended.ClientCamera.PropertyChanged += _CameraView.ClientCamera_PropertyChanged;
				}
			}
		}

		private void ClientCamera_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			// Posts the work to this view's dispatcher at Send priority, so the overlay property
			// is set on the dispatcher thread whichever thread raised the event. The handler reads
			// this.Camera when it runs, not the sender.
			Dispatcher.BeginInvoke( DispatcherPriority.Send, new Action( () =>
			{
				// RefreshDrawingClients clears the message when uncalibrated, but the block below
				// may set it again at once.
				if( string.Equals( e.PropertyName, TRICamera.RefreshDrawingClients ) )
				{
					if( !this.Camera.ClientCamera.IsCalibrated )
						OverlayHelpMessage = null;
				}

				// When uncalibrated with calibration active, a calibration area of nonzero width
				// and height shows AREA_SELECTED. A null or empty area, for example 0 by 50, shows
				// SELECT_AREA. When calibrated, or with calibration inactive, the message stays as
				// it is.
				if( !this.Camera.ClientCamera.IsCalibrated )
				{
					if( this.Camera.ClientCamera.CalibrationIsActive )
					{
						if( this.Camera.ClientCamera.CalibrationArea != null )
						{
							if( this.Camera.ClientCamera.CalibrationArea.Region.Bounds.Width != 0 )
							{
								if( this.Camera.ClientCamera.CalibrationArea.Region.Bounds.Height != 0 )
								{
									OverlayHelpMessage = LocalizationManager.GetString( "CALIBRATION_HELP_AREA_SELECTED", false );
									return;
								}
							}
						}
						OverlayHelpMessage = LocalizationManager.GetString( "CALIBRATION_HELP_SELECT_AREA", false );
					}
				}
			} ) );
		}

		private void ButtonOpenView_OnClick( object sender, RoutedEventArgs e )
		{
			ToolBarExtended = true;
			// Creates a new CameraWindow on each click and hands it to the camera to show in.
			CameraWindow _CameraWindow = new CameraWindow();
			this.Camera.ShowInWindow( _CameraWindow );
		}

		private void ButtonExtendToolBar_OnClick( object sender, RoutedEventArgs e )
		{
			ToolBarExtended = !ToolBarExtended ? true : false;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The setters pass explicit names. Copying the delegate to a local keeps it from turning
		/// null between the check and the call.
		/// </summary>
		protected virtual void OnPropertyChanged( [CallerMemberName]string _PropertyName = null )
		{
			PropertyChangedEventHandler _PropertyChanged = this.PropertyChanged;
			if( _PropertyChanged != null )
				_PropertyChanged( this, new PropertyChangedEventArgs( _PropertyName ) );
		}

		private void ButtonSaveCamDisplay_OnClick( object sender, RoutedEventArgs e )
		{
			ToolBarExtended = true;
			// On cancel, nothing is written. On OK, the image control's RenderTargetBitmap is
			// encoded as a single JPEG frame, and File.Create replaces any existing file at that
			// path.
			SaveFileDialog _SaveFileDialog = new SaveFileDialog();
			_SaveFileDialog.Filter = "JPG Images (.jpg)|*.jpg";
			_SaveFileDialog.FilterIndex = 1;
			_SaveFileDialog.RestoreDirectory = true;
			bool? _DialogResult = _SaveFileDialog.ShowDialog();
			if( _DialogResult == true )
			{
				var _CameraImage2 = this.imageControl.RenderTargetBitmap;
				JpegBitmapEncoder _JpegBitmapEncoder = new JpegBitmapEncoder();
				_JpegBitmapEncoder.Frames.Add( BitmapFrame.Create( _CameraImage2 ) );
				using( var _FileStream = File.Create( _SaveFileDialog.FileName ) )
				{
					_JpegBitmapEncoder.Save( _FileStream );
				}
			}
		}

		/// <summary>
		///  Loops the image/LED
		/// </summary>
		private void ButtonLightON_OnClick( object _Sender, RoutedEventArgs _E )
		{
			// Sends the opposite of the current strobe-light state.
			this.Camera.ClientCamera.ExecuteStrobeLightAction( !this.Camera.ClientCamera.StrobeLightIsOn ? true : false );
			ToolBarExtended = true;
		}


		private void ButtonFreezeON_OnClick( object _Sender, RoutedEventArgs _E )
		{
			// Sends the opposite of the current freeze state.
			this.Camera.ClientCamera.ExecuteFreezeAction( !this.Camera.ClientCamera.IsFreeze ? true : false );
			ToolBarExtended = true;
		}

		private void ButtonStartMeasure_OnClick( object _Sender, RoutedEventArgs _E )
		{
			ToolBarExtended = true;
			// With measurement already active, this only shows the measurement pane. Otherwise it
			// reads the parameter under its localized name with a default of 0.0.
			if( this.Camera.ClientCamera.MeasurementIsActive )
			{
				MeasureViewVisible = true;
			}
			else
			{
				double _DPmm;
				bool? _IsGood = MachineBackend.Instance.SystemParameters.Read( LocalizationManager.GetString( "NO_WIRE_DIAMETER", false ), out _DPmm, 0.0 );
				// Only an explicit false takes this branch; a true or null result goes to the else
				// branch.
				if( _IsGood == false )
				{
					// The message is the localized prefix, the read value in the current culture,
					// then the resource suffix. The string.Empty part adds nothing.
					OverlayHelpMessage = string.Concat( LocalizationManager.GetString( "DB_ERROR_DIAM_MODE", false ), string.Empty, _DPmm.ToString(), Properties.Resources.DB_ERROR_DIAM_MODE_CONSEQUENCE );
					this.Camera.ClientCamera.StopMeasurement();
					this.Camera.ClientCamera.ExecuteMeasurementAction( false );
					this.Camera.ClientCamera.ExecuteDrawingAction( false );
					this.Camera.ClientCamera.ExecuteCalibration( false );
					// The read value times 1000 is sent in invariant culture, so 0.25 becomes
					// "250". A zero, or a product above int.MaxValue, or NaN, shows the message
					// box instead.
					double _Result = _DPmm * 1000;
					if( _Result <= int.MaxValue && _Result != 0 )
					{
						Camera.ClientCamera.SetDiameterMode( _Result.ToString( CultureInfo.InvariantCulture ) );
					}
					else
					{
						MessageBox.Show( LocalizationManager.GetString( "DIAM_MODE_WAS_NOT_SENT_IN_THE_CASE_OF_THE_CAM", false ),
							string.Empty,
							MessageBoxButton.OK );
					}
				}
				else
				{
					// On a good read, calibration, measurement and drawing modes are all ended.
					this.Camera.ClientCamera.ExecuteCalibration( false );
					this.Camera.ClientCamera.ExecuteMeasurementAction( false );
					this.Camera.ClientCamera.ExecuteDrawingAction( false );
				}
			}
		}

		private void ButtonCloseMeasurePane_OnClick( object _Sender, RoutedEventArgs _E )
		{
			ToolBarExtended = false;
			MeasureViewVisible = false;
		}

		private void BtDeleteMeasure_OnClick( object _Sender, RoutedEventArgs _E )
		{
			// The clicked button's DataContext is the measurement row. Any other context is
			// ignored.
			MeasurementObject _MeasurementObject = ( _Sender as FrameworkElement ).DataContext as MeasurementObject;
			if( _MeasurementObject != null )
			{
				Camera.ClientCamera.DrawingPoints.Remove( _MeasurementObject );
				if( this.Camera.ClientCamera.IsFreeze )
				{
					this.Camera.ClientCamera.FrozenImage.Refresh();
				}
			}
		}

		private void CheckBox_OnChecked( object _Sender, RoutedEventArgs _E )
		{
			if( this.Camera.ClientCamera.IsFreeze )
			{
				this.Camera.ClientCamera.FrozenImage.Refresh();
			}
		}

		private void ButtonAllMeasuresCancel_OnClick( object _Sender, RoutedEventArgs _E )
		{
			// Clears every drawing point before stopping the measurement, then redraws a frozen
			// image.
			this.Camera.ClientCamera.DrawingPoints.Clear();
			this.Camera.ClientCamera.StopMeasurement();
			if( this.Camera.ClientCamera.IsFreeze )
			{
				this.Camera.ClientCamera.FrozenImage.Refresh();
			}
		}

		private void ButtonAddNewMeasure_OnClick( object _Sender, RoutedEventArgs _E )
		{
			// Only sets the flag on the client camera; no Execute action is called.
			Camera.ClientCamera.MeasurementIsActive = true;
		}

		private void ButtonReCalibrate_OnClick( object _Sender, RoutedEventArgs _E )
		{
			// The camera's drift-correction string is parsed in invariant culture and divided by
			// 1000, so "250" becomes 0.25. That value is the read's default. A non-numeric string
			// throws FormatException.
			double _RawValue = double.Parse( this.Camera.ClientCamera.GetCurrentEasyDriftCorrection(), CultureInfo.InvariantCulture ) / 1000;
			double _DPmm;
			bool? _IsGood = MachineBackend.Instance.SystemParameters.Read( LocalizationManager.GetString( "NO_WIRE_DIAMETER", false ), out _DPmm, _RawValue );
			// From here the steps are the same as the inactive-measurement branch of
			// ButtonStartMeasure_OnClick.
			if( _IsGood == false )
			{
				OverlayHelpMessage = string.Concat( LocalizationManager.GetString( "DB_ERROR_DIAM_MODE", false ), string.Empty, _DPmm.ToString(), Properties.Resources.DB_ERROR_DIAM_MODE_CONSEQUENCE );
				this.Camera.ClientCamera.StopMeasurement();
				this.Camera.ClientCamera.ExecuteMeasurementAction( false );
				this.Camera.ClientCamera.ExecuteDrawingAction( false );
				this.Camera.ClientCamera.ExecuteCalibration( false );
				double _Result = _DPmm * 1000;
				if( _Result <= int.MaxValue && _Result != 0 )
				{
					Camera.ClientCamera.SetDiameterMode( _Result.ToString( CultureInfo.InvariantCulture ) );
				}
				else
				{
					MessageBox.Show( LocalizationManager.GetString( "DIAM_MODE_WAS_NOT_SENT_IN_THE_CASE_OF_THE_CAM", false ),
						string.Empty,
						MessageBoxButton.OK );
				}
			}
			else
			{
				this.Camera.ClientCamera.ExecuteCalibration( false );
				this.Camera.ClientCamera.ExecuteMeasurementAction( false );
				this.Camera.ClientCamera.ExecuteDrawingAction( false );
			}
		}

		public void Dispose()
		{
			// Hands this view back to its camera through Release. The event subscriptions made
			// elsewhere are not removed here.
			var _Camera = this.Camera;
			if( _Camera == null )
				return;
			_Camera.Release( this );
		}


		/// <summary>
		/// Cached from the last image-size event and 0 until one arrives. No PropertyChanged is
		/// raised for these, so listeners use CameraImageSizeChanged.
		/// </summary>
		private double mCameraImageWidth;

		private double mCameraImageHeight;

		public double CameraImageWidth
		{
			get { return mCameraImageWidth; }
			private set { mCameraImageWidth = value; }
		}

		public double CameraImageHeight
		{
			get { return mCameraImageHeight; }
			private set { mCameraImageHeight = value; }
		}

		private void M_CameraImage_OnImageSizeChanged( object _Sender, RoutedEventArgs _E )
		{
			// Reacts only when the routed event came from a CameraImage. It stores that image's
			// actual size, then raises CameraImageSizeChanged with the same event arguments.
			var _CameraImage = _E.OriginalSource as CameraImage;
			if( _CameraImage != null )
			{
				CameraImageHeight = _CameraImage.ActualHeight;
				CameraImageWidth = _CameraImage.ActualWidth;
				EventHandler<EventArgs> _CameraImageSizeChanged = this.CameraImageSizeChanged;
				if( _CameraImageSizeChanged == null )
					return;
				_CameraImageSizeChanged( this, _E );
			}
		}

		public event EventHandler<EventArgs> CameraImageSizeChanged;
	}
}
