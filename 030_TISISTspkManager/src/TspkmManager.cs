/*
 * Reads and writes XML-serialized ArticlePhysicalSupportFile records with the tspkm extension, and
 * searches in-memory collections of them. The lookups build on each other.
 * GetArticlePhysicalSupportFiles filters by machine, GetPhysicalSupports narrows that by article
 * number, GetPhysicalSupportPosition then picks an identifier and a position, and
 * GetPhysicalSupportTool picks a tool number from that position. Load and Save catch every
 * exception and report failure as null or false instead of throwing. Importing loads a file and
 * assigns the given machine id to its support in memory only, without writing back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Package.Model;
using Tool = Obnotec.DNCLib.Part.Data.Tool;

namespace TISIS.TspkManager
{
    public class TspkmManager
    {
        /// <summary>
        /// Stored without the dot, so the folder scan builds the search pattern "*.tspkm".
        /// </summary>
        public const string TSPKM_EXTENSION = "tspkm"; 

        /// <summary>
        /// Goes between the three numeric fields in CreateFileName.
        /// </summary>
        private const char c_Separator = '_';

        /// <summary>
        /// Scans only the given folder, not subfolders, and drops any file that Load returns as
        /// null. If enumerating the folder throws, for example because it does not exist, the
        /// result is empty.
        /// </summary>
        public static IEnumerable<ArticlePhysicalSupportFile> GetPhysicalSupportsFile(string _OriginalPath)
        {
            var files = new List<ArticlePhysicalSupportFile>();

            try
            {
                var paths = Directory.GetFiles(_OriginalPath, string.Format("*.{0}", TSPKM_EXTENSION), SearchOption.TopDirectoryOnly);

                if (paths.Any())
                {
                    foreach (var path in paths)
                    {
                        var article = Load(path);

                        if (article != null)
                            files.Add(article);
                    }
                }
            }
            catch (Exception)
            {
                return files;            
            }

            return files;
        }

        /// <summary>
        /// StreamWriter overwrites any existing file at _Path. Any serialization or IO exception
        /// returns false. Unlike Load, Save does not set the record's Path.
        /// </summary>
        public static bool Save(ArticlePhysicalSupportFile _ArticlePhysicalSupportFile, string _Path)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ArticlePhysicalSupportFile));

            try
            {
                using (StreamWriter writer = new StreamWriter(_Path))
                {
                    serializer.Serialize(writer, _ArticlePhysicalSupportFile);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null when the file is unreadable or its XML does not match. On success it stores
        /// the source path in Path, so callers can locate the file later.
        /// </summary>
        public static ArticlePhysicalSupportFile Load(string _Path)
        {
            ArticlePhysicalSupportFile articlePhysicalSupportFile = null;
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ArticlePhysicalSupportFile));

            try
            {
                using (var reader = new StreamReader(_Path))
                {
                    articlePhysicalSupportFile = (ArticlePhysicalSupportFile)serializer.Deserialize(reader);
                    if (articlePhysicalSupportFile != null)
                        articlePhysicalSupportFile.Path = _Path;
                }
            }
            catch (Exception)
            {
            }
            return articlePhysicalSupportFile;
        }

        /// <summary>
        /// Returns an empty list when _Machine is null.
        /// </summary>
        public static IEnumerable<ArticlePhysicalSupportFile> GetArticlePhysicalSupportFiles(EnumMachineType _MachyneType, MachineBase _Machine, uint _MachineId, IEnumerable<ArticlePhysicalSupportFile> _ArticlePhysicalSupportFiles, bool _AcceptNoMachineId = false)
        {
            var articlePhsicalSupportFiles = new List<ArticlePhysicalSupportFile>();

            if (_Machine == null)
                return articlePhsicalSupportFiles;

            // Walks up the creator chain. Example: the machine has subtype A and CreatorMachine B.
            // The first pass keeps files whose subtype is A. The loop then looks up the machine in
            // Machines.List whose Type is B and repeats. It stops when no machine is found or the
            // found machine's Type is None. Matches for the more specific machine come first in
            // the result.
            do
            {
                // When _AcceptNoMachineId is true, the machine id test is skipped and files for
                // any machine of that type and subtype match.
                articlePhsicalSupportFiles.AddRange(_ArticlePhysicalSupportFiles.Where(art => art?.PhysicalSupport != null && art.PhysicalSupport.MachineType == _MachyneType && art.PhysicalSupport.MachineSubtype == _Machine.Type && (_AcceptNoMachineId ? true : art.PhysicalSupport.MachineId == _MachineId)).ToList());

                _Machine = (MachineBase)Machines.List.FirstOrDefault(x => x?.Type == _Machine?.CreatorMachine);
            }
            while (_Machine != null && _Machine?.Type != EnumMachineSubtype.None);

            return articlePhsicalSupportFiles;
        }

        public static IEnumerable<PhysicalSupport> GetPhysicalSupports(EnumMachineType _MachineType, MachineBase _Machine, uint _MachineId, int _ArticleNumber, IEnumerable<ArticlePhysicalSupportFile> _ArticlePhysicalSupportFiles, bool _AcceptNoMachineId = false)
        {
            var artcilePhysicalSupports = GetArticlePhysicalSupportFiles(_MachineType, _Machine, _MachineId, _ArticlePhysicalSupportFiles, _AcceptNoMachineId).Where(art => art?.PhysicalSupport?.ArticleNumber == _ArticleNumber);
            return artcilePhysicalSupports.Select(a => a?.PhysicalSupport);
        }

        public static PhysicalSupportPosition GetPhysicalSupportPosition(EnumMachineType _MachineType, MachineBase _Machine, uint _MachineId, int _Identifier, int _ArticleNumber, int _PositionNumber, IEnumerable<ArticlePhysicalSupportFile> _ArticlePhysicalSupportFiles, bool _AcceptNoMachineId = false)
        {
            // FirstOrDefault takes the earliest match, so the most specific machine in the creator
            // chain wins over its creators.
            var physicalSupport = GetPhysicalSupports(_MachineType, _Machine, _MachineId, _ArticleNumber, _ArticlePhysicalSupportFiles, _AcceptNoMachineId).FirstOrDefault(ps => ps?.Identifier == _Identifier);

            if (physicalSupport != null)
                return physicalSupport.Positions.FirstOrDefault(ps => ps?.Number == _PositionNumber);

            return null;
        }

        public static Tool GetPhysicalSupportTool(EnumMachineType _MachineType, MachineBase _Machine, uint _MachineId, int _Identifier, int _ArticleNumber, int _PositionNumber, int _ToolNumber, IEnumerable<ArticlePhysicalSupportFile> _ArticlePhysicalSupportFiles, bool _AcceptNoMachineId = false)
        {
            var physicalSupportPosition = GetPhysicalSupportPosition(_MachineType, _Machine, _MachineId, _Identifier, _ArticleNumber, _PositionNumber, _ArticlePhysicalSupportFiles, _AcceptNoMachineId);

            // The tool is searched in the position's Articles by Number; null means either the
            // position or the tool was not found.
            if (physicalSupportPosition != null)
                return physicalSupportPosition.Articles.FirstOrDefault(a => a?.Number == _ToolNumber);

            return null;
        }

        public static IEnumerable<int> GetIdentifiersByArticle(int _ArticleNumber, EnumMachineType _MachyneType, MachineBase _Machine, uint _MachineId, IEnumerable<ArticlePhysicalSupportFile> _ArticlePhysicalSupportFiles)
        {
            // Always passes true for accepting any machine id, so _MachineId does not affect the
            // result. The same identifier can appear more than once when several machines in the
            // chain hold it.
            var articlePhysicalSupports = GetArticlePhysicalSupportFiles(_MachyneType, _Machine, _MachineId, _ArticlePhysicalSupportFiles, true).Where(a => a?.PhysicalSupport?.ArticleNumber == _ArticleNumber);
            return articlePhysicalSupports.Select(a => a.PhysicalSupport.Identifier);
        }

        /// <summary>
        /// Searches the whole collection with no machine filter. _IsPto switches the lookup to the
        /// Pto identifier. The result is true only when the support also holds a position with the
        /// article's PositionNumber.
        /// </summary>
        public static bool IsPhysicalSupportToolExist(ToolArticle _ToolArticle, IEnumerable<ArticlePhysicalSupportFile> _ArticlePhysicalSupportFiles, bool _IsPto)
        {
            var identifier = _ToolArticle.PhysicalSupportIdentifier;

            if (_IsPto)
                identifier = _ToolArticle.PtoPhysicalSupportIdentifier;

            var articleSupport = _ArticlePhysicalSupportFiles.Where(art => art?.PhysicalSupport?.ArticleNumber == _ToolArticle?.Number).Select(art => art?.PhysicalSupport).FirstOrDefault(a => a?.Identifier == identifier);

            if (articleSupport != null)
                return articleSupport.Positions.FirstOrDefault(ps => ps?.Number == _ToolArticle?.PositionNumber) != null;

            return false;
        }

        public static string CreateFileName(int _ArticleNumber, int _Identifier, uint _MachineId)
        {
            // Example: article 12, identifier 3, machine 7 gives "12_3_7", followed by
            // Strings.DotTspkExtension.
            return string.Format($"{_ArticleNumber}{c_Separator}{_Identifier}{c_Separator}{_MachineId}{Strings.DotTspkExtension}");
        }

        /// <summary>
        /// Files that fail to load are skipped, and input order is kept for the ones that succeed.
        /// </summary>
        public static List<PhysicalSupport> ImportPhysicalSupportToMachine(string[] _FileNames, uint _MachineId)
        {
            var physicalSupports = new List<PhysicalSupport>();

            foreach (var path in _FileNames)
            {
                var physicalSupport = ImportPhysicalSupportToMachine(path, _MachineId);

                if (physicalSupport != null)
                    physicalSupports.Add(physicalSupport);
            }

            return physicalSupports;
        }

        /// <summary>
        /// Returns null for an empty name, an unloadable file, or a file with no PhysicalSupport.
        /// </summary>
        public static PhysicalSupport ImportPhysicalSupportToMachine(string _FileName, uint _MachineId)
        {
            if (string.IsNullOrEmpty(_FileName))
                return null;

            var aPhysicalSupportFile = Load(_FileName);

            if (aPhysicalSupportFile?.PhysicalSupport == null)
                return null;

            // Changes only the in-memory object; the file on disk keeps its old machine id. The
            // Path held by the loaded wrapper is lost, because only PhysicalSupport is returned.
            aPhysicalSupportFile.PhysicalSupport.MachineId = _MachineId;

            return aPhysicalSupportFile.PhysicalSupport;
        }
    }
}
