/*
 * One translation entry, serialized as XML attributes Name, Value and NeedReview. Each setter
 * passes the old and new value to TrackableBase's OnPropertyChanged, and Clone copies all three
 * into a fresh entry.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Localization.Data.Serialization
{
    public class LocalizedString : TrackableBase, ICloneable
    {
        private string _Name;
        private string _Value;
        private bool _NeedReview;

        [XmlAttribute]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                string OldValue = _Name;
                _Name = value;
                OnPropertyChanged(nameof(Name), OldValue, value);
            }
        }
        [XmlAttribute]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                string OldValue = _Value;
                _Value = value;
                OnPropertyChanged(nameof(Value), OldValue, value);
            }
        }
        /// <summary>
        /// DefaultValue(false) lets XmlSerializer omit the attribute when the flag is false, so
        /// only entries marked for review carry it.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool NeedReview
        {
            get
            {
                return _NeedReview;
            }
            set
            {
                bool OldValue = _NeedReview;
                _NeedReview = value;
                OnPropertyChanged(nameof(NeedReview), OldValue, value);
            }
        }

        #region ICloneable

        public object Clone()
        {
            // The clone has no command manager of its own; its values are assigned through the
            // setters, so their change notifications run on the new object.
            LocalizedString Result = new LocalizedString();

            // Const Copy
            Result.Name = Name;
            Result.Value = Value;
            Result.NeedReview = NeedReview;

            return Result;
        }

        #endregion ICloneable
    }
}
