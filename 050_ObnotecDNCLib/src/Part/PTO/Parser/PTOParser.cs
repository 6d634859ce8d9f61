/*
 * Turns PTO XML from a file path or from a string into a PartFile object graph with XmlSerializer.
 * After reading, it walks every tool catalog, article and tool so that each Tool is initialized
 * from the ToolArticle that contains it. Both entry points run this step, so callers get tools
 * already linked to their articles. InitializeToolsWithArticles can also be called on its own for
 * a PartFile built some other way.
 */
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using System.IO;

namespace Obnotec.DNCLib.Part.PTO.Parser
{
    public partial class PTOParser
    {
        public PTOParser()
        {

        }


        public PartFile Parse(string _FileName)
        {
            PartFile _File;

            XmlSerializer _xmlSerial = new XmlSerializer(typeof(PartFile));
            using (var _filstr = new StreamReader(_FileName))
            {
                _File = (PartFile)_xmlSerial.Deserialize(_filstr);
            }


            // Has to run after deserialization, because the articles it passes in only exist once
            // the XML has been read.
            InitializeToolsWithArticles(_File);

            return _File;
        }

        public PartFile ParseString(string _Content)
        {
            PartFile _File;

            XmlSerializer _xmlSerial = new XmlSerializer(typeof(PartFile));
            using (var reader = new StringReader(_Content))
            {
                _File = (PartFile)_xmlSerial.Deserialize(reader);
            }

            InitializeToolsWithArticles(_File);

            return _File;
        }



        /// <summary>
        /// There are no null checks, so a null ToolCatalogs, ToolArticles or Tools collection
        /// throws here.
        /// </summary>
        public void InitializeToolsWithArticles(PartFile _File)
        {
            foreach (var _Catalog in _File.ToolCatalogs)
            {
                foreach (ToolArticle _Article in _Catalog.ToolArticles)
                {
                    foreach (Tool _Tool in _Article.Tools)
                    { 
                        //Bemerkung: Tool wird aus dem Artikel bereits geladen,
                        //wurde aber beim Importieren einer *.PTO verworfen.
                        _Tool.InitializingWithArticle(_Article);
                    }
                }
            }
        }
    }
}
