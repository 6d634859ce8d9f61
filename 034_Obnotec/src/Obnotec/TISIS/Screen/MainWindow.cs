using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using Helpers;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.UserRights;

namespace Obnotec.TISIS.Screen
{
	public class MainWindow : TISISWindow, INotifyPropertyChanged, IComponentConnector
	{
		private MainViewModel _mainViewModel;

		private bool _fullScreen;

		private PropertyChangedEventHandler _propertyChanged;

		private bool _contentLoaded;

		public MainViewModel MainViewModel
		{
			get
			{
				return _mainViewModel;
			}
			set
			{
				_mainViewModel = value;
				InstanceHolder19.Call(this, StringTable.Get(1312));
			}
		}

		public bool FullScreen
		{
			get
			{
				return _fullScreen;
			}
			set
			{
				_fullScreen = value;
				if (_fullScreen)
				{
					ApplyFullScreenMode();
					InstanceHolder083.Invoke(this, (WindowState)EmbeddedData.ReadInt32(232));
					InstanceHolder115.Invoke(this, EmbeddedData.ReadInt32(236) != 0);
					InstanceHolder040.Invoke(this, EmbeddedData.ReadInt32(240) != 0);
					InstanceHolder133.Invoke(this, EmbeddedData.ReadInt32(244) != 0);
				}
				else
				{
					RestoreNormalMode();
					InstanceHolder115.Invoke(this, EmbeddedData.ReadInt32(248) != 0);
					InstanceHolder040.Invoke(this, EmbeddedData.ReadInt32(252) != 0);
					InstanceHolder133.Invoke(this, EmbeddedData.ReadInt32(256) != 0);
					InstanceHolder083.Invoke(this, (WindowState)EmbeddedData.ReadInt32(260));
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler currentHandler = _propertyChanged;
				PropertyChangedEventHandler previousHandler;
				do
				{
					previousHandler = currentHandler;
					PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)InstanceHolder073.Invoke(previousHandler, value);
					currentHandler = Interlocked.CompareExchange(ref _propertyChanged, updatedHandler, previousHandler);
				}
				while ((object)currentHandler != previousHandler);
			}
			remove
			{
				PropertyChangedEventHandler currentHandler = _propertyChanged;
				PropertyChangedEventHandler previousHandler;
				do
				{
					previousHandler = currentHandler;
					PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)InstanceHolder11.Invoke(previousHandler, value);
					currentHandler = Interlocked.CompareExchange(ref _propertyChanged, updatedHandler, previousHandler);
				}
				while ((object)currentHandler != previousHandler);
			}
		}

		public MainWindow(MainViewModel _MainViewModel)
		{
			InstanceHolder04.Invoke(this, _MainViewModel);
			InstanceHolder25.Invoke(this, this);
			InstanceHolder10.Invoke(this);
			CallProxy01.Invoke(this, MainWindow_PreviewMouseRightButtonDown);
			InstanceHolder041.Invoke(this, MainWindow_PreviewMouseRightButtonUp);
			InstanceHolder110.Invoke(this, MainWindow_KeyDown);
			InstanceHolder056.Invoke(this, MainWindow_Closed);
		}

		private void MainWindow_Closed(object sender, EventArgs e)
		{
			bool flag = InstanceHolder028.Call(InstanceHolder35.Invoke(), InstanceHolder024.Call(InstanceHolder063.Invoke()), InstanceHolder12.Invoke(), StringTable.Get(1301), "", "", EmbeddedData.ReadInt32(224));
			bool flag2 = CallProxy02.Call(InstanceHolder35.Invoke());
			CallProxy03.Invoke(InstanceHolder141.Call(_mainViewModel));
			IEnumerator<IView> viewEnumerator = CallProxy04.Call(CallProxy05.Call(_mainViewModel));
			try
			{
				while (InstanceHolder037.Call(viewEnumerator))
				{
					InstanceHolder21.Call(InstanceHolder128.Call(viewEnumerator));
				}
			}
			finally
			{
				if (viewEnumerator != null)
				{
					InstanceHolder21.Call(viewEnumerator);
				}
			}
			IEnumerator<Obnotec.TISIS.Service.IService> serviceEnumerator = CallProxy06.Call(InstanceHolder026.Call(_mainViewModel));
			try
			{
				while (InstanceHolder037.Call(serviceEnumerator))
				{
					InstanceHolder046.Call(CallProxy07.Call(serviceEnumerator));
				}
			}
			finally
			{
				if (serviceEnumerator != null)
				{
					InstanceHolder21.Call(serviceEnumerator);
				}
			}
			InstanceHolder117.Call(_mainViewModel);
			RestoreNormalMode();
			InstanceHolder065.Invoke(EmbeddedData.ReadInt32(228));
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = (EmbeddedData.ReadInt32(288) != 0);
			Uri resourceLocator = InstanceHolder066.Invoke(StringTable.Get(1339), (UriKind)EmbeddedData.ReadInt32(292));
			CallProxy11.Invoke(this, resourceLocator);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			_contentLoaded = (EmbeddedData.ReadInt32(296) != 0);
		}

		private void MainWindow_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (InstanceHolder004.Invoke(this))
			{
				CallProxy10.Call(e, EmbeddedData.ReadInt32(264) != 0);
			}
		}

		private void MainWindow_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (InstanceHolder004.Invoke(this))
			{
				CallProxy10.Call(e, EmbeddedData.ReadInt32(268) != 0);
			}
		}

		private void ApplyFullScreenMode()
		{
			InstanceHolder054.Invoke(EmbeddedData.ReadInt32(272) != 0);
		}

		private void RestoreNormalMode()
		{
			CallProxy08.Invoke();
		}

		private void MainWindow_KeyDown(object _Sender, KeyEventArgs _E)
		{
			if ((int)CallProxy09.Invoke() == EmbeddedData.ReadInt32(276) && (int)InstanceHolder138.Call(_E) == EmbeddedData.ReadInt32(280))
			{
				InstanceHolder042.Invoke(this, (InstanceHolder004.Invoke(this) ? 1 : 0) == EmbeddedData.ReadInt32(284));
			}
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
			if (propertyChangedEventHandler != null)
			{
				InstanceHolder084.Call(propertyChangedEventHandler, this, InstanceHolder105.Invoke(_PropertyName));
			}
		}
	}
}
