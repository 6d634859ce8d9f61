// What the PTO document calls under names that stand nowhere: the clamp
// capacity reset to the tool post default on a machine or model change, the macro and tool errors
// of the succession checker, and the dialog helper reached through the document's services.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private double m_Capacility;

        /// <summary>Clamp capacity of the tool post of the document.</summary>
        public double Capacility
        {
            get { return m_Capacility; }
            set
            {
                m_Capacility = value;
                RaisePropertyChanged("Capacility");
            }
        }
    }

    /// <summary>The defaults of a tool post.</summary>
    public sealed class ToolPostDefaults
    {
        private static readonly ToolPostDefaults s_Default = new ToolPostDefaults();

        private ToolPostDefaults()
        {
        }

        /// <summary>The defaults of the tool post of the machines.</summary>
        public static ToolPostDefaults GetDefault()
        {
            return s_Default;
        }

        /// <summary>Default clamp capacity. Its value is not in the sources: the reader throws.</summary>
        public double ClampCapacity
        {
            get { throw new NotSupportedException(); }
        }
    }

    /// <summary>The controls reached through the services of a document (Document.TISIS.Controls).</summary>
    public sealed class DocumentControls
    {
        public static readonly DocumentControls Instance = new DocumentControls();

        /// <summary>The dialog helper of the controls (<see cref="Obnotec.TISIS.Controls.DialogHelper"/>).</summary>
        public DocumentDialogHelper DialogHelper
        {
            get { return DocumentDialogHelper.Instance; }
        }
    }

    public sealed class DocumentDialogHelper
    {
        public static readonly DocumentDialogHelper Instance = new DocumentDialogHelper();

        public string GetInitialDirectoryTemplates(object _Document)
        {
            return Obnotec.TISIS.Controls.DialogHelper.GetInitialDirectoryTemplates(_Document);
        }
    }

    internal static class DocumentServicesNames
    {
        extension(DocumentServices _Services)
        {
            /// <summary>The controls of the document services.</summary>
            public DocumentControls Controls => DocumentControls.Instance;
        }
    }
}

namespace Singletons
{
    internal static class ProgramSuccessionCheckerNames
    {
        extension(ProgramSuccessionChecker _Checker)
        {
            /// <summary>The errors the checker found in the programs' macros (its program errors).</summary>
            public List<ProgramError> MacroErrors => _Checker.ProgramErrors;

            /// <summary>
            /// Tool errors kept apart from the succession errors: the checker records its tool
            /// errors among the succession errors (read there), so this list holds none.
            /// </summary>
            public List<ToolError> ToolErrors => new List<ToolError>();
        }
    }
}
