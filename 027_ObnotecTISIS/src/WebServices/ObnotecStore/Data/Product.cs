/*
 * Models a store product for data binding. Each property setter stores its value and raises
 * PropertyChanged with the property's name, and ToString shows the product's Name. The product's
 * releases live in an ObservableCollection created in the constructor, so a freshly built Product
 * never has a null Releases. Additions and removals on that collection raise its own collection
 * events.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.WebServices.ObnotecStore.Data
{
    public partial class Product : INotifyPropertyChanged
    {
        private long m_Id;
        private string m_Name;
        private string m_LogoPath;
        private DateTime m_CreatedAt;
        private DateTime m_UpdatedAt;
        private string m_Slug;
        private bool m_Published;

        private ObservableCollection<Release> m_Releases;
        public Product()
        {
            // Goes through the property setter, so PropertyChanged fires for Releases during
            // construction, before any handler besides the empty default can be attached.
            Releases = new ObservableCollection<Release>();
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
        public string Name
        {
            get => m_Name;
            set
            {
                m_Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        public string LogoPath
        {
            get => m_LogoPath;
            set
            {
                m_LogoPath = value;
                OnPropertyChanged(nameof(LogoPath));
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
        /// Assigning a new collection replaces the whole list. Listeners on the old collection's
        /// CollectionChanged are not moved to the new one; only PropertyChanged announces the swap.
        /// </summary>
        public ObservableCollection<Release> Releases
        {
            get => m_Releases;
            set
            {
                m_Releases = value;
                OnPropertyChanged(nameof(Releases));
            }
        }
        /// <summary>
        /// Returns null when Name has not been set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The empty default delegate lets OnPropertyChanged raise the event safely when nothing
        /// has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
