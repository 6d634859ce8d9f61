/*
 * Keeps a most-recently-used list of up to five package paths, newest first, mirrored in a text
 * file under the ProgramData folder. One instance is created lazily and loads the list once from
 * that file. AddFile updates the list and rewrites the file, Remove changes only the in-memory
 * list, and Clear empties the list and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;

namespace ISOTracer.MRU
{
    public class MRUManager
    {
        private MRUManager()
        {
            s_MRUPath = Path.Combine("C:\\ProgramData\\Obnotec\\ISOCreator", MRU_FILE_NAME);

            m_MruFiles = new ObservableCollection<String>();
            Initialize();
        }

        #region PROPRIETES
        //-------------
        // CONSTANTES
        //-------------
        private const string MRU_FILE_NAME = "MRUFiles.txt";
        /// <summary>
        /// Cap on stored entries. Initialize stops reading at this count, and AddFile evicts the
        /// oldest entry when it is reached.
        /// </summary>
        private const int MAX_MRU_FILE = 5;


        //----------
        // CHAMPS
        //----------
        private static String s_MRUPath;
        private static MRUManager s_Instance;
        private ObservableCollection<String> m_MruFiles;

        //-------------
        // ACCESSEURS
        //-------------
        public static MRUManager InstanceOf
        {
            get
            {
                return s_Instance ?? (s_Instance = new MRUManager());
            }
        }

        /// <summary>
        /// Each read wraps the same live collection, so bound views see later additions and
        /// removals.
        /// </summary>
        public ReadOnlyObservableCollection<String> MRUFiles
        {
            get
            {
                return new ReadOnlyObservableCollection<String>(m_MruFiles);
            }
        }

        #endregion

        private void Initialize()
        {
            if (File.Exists(s_MRUPath))
            {
                // Duplicate lines are dropped, and only paths whose extension equals the package
                // extension exactly are kept, up to the cap.
                IEnumerable<string> mruFiles = File.ReadAllLines(s_MRUPath).Distinct();

                foreach (String mruFile in mruFiles)
                {
                    if (m_MruFiles.Count >= MAX_MRU_FILE)
                    {
                        return;
                    }

                    if (Path.GetExtension(mruFile) == Package.ISOTracerPackage.FILE_EXTENSION)
                    {
                        m_MruFiles.Add(mruFile);
                    }
                }
            }
        }

        //---------------
        // METHODES
        //---------------
        public void AddFile(string _Path)
        {
            string mruDirPath = Path.GetDirectoryName(s_MRUPath);

            if (!Directory.Exists(mruDirPath))
            {
                Directory.CreateDirectory(mruDirPath);
            }

            if (!File.Exists(s_MRUPath))
            {
                FileStream fs = File.Create(s_MRUPath);
                fs.Dispose();
            }

            // An existing path is moved to the front instead of being added twice; otherwise a
            // full list drops its last, oldest entry. Example: [a,b,c,d,e] plus c gives
            // [c,a,b,d,e]; plus f gives [f,a,b,c,d].
            if (m_MruFiles.Contains(_Path))
            {
                Remove(_Path);
            }
            else if (m_MruFiles.Count == MAX_MRU_FILE)
            {
                m_MruFiles.RemoveAt(MAX_MRU_FILE - 1);
            }

            m_MruFiles.Insert(0, _Path);
            // The whole list is written, replacing the file's previous contents.
            File.WriteAllLines(s_MRUPath, m_MruFiles);
        }

        public void Remove(string _Path)
        {
            m_MruFiles.Remove(_Path);
        }

        public void Clear()
        {
            m_MruFiles.Clear();
            File.Delete(s_MRUPath);
        }

    }
}
