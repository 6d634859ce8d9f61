/*
 * Models one release of a store product as a bindable object. Every setter stores its value and
 * raises PropertyChanged, and ToString shows ReleaseNumber. The link to its product is only the
 * numeric ProductId; nothing here checks it against a Product's Id or adds the release to that
 * product's Releases collection.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.WebServices.ObnotecStore.Data
{
    public partial class Release : INotifyPropertyChanged
    {
        private long m_Id;
        private string m_ReleaseNumber;
        private string m_Link;
        private DateTime m_CreatedAt;
        private DateTime m_UpdatedAt;
        private long m_ProductId;
        private long m_EditorId;
        private string m_Slug;
        private bool m_Published;
        /// <summary>
        /// Leaves every field at its default until set: numbers 0, strings null, dates
        /// DateTime.MinValue and Published false.
        /// </summary>
        public Release()
        {
        }
        public long Id
        {
            get => m_Id;
            set
            {
                m_Id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
        public string ReleaseNumber
        {
            get => m_ReleaseNumber;
            set
            {
                m_ReleaseNumber = value;
                OnPropertyChanged(nameof(ReleaseNumber));
            }
        }
        public string Link
        {
            get => m_Link;
            set
            {
                m_Link = value;
                OnPropertyChanged(nameof(Link));
            }
        }
        public DateTime CreatedAt
        {
            get => m_CreatedAt;
            set
            {
                m_CreatedAt = value;
                OnPropertyChanged(nameof(CreatedAt));
            }
        }
        public DateTime UpdatedAt
        {
            get => m_UpdatedAt;
            set
            {
                m_UpdatedAt = value;
                OnPropertyChanged(nameof(UpdatedAt));
            }
        }
        /// <summary>
        /// Holds the owning Product's Id as a plain number. Changing it does not move the release
        /// between Product.Releases collections.
        /// </summary>
        public long ProductId
        {
            get => m_ProductId;
            set
            {
                m_ProductId = value;
                OnPropertyChanged(nameof(ProductId));
            }
        }
        public long EditorId
        {
            get => m_EditorId;
            set
            {
                m_EditorId = value;
                OnPropertyChanged(nameof(EditorId));
            }
        }
        public string Slug
        {
            get => m_Slug;
            set
            {
                m_Slug = value;
                OnPropertyChanged(nameof(Slug));
            }
        }
        public bool Published
        {
            get => m_Published;
            set
            {
                m_Published = value;
                OnPropertyChanged(nameof(Published));
            }
        }
        /// <summary>
        /// Returns null when ReleaseNumber has not been set, for example for a new Release() shown
        /// in a list.
        /// </summary>
        public override string ToString()
        {
            return ReleaseNumber;
        }

        /// <summary>
        /// Starts as an empty delegate so OnPropertyChanged can invoke it without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        /// <summary>
        /// CallerMemberName fills in the caller's name only when no argument is passed. Every
        /// setter here passes nameof explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
