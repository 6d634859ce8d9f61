using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Helpers;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Screen.About
{
	public class AboutWindow : TISISWindow, INotifyPropertyChanged, IComponentConnector
	{
		private MainViewModel _mainViewModel;

		private PropertyChangedEventHandler _propertyChanged;

		private bool _contentLoaded;

		public string AppVersion => InstanceHolder12.Invoke();

		public MainViewModel MainViewModel
		{
			get
			{
				return _mainViewModel;
			}
			set
			{
				_mainViewModel = value;
				InstanceHolder20.Call(this, StringTable.Get(1312));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)InstanceHolder073.Invoke(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
				}
				while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)InstanceHolder11.Invoke(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
				}
				while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		public AboutWindow()
		{
			CallProxy12.Invoke(this);
			InstanceHolder25.Invoke(this, this);
		}

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			InstanceHolder100.Invoke(this);
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
			if (propertyChangedEventHandler != null)
			{
				InstanceHolder084.Call(propertyChangedEventHandler, this, InstanceHolder105.Invoke(_PropertyName));
			}
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = (EmbeddedData.ReadInt32(304) != 0);
			Uri resourceLocator = InstanceHolder066.Invoke(StringTable.Get(1514), (UriKind)EmbeddedData.ReadInt32(308));
			CallProxy11.Invoke(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId == EmbeddedData.ReadInt32(312))
			{
				InstanceHolder110.Call((AboutWindow)target, AboutWindow_OnKeyDown);
			}
			else if (connectionId == EmbeddedData.ReadInt32(316))
			{
				InstanceHolder087.Call((Button)target, ButtonClose_OnClick);
			}
			else
			{
				_contentLoaded = (EmbeddedData.ReadInt32(320) != 0);
			}
		}

		private void AboutWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
		{
			if ((int)InstanceHolder138.Call(_E) == EmbeddedData.ReadInt32(300))
			{
				InstanceHolder100.Invoke(this);
			}
		}
	}
}
