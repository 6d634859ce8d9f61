/*
 * A list-backed collection view that listens for property changes on its items, so derived views
 * can react when an item's values change, not only when items are added or removed. The
 * constructor hooks the items present at creation and, if the source raises collection changes,
 * follows later additions and removals. Each change attaches or detaches the abstract item handler
 * that derived views implement.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.CollectionViews
{
    public abstract class ActiveRefreshCollectionView : ListCollectionView
    {
        public ActiveRefreshCollectionView(IList _SourceCollection)
            : base(_SourceCollection)
        {
            // Items that don't implement INotifyPropertyChanged are skipped.
            foreach (Object _Item in _SourceCollection)
            {
                if (_Item is INotifyPropertyChanged)
                    ((INotifyPropertyChanged)_Item).PropertyChanged += new PropertyChangedEventHandler(Item_OnPropertyChanged);
            }

            if (SourceCollection is INotifyCollectionChanged)
                ((INotifyCollectionChanged)SourceCollection).CollectionChanged += new NotifyCollectionChangedEventHandler
                     (OnCollectionChanged);
        }

        protected abstract void Item_OnPropertyChanged(Object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs);

        private void OnCollectionChanged(Object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
        {
            // A Reset event carries no item lists, so no handlers change then; a Move lists the
            // same item in both lists, so its subscription count stays the same.
            if (_NotifyCollectionChangedEventArgs.NewItems != null)
                foreach (Object _NewItem in _NotifyCollectionChangedEventArgs.NewItems)
                    if (_NewItem is INotifyPropertyChanged)
                        ((INotifyPropertyChanged)_NewItem).PropertyChanged += new PropertyChangedEventHandler(Item_OnPropertyChanged);

            if (_NotifyCollectionChangedEventArgs.OldItems != null)
                foreach (Object _OldItem in _NotifyCollectionChangedEventArgs.OldItems)
                    if (_OldItem is INotifyPropertyChanged)
                        ((INotifyPropertyChanged)_OldItem).PropertyChanged -= new PropertyChangedEventHandler(Item_OnPropertyChanged);
        }
    }
}
