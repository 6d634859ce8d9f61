/*
 * Adds a FormatWith extension that passes a format and arguments to String.Format.
 */
using System;

namespace Resources
{
    internal static class StringExtensions
    {
        public static string FormatWith(this string _Format, params object[] _Args)
        {
            return String.Format(_Format, _Args);
        }
    }
}
