/*
 * Fetches a PDF from a machine on a background thread, writes its bytes to a temporary file and
 * opens that file in the pdfPanel viewer. The window is its own data context, and each property
 * setter raises PropertyChanged so bindings follow the loading flag and zoom values. Loading
 * starts in the Loaded handler only if FileReference and Machine were both set before the window
 * loads; otherwise IsLoading stays true. Closing by button, by deactivation or after a load error
 * deletes the temporary file and closes the window.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Views.MonitorView.PartLibrary.PartViewer.PDFViewer
{
	public partial class PDFViewerWindow
	: Window, INotifyPropertyChanged
	{
		#region Fields

		SolroTro.ServiceInterface.DataModel.FileReference fileReference;
		Monitoring.TRIMachine machine;
		String pdfPath;
		double currentZoom;
		double maxZoomFactor;
		double minZoomFactor;
		bool isLoading;
		/// <summary>
		/// Set just before Close so the close path runs once, even if one handler's Close causes
		/// the other handler to run.
		/// </summary>
		bool exitApp;

		#endregion //Fields

		#region Constructor

		public PDFViewerWindow( Window _Owner )
		{
			Owner = _Owner;

			if( Owner != null )
			{
				// The window takes 90% of the owner's size, e.g. an owner of 1000 by 800 gives 900
				// by 720.
				Width = Owner.ActualWidth * 0.9;
				Height = Owner.ActualHeight * 0.9;
			}

			InitializeComponent();

			// XAML bindings resolve against this window's own properties.
			DataContext = this;

			// Stays true until the file is open or loading fails.
			IsLoading = true;
		}

		#endregion //Constructor

		#region Properties

		#region FileReference

		public SolroTro.ServiceInterface.DataModel.FileReference FileReference
		{
			get
			{ return fileReference; }

			set
			{
				fileReference = value;
				OnPropertyChanged();
			}
		}

		#endregion //FileReference

		#region MinZoomFactor

		public double MinZoomFactor
		{
			get
			{ return minZoomFactor; }

			set
			{
				minZoomFactor = value;
				OnPropertyChanged();
			}
		}

		#endregion //MinZoomFactor

		#region MaxZoomFactor

		public double MaxZoomFactor
		{
			get
			{ return maxZoomFactor; }

			set
			{
				maxZoomFactor = value;
				OnPropertyChanged();
			}
		}

		#endregion //MaxZoomFactor

		#region CurrentZoom

		public double CurrentZoom
		{
			get
			{ return currentZoom; }

			set
			{
				currentZoom = value;
				// Setting the zoom also applies it to the viewer, so pdfPanel must already exist,
				// which holds only after InitializeComponent.
				pdfPanel.SetFixedZoom( value );
				OnPropertyChanged();
			}
		}

		#endregion //CurrentZoom

		#region Machine

		public Monitoring.TRIMachine Machine
		{
			get
			{ return machine; }

			set
			{
				machine = value;
				OnPropertyChanged();
			}
		}

		#endregion //Machine

		#region IsLoading

		public bool IsLoading
		{
			get
			{ return isLoading; }

			set
			{
				isLoading = value;
				OnPropertyChanged();
			}
		}

		#endregion //IsLoading

		#endregion //Properties

		#region Events

		#region OnPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged( [CallerMemberName] String _PropertyName = null )
		{
			if( PropertyChanged != null )
			{
				PropertyChanged( this, new PropertyChangedEventArgs( _PropertyName ) );
			}
		}

		#endregion //OnPropertyChanged

		#region PDFViewerWindow_OnLoaded

		private void PDFViewerWindow_OnLoaded( Object _Sender, RoutedEventArgs _E )
		{
			if( FileReference != null )
			{
				if( Machine != null )
				{
					// The machine is captured here, so the thread keeps using it even if Machine
					// is set again.
					Monitoring.TRIMachine loadMachine = Machine;

					Thread loadThread = new Thread( delegate ()
													{
														try
														{
															var file = loadMachine.GetFile( FileReference );
															// The path is kept in a field so the close handlers
															// can delete the file later.
															pdfPath = Path.GetTempFileName();
															File.WriteAllBytes( pdfPath, file.Content );

															// The viewer and the bound properties must be
															// touched on the UI thread, and Invoke holds this
															// thread until that work finishes.
															Dispatcher.Invoke( System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action( delegate ()
															{
																try
																{
																	pdfPanel.OpenFile( pdfPath, null );
																	// The zoom range comes from the viewer after the
																	// file is open, and CurrentZoom is set last, which
																	// passes the viewer's own zoom back to it.
																	MinZoomFactor = pdfPanel.MinZoomFactor;
																	MaxZoomFactor = pdfPanel.MaxZoomFactor;
																	CurrentZoom = pdfPanel.CurrentZoom;
																	IsLoading = false;
																}
																catch( Exception _Exception )
																{
																	ShowLoadError( _Exception );
																}
															} ) );
														}
														catch( Exception _Exception )
														{
															// Fetch or write errors happen on the loading
															// thread, so the error display is queued onto the UI
															// thread.
															Dispatcher.BeginInvoke( new Action( delegate ()
															{
																ShowLoadError( _Exception );
															} ) );
														}
													} );

					loadThread.Start();
				}
			}
		}

		#endregion //PDFViewerWindow_OnLoaded

		#region PDFViewerWindow_OnDeactivated

		private void PDFViewerWindow_OnDeactivated( object _Sender, EventArgs _E )
		{
			// File.Exists returns false for a null path, so closing before the temporary file
			// exists skips the delete.
			if( File.Exists( pdfPath ) )
			{
				File.Delete( pdfPath );
			}

			if( !exitApp )
			{
				exitApp = true;

				Close();

				if( Owner != null )
				{
					Owner.Activate();
				}
			}
		}

		#endregion //PDFViewerWindow_OnDeactivated

		#region ButtonClose_OnClick

		private void ButtonClose_OnClick( object _Sender, RoutedEventArgs _E )
		{
			if( File.Exists( pdfPath ) )
			{
				File.Delete( pdfPath );
			}

			if( !exitApp )
			{
				exitApp = true;

				Close();

				if( Owner != null )
				{
					Owner.Activate();
				}
			}
		}

		#endregion //ButtonClose_OnClick

		#region ShowLoadError

		private void ShowLoadError( Exception _Exception )
		{
			// The window is closed before the message is shown, since a message box would
			// deactivate it and close it while the message is still open.
			IsLoading = false;
			// The close handler ignores its arguments, so null is passed here.
			ButtonClose_OnClick( this, null );
			MessageBox.Show( _Exception.Message );
		}

		#endregion //ShowLoadError

		#endregion //Events
	}
}
