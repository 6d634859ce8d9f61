/*
 * Builds, at construction, an index of help pages for four help types and turns a requested page
 * identifier into a file URL. The constructor calls LoadAlias once per type. LoadAlias walks that
 * type's folder under the assembly directory, including every subfolder, and hands each file named
 * Alias.xml to LoadFile. LoadFile deserializes the file and appends its usable entries to that
 * type's list in m_HelpPages. PageExists and GetURLFromName then search that dictionary.
 * GetURLFromName builds the address from the static per-type default page names, which
 * ChangeDefaultHelpPage replaces for every instance at once.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.TISIS.Help.Serialization;

namespace Obnotec.TISIS.Help
{
    /// <summary>
    /// Réalise les tâches de 
    /// 	* lister les pages contenus dans l'aide en ligne
    /// 	* ouvrir une page
    /// </summary>
    public partial class HelpManager
    {
        private const string HELP_ID = "Help/User/";
        private const string HELP_PATH = "Help/User/{0}/";
        private const string ALIAS_PATH = "Alias.xml";

        private const string HELP_ID_ISOLIGHT = "Help/Programming/Light/";
        private const string HELP_PATH_ISOLIGHT = "Help/Programming/Light/{0}/";
        private const string ALIAS_PATH_ISOLIGHT = "Alias.xml";

        private const string HELP_ID_ISOFULL = "Help/Programming/Full/";
        private const string HELP_PATH_ISOFULL = "Help/Programming/Full/{0}/";
        private const string ALIAS_PATH_ISOFULL = "Alias.xml";

        private const string HELP_ID_ALARMS = "Help/Alarms/";
        private const string HELP_PATH_ALARMS = "Help/Alarms/{0}/";
        private const string ALIAS_PATH_ALARMS = "Alias.xml";

        /// <summary>
        /// Format tail added after the default page: {1} receives the page's Name, so the user
        /// default gives "Welcome.htm#cshid=" followed by that name, which becomes the URI
        /// fragment.
        /// </summary>
        private const string HelpParamHash = "#cshid={1}";
        /// <summary>
        /// One list per help type; pages from every Alias.xml under a type's folder, whichever
        /// subfolder, go into the same list, so duplicate entries are kept.
        /// </summary>
        private IDictionary<EnumHelpType, List<HelpPage>> m_HelpPages;
        private XmlSerializer m_AliasFileSerializer = new XmlSerializer(typeof(AliasFile));
        
        public HelpManager()
        {
            string executingPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            m_HelpPages = new Dictionary<EnumHelpType, List<HelpPage>>();
            // A missing folder makes Directory.GetFiles throw inside LoadAlias, where it is
            // swallowed, so that type gets no dictionary entry and its named lookups return false
            // or null.
            LoadAlias(Path.Combine(executingPath, HELP_ID), ALIAS_PATH, EnumHelpType.USER);
            LoadAlias(Path.Combine(executingPath, HELP_ID_ISOLIGHT), ALIAS_PATH_ISOLIGHT, EnumHelpType.ISOLIGHT);
            LoadAlias(Path.Combine(executingPath, HELP_ID_ISOFULL), ALIAS_PATH_ISOFULL, EnumHelpType.ISOFULL);
            LoadAlias(Path.Combine(executingPath, HELP_ID_ALARMS), ALIAS_PATH_ALARMS, EnumHelpType.ALARMS);
        }

        /// <summary>
        /// Load all the alias file contained in folder
        /// </summary>
        /// <param name="_Path"></param>
        /// <param name="_PathToMatch"></param>
        /// <param name="_Type"></param>
        private void LoadAlias(string _Path, string _PathToMatch, EnumHelpType _Type)
        {
            try
            {
                // Files are checked before subfolders, so this folder's Alias.xml is appended
                // ahead of those below it; the name match is exact and case-sensitive.
                string[] executingPathDir = Directory.GetFiles(_Path);

                for (int i = 0; i < executingPathDir.Length; ++i)
                {
                    string path = executingPathDir[i];
                    if (Path.GetFileName(path) == _PathToMatch)
                    {
                        LoadFile(path, _Type);
                    }
                }

                executingPathDir = Directory.GetDirectories(_Path);
                for (int i = 0; i < executingPathDir.Length; ++i)
                {
                    string path = executingPathDir[i];
                    // Each recursive call has its own try, so a failing subfolder is skipped
                    // without stopping its siblings, while an error in this level's GetFiles or
                    // GetDirectories drops the rest of this level.
                    LoadAlias(path, _PathToMatch, _Type);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Load the XML file to stock all the aliasEntry contained in the file
        /// </summary>
        /// <param name="_Path"></param>
        /// <param name="helpPageType"></param>
        private void LoadFile(string _Path, EnumHelpType helpPageType)
        {
            // The list is created before parsing, so a type whose Alias.xml fails to parse still
            // gets an empty entry and ContainsKey becomes true for it.
            if (!m_HelpPages.ContainsKey(helpPageType))
            {
                m_HelpPages.Add(helpPageType, new List<HelpPage>());
            }
            try
            {
                using (StreamReader fichier = new StreamReader(_Path))
                {
                    // Deserialize reads the whole file before the loop starts, so a malformed file
                    // adds no pages; its exception is swallowed by the catch below.
                    foreach (AliasEntry entry in ((AliasFile)m_AliasFileSerializer.Deserialize(fichier)).Alias)
                    {
                        // Entries lacking either field are dropped: Ident is the lookup key and
                        // Name is what is placed in the URL.
                        if (!string.IsNullOrEmpty(entry.Name) && !string.IsNullOrEmpty(entry.Ident))
                        {
                            List<HelpPage> list = m_HelpPages[helpPageType];
                            HelpPage page = new HelpPage();
                            page.Name = entry.Name;
                            page.Ident = entry.Ident;
                            list.Add(page);
                        }
                    }
                }
            }
            catch (Exception) { }
        }//End of the method "LoadFile"

        /// <summary>
        /// Dit si une page existe
        /// </summary>
        /// <param name="_Name">Nom de la page recherchée</param>
        /// <returns>Vrai si la page existe, sinon, faux</returns>
        public bool PageExists(EnumHelpType _Type, string _Name)
        {
            if (m_HelpPages.ContainsKey(_Type))
            {
                // The match is case-insensitive through ToLower on both sides; _Name must not be
                // null once the type has pages, or ToLower throws.
                if (m_HelpPages[_Type].FirstOrDefault(x => x.Ident.ToLower() == _Name.ToLower()) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Static, so every instance shares these and ChangeDefaultHelpPage changes them for all.
        /// GetURLFromName uses them as String.Format patterns, where {0} becomes the culture name
        /// and {1} the page name.
        /// </summary>
        static string DEFAULT_HELP_USER = "Welcome.htm";
        static string DEFAULT_HELP_ISOLIGHT = "AliasHeaderISO.htm";
        static string DEFAULT_HELP_ISOFULL = "AliasHeaderISO.htm";
        static string DEFAULT_HELP_ALARMS = "AliasHeaderAlarms.htm";

        /// <summary>
        /// Allows the help manager to change the default help pages for the different type of help
        /// </summary>
        /// <param name="_Type">Type of the help</param>
        /// <param name="_DefaultPage">Filename of the new default help page</param>
        public static void ChangeDefaultHelpPage(EnumHelpType _Type, string _DefaultPage)
        {
            switch (_Type)
            {
                case EnumHelpType.USER:
                    // "Help" is prefixed to the given name, so "/User/{0}/Index.htm" becomes
                    // "Help/User/{0}/Index.htm"; any braces in the value are later read as format
                    // placeholders.
                    DEFAULT_HELP_USER = String.Concat("Help", _DefaultPage);
                    break;
                case EnumHelpType.ISOLIGHT:
                    DEFAULT_HELP_ISOLIGHT = String.Concat("Help", _DefaultPage);
                    break;
                case EnumHelpType.ISOFULL:
                    DEFAULT_HELP_ISOFULL = String.Concat("Help", _DefaultPage);
                    break;
                case EnumHelpType.ALARMS:
                    DEFAULT_HELP_ALARMS = String.Concat("Help", _DefaultPage);
                    break;
                // Any other type leaves every default unchanged.
                default:
                    break;
            }
        }
        /// <summary>
        /// Retourne l’adresvse d’une page en fonction de son name
        /// </summary>
        /// <param name="_Type">Type de l'aide</param>
        /// <param name="_Name">Nom de la page à charger</param>
        /// <param name="_LCID">Langage dans lequel doit être chargée la page</param>
        /// <returns>l'adresse de la page</returns>
        public Uri GetURLFromName(EnumHelpType _Type, string _Name, int _LCID)
        {
            string executingPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Resolved before any check, so an invalid LCID throws CultureNotFoundException even
            // when the page would not be found; 1036, for example, gives "fr-FR".
            string languageRep = System.Globalization.CultureInfo.GetCultureInfo(_LCID).Name;

            if (_Name != null)
            {
                if (m_HelpPages.ContainsKey(_Type))
                {
                    // Same case-insensitive Ident match as PageExists; when duplicates exist, the
                    // first one loaded is used.
                    HelpPage page = (from x in m_HelpPages[_Type] where x.Ident.ToLower() == _Name.ToLower() select x).FirstOrDefault();
                    if (page != null)
                    {
                        Uri baseAddr = new Uri("file://");
                        string typeAddr = "";
                        if (_Type == EnumHelpType.USER)
                        {
                            typeAddr = String.Concat(DEFAULT_HELP_USER, HelpParamHash);
                        }
                        else if (_Type == EnumHelpType.ISOLIGHT)
                        {
                            typeAddr = String.Concat(DEFAULT_HELP_ISOLIGHT, HelpParamHash);
                        }
                        else if (_Type == EnumHelpType.ISOFULL)
                        {
                            typeAddr = String.Concat(DEFAULT_HELP_ISOFULL, HelpParamHash);
                        }
                        else if (_Type == EnumHelpType.ALARMS)
                        {
                            typeAddr = String.Concat(DEFAULT_HELP_ALARMS, HelpParamHash);
                        }
                        return new Uri(String.Concat("file://", Path.Combine(executingPath, String.Format(typeAddr, languageRep, page.Name))));
                    }
                }
            }
            else
            {
                // A null name asks for the type's default page itself, without a fragment; this
                // branch does not require the type to have loaded pages.
                string defaultPageName = "";
                if (_Type == EnumHelpType.USER)
                {
                    defaultPageName = DEFAULT_HELP_USER;
                }
                else if (_Type == EnumHelpType.ISOLIGHT)
                {
                    defaultPageName = DEFAULT_HELP_ISOLIGHT;
                }
                else if (_Type == EnumHelpType.ISOFULL)
                {
                    defaultPageName = DEFAULT_HELP_ISOFULL;
                }
                else if (_Type == EnumHelpType.ALARMS)
                {
                    defaultPageName = DEFAULT_HELP_ALARMS;
                }

                // For a type outside the four handled, defaultPageName stays empty and the URL
                // points at the assembly folder itself.
                return new Uri(String.Concat("file://", Path.Combine(executingPath, String.Format(defaultPageName, languageRep))));
            }
            // Reached when a name is given but the type has no loaded pages or no page has that
            // Ident.
            return null;
        }
    }
}
