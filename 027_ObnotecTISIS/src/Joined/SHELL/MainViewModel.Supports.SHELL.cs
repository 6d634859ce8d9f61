// The main view model takes the installed support packages from the package check result and reads
// the physical supports file as an XmlCollection of its entries.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>Takes the support packages per machine and their images from the package check result.</summary>
        protected void SetMachineToolSupports(global::TISIS.TspkManager.TspkManagerResult _TspkManagerResult)
        {
            if (_TspkManagerResult == null)
                return;
            MachineToolSupports = _TspkManagerResult.MachineToolSupports;
            SupportImages = _TspkManagerResult.SupportImages;
        }
    }

    /// <summary>
    /// The entries of <typeparamref name="T"/> an XML file holds (a serialized list); a missing file
    /// gives no entries.
    /// </summary>
    public class XmlCollection<T> : IEnumerable<T>
    {
        private readonly List<T> m_Items = new List<T>();

        public XmlCollection(string _FileName)
        {
            if (string.IsNullOrEmpty(_FileName) || !File.Exists(_FileName))
                return;
            using (FileStream l_Stream = File.OpenRead(_FileName))
            {
                List<T> l_Items = new XmlSerializer(typeof(List<T>)).Deserialize(l_Stream) as List<T>;
                if (l_Items != null)
                    m_Items.AddRange(l_Items);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
