/*
 * XML form of one language: a root Language element with an LCID attribute and a Strings list of
 * String items. Setters pass old and new values to TrackableBase's OnPropertyChanged.
 * InitializeTrackable and the Strings setter both hand the command manager down to the collection.
 * Clone builds a detached copy with cloned entries.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Localization.Data.Serialization
{
    [XmlRoot("Language")]
    public class LanguageFile : TrackableBase, ICloneable
    {
        private ObservableTrackableCollection<LocalizedString> _Strings;
        private int _LCID;

        public LanguageFile()
        {
            _Strings = new ObservableTrackableCollection<LocalizedString>();
        }

        public override void InitializeTrackable(CommandManager.CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);

            // The string collection is tracked on its own, so it must get the same command manager
            // as the file.
            Strings.InitializeTrackable(_CommandManager);
        }

        /// <summary>
        /// LCID of language
        /// </summary>
        [XmlAttribute]
        public int LCID
        {
            get
            {
                return _LCID;
            }
            set
            {
                int OldValue = _LCID;
                _LCID = value;
                OnPropertyChanged(nameof(LCID), OldValue, value);
            }
        }

        [XmlArray, XmlArrayItem(ElementName = "String")]
        public ObservableTrackableCollection<LocalizedString> Strings
        {
            get
            {
                return _Strings;
            }
            set
            {
                ObservableTrackableCollection<LocalizedString> OldValue = _Strings;
                _Strings = value;
                // A replacement collection is bound to the current CommandManager before the
                // change is reported; a null value would throw here.
                _Strings.InitializeTrackable(CommandManager);
                OnPropertyChanged(nameof(Strings), OldValue, value);
            }
        }

        #region ICloneable

        public object Clone()
        {
            // The copy gets no command manager, and each string is cloned, so edits to the copy
            // never reach the source entries.
            LanguageFile Result = new LanguageFile()
            {
                LCID = this.LCID
            };

            foreach (LocalizedString String in this.Strings)
            {
                Result.Strings.Add((LocalizedString)String.Clone());
            }

            return Result;
        }

        #endregion ICloneable
    }
}
