// Stand-in for MahApps.Metro's ThemeManager (MahApps.Metro), not served here.
using System.Windows;

namespace MahApps.Metro
{
    /// <summary>Reads the resources of the application's theme.</summary>
    public static class ThemeManager
    {
        /// <summary>The resource of the given key as the window (or else the application) finds it, or null.</summary>
        public static object GetResourceFromAppStyle(Window window, string key)
        {
            object resource = window != null ? window.TryFindResource(key) : null;
            if (resource == null && Application.Current != null) resource = Application.Current.TryFindResource(key);
            return resource;
        }
    }
}
