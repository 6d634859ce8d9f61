// The string resources (Properties.Resources, a resx designer class whose .resx is
// not in the sources) the sub-program utilities read. The texts are not available in this build:
// every reader throws.
using System;

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string SUBPROGRAMREGEX { get { throw new NotSupportedException(); } }

        internal static string TEMPLATE_SUBPROGRAM_DOCUMENT { get { throw new NotSupportedException(); } }

        internal static string TEMPLATE_SUBPROGRAM_DOCUMENT_ALT { get { throw new NotSupportedException(); } }

        internal static string TEXT_SUBPROGRAM_CREATION_EXITS_ANOTHER_BACKUP_DATA { get { throw new NotSupportedException(); } }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    /// The sub-program utilities name the program's resources (<see cref="Obnotec.TISIS.Properties.Resources"/>)
    /// by their class name alone.
    /// </summary>
    internal static class Resources
    {
        internal static string SUBPROGRAMREGEX => Obnotec.TISIS.Properties.Resources.SUBPROGRAMREGEX;

        internal static string TEMPLATE_SUBPROGRAM_DOCUMENT => Obnotec.TISIS.Properties.Resources.TEMPLATE_SUBPROGRAM_DOCUMENT;

        internal static string TEMPLATE_SUBPROGRAM_DOCUMENT_ALT => Obnotec.TISIS.Properties.Resources.TEMPLATE_SUBPROGRAM_DOCUMENT_ALT;

        internal static string TEXT_SUBPROGRAM_CREATION_EXITS_ANOTHER_BACKUP_DATA => Obnotec.TISIS.Properties.Resources.TEXT_SUBPROGRAM_CREATION_EXITS_ANOTHER_BACKUP_DATA;
    }
}
