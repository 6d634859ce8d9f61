/*
 * Lets an operation block on the Gantt chart take synchronization drops on its trailing anchor,
 * show a right-click menu, delete itself and build its visual tree in code. While a drag hovers
 * over an anchor, the drag handlers write the target operation, anchor, placement and ISO code
 * into the shared Context.SynchronizationInsertData and push it with UpdateSynchronizationInsert.
 * A drag leaving clears that state, and a drop passes the dragged payload to
 * InsertSynchronization. InitializeComponent has to run first, because it creates the anchors and
 * attaches every handler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;
using TISIS.Database;
using TISIS.Database.Synchronization;
using TISIS.Localization.Properties;
using TISIS.Properties;
using TISIS.UserRights.Data.Right;
using UserRightsDefinitions = TISIS.UserRights.Data.Right.UserRightsEnum;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    public partial class OperationElement : UserControl, INotifyPropertyChanged
    {
        #region Private methods

        private void AfterSynchroAnchor_OnDragOver(object _Sender, DragEventArgs _E)
        {
            // Only drags that carry a SynchronizationInsertData payload are handled; any other
            // drag leaves Handled false.
            var syncdata = (SynchronizationInsertData)_E.Data.GetData(typeof(SynchronizationInsertData));
            if (syncdata != null)
            {
                _E.Handled = true;
                // The preview state goes into the context's own SynchronizationInsertData object,
                // not into the dragged payload, so the chart can draw where the insert would land.
                if (CanDrop(syncdata))
                {
                    _E.Effects = DragDropEffects.Link;
                    Context.SynchronizationInsertData.AnchorElement = (FrameworkElement)_Sender;
                    Context.SynchronizationInsertData.Operation = Operation;
                    Context.SynchronizationInsertData.SynchroPlacement = EnumSynchroPlacement.Following;
                    Context.SynchronizationInsertData.ISOCode = ISOCode;
                    Context.UpdateSynchronizationInsert(Context.SynchronizationInsertData);
                }
                else
                {
                    // A refused target clears the preview, so no stale anchor from an earlier
                    // hover stays shown.
                    Context.SynchronizationInsertData.AnchorElement = null;
                    Context.SynchronizationInsertData.Operation = null;
                    Context.SynchronizationInsertData.SynchroPlacement = EnumSynchroPlacement.Following;
                    Context.SynchronizationInsertData.ISOCode = null;
                    Context.UpdateSynchronizationInsert(Context.SynchronizationInsertData);
                    _E.Effects = DragDropEffects.None;
                }
            }
        }

        private void AfterSynchroAnchor_OnDrop(object _Sender, DragEventArgs _E)
        {
            var syncdata = (SynchronizationInsertData)_E.Data.GetData(typeof(SynchronizationInsertData));
            if (syncdata != null)
            {
                _E.Handled = true;
                // Dropping on the trailing anchor sets the placement on the payload itself to
                // Following before the insert reads it.
                syncdata.SynchroPlacement = EnumSynchroPlacement.Following;
                try
                {
                    InsertSynchronization(syncdata);
                }
                catch (Exception XCP)
                {
                    // A failed insert is logged and not rethrown, so the exception does not leave
                    // the drop event.
                    RWLog.Write(this, XCP, EventsDef.EnumEvts.ERR_IN_METHOD, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Both anchors share this handler, so it resets the preview to its empty state with the
        /// Following placement.
        /// </summary>
        private void SynchroAnchor_OnDragLeave(object _Sender, DragEventArgs _E)
        {
            if (Context.SynchronizationInsertData != null)
            {
                Context.SynchronizationInsertData.AnchorElement = null;
                Context.SynchronizationInsertData.Operation = null;
                Context.SynchronizationInsertData.SynchroPlacement = EnumSynchroPlacement.Following;
                Context.SynchronizationInsertData.ISOCode = null;
                Context.UpdateSynchronizationInsert(Context.SynchronizationInsertData);
            }
        }

        private void OperationElement_OnMouseRightButtonUp(object _Sender, MouseButtonEventArgs _E)
        {
            // Users in synchro mode, or users without the update/validate right, get no menu at
            // all.
            if (Context.IsSynchro || !RightAccessManager.Instance.GetAccessClearance(CurrentUser.Instance.Right, UserRightsDefinitions.Operation_UpdateValidate))
            {
                return;
            }
            var contextmenu = new ContextMenu();
            var menuitem = new MenuItem
            {
                Header = TISISMessages.OPERATION_EDIT
            };
            menuitem.Click += MenuItemEdit_OnClick;
            contextmenu.Items.Add(menuitem);
            string commentheader = TISISMessages.OPERATION_INSERT_COMMENT_VALID;
            // Taking the offset just before EndOffset finds the line that holds the operation's
            // last character; for an operation at offsets 10 to 30 the lookup uses offset 29.
            DocumentLine documentline = ISOCode.Document.GetLineByOffset(Operation.EndOffset - 1);
            int count = documentline.EndOffset;
            // When the next line is a comment line, the checked range runs through that line as
            // well.
            if (documentline.NextLine != null && ISOCode.CommentLineNumbers.Contains(documentline.NextLine.LineNumber))
            {
                count = documentline.NextLine.EndOffset;
            }
            // When the check fails, only the header changes; the comment item is still added and
            // still wired to its click handler.
            if (!IsOffsetInLiteral(ISOCode.TextEditor, Operation.StartOffset, count))
            {
                commentheader = TISISMessages.COMMENT_INSERT_INVALID;
            }
            menuitem = new MenuItem
            {
                Header = commentheader
            };
            menuitem.Click += MenuItemComment_OnClick;
            contextmenu.Items.Add(menuitem);
            menuitem = new MenuItem
            {
                Header = TISISMessages.OPERATION_DELETION
            };
            menuitem.Click += MenuItemDelete_OnClick;
            contextmenu.Items.Add(menuitem);
            menuitem = new MenuItem
            {
                Header = TISISMessages.OPERATION_INSERT_ANVIL_BEFORE
            };
            menuitem.Click += MenuItemInsertBefore_OnClick;
            contextmenu.Items.Add(menuitem);
            menuitem = new MenuItem
            {
                Header = TISISMessages.OPERATION_INSERT_ANVIL_AFTER
            };
            menuitem.Click += MenuItemInsertAfter_OnClick;
            contextmenu.Items.Add(menuitem);
            contextmenu.IsOpen = true;
        }

        private bool IsZoneAtOffset(TextZone _Zone)
        {
            // The zone start is tested against the operation start and EndOffset − StartOffset −
            // 1, so an operation at 10 to 30 passes the values 10 and 19.
            if (_Zone.StartOffset.IsInRange(Operation.StartOffset, Operation.EndOffset - Operation.StartOffset - 1))
            {
                return _Zone.Definition.ZoneType == EnumTextZoneType.Synchronization;
            }
            return false;
        }

        private bool IsCodeSynchronizedHere(SynchronizedCode _Code)
        {
            return _Code.OperationIndex == Operation.Channel.Index;
        }

        #endregion Private methods

        #region Public methods

        public void DeleteOperation()
        {
            if (ISOCode != null)
            {
                // Deletion is refused while any synchronization zone of any group lies inside the operation.
                if (ISOCode.TextZonesGroupList.SelectMany((TextZoneGroup tzg) => tzg.TextZoneList).Any(IsZoneAtOffset))
                {
                    // Deletion is refused, with a warning, while any synchronization zone falls
                    // inside the operation.
                    MessageBox.Show(TISISMessages.OPERATION_DELETION_IMPOSSIBLE, TISISMessages.WARNING, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                ISOCode.DeleteOperation(Operation);
                // Resubscribing at Background priority waits until higher-priority dispatcher work
                // has run after the text change.
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(SubscribeLayout));
            }
        }

        /// <summary>
        /// The contentLoaded guard stops a second call from attaching the handlers twice. AllowDrop
        /// must be set for the anchors to get drag events. Children are added in this order: drop
        /// indicator, leading anchor, trailing anchor; so the anchors sit above the indicator in
        /// the grid.
        /// </summary>
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            MouseRightButtonUp += OperationElement_OnMouseRightButtonUp;
            LayoutGrid = new Grid();
            dropIndicator = new Rectangle();
            LayoutGrid.Children.Add(dropIndicator);
            var beforesynchroanchor = new Rectangle { AllowDrop = true };
            beforesynchroanchor.MouseDown += BeforeSynchroAnchor_OnMouseDown;
            beforesynchroanchor.DragOver += BeforeSynchroAnchor_OnDragOver;
            beforesynchroanchor.Drop += BeforeSynchroAnchor_OnDrop;
            beforesynchroanchor.DragLeave += SynchroAnchor_OnDragLeave;
            LayoutGrid.Children.Add(beforesynchroanchor);
            var aftersynchroanchor = new Rectangle { AllowDrop = true };
            aftersynchroanchor.MouseDown += AfterSynchroAnchor_OnMouseDown;
            aftersynchroanchor.DragOver += AfterSynchroAnchor_OnDragOver;
            aftersynchroanchor.Drop += AfterSynchroAnchor_OnDrop;
            aftersynchroanchor.DragLeave += SynchroAnchor_OnDragLeave;
            LayoutGrid.Children.Add(aftersynchroanchor);
            Content = LayoutGrid;
        }

        #endregion Public methods
    }
}
