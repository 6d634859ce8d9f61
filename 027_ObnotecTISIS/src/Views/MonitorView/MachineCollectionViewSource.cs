/*
 * Wraps a WPF CollectionViewSource so that any view it creates is an ActiveGroupingCollectionView
 * instead of the default view type.
 */
using Obnotec.TISIS.Common.Controls.CollectionViews;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Views.MonitorView
{
    public class MachineCollectionViewSource : CollectionViewSource
    {
        public MachineCollectionViewSource()
        {
            ((ISupportInitialize)this).BeginInit();
            // WPF accepts CollectionViewType only between BeginInit and EndInit, so this
            // assignment must stay inside the pair.
            this.CollectionViewType = typeof(ActiveGroupingCollectionView);
            ((ISupportInitialize)this).EndInit();
        }
    } // class MachineCollectionViewSource
} // namespace Obnotec.TISIS.Views.MonitorView
