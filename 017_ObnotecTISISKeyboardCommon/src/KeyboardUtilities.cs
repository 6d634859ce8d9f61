/*
 * Switches the user's Windows input language to a given culture by running PowerShell cmdlets in
 * an in-process runspace on a background task. Only OS version 6.2 or later is handled. The
 * constants classes hold the message and flag values that the layout wrapper posts and passes to
 * user32.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Threading.Tasks;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Provides methods to retrieve and set keyboard layout information.
    /// </summary>
    public static class KeyboardUtilities
    {
        /// <summary>
        /// Sets the keyboard culture.
        /// </summary>
        /// <param name="_Culture"></param>
        public static void SetKeyboardCulture(CultureInfo _Culture)
        {
            // On versions below 6.2 the method returns without changing anything.
            if (Environment.OSVersion.Version >= new Version(6, 2))
            {
                // The task is started but never awaited, so the caller returns before the language
                // changes and cannot see whether it did; "addLayoutToKeyboard" becomes the task's
                // AsyncState.
                Task task = new Task((obj) =>
                {
                    var culture = CultureInfo.GetCultureInfo(_Culture.TextInfo.CultureName);
                    using (Runspace rspace = RunspaceFactory.CreateRunspace())
                    {
                        rspace.Open();
                        // Builds a one-language list, replaces the user's language list with it,
                        // and makes its input method tips the default.
                        String addLayoutScript = $@"Set-ExecutionPolicy -Scope Process -ExecutionPolicy Unrestricted
                                        $language = New-WinUserLanguageList -Language ""{culture.TextInfo.CultureName}""
                                        Set-WinUserLanguageList -LanguageList ($language) -Force -ErrorAction SilentlyContinue
                                        Set-WinDefaultInputMethodOverride $language.InputMethodTips";
                        // Failures from the pipeline are caught and dropped.
                        try
                        {
                            Pipeline pipeline = rspace.CreatePipeline();
                            pipeline.Commands.AddScript(addLayoutScript);
                            pipeline.Invoke();
                        }
                        catch (Exception)
                        {
                        }
                    };
                }, "addLayoutToKeyboard");
                task.Start();
            }
        }
    }

    /// <summary>
    /// The main window sends this message when the input language is changing, and child windows can process and change
    /// the language themselves.
    /// </summary>
    internal static class InputLangChangeRequestFlags
    {
        public const uint WM_INPUTLANGCHANGEREQUEST = 0x0050;
        public const uint INPUTLANGCHANGE_SYSCHARSET = 0x1;
        public const uint INPUTLANGCHANGE_FORWARD = 0x2;
        public const uint INPUTLANGCHANGE_BACKWARD = 0x4;
    }

    #region Flags
    internal static class KeyboardLayoutFlags
    {
        public const uint KLF_ACTIVATE = 0x00000001;
        public const uint KLF_SETFORPROCESS = 0x00000100;
    }

    #endregion Flags
}
