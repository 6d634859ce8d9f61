// Forwarding holders of the screen's windows (MainWindow, AboutWindow) and of its resource and
// settings classes (A.cs), written from their call sites: each forwards to the member its name,
// types and the neighbouring main window (049 MainWindow) point to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Resources;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Obnotec.Base.Utils;
using Obnotec.TISIS.FeaturesLogger;
using Obnotec.TISIS.Screen;
using Obnotec.TISIS.Screen.About;
using IService = Obnotec.TISIS.Service.IService;

namespace Helpers
{
    /// <summary>MainWindow.MainViewModel set.</summary>
    internal static class InstanceHolder04
    {
        internal static void Invoke(MainWindow _Window, MainViewModel _MainViewModel) => _Window.MainViewModel = _MainViewModel;
    }

    /// <summary>MainWindow.FullScreen get.</summary>
    internal static class InstanceHolder004
    {
        internal static bool Invoke(MainWindow _Window) => _Window.FullScreen;
    }

    /// <summary>MainWindow.FullScreen set.</summary>
    internal static class InstanceHolder042
    {
        internal static void Invoke(MainWindow _Window, bool _Value) => _Window.FullScreen = _Value;
    }

    /// <summary>MainWindow.InitializeComponent.</summary>
    internal static class InstanceHolder10
    {
        internal static void Invoke(MainWindow _Window) => _Window.InitializeComponent();
    }

    /// <summary>AboutWindow.InitializeComponent.</summary>
    internal static class CallProxy12
    {
        internal static void Invoke(AboutWindow _Window) => _Window.InitializeComponent();
    }

    /// <summary>MainWindow.OnPropertyChanged (protected, so reached by name).</summary>
    internal static class InstanceHolder19
    {
        internal static void Call(MainWindow _Window, string _PropertyName) => PropertyChangedRaiser.Raise(_Window, _PropertyName);
    }

    /// <summary>AboutWindow.OnPropertyChanged (protected, so reached by name).</summary>
    internal static class InstanceHolder20
    {
        internal static void Call(AboutWindow _Window, string _PropertyName) => PropertyChangedRaiser.Raise(_Window, _PropertyName);
    }

    internal static class PropertyChangedRaiser
    {
        internal static void Raise(object _Window, string _PropertyName)
        {
            MethodInfo method = _Window.GetType().GetMethod("OnPropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(string) }, null);
            method.Invoke(_Window, new object[] { _PropertyName });
        }
    }

    /// <summary>FrameworkElement.DataContext set.</summary>
    internal static class InstanceHolder25
    {
        internal static void Invoke(FrameworkElement _Element, object _DataContext) => _Element.DataContext = _DataContext;
    }

    /// <summary>UIElement.PreviewMouseRightButtonDown add.</summary>
    internal static class CallProxy01
    {
        internal static void Invoke(UIElement _Element, MouseButtonEventHandler _Handler) => _Element.PreviewMouseRightButtonDown += _Handler;
    }

    /// <summary>UIElement.PreviewMouseRightButtonUp add.</summary>
    internal static class InstanceHolder041
    {
        internal static void Invoke(UIElement _Element, MouseButtonEventHandler _Handler) => _Element.PreviewMouseRightButtonUp += _Handler;
    }

    /// <summary>UIElement.KeyDown add.</summary>
    internal static class InstanceHolder110
    {
        internal static void Invoke(UIElement _Element, KeyEventHandler _Handler) => _Element.KeyDown += _Handler;

        internal static void Call(UIElement _Element, KeyEventHandler _Handler) => _Element.KeyDown += _Handler;
    }

    /// <summary>Window.Closed add.</summary>
    internal static class InstanceHolder056
    {
        internal static void Invoke(Window _Window, EventHandler _Handler) => _Window.Closed += _Handler;
    }

    /// <summary>ButtonBase.Click add.</summary>
    internal static class InstanceHolder087
    {
        internal static void Call(ButtonBase _Button, RoutedEventHandler _Handler) => _Button.Click += _Handler;
    }

    /// <summary>Window.Close.</summary>
    internal static class InstanceHolder100
    {
        internal static void Invoke(Window _Window) => _Window.Close();
    }

    /// <summary>Window.WindowState set.</summary>
    internal static class InstanceHolder083
    {
        internal static void Invoke(Window _Window, WindowState _State) => _Window.WindowState = _State;
    }

    /// <summary>MetroWindow.IgnoreTaskbarOnMaximize set.</summary>
    internal static class InstanceHolder115
    {
        internal static void Invoke(MetroWindow _Window, bool _Value) => _Window.IgnoreTaskbarOnMaximize = _Value;
    }

    /// <summary>MetroWindow.UseNoneWindowStyle set.</summary>
    internal static class InstanceHolder040
    {
        internal static void Invoke(MetroWindow _Window, bool _Value) => _Window.UseNoneWindowStyle = _Value;
    }

    /// <summary>Window.Topmost set.</summary>
    internal static class InstanceHolder133
    {
        internal static void Invoke(Window _Window, bool _Value) => _Window.Topmost = _Value;
    }

    /// <summary>Hides the desktop taskbars (027 DesktopEnvironment.Hide).</summary>
    internal static class InstanceHolder054
    {
        internal static void Invoke(bool _AllTaskbars) => Obnotec.TISIS.DesktopEnvironment.Hide(_AllTaskbars);
    }

    /// <summary>Shows the desktop taskbars again (027 DesktopEnvironment.Show).</summary>
    internal static class CallProxy08
    {
        internal static void Invoke() => Obnotec.TISIS.DesktopEnvironment.Show();
    }

    /// <summary>Keyboard.Modifiers get.</summary>
    internal static class CallProxy09
    {
        internal static ModifierKeys Invoke() => Keyboard.Modifiers;
    }

    /// <summary>KeyEventArgs.Key get.</summary>
    internal static class InstanceHolder138
    {
        internal static Key Call(KeyEventArgs _E) => _E.Key;
    }

    /// <summary>RoutedEventArgs.Handled set.</summary>
    internal static class CallProxy10
    {
        internal static void Call(RoutedEventArgs _E, bool _Handled) => _E.Handled = _Handled;
    }

    /// <summary>Delegate.Combine.</summary>
    internal static class InstanceHolder073
    {
        internal static Delegate Invoke(Delegate _A, Delegate _B) => Delegate.Combine(_A, _B);
    }

    /// <summary>Delegate.Remove.</summary>
    internal static class InstanceHolder11
    {
        internal static Delegate Invoke(Delegate _Source, Delegate _Value) => Delegate.Remove(_Source, _Value);
    }

    /// <summary>PropertyChangedEventHandler.Invoke.</summary>
    internal static class InstanceHolder084
    {
        internal static void Call(PropertyChangedEventHandler _Handler, object _Sender, PropertyChangedEventArgs _E) => _Handler(_Sender, _E);
    }

    /// <summary>new PropertyChangedEventArgs.</summary>
    internal static class InstanceHolder105
    {
        internal static PropertyChangedEventArgs Invoke(string _PropertyName) => new PropertyChangedEventArgs(_PropertyName);
    }

    /// <summary>new Uri.</summary>
    internal static class InstanceHolder066
    {
        internal static Uri Invoke(string _Uri, UriKind _Kind) => new Uri(_Uri, _Kind);
    }

    /// <summary>Application.LoadComponent.</summary>
    internal static class CallProxy11
    {
        internal static void Invoke(object _Component, Uri _ResourceLocator) => Application.LoadComponent(_Component, _ResourceLocator);
    }

    /// <summary>Logs the program's use (IOHelper.IsUpdated).</summary>
    internal static class InstanceHolder028
    {
        internal static bool Call(WindowsIdentity _Identity, string _Application, string _Version, string _Feature, string _Client, string _Hardware, int _Counter)
        {
            return IOHelper.IsUpdated(_Identity, _Application, _Version, _Feature, _Client, _Hardware, _Counter);
        }
    }

    /// <summary>Sends the logged uses (FeaturesTracking.SaveFeatures).</summary>
    internal static class CallProxy02
    {
        internal static bool Call(WindowsIdentity _Identity) => FeaturesTracking.InstanceOf.SaveFeatures();
    }

    /// <summary>WindowsIdentity.GetCurrent.</summary>
    internal static class InstanceHolder35
    {
        internal static WindowsIdentity Invoke() => WindowsIdentity.GetCurrent();
    }

    /// <summary>AppDomain.CurrentDomain get.</summary>
    internal static class InstanceHolder063
    {
        internal static AppDomain Invoke() => AppDomain.CurrentDomain;
    }

    /// <summary>AppDomain.FriendlyName get.</summary>
    internal static class InstanceHolder024
    {
        internal static string Call(AppDomain _Domain) => _Domain.FriendlyName;
    }

    /// <summary>The program's version (entry assembly).</summary>
    internal static class InstanceHolder12
    {
        internal static string Invoke() => Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? string.Empty;
    }

    /// <summary>MainViewModel.Settings get.</summary>
    internal static class InstanceHolder141
    {
        internal static SettingsViewModel Call(MainViewModel _MainViewModel) => _MainViewModel.Settings;
    }

    /// <summary>Saves the settings (SettingsManager.Save).</summary>
    internal static class CallProxy03
    {
        internal static void Invoke(SettingsViewModel _Settings) => SettingsManager.Save(_Settings);
    }

    /// <summary>MainViewModel.Views get.</summary>
    internal static class CallProxy05
    {
        internal static ObservableCollection<IView> Call(MainViewModel _MainViewModel) => _MainViewModel.Views;
    }

    /// <summary>Views.GetEnumerator.</summary>
    internal static class CallProxy04
    {
        internal static IEnumerator<IView> Call(ObservableCollection<IView> _Views) => _Views.GetEnumerator();
    }

    /// <summary>MainViewModel.Services get.</summary>
    internal static class InstanceHolder026
    {
        internal static ObservableCollection<IService> Call(MainViewModel _MainViewModel) => _MainViewModel.Services;
    }

    /// <summary>Services.GetEnumerator.</summary>
    internal static class CallProxy06
    {
        internal static IEnumerator<IService> Call(ObservableCollection<IService> _Services) => _Services.GetEnumerator();
    }

    /// <summary>IEnumerator.MoveNext.</summary>
    internal static class InstanceHolder037
    {
        internal static bool Call(IEnumerator _Enumerator) => _Enumerator.MoveNext();
    }

    /// <summary>IEnumerator&lt;IView&gt;.Current get.</summary>
    internal static class InstanceHolder128
    {
        internal static IView Call(IEnumerator<IView> _Enumerator) => _Enumerator.Current;
    }

    /// <summary>IEnumerator&lt;IService&gt;.Current get.</summary>
    internal static class CallProxy07
    {
        internal static IService Call(IEnumerator<IService> _Enumerator) => _Enumerator.Current;
    }

    /// <summary>IDisposable.Dispose.</summary>
    internal static class InstanceHolder21
    {
        internal static void Call(IDisposable _Disposable) => _Disposable.Dispose();
    }

    /// <summary>IService.Stop.</summary>
    internal static class InstanceHolder046
    {
        internal static void Call(IService _Service) => _Service.Stop();
    }

    /// <summary>MainViewModel.Dispose.</summary>
    internal static class InstanceHolder117
    {
        internal static void Call(MainViewModel _MainViewModel) => _MainViewModel.Dispose();
    }

    /// <summary>Environment.Exit.</summary>
    internal static class InstanceHolder065
    {
        internal static void Invoke(int _ExitCode) => Environment.Exit(_ExitCode);
    }

    /// <summary>new ResourceManager.</summary>
    internal static class InstanceHolder30
    {
        internal static ResourceManager Invoke(string _BaseName, Assembly _Assembly) => new ResourceManager(_BaseName, _Assembly);
    }

    /// <summary>Type.Assembly get.</summary>
    internal static class InstanceHolder114
    {
        internal static Assembly Call(Type _Type) => _Type.Assembly;
    }

    /// <summary>Type.GetTypeFromHandle.</summary>
    internal static class CallProxy13
    {
        internal static Type Invoke(RuntimeTypeHandle _Handle) => Type.GetTypeFromHandle(_Handle);
    }
}

// Inside Obnotec.TISIS.* the name Helpers is the main program's namespace Obnotec.TISIS.Helpers (027),
// so the holders the screen's settings and title converter name as Helpers.X (A.cs) stand there.
namespace Obnotec.TISIS.Helpers
{
    /// <summary>new Properties.Settings.</summary>
    internal static class InstanceHolder36
    {
        internal static Obnotec.TISIS.Screen.Properties.Settings Invoke() => new Obnotec.TISIS.Screen.Properties.Settings();
    }

    /// <summary>System.Configuration.SettingsBase.Synchronized.</summary>
    internal static class CallProxy14
    {
        internal static System.Configuration.SettingsBase Invoke(System.Configuration.SettingsBase _Settings) => System.Configuration.SettingsBase.Synchronized(_Settings);
    }

    /// <summary>new NotImplementedException.</summary>
    internal static class InstanceHolder103
    {
        internal static NotImplementedException Invoke() => new NotImplementedException();
    }

    /// <summary>The hidden strings as named from inside Obnotec.TISIS (see Helpers.StringTable).</summary>
    internal static class StringTable
    {
        internal static string Get(int _Id) => global::Helpers.StringTable.Get(_Id);
    }
}
