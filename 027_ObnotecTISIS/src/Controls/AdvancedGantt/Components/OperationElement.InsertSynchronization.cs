/*
 * Handles dropping a dragged synchronization onto the "before" anchor of an operation element.
 * DragOver tests the dragged SynchronizationInsertData with CanDrop, then records or clears the
 * target in the machine container's shared DragInsertData and asks the container to update its
 * insert point. Drop forces the Before placement and calls InsertSynchronization, logging any
 * exception it throws. InsertSynchronization checks CanDrop again and may ask the user to confirm
 * replacing an attached multi-channel synchronization, first on the source side and then on this
 * element's side. It then fills in the target fields, hands the data to the gantt's Synchronizer
 * and refreshes the machine timeline.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Media;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using ISOTextEditor;
using ISOTextEditor.Analyzer;
using ISOTextEditor.Model;
using ISOTextEditor.Synchronizer.MultiChannel;
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Media.Animation;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.Enumeration;
using Obnotec.TISIS.Controls.AdvancedGantt.Components.Sections;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.Data.Enumeration;
using Obnotec.TISIS.Controls.AdvancedGantt.Data.Vertical;
using Obnotec.TISIS.Controls.AdvancedGantt.Utils;
using TISIS.Localization.Properties;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>
    /// a operation element
    /// represent a operation (pass for pt or part), for each part, there are several operations
    /// include many operation sections and a machine section (ALL or particular for operation)
    /// </summary>
    /// <seealso cref="System.Windows.Controls.UserControl" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public partial class OperationElement : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Handles the DragOver event of the BeforeSynchroAnchor control.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void BeforeSynchroAnchor_OnDragOver(object _Sender, DragEventArgs _E)
        {
            // When the drag carries no SynchronizationInsertData the cast yields null, and the
            // event is left unhandled with its effects untouched.
            SynchronizationInsertData lInsertData = _E.Data.GetData(typeof(SynchronizationInsertData)) as SynchronizationInsertData;
            if (lInsertData != null)
            {
                _E.Handled = true;
                // Whichever branch runs, DragInsertData ends up complete or fully cleared, and
                // UpdateDragInsertPoint is called with it either way.
                if (CanDrop(lInsertData))
                {
                    _E.Effects = DragDropEffects.Copy;
                    // DragInsertData lives on MachineContainer, so every element of that container
                    // writes to the same object, and the latest DragOver wins.
                    this.MachineContainer.DragInsertData.InsertPoint = _Sender as FrameworkElement;
                    this.MachineContainer.DragInsertData.TargetOperation = this.Operation;
                    this.MachineContainer.DragInsertData.Placement = EnumSynchroPlacement.Before;
                    this.MachineContainer.DragInsertData.TargetProgramEditor = this.ProgramEditor;
                    this.MachineContainer.UpdateDragInsertPoint(this.MachineContainer.DragInsertData);
                }
                else
                {
                    // Clearing every field before calling UpdateDragInsertPoint hands the
                    // container a state with no insert point, rather than a position left over
                    // from an earlier accepted DragOver.
                    this.MachineContainer.DragInsertData.InsertPoint = null;
                    this.MachineContainer.DragInsertData.TargetOperation = null;
                    this.MachineContainer.DragInsertData.Placement = EnumSynchroPlacement.None;
                    this.MachineContainer.DragInsertData.TargetProgramEditor = null;
                    this.MachineContainer.UpdateDragInsertPoint(this.MachineContainer.DragInsertData);
                    _E.Effects = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Handles the Drop event of the BeforeSynchroAnchor control.
        /// </summary>
        /// <param name="_Sender">The source of the event.</param>
        /// <param name="_E">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void BeforeSynchroAnchor_OnDrop(object _Sender, DragEventArgs _E)
        {
            SynchronizationInsertData lInsertData = _E.Data.GetData(typeof(SynchronizationInsertData)) as SynchronizationInsertData;
            if (lInsertData != null)
            {
                _E.Handled = true;
                // Placement describes the side of the target operation. SourcePlacement, read in
                // InsertSynchronization, picks which synchronization at the source is examined.
                lInsertData.Placement = EnumSynchroPlacement.Before;
                try
                {
                    // Exceptions from the insertion are logged here and not passed back to the WPF
                    // drag-and-drop call. That includes the InvalidOperationException that First
                    // throws when no step matches.
                    InsertSynchronization(lInsertData);
                }
                catch (Exception lException)
                {
                    Obnotec.EventLogger.Logger.WriteLine(MethodBase.GetCurrentMethod().DeclaringType, lException, DebugEventIdentifier.OperationInsertException, EventLogEntryType.Error, EnumDebugMessageCategoryIdentifier.Diagram);
                }
            }
        }

        /// <summary>
        /// Inserts the synchronization.
        /// </summary>
        /// <param name="_InsertData">The associated data for insertion.</param>
        private void InsertSynchronization(SynchronizationInsertData _InsertData)
        {
            // The drop condition is evaluated again at drop time instead of relying on the result
            // DragOver had.
            if (CanDrop(_InsertData))
            {
                // lBeingMoved holds a source-side synchronization the user agreed to replace, and
                // lTransitionnal a target-side one. Both travel on in the insert data as
                // BeingMoved and TemporaryNextNode.
                SynchronizationBase lBeingMoved = null, lTransitionnal = null;
                // This phase looks at the source editor. The target editor is examined only
                // afterwards, at the lBeingMoved check.
                if (_InsertData.SourcePlacement == EnumSynchroPlacement.Before)
                {
                    // A step matches when it is the begin path key itself or its last child is
                    // that key. First throws when none matches.
                    ProgramEditor.SynchronizedStep lSynchronizedStepAfter = _InsertData.ProgramEditor.SynchronizedStepItems.First(_Step => _Step.Step == _InsertData.ProgramEditor.Details.BeginPathKey || _InsertData.ProgramEditor.Details.BeginPathKey == _Step.Step.LastChild);

                    if (lSynchronizedStepAfter.MultiChannelSynchronization != null && lSynchronizedStepAfter != null)
                    {
                        // The user is asked only when the step's synchronization has no
                        // BeginPathSynchronization item and the dragged operation is the step's
                        // first operation.
                        if (!lSynchronizedStepAfter.MultiChannelSynchronization.SynchronizationItems.Any(_Item => _Item is BeginPathSynchronization))
                        {
                            if (lSynchronizedStepAfter.Operations.FirstOrDefault() == _InsertData.Operation)
                            {
                                // The message is the formatted resource with a newline inserted,
                                // followed by the synchronization's string form. Yes marks it as
                                // being moved, while No abandons the whole insertion.
                                MessageBoxResult lResult = MessageBox.Show(string.Format(global::TISIS.Localization.Properties.Resources.MessageDeleteExistingAttachedPath, Environment.NewLine) + lSynchronizedStepAfter.MultiChannelSynchronization, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                                if (lResult == MessageBoxResult.Yes)
                                {
                                    lBeingMoved = lSynchronizedStepAfter.MultiChannelSynchronization;
                                }
                                else if (lResult == MessageBoxResult.No)
                                {
                                    return;
                                }
                            }
                        }

                    }
                }
                else
                {
                    // The after step is required, because First throws when none matches. The
                    // before step is optional and may be null.
                    ProgramEditor.SynchronizedStep lSynchronizedStepAfter = _InsertData.ProgramEditor.SynchronizedStepItems.First(_Step => _Step.Step == _InsertData.ProgramEditor.Details.EndPathKey || _InsertData.ProgramEditor.Details.EndPathKey == _Step.Step.FirstChild);
                    ProgramEditor.SynchronizedStep lSynchronizedStepBefore = _InsertData.ProgramEditor.SynchronizedStepItems.FirstOrDefault(_Step => _Step.Step == _InsertData.ProgramEditor.Details.BeginPathKey || _InsertData.ProgramEditor.Details.BeginPathKey == _Step.Step.LastChild);
                    if (lSynchronizedStepBefore != null)
                    {
                        // The number just below the before step's first operation. For example,
                        // when that operation is number 5 this gives 4, and the prompt below
                        // appears only for dragged operation 4.
                        int lOperationNumberBefore = lSynchronizedStepBefore.Operations.First().Number - 1;
                        if (lSynchronizedStepAfter != null)
                        {
                            // The prompt needs a previous synchronization that holds no
                            // EndPathSynchronization item, a dragged operation that is the after
                            // step's last operation, and the number match computed above.
                            if (lSynchronizedStepAfter.PreviousMultiChannelSynchronization != null && !lSynchronizedStepAfter.PreviousMultiChannelSynchronization.SynchronizationItems.Any(_Item => _Item is EndPathSynchronization))
                            {
                                if (lSynchronizedStepAfter.Operations.LastOrDefault() == _InsertData.Operation)
                                {
                                    if (_InsertData.Operation.Number == lOperationNumberBefore)
                                    {
                                        MessageBoxResult lResult = MessageBox.Show(string.Format(global::TISIS.Localization.Properties.Resources.MessageDeleteExistingAttachedPath, Environment.NewLine) + lSynchronizedStepAfter.PreviousMultiChannelSynchronization, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                                        if (lResult == MessageBoxResult.Yes)
                                        {
                                            lBeingMoved = lSynchronizedStepAfter.PreviousMultiChannelSynchronization;
                                        }
                                        else if (lResult == MessageBoxResult.No)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // The target side is examined only when nothing was selected at the source, so at
                // most one of lBeingMoved and lTransitionnal is set.
                if (lBeingMoved == null)
                {
                    if (_InsertData.Placement == EnumSynchroPlacement.Before)
                    {
                        // The step is found through this operation's Source, either as the step
                        // itself or as its last child. First throws when none matches.
                        ProgramEditor.SynchronizedStep lSynchronizedStepAfter = this.ProgramEditor.SynchronizedStepItems.First(_Step => _Step.Step == this.Operation.Source || this.Operation.Source == _Step.Step.LastChild);
                        if (lSynchronizedStepAfter.MultiChannelSynchronization != null && lSynchronizedStepAfter != null)
                        {
                            // Unlike the source-side check, this branch also requires a previous
                            // synchronization before it prompts about the current one.
                            if (lSynchronizedStepAfter.PreviousMultiChannelSynchronization != null)
                            {
                                if (!lSynchronizedStepAfter.MultiChannelSynchronization.SynchronizationItems.Any(_Item => _Item is BeginPathSynchronization))
                                {
                                    if (lSynchronizedStepAfter.Operations.FirstOrDefault() == this.Operation)
                                    {
                                        // Yes keeps this synchronization as the temporary next
                                        // node, and No abandons the insertion.
                                        MessageBoxResult lResult = MessageBox.Show(string.Format(global::TISIS.Localization.Properties.Resources.MessageDeleteExistingAttachedPath,
                                              Environment.NewLine) + lSynchronizedStepAfter.MultiChannelSynchronization, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                                        if (lResult == MessageBoxResult.Yes)
                                        {
                                            lTransitionnal = lSynchronizedStepAfter.MultiChannelSynchronization;
                                        }
                                        else if (lResult == MessageBoxResult.No)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }


                    }
                    else
                    {
                        // Used for any placement other than Before. The step matches when it is
                        // the parent of Source or when Source is its first child.
                        ProgramEditor.SynchronizedStep lSynchronizedStepBefore = this.ProgramEditor.SynchronizedStepItems.First(_Step => _Step.Step == this.Operation.Source.Parent || this.Operation.Source == _Step.Step.FirstChild);
                        if (lSynchronizedStepBefore != null)
                        {
                            // The prompt appears only when the previous synchronization exists,
                            // holds no EndPathSynchronization item, and this operation is the
                            // step's last operation.
                            if (lSynchronizedStepBefore.PreviousMultiChannelSynchronization != null && !lSynchronizedStepBefore.PreviousMultiChannelSynchronization.SynchronizationItems.Any(_Item => _Item is EndPathSynchronization))
                            {
                                if (lSynchronizedStepBefore.Operations.LastOrDefault()
                                    == this.Operation)
                                {
                                    MessageBoxResult lResult = MessageBox.Show(string.Format(global::TISIS.Localization.Properties.Resources.MessageDeleteExistingAttachedPath,
                                        Environment.NewLine) + lSynchronizedStepBefore.PreviousMultiChannelSynchronization, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                                    if (lResult == MessageBoxResult.Yes)
                                    {
                                        lTransitionnal = lSynchronizedStepBefore.PreviousMultiChannelSynchronization;
                                    }
                                    else if (lResult == MessageBoxResult.No)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // The target fields are overwritten from this element, whatever DragOver left in
                // the shared DragInsertData.
                _InsertData.TargetOperation = this.Operation;
                _InsertData.TargetProgramEditor = this.ProgramEditor;
                _InsertData.BeingMoved = lBeingMoved;
                _InsertData.TemporaryNextNode = lTransitionnal;
                // The Synchronizer performs the actual insertion from the filled-in data, and the
                // timeline is refreshed afterwards so the display reflects the result.
                this.ParentGantt.Synchronizer.InsertSynchronization(_InsertData);
                this.MachineContainer.RefreshTimeline();
            }
        }

        /// <summary>
        /// Determines whether the specified insert data can be dropped on this instance.
        /// </summary>
        /// <param name="_InstanceData">The instance data.</param>
        /// <returns><c>true</c> if the specified instance data can be dropped on this instance; otherwise, <c>false</c>.</returns>
        private bool CanDrop(SynchronizationInsertData _InstanceData)
        {
           // All three conditions must hold: a different program editor, a different operation,
           // and TryLinkSynchronization succeeding. Short-circuit evaluation means
           // TryLinkSynchronization runs only when the first two pass.
           return (_InstanceData.ProgramEditor != this.ProgramEditor
            && _InstanceData.Operation != this.Operation &&
            TryLinkSynchronization(_InstanceData));
        }


    }
}
