using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;
using Singletons;

namespace Obnotec.TISIS.Views.MonitorView.Camera
{
	public class CameraWindow : Window, INotifyPropertyChanged, TISIS.Monitoring.ICameraWindow, IComponentConnector
	{
		private bool _contentLoaded;

		public CameraWindow()
		{
			DataContext = this;
			InitializeComponent();
			Closed += CameraWindow_Closed;
		}

		public static readonly DependencyProperty ClientCameraControlProperty = DependencyProperty.Register(StringResources.ReadInternedString(32886), typeof(TISIS.Monitoring.TRICamera), typeof(CameraWindow), new FrameworkPropertyMetadata(null, (FrameworkPropertyMetadataOptions)ResourceReader.ReadInt32(10388)));

		private void CameraWindow_Closed(object _Sender, EventArgs _E)
		{
			if (InstanceHolder0814.Get(this) != null)
			{
				ProbeStamp.Invoke(InstanceHolder0814.Get(this));
			}
			Closed -= CameraWindow_Closed;
		}

		public TISIS.Monitoring.TRICamera ClientCamera
		{
			get
			{
				return (TISIS.Monitoring.TRICamera)GetValue(ClientCameraControlProperty);
			}
			set
			{
				SetValue(ClientCameraControlProperty, value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = ResourceReader.ReadInt32(10376) != 0;
				Uri resourceLocator = new Uri(StringResources.ReadInternedString(33031), (UriKind)ResourceReader.ReadInt32(10380));
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		internal Delegate CreateHandlerDelegate(Type _DelegateType, string _Target)
		{
			return Delegate.CreateDelegate(_DelegateType, this, _Target);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int _ConnectionId, object _Target)
		{
			_contentLoaded = ResourceReader.ReadInt32(10384) != 0;
		}

		void TISIS.Monitoring.ICameraWindow.Close()
		{
			Close();
		}

		bool TISIS.Monitoring.ICameraWindow.Activate()
		{
			return Activate();
		}

		void TISIS.Monitoring.ICameraWindow.Show()
		{
			Show();
		}
	}
}
