/*
 * Drives pointer, touch and drag-and-drop behaviour for one operation block in a Gantt row. A left
 * press or touch on an unlocked row records a start point and sets isHovering. MouseMove then
 * turns that state into a move drag of a LibraryOperation copy, asking for confirmation first when
 * a program text zone matches. DragOver decides what this block accepts as a drop target and where
 * the drop indicator sits. Enter and leave drive a shared hoverTimer, a right press can duplicate
 * the operation, and a mouse-up navigates an editor to it.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Library.Data;
using TISIS.UserRights.Data.Right;
using Obnotec.TISIS.Controls.AdvancedGantt.Cells;
using System.Diagnostics.CodeAnalysis;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components;

public partial class OperationElement : UserControl, INotifyPropertyChanged
{
    private void OperationElement_DragOver(object _Sender, DragEventArgs _E)
    {
        // Only the operation branch below resets this to None; a LibraryItem of another type keeps
        // All.
        _E.Effects = DragDropEffects.All;
        var libraryItem = _E.Data.GetData(typeof(LibraryItem)) as LibraryItem;

        if (libraryItem != null)
        {
            if (libraryItem.Type == EnumLibraryElementType.ReadyElement) { _E.Effects = DragDropEffects.Copy; UpdateDropIndicator(_E); }
        }
        else
        {
            var operation = _E.Data.GetData(typeof(LibraryOperation)) as LibraryOperation;

            if (operation != null)
            {
                // A dragged operation is accepted only when its ready element matches this
                // block's.
                if (operation.IdReadyElement == this.Operation.IdReadyElement)
                {
                    _E.Effects = DragDropEffects.All;
                    UpdateDropIndicator(_E);
                    return;
                }
            }

            _E.Effects = DragDropEffects.None;
        }
    }

    private void UpdateDropIndicator(DragEventArgs _E)
    {
        Point position = _E.GetPosition(this);

        // Compares against the left third of the width: with ActualWidth 90, X 20 shows the
        // indicator on the left, while X 30 shows it on the right because 30 < 30 is false. Both
        // branches make it visible; nothing here hides it.
        if (position.X < ActualWidth / 3)
        {
            this.dropIndicator.HorizontalAlignment = HorizontalAlignment.Left;
            this.dropIndicator.Visibility = Visibility.Visible;
        }
        else
        {
            this.dropIndicator.HorizontalAlignment = HorizontalAlignment.Right;
            this.dropIndicator.Visibility = Visibility.Visible;
        }
    }

    private void OperationElement_MouseMove(object _Sender, MouseEventArgs _E)
    {
        // Set while the confirmation box is open, so move events raised during the modal dialog
        // cannot open a second dialog or start a drag.
        if (this.confirmationAccepted)
        {
            return;
        }

        // Both this point and dragStartPoint come from GetPosition(null), so they share one
        // coordinate frame and their difference is the distance moved since the press.
        var position = _E.GetPosition(null);
        var diff = this.dragStartPoint - position;

        if (this.isHovering)
        {
            if (_E.LeftButton == MouseButtonState.Pressed || _E.RightButton == MouseButtonState.Pressed)
            {
                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // With an interval of 0 this schedules the refresh tick at once, but only if
                    // the popup is open.
                    this.ResetHoverTimer(0);

                    // Any text zone, across all zone groups of the program editor, that satisfies
                    // IsZoneAtOffset triggers the warning below.
                    var anyOperationUsedByProgram = this.ProgramEditor.TextZoneGroups
                        .SelectMany(_ => _.TextZones)
                        .Any(IsZoneAtOffset);

                    if (anyOperationUsedByProgram)
                    {
                        _E.Handled = true;
                        this.confirmationAccepted = true;

                        var result = System.Windows.MessageBox.Show(Localization.current.MessageBox.OperationUsedByProgramText(), Localization.current.MessageBox.OperationUsedByProgramTitle(), MessageBoxButton.YesNo, MessageBoxImage.Warning);

                        // Unless the answer is Yes the drag is abandoned, and a new press is
                        // needed to try again.
                        this.confirmationAccepted = false;
                        if (result != MessageBoxResult.Yes)
                        {
                            return;
                        }
                    }

                    var operation = new LibraryOperation();

                    operation.Name = this.Operation.Name;
                    operation.IdOperationType = this.Operation.OperationType.Id;
                    operation.IdReadyElement = this.Operation.IdReadyElement;
                    operation.MachineType = this.Gantt.Program.Part.Machine.MachineType;
                    operation.IdMachine = this.Gantt.Program.Part.Machine.Id;

                    string stringCode = this.Operation.Code;

                    // Each matching synchronized code is prepended with a newline, so later
                    // matches land above earlier ones: code B with matches A1 then A2 becomes A2,
                    // A1, B on separate lines.
                    foreach (var synchronizedGroup in this.Gantt.Program.Synchronization.SynchronizedGroups)
                    {
                        foreach (var synchronizedCode in synchronizedGroup.Codes.Where(IsCodeSynchronizedHere))
                        {
                            stringCode = synchronizedCode.fullCode + "\n" + stringCode;
                        }
                    }

                    // The trim drops any leading or trailing whitespace around the combined
                    // code.
                    operation.Code = stringCode.Trim();

                    foreach (var tool in this.Operation.Tools)
                    {
                        var libraryTool = new LibraryUsedTool();

                        libraryTool.ToolNumber = tool.no;
                        libraryTool.LocationNumber = tool.locationNumber;

                        operation.UsedTools.Add(libraryTool);
                    }

                    // Passes the first editor that IsActiveEditor accepts, or null when none does.
                    operation.SourceProgram = this.Operation.GetSourceProgram(this.Gantt.EditorsHost.Editors.FirstOrDefault(IsActiveEditor));

                    var dragData = new DataObject(operation);
                    // DoDragDrop returns only after the drag ends; its result is not used.
                    DragDropEffects de = DragDrop.DoDragDrop(this, dragData, DragDropEffects.Move);

                    // Clearing this means a further drag needs a new press to re-arm it.
                    this.isHovering = false;
                }
            }
        }
    }

    #region Control Events

    /// <summary>
    /// A locked row never arms a drag, so MouseMove ignores movement over it.
    /// </summary>
    private void OperationElement_MouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
    {
        if (!this.Row.IsLocked)
        {
            this.isHovering = true;
            this.dragStartPoint = _E.GetPosition(null);
        }
    }

    private void OperationElement_OnTouchDown(object _Sender, TouchEventArgs _E)
    {
        if (!this.Row.IsLocked)
        {
            this.isHovering = true;
            // Stores the touch point in the same root-relative frame used by MouseMove.
            this.dragStartPoint = _E.GetTouchPoint(null).Position;
        }
    }

    private void OperationElement_MouseLeave(object _Sender, MouseEventArgs _E)
    {
        this.ResetHoverTimer(500);
    }

    /// <summary>
    /// Uses the same guard as MouseEnter. The previous timer is always stopped, but a new one
    /// starts only while the popup is open, firing OnRefreshTick after the given delay (200 ms by
    /// default).
    /// </summary>
    private void ResetHoverTimer(int _Millisecond = 200)
    {
        if (this.Operation.DisplayInTooltip && Math.Abs(this.Operation.Duration) < 300)
        {
            return;
        }

        this.hoverTimer?.Stop();

        if (this.popup == null || !this.popup.IsOpen)
        {
            return;
        }

        this.hoverTimer = new DispatcherTimer(DispatcherPriority.Render);
        this.hoverTimer.Interval = TimeSpan.FromMilliseconds(_Millisecond);
        this.hoverTimer.Tick += OnRefreshTick;
        this.hoverTimer.Start();
    }

    private void OperationElement_MouseEnter(object _Sender, MouseEventArgs _E)
    {
        // Operations shown in the tooltip with an absolute duration under 300 get no hover timer.
        if (this.Operation.DisplayInTooltip && Math.Abs(this.Operation.Duration) < 300)
        {
            return;
        }

        // Stopping the old timer before replacing it keeps only one pending tick after repeated
        // enters.
        this.hoverTimer?.Stop();

        this.hoverTimer = new DispatcherTimer(DispatcherPriority.Render);
        this.hoverTimer.Interval = TimeSpan.FromMilliseconds(200);
        this.hoverTimer.Tick += OnLoaded;
        this.hoverTimer.Start();
    }

    private void OperationElement_PreviewMouseUp(object _Sender, MouseButtonEventArgs _E)
    {
        // Runs on every mouse-up; the editor chosen by IsEditorOwner may be null and is passed on
        // as is.
        var editor = this.Row.Gantt.EditorsHost.Editors.FirstOrDefault(IsEditorOwner);

        this.Row.GoToOperation(editor, this.Operation.Id);
    }

    private void OperationElement_PreviewMouseDown(object _Sender, MouseButtonEventArgs _E)
    {
        if (!this.Row.IsLocked)
        {
            if (_E.ChangedButton == MouseButton.Right)
            {
                // The guard here uses Duration without Abs: with DisplayInTooltip true, a duration
                // of 500 allows duplication and 200 does not.
                if (!this.Operation.DisplayInTooltip || this.Operation.Duration > 300)
                {
                    // Duplication also requires the OperationDuplicate user right; without it the
                    // right press does nothing.
                    if (UserRightsProvider.Current.HasRight(UserRightsEnum.OperationDuplicate))
                    {
                        this.Row.Gantt.Program.DuplicateOperation(this.Operation);
                    }
                }
            }
        }
    }

    private void MenuItemDelete_OnClick(object _Sender, RoutedEventArgs _E)
    {
        this.DeleteOperation();
    }

    #endregion
}
