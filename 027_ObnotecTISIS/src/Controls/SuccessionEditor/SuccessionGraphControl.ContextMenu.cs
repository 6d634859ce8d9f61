/*
 * Builds and handles the right-click menu for one program node in the succession graph.
 * BuildContextMenu stores the clicked ProgramNodeView in each menu item's Tag and opens the menu
 * at the mouse. Each click handler reads the node back from that Tag and returns quietly if the
 * sender or the tag has the wrong type. Edit takes a snapshot of the program, runs a modal dialog
 * and pushes key changes into the links and the diagram. Restore reloads the program from the
 * document and rebuilds the graph, and Delete removes the node from the diagram.
 */
using System.Linq;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl : System.Windows.Controls.UserControl, System.IDisposable
    {
        /// <summary>
        /// Creates a new menu on each call and shows it straight away. The node travels to the
        /// shared handlers only through each item's Tag, so a new item must set Tag or its handler
        /// will return without doing anything.
        /// </summary>
        private void BuildContextMenu(Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView programNodeView)
        {
            System.Windows.Controls.ContextMenu contextMenu = new System.Windows.Controls.ContextMenu();
            System.Windows.Controls.MenuItem editMenuItem = new System.Windows.Controls.MenuItem();
            editMenuItem.Header = "Edit";
            editMenuItem.Click += new System.Windows.RoutedEventHandler(EditMenuItemOnClick);
            editMenuItem.Tag = programNodeView;
            contextMenu.Items.Add(editMenuItem);
            System.Windows.Controls.MenuItem deleteMenuItem = new System.Windows.Controls.MenuItem();
            deleteMenuItem.Header = "Delete";
            deleteMenuItem.Click += new System.Windows.RoutedEventHandler(DeleteMenuItemOnClick);
            deleteMenuItem.Tag = programNodeView;
            contextMenu.Items.Add(deleteMenuItem);
            // Restore is offered only when the document grants the RESTORE option. With that
            // privilege the menu has three or four items, and without it two or three.
            if (Right.TISISRightsManager.HasPrivilege(this.Document, Obnotec.TISIS.Right.EnumApplicationOption.RESTORE))
            {
                System.Windows.Controls.MenuItem restoreMenuItem = new System.Windows.Controls.MenuItem();
                restoreMenuItem.Header = "Restore";
                restoreMenuItem.Click += new System.Windows.RoutedEventHandler(RestoreMenuItemOnClick);
                restoreMenuItem.Tag = programNodeView;
                contextMenu.Items.Add(restoreMenuItem);
            }
            // Edit program is shown when the program is read-only or when the user has the
            // edit-or-create-program right. Either condition alone is enough.
            if (programNodeView.Program.IsReadOnly || Right.UserRightsManager.Instance.CMUserHasPrivilegeAndCriteria(global::TISIS.UserRights.Data.Right.UserRightsEnum.typeEditOrCreateProgram))
            {
                System.Windows.Controls.MenuItem editProgramMenuItem = new System.Windows.Controls.MenuItem();
                editProgramMenuItem.Header = "Edit program";
                editProgramMenuItem.Click += new System.Windows.RoutedEventHandler(EditProgramMenuItemOnClick);
                editProgramMenuItem.Tag = programNodeView;
                contextMenu.Items.Add(editProgramMenuItem);
            }
            // MousePoint places the menu at the cursor, and PlacementTarget ties it to the node.
            // Setting IsOpen last opens the menu only after all its items are in place.
            contextMenu.PlacementTarget = programNodeView;
            contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
            contextMenu.IsOpen = true;
        }
        private void EditProgramMenuItemOnClick(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            System.Windows.Controls.MenuItem menuItem = _Sender as System.Windows.Controls.MenuItem;
            if (menuItem == null)
            {
                return;
            }
            Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView programNodeView = menuItem.Tag as Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView;
            if (programNodeView == null)
            {
                return;
            }
            OpenProgram(programNodeView);
        }
        private void RestoreMenuItemOnClick(object _Sender, System.Windows.RoutedEventArgs _RoutedEventArgs)
        {
            System.Windows.Controls.MenuItem menuItem = _Sender as System.Windows.Controls.MenuItem;
            if (menuItem == null)
            {
                return;
            }
            Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView programNodeView = menuItem.Tag as Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView;
            if (programNodeView == null)
            {
                return;
            }
            // Restoring discards graph changes, so the user must answer Yes before anything
            // happens. No or closing the box leaves everything untouched.
            System.Windows.MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show("All modifications made to the graph will be reverted. Unsaved modifications on the right panel will be preserved. Are you sure you want to restore the current program?", "Warning", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning);
            if (messageBoxResult != System.Windows.MessageBoxResult.Yes)
            {
                return;
            }
            try
            {
                Document.PTODocument pTODocument = this.Document as Document.PTODocument;
                // While the succession document is in a transaction, the restore is dropped
                // without any message.
                if (pTODocument.SuccessionDocument.IsInTransaction())
                {
                    return;
                }
                // The order matters. The program is restored in the document first, then the
                // simulation is updated, then the graph editor is rebuilt from the restored
                // document and post-processed, so the rebuilt graph reflects the restored data.
                pTODocument.RestoreProgram(programNodeView.Program);
                this.UpdatePTOSimulation();
                this.CreateGraphEditor(pTODocument);
                this.PostprocessGraph();
            }
            catch (System.Exception)
            {
            }
        }
        private void DeleteMenuItemOnClick(object _Sender, System.Windows.RoutedEventArgs _RoutedEventArgs)
        {
            // Deleting is ignored while the control is not visible.
            if (this.Visibility != System.Windows.Visibility.Visible)
            {
                return;
            }
            System.Windows.Controls.MenuItem menuItem = _Sender as System.Windows.Controls.MenuItem;
            if (menuItem == null)
            {
                return;
            }
            Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView programNodeView = menuItem.Tag as Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView;
            if (programNodeView == null)
            {
                return;
            }
            // With a single program node, deletion is refused with a message and the diagram stays
            // unchanged.
            if (programNodes.Count == 1)
            {
                System.Windows.MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show("This program is the successor of a program.", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                return;
            }
            // The isDeleting flag is set before the node is removed and is not reset in this
            // method.
            this.isDeleting = true;
            // hasItems changes from false to true at most once. It becomes true the first time a
            // delete finds any SuccessionEventLink among the diagram items, and edit mode is
            // entered at that point.
            if (!this.hasItems)
            {
                if (this.diagram.Items.Any(item => item is Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.SuccessionEventLink))
                {
                    this.hasItems = true;
                    this.Editor.State.EnterEditMode();
                }
            }
            bool removed = this.diagram.Nodes.Remove(programNodeView);
        }
        private void EditMenuItemOnClick(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            System.Windows.Controls.MenuItem menuItem = _Sender as System.Windows.Controls.MenuItem;
            if (menuItem == null)
            {
                return;
            }
            Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView programNodeView = menuItem.Tag as Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView;
            if (programNodeView == null)
            {
                return;
            }
            // Edit mode is entered before the dialog opens and left at the end of the method,
            // whether or not anything changed.
            this.Editor.State.EnterEditMode();
            Obnotec.DNCLib.Part.Data.Program program = programNodeView.Program;
            // The deep copy keeps the values from before the dialog. The dialog edits the live
            // program in place, so this copy is the only record of the old values for the
            // comparison below.
            Obnotec.DNCLib.Part.Data.Program originalProgram = (Obnotec.DNCLib.Part.Data.Program)program.DeepCopy();
            Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog.EditNodeWindow editNodeWindow = new Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog.EditNodeWindow(programNodeView, this.programNodes);
            editNodeWindow.Owner = Obnotec.TISIS.Presentation.Application.Current.MainWindow;
            editNodeWindow.ShowDialog();
            // Only the seven key fields count as a change. If none of them differ, no link,
            // diagram or style update happens.
            if (originalProgram.ID != program.ID || originalProgram.Number != program.Number || originalProgram.Reference != program.Reference || originalProgram.Version != program.Version || originalProgram.PlatformCode != program.PlatformCode || originalProgram.SystemCode != program.SystemCode || originalProgram.ModelID != program.ModelID)
            {
                if (originalProgram.Number != program.Number)
                {
                    // ToList fixes the set of matching links before the loop. The calls inside the
                    // loop then work on a stable list even if eventLinks changes.
                    foreach (Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink programSuccessionLink in this.eventLinks.Where(eventLink => eventLink.Source == originalProgram).Select(eventLink => eventLink.ProgramSuccessionLink).ToList())
                    {
                        // The link is cloned before SourceID is changed, so the update receives
                        // both the old link and the new one. For example, if the ID changes from 5
                        // to 7, previousLink still holds SourceID 5 while the live link now holds
                        // 7.
                        Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink previousLink = (Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink)programSuccessionLink.Clone();
                        programSuccessionLink.SourceID = program.ID;
                        this.Editor.State.SetModified(Obnotec.TISIS.Document.ProgramDocumentBase.UpdateDescendantsVersionOfSourceProgram(previousLink, programSuccessionLink, this.diagram, this.eventLinks, false));
                    }
                    // Links that point to the program as their target are handled the same way,
                    // with TargetID replaced in place of SourceID.
                    foreach (Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink targetLink in this.eventLinks.Where(eventLink => eventLink.Target == originalProgram).Select(eventLink => eventLink.ProgramSuccessionLink).ToList())
                    {
                        Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink previousLink = (Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink)targetLink.Clone();
                        targetLink.TargetID = program.ID;
                        this.Editor.State.SetModified(Obnotec.TISIS.Document.ProgramDocumentBase.UpdateDescendantsVersionOfSourceProgram(previousLink, targetLink, this.diagram, this.eventLinks, false));
                    }
                }
                // UpdateProgram is called after the link updates and replaces the old values with
                // the new ones in the diagram and the program nodes. Its result, like the link
                // updates, is passed to SetModified.
                this.Editor.State.SetModified(Obnotec.TISIS.Document.ProgramDocumentBase.UpdateProgram(originalProgram, program, this.diagram, this.programNodes, false));
                // Styles are applied before the refresh, so the redrawn diagram shows the updated
                // node.
                this.ApplyNodeStyles();
                this.RefreshDiagram();
            }
            this.Editor.State.LeaveEditMode();
        }
        private void OnLostFocus(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            // Any open tooltip is closed before it is detached. Clearing the property alone could
            // leave a popup that is already showing.
            if (this.ToolTip != null)
            {
                ((System.Windows.Controls.ToolTip)this.ToolTip).IsOpen = false;
            }
            this.ToolTip = null;
        }
    }
}
