// What the part-variable views read: the machine path shown, the path a variable
// is attached to, the program's loading option, a trace of the dialogs, their message box and
// their label texts (a reader that refuses: the texts are not in the code).
using System;
using System.Windows;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable.UserPartVariable
{
    /// <summary>Which machine path the variable lists show.</summary>
    public static class ViewPathSettings
    {
        /// <summary>All paths are shown (items that belong to no path are shown only then).</summary>
        public static bool ShowAllPaths { get; set; } = true;

        /// <summary>The path whose variables are shown.</summary>
        public static int CheckedMachinePathNumber { get; set; } = 1;
    }

    internal static class PartVariablePathNames
    {
        extension(PartVariableValue _Variable)
        {
            /// <summary>The machine path the variable is attached to (<see cref="PartVariableValue.PathNumber"/>).</summary>
            public int AttachMachinePathNumber => _Variable.PathNumber;
        }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable.InputDialog
{
    /// <summary>The message box of the input dialogs (the system one).</summary>
    internal static class MetroMessageBox
    {
        public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Buttons, _Image);
        }
    }

    /// <summary>Stand-in for the input dialogs' label texts: the texts are not part of this build.</summary>
    internal static class Labels
    {
        public static string TAB_INPUT_DELETE_DATAEXCEPTION_MESSAGE
        {
            get { throw new NotSupportedException("Labels: the input dialog texts are not part of this build."); }
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>How the program was started: normally, or without any machine control (NoCnc).</summary>
    public enum ELoadingOption
    {
        Normal,
        NoCnc
    }

    public partial class MainViewModel
    {
        /// <summary>How the program was started (NoCnc when the command line asks for "/nocnc").</summary>
        public ELoadingOption LoadingOption
        {
            get
            {
                foreach (string lArgument in Environment.GetCommandLineArgs())
                {
                    if (string.Equals(lArgument, "/nocnc", StringComparison.OrdinalIgnoreCase))
                        return ELoadingOption.NoCnc;
                }
                return ELoadingOption.Normal;
            }
        }
    }

    internal static class TraceLogExtensions
    {
        /// <summary>Writes the message to the trace listeners, with the writer's type.</summary>
        public static void LogTrace(this object _Source, string _Message)
        {
            System.Diagnostics.Trace.WriteLine((_Source?.GetType().Name ?? string.Empty) + ": " + _Message);
        }
    }
}
