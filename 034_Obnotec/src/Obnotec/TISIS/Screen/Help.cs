// The help as the screen's start opens it (App.OnStartup, full help request): the main program's
// help manager, request and window (027 Obnotec.TISIS.Help) under the names the screen uses, and the
// splash's progress (049 SplashWindow).
using System;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Splash;

namespace Obnotec.TISIS.Screen
{
    internal static class ScreenHelpExtensions
    {
        extension(HelpRequestEventArgs _E)
        {
            public string StrHelpKeyWord
            {
                get { return _E.HelpTopic; }
            }

            public int IntHelpKeyword
            {
                get { return (int)_E.Type; }
            }
        }

        extension(HelpManager _HelpManager)
        {
            /// <summary>The help page of the topic (HelpManager.GetURLFromName).</summary>
            public Uri GetUri(string _HelpKeyWord, int _HelpType, int _LanguageId)
            {
                return _HelpManager.GetURLFromName((EnumHelpType)_HelpType, _HelpKeyWord, _LanguageId);
            }
        }

        extension(HelpWindow _Window)
        {
            public Uri AddressUri
            {
                set { _Window.HelpUrl = value; }
            }
        }

        extension(SplashWindow _Splash)
        {
            public void SetProgressText(string _Text)
            {
                _Splash.ProgressText = _Text;
            }

            public void SetProgressValue(double _Value)
            {
                _Splash.ProgressValue = _Value;
            }
        }
    }
}

namespace Obnotec.TISIS.Screen
{
    internal static class AboutWindowExtensions
    {
        extension(Obnotec.TISIS.Screen.About.AboutWindow _Window)
        {
            /// <summary>The view model the about box shows (AboutWindow.MainViewModel).</summary>
            public MainViewModel ViewModel
            {
                set { _Window.MainViewModel = value; }
            }
        }
    }
}
