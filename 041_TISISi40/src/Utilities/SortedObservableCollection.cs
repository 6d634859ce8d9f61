using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TISIS.i40.Utilities
{
    /// <summary>
    /// An <see cref="ObservableCollection{T}"/> which keeps its items sorted by a <see cref="IComparer{T}"/>.
    /// </summary>
    public class SortedObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Backing field <see cref="Comparer"/>.
        /// </summary>
        private IComparer<T> m_Comparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="SortedObservableCollection{T}"/> class.
        /// </summary>
        public SortedObservableCollection( IComparer<T> _Comparer )
        {
            // Goes through the property so PropertyChanged fires. Items already present are never
            // re-sorted when the comparer changes later.
            Comparer = _Comparer;
        }
        
        /// <summary>
        /// Gets or sets the <see cref="IComparer{T}"/> which will be used to sort the items.
        /// </summary>
        public IComparer<T> Comparer
        {
            get { return m_Comparer; }
            set
            {
                m_Comparer = value;
                OnPropertyChanged( new PropertyChangedEventArgs( "Comparer" ) );
            }
        }

        /// <summary>
        /// Inserts a new item at the position defined by its <see cref="Comparer"/>.
        /// </summary>
        /// <param name="index">The requested position, which is replaced by the sorted position.</param>
        /// <param name="item">The item to insert.</param>
        protected override void InsertItem( int index, T item )
        {
            // Linear scan: the item goes before the first element that compares greater or equal,
            // and the requested index is ignored. Inserting 3 into [1,3,3] puts it at position 1,
            // so equal items end up newest first.
            for( var i = 0; i < Count; i++ )
            {
                var result = Math.Sign( Comparer.Compare( this[i], item ) );
                if( result == 0 || result == 1 )
                {
                    base.InsertItem( i, item );
                    return;
                }
            }
            // Reached when every existing item compares smaller, or when the collection is empty.
            base.InsertItem( Count, item );
        }
    }
}
