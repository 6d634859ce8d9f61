using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.MRU
{
    /// <summary>
    /// This class encapsulates functions related to managing the most recently used lists
    /// </summary>
    public static partial class MRUManager
    {
        #region Construction

        /// <summary>
        /// Class initialization
        /// </summary>
        static MRUManager()
        {
            // Create TIS application data directory if needed
            DirectoryInfo dataDirectory = Directory.CreateDirectory(EnumConfigurationPath.TISIS_CONFIGURATION.GetFullPath());
        }

        #endregion

        #region Methods

        /// <summary>
        /// MRU store loading function
        /// </summary>
        /// <returns> Returns the MRU store if loaded, a new one otherwise</returns>
        public static MRUStore LoadMRUStore()
        {
            MRUStore store = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MRUStore));

                using (StreamReader reader = new StreamReader(EnumConfigurationPath.TISIS_MRU.GetFullPath()))
                {
                    store = (MRUStore)serializer.Deserialize(reader);
                }

                //Check the mru files before we return the store
                if (store != null)
                {
                    // Iterates over a copy so entries can be removed from store.Files inside the
                    // loop without invalidating the enumeration.
                    foreach (MRUFile mruFile in store.Files.ToList())
                    {
                        //The file does not exist at the path
                        if (!File.Exists(mruFile.FilePath))
                        {
                            // A missing file is dropped from the list rather than kept as a dead
                            // entry; the next save writes the shortened list back.
                            store.Files.Remove(mruFile);
                            continue;
                        }

                        PartFile document = new PartFile();
                        // The PTO check is case-sensitive while the .txt and .xml checks below
                        // lower-case the path first, so the two tests may classify the same name
                        // differently.
                        if (mruFile.FilePath.Contains(PTODocument.PTO_FILE_EXTENSION))
                        {
                            // Any exception thrown here or by the parser below lands in the outer
                            // catch, so the rest of the store is not checked and the partly
                            // filtered store is still returned.
                            document = PartDocumentFactory.CreateDocument(mruFile.FilePath);
                        }
                        else if (mruFile.FilePath.ToLower().Contains(".txt") || mruFile.FilePath.ToLower().Contains(".xml"))
                        {
                            DNCParserBase parser = ParserFactory.CreateParser(mruFile.FilePath);

                            if (parser != null)
                            {
                                document = new PartFile();
                                document.SetPartFileStatus(EnumPartFileStatus.NotCreated);

                                Program program = parser.Parse(document, mruFile.FilePath);
                                document.Program.Add(program);
                            }
                            else
                            {
                                // Removing the entry does not skip the SetPartFile call below,
                                // which still runs on the detached MRUFile.
                                store.Files.Remove(mruFile);
                            }
                        }

                        // A path matching none of the extensions keeps the empty PartFile created
                        // above.
                        mruFile.SetPartFile(document);
                    }
                }
            }
            catch (Exception)
            {
                // Nothing to do here
            }

            // Covers both a failed read (missing or malformed file) and a null result, so callers
            // always get a store.
            if (store == null)
            {
                // Create a new store
                store = new MRUStore();
            }

            return store;
        }

        /// <summary>
        /// MRU store saving function
        /// </summary>
        public static void SaveMRUStore(MRUStore _Store)
        {
            try
            {
                string fileName = EnumConfigurationPath.TISIS_MRU.GetFullPath();
                // Resets the configuration folder's attributes before writing, so that a read-only
                // flag on it does not get in the way of the save.
                File.SetAttributes(Path.GetDirectoryName(fileName), FileAttributes.Normal);
                XmlSerializer serializer = new XmlSerializer(typeof(MRUStore));
                // StreamWriter truncates any existing file, so the previous list is replaced in
                // full; if serialization then fails, the file may be left empty or partial.
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    serializer.Serialize(writer, _Store);
                }
            }
            catch (Exception)
            {
                // Nothing to do here
            }
        }

        #endregion
    }
}
