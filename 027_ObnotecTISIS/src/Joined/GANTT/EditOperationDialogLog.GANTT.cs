using System;
using System.Diagnostics;
using Obnotec.EventLogger;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    // The edit dialog's error log: the product's event logger, the kinds of file error and the
    // component an error comes from.

    /// <summary>The edit dialog's log (the product's event logger).</summary>
    internal static class Common
    {
        internal static ObnotecEventLogger s_Log => ObnotecEventLogger.Instance;
    }

    internal enum FileErrorTypeEnum
    {
        ERROR,
    }

    internal static class SystemDebuggingInterface
    {
        internal enum CodeComponents
        {
            Tisis,
        }
    }

    /// <summary>Writes an error of a component, with its text, to the log.</summary>
    internal static class FileErrorsManager
    {
        public static void AddFileManager(ObnotecEventLogger _Log, Exception _Exception, string _Message, int _ErrorType, string _Component)
        {
            Trace.TraceError(string.Format("{0} [{1}, error type {2}]: {3}", _Message, _Component, _ErrorType, _Exception));
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>The project the edit dialog works in: the program file of the current document.</summary>
    internal static class ProjectContext
    {
        public static ProjectProgramFile Program => new ProjectProgramFile(MainViewModel.Instance?.GetCurrentDocumentTisisOrDefault()?.FileName);
    }

    /// <summary>The folder and name of a program file.</summary>
    internal sealed class ProjectProgramFile
    {
        private readonly string m_FileName;

        public ProjectProgramFile(string _FileName)
        {
            m_FileName = _FileName;
        }

        /// <summary>The folder the program file is in.</summary>
        public string Directory => System.IO.Path.GetDirectoryName(m_FileName);

        /// <summary>The program's name: the file name without its extension.</summary>
        public string Name => System.IO.Path.GetFileNameWithoutExtension(m_FileName);
    }
}
