// Names the home ribbon's management buttons call (HomeManagementTabItem): the option check
// (UserRights.IsGranted = RightManager.GetApplicationOption, in force), the diagnostic trace
// (Trace.TraceData with the ApplicationDiagnostic codes), the texts by number and by name
// (ApplicationLanguage, LanguageMessage, AbstractLanguage: hidden texts, readers that refuse).
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Controls.Ribbon
{
    /// <summary>The application options of the logged-on user, as the ribbon checks them.</summary>
    internal static class UserRights
    {
        public static bool IsGranted(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }

    /// <summary>The codes of a diagnostic trace entry.</summary>
    internal static class ApplicationDiagnostic
    {
        public enum ApplicationDiagnosticFunc
        {
            General
        }

        public enum ApplicationDiagnosticEvent
        {
            ProgramEditor
        }

        public enum ApplicationDiagnosticResult
        {
            Information
        }
    }

    /// <summary>Texts of the application's language by number: hidden texts, the reader refuses.</summary>
    internal sealed class ApplicationLanguage
    {
        private static readonly ApplicationLanguage s_Current = new ApplicationLanguage();

        public static ApplicationLanguage Current
        {
            get { return s_Current; }
        }

        public string GetValue(int _Id)
        {
            throw new NotSupportedException("ApplicationLanguage: the text tables are not part of this build.");
        }
    }

    /// <summary>Numbers of the message texts (ApplicationLanguage.GetValue).</summary>
    internal static class LanguageMessage
    {
        public enum LanguageMessageCode
        {
            XMessageBoxContentWarningEditorSupport,
            XMessageBoxContentWarningEditorMachineNotReayToEdit,
            XWindowTitleSupportManagement,
            XWindowTitlePartManagement
        }
    }

    /// <summary>Texts of the application's language by name: hidden texts, the reader refuses.</summary>
    internal static class AbstractLanguage
    {
        private static string Text(string _Name)
        {
            throw new NotSupportedException("AbstractLanguage." + _Name + ": the text tables are not part of this build.");
        }

        public static string XLanguageMainWindowHeaderXTwoDotXPath { get { return Text(nameof(XLanguageMainWindowHeaderXTwoDotXPath)); } }
        public static string XLanguageMainWindowHeaderXTwoDotXFile { get { return Text(nameof(XLanguageMainWindowHeaderXTwoDotXFile)); } }
        public static string XLanguageMainWindowHeaderXTwoDotXPartlist { get { return Text(nameof(XLanguageMainWindowHeaderXTwoDotXPartlist)); } }
        public static string XLanguageMainWindowHeaderXTwoDotXProcess { get { return Text(nameof(XLanguageMainWindowHeaderXTwoDotXProcess)); } }
        public static string XLanguageMainWindowHeaderXTwoDotXRunningOrderList { get { return Text(nameof(XLanguageMainWindowHeaderXTwoDotXRunningOrderList)); } }
    }

    internal static class DiagnosticTraceExtensions
    {
        extension(Trace)
        {
            /// <summary>One trace line: level, function, event, class, method, text, source, result.</summary>
            public static void TraceData(TraceLevel _Level, string _Function, string _Event, string _ClassName,
                string _MethodName, string _Text, string _Source, int _Result)
            {
                string l_Message = string.Format("{0}|{1}|{2}.{3}|{4}|{5}|{6}", _Function, _Event, _ClassName,
                    _MethodName, _Text, _Source, _Result);
                if (_Level == TraceLevel.Error)
                    Trace.TraceError(l_Message);
                else if (_Level == TraceLevel.Warning)
                    Trace.TraceWarning(l_Message);
                else
                    Trace.TraceInformation(l_Message);
            }
        }
    }
}
