/*
 * Holds one feed entry (identifier, title, content, link and image) as a bindable object. Each
 * property setter stores its value and then raises PropertyChanged through OnPropertyChanged, so
 * any bound view sees the change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Singletons;

namespace Obnotec.TISIS.Services.RSSFeed {
    public partial class FeedItem : INotifyPropertyChanged {
        string m_Title;
        string m_Content;
        Uri m_LinkUri;
        string m_UID;
        /// <summary>
        /// This field is public, so code that writes it directly skips the Image setter and raises
        /// no PropertyChanged event.
        /// </summary>
        public Bitmap m_Image;

        public FeedItem() {
        }

        public string UID {
            get {
                return m_UID;
            }
            set {
                m_UID = value;
                // The property name comes from the string resources and is passed explicitly, so
                // the CallerMemberName default is not used; listeners get whatever name that
                // resource holds.
                OnPropertyChanged(StringResources.ReadInternedString(64395));
            }
        }

        public string Title {
            get {
                return m_Title;
            }
            set {
                m_Title = value;
                OnPropertyChanged(StringResources.ReadInternedString(64267));
            }
        }

        public string Content {
            get {
                return m_Content;
            }
            set {
                m_Content = value;
                OnPropertyChanged(StringResources.ReadInternedString(25071));
            }
        }

        public Uri LinkUri {
            get {
                return m_LinkUri;
            }
            set {
                m_LinkUri = value;
                OnPropertyChanged(StringResources.ReadInternedString(64402));
            }
        }

        public Bitmap Image {
            get {
                return m_Image;
            }
            set {
                m_Image = value;
                OnPropertyChanged(StringResources.ReadInternedString(5313));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify the publisher something on this objects property(s) has changed.
        /// </summary>
        /// <param name="_PropertyName">Name of the property that has changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the null check and the call cannot make the invoke fail.
            PropertyChangedEventHandler propertyChange = PropertyChanged;

            if (propertyChange != null)
                propertyChange(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
