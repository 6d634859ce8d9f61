// What the PTO template manager calls: the template file of an upgrade (base name +
// short identifier of the upgrade number), the debug log of the document features, the variable
// type of a part variable (VariableType = EnumPartVariableType), accepting a variable list's
// changes, and the succession graph's nodes and links under their short names.
global using VariableType = Obnotec.DNCLib.Part.Data.EnumPartVariableType;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using Obnotec.DNCLib.Part.Data.SuccessionGraph;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>File names of the template files of a PTO template, one per upgrade.</summary>
    internal static class PTOTemplate
    {
        /// <summary>The short identifier of an upgrade: its number on three digits (7 -> "007").</summary>
        public static string CreateShortIdentifier(int _UpgradeNumber)
        {
            return _UpgradeNumber.ToString("000");
        }

        /// <summary>
        /// The base name followed by "_" and the short identifier, with the PTO extension when
        /// _AddExtension, in quotes when _Quoted.
        /// </summary>
        public static string CreateFileName(string _BaseName, string _ShortIdentifier, bool _AddExtension, bool _Quoted)
        {
            string name = _BaseName + "_" + _ShortIdentifier + (_AddExtension ? PTODocument.PTO_FILE_EXTENSION : "");
            return _Quoted ? "\"" + name + "\"" : name;
        }
    }

    internal enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    /// <summary>Debug trace of the document features (written to the trace listeners).</summary>
    internal static class TISISDebugLogger
    {
        public static void Log(LogLevel _Level, string _Category, string _Message)
        {
            Trace.WriteLine(string.Format("{0:O} [{1}] {2}: {3}", DateTime.Now, _Level, _Category, _Message));
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using Obnotec.DNCLib.Part.Data.SuccessionGraph;
    using Obnotec.TISIS.CommandManager;

    internal static class PTOTemplateModelExtensions
    {
        extension<T>(ObservableTrackableCollection<T> _Collection)
        {
            /// <summary>The collection's current state is the saved one (its command manager's AcceptChanges).</summary>
            public void AcceptChanges()
            {
                if (_Collection.CommandManager != null)
                {
                    _Collection.CommandManager.AcceptChanges();
                }
            }
        }

        extension(ProgramSuccessionGraph _Graph)
        {
            public List<Node> Nodes
            {
                get { return _Graph.ProgramNodes; }
            }

            public List<Link> Links
            {
                get { return _Graph.ProgramLinks; }
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>Category of the document features' debug log.</summary>
        public const string DOCUMENTS_FEATURES = "DocumentsFeatures";
    }
}
