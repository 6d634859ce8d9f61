/*
 * Holds one language's translation table. The constructor takes the LCID from a first
 * LanguageFile, resolves its CultureInfo and merges that file's strings; AddLanguageFile can later
 * merge more files with the same LCID. Each setter raises PropertyChanged with its own name, so
 * bindings see a replaced culture or dictionary but not keys added inside Strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Localization.Data.Serialization;

namespace Obnotec.TISIS.Localization.Data
{
    public class Language : INotifyPropertyChanged
    {
        private int _LCID;
        private CultureInfo _Culture;
        private Dictionary<String, String> _Strings;

        public Language(LanguageFile _LanguageFile)
        {
            // Strings and LCID must both be set before AddLanguageFile runs at the end, since it
            // fills the dictionary and compares against LCID.
            Strings = new Dictionary<string, string>();
            LCID = _LanguageFile.LCID;

            try
            {
                // GetCultureInfo throws for an LCID the runtime does not recognise; the language
                // is then kept with a null Culture rather than rejected.
                Culture = CultureInfo.GetCultureInfo(LCID);
            }
            catch (Exception)
            {
                Culture = null;
            }

            AddLanguageFile(_LanguageFile);
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion INotifyPropertyChanged

        public void AddLanguageFile(LanguageFile _LanguageFile)
        {
            // Files for another language are refused; for example, adding an LCID 1033 file to an
            // LCID 1036 language throws.
            if (_LanguageFile.LCID != LCID)
                throw new ArgumentOutOfRangeException("Language file LCID do not match, " + _LanguageFile.LCID + "found while " + LCID + " was missing");

            foreach (var StringDefinition in _LanguageFile.Strings)
            {
                // The first definition of a key wins: a later duplicate, from the same file or a
                // later one, is logged and dropped instead of overwriting.
                if (!Strings.ContainsKey(StringDefinition.Name))
                {
                    Strings.Add(StringDefinition.Name, StringDefinition.Value);
                }
                else
                {
                    Logging.AddLog("Duplicated key: " + StringDefinition.Name);
                }
            }
        }

        /// <summary>
        /// LCID of future language
        /// </summary>
        public int LCID
        {
            get
            {
                return _LCID;
            }
            private set
            {
                _LCID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets and Sets the Language Culture Info of this Language
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return _Culture;
            }
            set
            {
                _Culture = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets and Sets the Translation Dictionery of Current Language
        /// </summary>
        public Dictionary<String, String> Strings
        {
            get
            {
                return _Strings;
            }
            set
            {
                _Strings = value;
                OnPropertyChanged();
            }
        }
    }
}
