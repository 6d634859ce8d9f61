/*
 * Builds and shows an operation's popup, keeps its open state in step with the
 * ToggleButtonUserStacks toggle, and tells whether an editor or text zone belongs to this
 * operation. OnLoaded creates the popup once, puts it in LayoutGrid and hands it the operation,
 * diagram and editor. OnLoaded and OnRefreshTick both stop hoverTimer after setting IsOpen.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ISOTextEditor;
using ISOTextEditor.Data;
using static ISOTextEditor.ProgramEditor;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;
using Obnotec.TISIS.Library;
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    public partial class OperationElement : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until the first OnLoaded, which is why OnRefreshTick checks it before use.
        /// </summary>
        private OperationPopup popup;


        /// <summary>
        /// True when the editor runs on the same channel as this operation.
        /// </summary>
        private bool IsActiveEditor(ProgramEditor editor)
        {
            return editor.Channel == Operation.Channel;
        }


        #region Methods

        private void OnRefreshTick(object _Obj, EventArgs e)
        {
            if (popup != null)
                popup.IsOpen = ToggleButtonUserStacks.IsChecked == true;
            hoverTimer.Stop();
        }

        private void OnLoaded(object _Obj, EventArgs e)
        {
            if (popup == null)
            {
                popup = new OperationPopup(Diagram, this);

                LayoutGrid.Children.Add(popup);

                popup.Operation = Operation;
                popup.FlightDiagram = FlightDiagram;
                popup.ProgramEditor = ProgramEditor;
                // Moving the pointer onto the popup fires the element's own hover handlers.
                popup.MouseEnter += OperationElement_MouseEnter;
                popup.MouseLeave += OperationElement_MouseLeave;
            }

            popup.IsOpen = ToggleButtonUserStacks.IsChecked == true;
            // For the operation numbered MaxOperations + 1, a pointer within 20 pixels of the
            // right edge inverts the toggle's state. With ActualWidth 200 and X 185 the gap is 15,
            // so it inverts.
            if (DataContext is LibraryOperation libraryOperation && libraryOperation.OperationNumber == MainApplication.MaxOperations + 1)
            {
                if (Math.Abs(Mouse.GetPosition(this).X - ActualWidth) < 20)
                {
                    popup.IsOpen = ToggleButtonUserStacks.IsChecked == false;
                }
            }

            hoverTimer.Stop();
        }

        private bool IsEditorOwner(ProgramEditor editor)
        {
            return editor.Channel == Operation.Channel;
        }

        #endregion

        /// <summary>
        /// Matches only UNLOAD_PART zones whose spindle number equals the UnloadSubSPID of the
        /// parent channel's ILthrMachine.
        /// </summary>
        private bool IsZoneInRange(TextZone item) => TextZone.GetHeader(item) == TextHeaders.UNLOAD_PART && Diagram.translator.GetInt(TextHeaders.SPINDLE_NUMBER, TextZone.GetData(item)) == (((GanttControlChannel)Parent)?.ProgramEditor.AssociatedMachine as ILthrMachine)?.UnloadSubSPID;

        private void SubscribeLayout()
        {
            // Has FlightDiagram redraw this editor's labels from the operation's start.
            FlightDiagram.InvalidateLabels(ProgramEditor, Operation.Start);
        }
    }
}
