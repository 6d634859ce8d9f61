// The PTO and program openings record an opened document in the recent files as DocumentMRU.Add(document).
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.MRU
{
    public partial class MRUStore
    {
        /// <summary>Adds the document's file to the recent list (<see cref="AddFile"/>).</summary>
        public void Add(DocumentBase _Document)
        {
            if (_Document != null && !string.IsNullOrEmpty(_Document.FileName))
                AddFile(_Document.FileName);
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The recent files (MRUStore).</summary>
        public MRU.MRUStore DocumentMRU
        {
            get { return MRUStore; }
        }
    }
}
