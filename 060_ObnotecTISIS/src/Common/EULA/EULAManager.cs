using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TISIS.Localization;

namespace Obnotec.TISIS.Common.EULA
{
    /// <summary>
    /// Gestionaire de EULA
    /// </summary>
    public static class EULAManager
    {
        /// <summary>
        /// Dossier racine dans lequels sont rangés les dossiers de langue avec les diférents EULA
        /// </summary>
        private static string _rootPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "EULA");

        /// <summary>
        /// Dictionnaire LCID dossier des eula qui sont disponibles
        /// </summary>
        static Dictionary<int, string> _dicEULA = new Dictionary<int, string>();

        /// <summary>
        /// LCID par Défaut
        /// </summary>
        public static readonly int DefaultLcid = CultureInfo.GetCultureInfo("fr-CH").LCID;

        /// <summary>
        /// Constructeur statique
        /// </summary>
        static EULAManager()
        {
            DirectoryInfo diEULA = new DirectoryInfo(_rootPath);
            // If the EULA folder is missing, the cache stays empty and every lookup returns null.
            if (diEULA.Exists)
            {
                // The "??-??" pattern only matches five-character folder names such as "de-CH", so
                // folders like "zh-Hans" are never scanned.
                foreach (DirectoryInfo di in diEULA.GetDirectories("??-??", SearchOption.TopDirectoryOnly))
                {
                    if (!string.IsNullOrEmpty(di.Name))
                    {
                        // A folder name that is not a known culture is skipped and its files are
                        // ignored.
                        try
                        {
                            //récupération du LCID et du dernier fichiers EULA et mise en cache
                            CultureInfo ci = CultureInfo.GetCultureInfo(di.Name);
                            // Only the file with the latest write time is kept per language. Files
                            // added after startup are not seen, because the cache is filled once.
                            FileInfo fi = di.GetFiles("*.eula.txt", SearchOption.TopDirectoryOnly).OrderByDescending(d => d.LastWriteTime).FirstOrDefault();
                            if (fi != null)
                            {
                                _dicEULA.Add(ci.LCID, fi.FullName);
                            }
                        }
                        catch (CultureNotFoundException)
                        {
                            //Ignorer
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Récupère le path des dernières EULA en fonction d'un LCID
        /// </summary>
        ///<param name="_Lcid">LCID</param>
        /// <returns>fullname du fichier ou Null si on ne trouve pas</returns>
        public static string GetEULAByLcid(int _Lcid)
        {
            if (_dicEULA.ContainsKey(_Lcid))
            {
                return _dicEULA[_Lcid];
            }
            else
            {
                if (_dicEULA.ContainsKey(DefaultLcid))
                {
                    return _dicEULA[DefaultLcid];
                }
                else
                {
                    if (_dicEULA.Count > 0)
                    {
                        // Last resort: whichever language the dictionary enumerates first, with no
                        // preference between languages.
                        return _dicEULA.FirstOrDefault().Value;
                    }
                    else
                    {
                        // This is reached only when no language folder held any "*.eula.txt" file.
                        return null;
                    }
                }
            }


        }
    }
}
