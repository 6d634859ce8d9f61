// What the tool article list converter (ListViewItemEnabledConverter) reads of a
// program document to check an article: the program's tool type, tool catalog number, numeration
// mode and catalog number. Nothing in the program gives these values: throwing stand-ins.
using System;

namespace Obnotec.TISIS.Document
{
    public partial class ProgramDocumentBase
    {
        /// <summary>Tool type of the program (not given by the program).</summary>
        public int ToolType
        {
            get { throw new NotSupportedException("ProgramDocumentBase.ToolType: the value is not given by the program."); }
        }

        /// <summary>Number of the tool catalog of the program (not given by the program).</summary>
        public int ToolCatalogNumber
        {
            get { throw new NotSupportedException("ProgramDocumentBase.ToolCatalogNumber: the value is not given by the program."); }
        }

        /// <summary>Numeration mode of the program's articles (not given by the program).</summary>
        public int NumerationMode
        {
            get { throw new NotSupportedException("ProgramDocumentBase.NumerationMode: the value is not given by the program."); }
        }

        /// <summary>Catalog number the program's articles are checked against (not given by the program).</summary>
        public int CatalogNumber
        {
            get { throw new NotSupportedException("ProgramDocumentBase.CatalogNumber: the value is not given by the program."); }
        }
    }
}
