using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;

namespace ISOTracer.Utilities;

/// <summary>
/// The window utilities class provides access to utility functions associated with the window.
/// </summary>
internal class WindowUtilities
{
    #region Methods

    /// <summary>
    /// The set cursor position.
    /// </summary>
    /// <param name="_X">The x-coordinate.</param>
    /// <param name="_Y">The y-coordinate.</param>
    /// <returns>The <see cref="bool"/>.</returns>
    [DllImport("User32.dll")]
    public static extern bool SetCursorPos(int _X, int _Y);

    /// <summary>
    /// The is window open.
    /// </summary>
    /// <typeparam name="T">The window type.</typeparam>
    /// <param name="_Name">The name.</param>
    /// <returns >The <see cref="bool"/>.</returns>
    public static bool IsWindowOpen<T>(string _Name = "") where T : Window
    {
        // With no name, any open window of type T counts; otherwise the match is on the exact,
        // case-sensitive Name. Windows of a derived type also count, since OfType matches
        // subclasses.
        return 
            string.IsNullOrEmpty(_Name)
            ? Application.Current.Windows.OfType<T>().Any()
            : Application.Current.Windows.OfType<T>().Any(_W => _W.Name.Equals(_Name));
    }

    #endregion
}
