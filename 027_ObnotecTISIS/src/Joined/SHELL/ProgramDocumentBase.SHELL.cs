// The main view model sets a new document's options as document.SetRight(option, value):
// the document's options in RightManager.
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        public void SetRight(EnumApplicationOption _Option, bool _Value)
        {
            RightManager.SetDocumentOptions(this, _Option, _Value);
        }

        /// <summary>The short file name of the document (ShortFileName).</summary>
        public string FilenameShort
        {
            get { return this.ShortFileName; }
        }
    }
}
