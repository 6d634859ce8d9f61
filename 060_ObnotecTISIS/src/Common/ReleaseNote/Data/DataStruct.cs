/*
 * Three XML-serializable, change-notifying classes model a release note: ReleaseNote holds lists
 * of feature and bug-fix entries plus one remarks entry, each ReleaseNoteEntry holds per-language
 * ReleaseString items, and each ReleaseString pairs a culture LCID with a text. Every property
 * setter raises PropertyChanged, even when the new value equals the old one. ReleaseNoteEntry
 * picks the display text for the current UI culture from its items. Entries and strings can be
 * deep-copied through Clone.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Common.ReleaseNote.Data
{
    public class ReleaseNote : INotifyPropertyChanged
    {
        #region Attributes

        /// <summary>
        /// Marked XmlIgnore below, so it is not written or read by XmlSerializer and must be set
        /// separately after deserializing.
        /// </summary>
        private Version     _Version;
        private ObservableCollection<ReleaseNoteEntry>
                            _NewFeatures;
        private ObservableCollection<ReleaseNoteEntry>
                            _BugFixes;
        private ReleaseNoteEntry
                            _Remarks;

        #endregion

        #region Constructors

        /// <summary>
        /// Both lists start empty so callers can add at once; Remarks stays null until assigned.
        /// </summary>
        public ReleaseNote()
        {

            this.NewFeatures        = new ObservableCollection<ReleaseNoteEntry>();
            this.BugFixes           = new ObservableCollection<ReleaseNoteEntry>();
        }

        #endregion

        #region Properties

        [XmlIgnore]
        public Version Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version    = value;

                this.OnPropertyChanged(nameof(this.Version));
            }
        }

        #region Main

        /// <summary>
        /// Each list item is written as a "Feature" element inside the NewFeatures array element.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Feature")]
        public ObservableCollection<ReleaseNoteEntry>
                NewFeatures
        {
            get
            {
                return _NewFeatures;
            }
            set
            {
                _NewFeatures     = value;

                this.OnPropertyChanged(nameof(this.NewFeatures));
            }
        }

        [XmlArray]
        [XmlArrayItem("BugFix")]
        public ObservableCollection<ReleaseNoteEntry>
                BugFixes
        {
            get
            {
                return _BugFixes;
            }
            set
            {
                _BugFixes   = value;

                this.OnPropertyChanged(nameof(this.BugFixes));
            }
        }

        /// <summary>
        /// May be null, since the constructor does not create it.
        /// </summary>
        [XmlElement]
        public ReleaseNoteEntry
                Remarks
        {
            get
            {
                return _Remarks;
            }
            set
            {
                _Remarks    = value;

                this.OnPropertyChanged(nameof(this.Remarks));
            }
        }

        #endregion

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methodes

        #region Notifications
        /// <summary>
        /// CallerMemberName fills the name when called from a setter without an argument; the
        /// null-conditional invoke makes raising safe with no subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }        
        #endregion

        #endregion
    }

    public class ReleaseNoteEntry 
        : INotifyPropertyChanged, ICloneable
    {
        #region Attributes

        private ObservableCollection<ReleaseString>
                    _LocalizedTexts;

        #endregion

        #region Constructors

        public ReleaseNoteEntry()
        {
            // The handler is attached only to the collection created here; a collection assigned
            // later through the setter is not subscribed.
            this.LocalizedTexts     = new ObservableCollection<ReleaseString>();

            this.LocalizedTexts.CollectionChanged
                += this.LocalizedTexts_CollectionChanged;
        }

        #endregion

        #region Properties

        #region Main

        [XmlElement]
        public ObservableCollection<ReleaseString>
                LocalizedTexts
        {
            get
            {
                return _LocalizedTexts;
            }
            set
            {
                _LocalizedTexts  = value;

                this.OnPropertyChanged(nameof(this.LocalizedTexts));
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Read-only and computed, so XmlSerializer does not write it; it is derived from
        /// LocalizedTexts on each read.
        /// </summary>
        public string Text
        {
            get
            {
                ReleaseString   RS;
                // First choice is the item whose LCID matches CurrentCulture; with duplicates, the
                // first in list order wins.
                RS  = this.LocalizedTexts.FirstOrDefault(_Element
                        => _Element.LCID == System.Globalization.CultureInfo.CurrentCulture.LCID);

                // A missing or whitespace-only current-culture text falls back to the item with
                // LCID 9036.
                if(RS == null
                    || string.IsNullOrWhiteSpace(RS.Text))
                {
                    // RS is overwritten here, so if the current culture had only whitespace text
                    // and no 9036 item exists, the result is "" rather than that whitespace.
                    // Example: items {1033: " ", 9036: "X"} under culture 1033 give "X"; items
                    // {1033: " "} alone give "".
                    RS  = this.LocalizedTexts.FirstOrDefault(_Element
                            => _Element.LCID == 9036);
                }

                // Only null is checked after the fallback, so a whitespace-only fallback text is
                // returned as it is.
                if(RS == null
                    || RS.Text == null)
                {
                    return "";
                }

                return RS.Text;
            }
        }

        #endregion
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methodes
        #region Handlers
        /// <summary>
        /// Raised only when items are added, removed, replaced or moved; editing an existing
        /// ReleaseString's Text or LCID does not signal a Text change here.
        /// </summary>
        private void LocalizedTexts_CollectionChanged(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _Args)
        {
            this.OnPropertyChanged(nameof(this.Text));
        }
        #endregion

        #region Notifications
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Deep copy: each ReleaseString is cloned, so edits to the copy's items do not reach this
        /// entry. The new entry's own constructor hooks its collection handler.
        /// </summary>
        public object Clone()
        {
            ReleaseNoteEntry    RNE;
            RNE     = new ReleaseNoteEntry();

            foreach(ReleaseString RS in this.LocalizedTexts)
            {
                RNE.LocalizedTexts.Add((ReleaseString)RS.Clone());
            }

            return RNE;
        }
        #endregion
    }

    public class ReleaseString
        : INotifyPropertyChanged, ICloneable
    {
        #region Attributes
        private int     _LCID;
        private string  _Text;
        #endregion

        #region Constructors
        public ReleaseString()
        {

        }
        #endregion

        #region Properties
        #region Main

        /// <summary>
        /// LCID and Text are both written as XML attributes of the item element.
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
                _LCID   = value;

                this.OnPropertyChanged(nameof(this.LCID));
            }
        }

        [XmlAttribute]
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text   = value;

                this.OnPropertyChanged(nameof(this.Text));
            }
        }
        #endregion
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methodes

        #region Notifications
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        #endregion

        #region ICloneable Members
        /// <summary>
        /// Copies both values through the setters; the copy has no PropertyChanged subscribers, so
        /// those notifications go nowhere.
        /// </summary>
        public object Clone()
        {
            ReleaseString   RS;

            RS  = new ReleaseString();

            RS.LCID     = this.LCID;
            RS.Text     = this.Text;

            return RS;
        }
        #endregion
    }
}
