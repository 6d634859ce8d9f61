/*
 * Loads release notes once, from XML files in a "ReleaseNote" folder next to the executing
 * assembly, and returns the ones newer than a given version. The static constructor sets the
 * folder and serializer, then fills the shared list before any member can be used.
 * GetNewReleaseNote then filters and sorts that list. A missing folder or an unreadable file
 * simply leaves fewer notes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Common.ReleaseNote
{
    public static class ReleaseNoteManager
    {

        #region Private types and constantes

        private static XmlSerializer mXmlSerializer;

        private static string mPath;

        private static List<Data.ReleaseNote> mReleaseNotes;
        #endregion

        #region Properties
        public static List<Data.ReleaseNote> ReleaseNotes
        {
            get
            {
                return mReleaseNotes;
            }
            set
            {
                mReleaseNotes = value;
            }
        }
        #endregion

        #region Constructor
        static ReleaseNoteManager()
        {
            mPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ReleaseNote");
            mXmlSerializer = new XmlSerializer(typeof(Data.ReleaseNote));
            ReleaseNotes = new List<Data.ReleaseNote>();
            // Must run after the list is created on the line above, because loading adds to it.
            LoadReleaseNotes();
        }
        #endregion

        #region Methods
        public static List<Data.ReleaseNote> GetNewReleaseNote(Version _LastVersion)
        {
            // Returns the notes newest first, for example notes 1.0.2, 1.0.8 and 1.1.0 with last
            // version 1.0.5 give 1.1.0 then 1.0.8; the result is a new list each call.
            return ReleaseNotes.OrderByDescending(_R => _R.Version).Where(_R => _R.Version > _LastVersion).ToList();
        }

        private static void LoadReleaseNotes()
        {
            if (Directory.Exists(mPath))
            {
                string[] vFiles = Directory.GetFiles(mPath, "*.xml");

                for (int loopFiles = 0; loopFiles < vFiles.Length; loopFiles++)
                {
                    string vRelName = vFiles[loopFiles];

                    // Any failure to open, deserialize or parse the version skips only this file.
                    try
                    {
                        using (StreamReader vReader = new StreamReader(vRelName))
                        {
                            Data.ReleaseNote vRel = (Data.ReleaseNote)mXmlSerializer.Deserialize(vReader);
                            // The version is the file name without its last two extensions, e.g.
                            // "1.0.8.notes.xml" gives 1.0.8; a name that is no version skips the file.
                            vRel.Version = new Version(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(vRelName)));
                            // Reached only once the version is set, so every stored note carries
                            // one.
                            ReleaseNotes.Add(vRel);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        #endregion
    }
}
