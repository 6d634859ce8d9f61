using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Obnotec.TISIS.Controls.CollectionViews;

namespace Obnotec.TISIS.Views.HomeView
{
    /// <summary>
    /// It refresh a collection only when: an item property changed, an item has been added to the collection or an item has been removed from the collection
    /// </summary>
    public class ActiveRefreshStarredMachineList : ActiveRefreshCollectionView
    {
        public ActiveRefreshStarredMachineList(IList _SourceCollection) : base(_SourceCollection)
        {
        }

        // Get called when the properties related to starred machines changes
        protected override void Item_OnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName.Equals("IsStarred"))
            {
                // Refresh must run on the UI thread. A change raised there refreshes at once; one
                // from another thread is queued instead.
                if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    Refresh();
                    return;
                }
                // ContextIdle runs the refresh only after higher-priority dispatcher work has
                // finished, such as input and rendering.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new System.Action(Refresh));
            }
        }
    }
}
