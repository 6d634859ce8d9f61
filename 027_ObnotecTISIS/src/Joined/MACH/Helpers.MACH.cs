using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS
{
    /// <summary>Writes caught exceptions into the Windows event log under the application's source.</summary>
    internal static class ExceptionHandler
    {
        public static void LogEvent(string _Source, Exception _Exception, object _Event, EventLogEntryType _EntryType, int _Category)
        {
            try
            {
                EventLog.WriteEntry(_Source, _Event + Environment.NewLine + _Exception, _EntryType, 0, (short)_Category);
            }
            catch (Exception)
            {
                Trace.WriteLine(_Exception);
            }
        }
    }

    /// <summary>Images and files shipped with the application, addressed relative to its resources.</summary>
    internal static class ApplicationHelper
    {
        public static Uri GetApplicationUri(string _RelativePath)
        {
            return new Uri("pack://application:,,,/" + _RelativePath.TrimStart('/'), UriKind.Absolute);
        }
    }

    /// <summary>Images of the utilities resources.</summary>
    internal static class UtilitiesResources
    {
        public static ImageSource GetImage(string _RelativePath)
        {
            return new BitmapImage(ApplicationHelper.GetApplicationUri("Resources/Images/" + _RelativePath.TrimStart('/')));
        }
    }

    /// <summary>The help of the application (the main view model's help manager) as the views open it.</summary>
    internal class HelpHelper
    {
        public static HelpHelper Instance { get; } = new HelpHelper();

        public HelpManager HelpData
        {
            get
            {
                MainViewModel lMainViewModel = Obnotec.TISIS.Views.Pilot.SDFView.ApplicationViewManager.MainViewModel;
                return lMainViewModel != null ? lMainViewModel.HelpManager : null;
            }
        }

        /// <summary>-1 when the help holds no page for the tag.</summary>
        public static int GetXmlOrTextIndexFromXmlTag(HelpManager _HelpData, string _XmlTag)
        {
            return _HelpData != null && _HelpData.PageExists(EnumHelpType.RelatedToTag, _XmlTag) ? 0 : -1;
        }

        public static void ShowHelp(FrameworkElement _Source, EnumHelpType _HelpType, string _Topic)
        {
            MainViewModel lMainViewModel = Obnotec.TISIS.Views.Pilot.SDFView.ApplicationViewManager.MainViewModel;
            if (lMainViewModel != null)
            {
                lMainViewModel.ShowHelp(_HelpType, _Topic);
            }
        }
    }
}
