/*
 * Lets the user drag from an operation's after-anchor, and checks whether a pair of
 * synchronizations can be linked between two program steps. The mouse-down handler puts this
 * element's step, its editor and an AFTER placement into a SynchronizationInsertData. It stores
 * that in Context.InsertData and starts a link drag carrying it. TryLinkSynchronization treats
 * such data as the source side and this element's own step and editor as the target side. It tries
 * the link on clones of every editor's synchronizations, built by GroupSynchronizationsByEditor.
 * It reports false when a linked group would hold two members on one channel, or when any step
 * fails.
 */
using ISOTextEditor;
using ISOTextEditor.Run;
using ISOTextEditor.Step;
using ISOTextEditor.Step.Tips;
using ISOTextEditor.Synchronizer.MultiChannel;
using ISOTextEditor.UndoRedo;
using Obnotec.TISIS.Common.Common;
using Obnotec.TISIS.Controls.Graph;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;
using Language = Obnotec.TISIS.Localization.Language;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>
    /// Logique d'interaction pour OperationElement.xaml
    /// </summary>
    public partial class OperationElement : INotifyPropertyChanged
    {
        #region Getter

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true only when both steps are found among their editors' synchronized steps and
        /// no linked group has a repeated channel. Every other path, including any exception,
        /// returns false. All insertions change the chains cloned by GroupSynchronizationsByEditor.
        /// The two new synchronizations are reached only through their Next and Previous links and
        /// are never added to those lists.
        /// </summary>
        bool TryLinkSynchronization(SynchronizationInsertData insertData)
        {
            try
            {
                // Clones are built for every editor in the context, so the channel check at the
                // end sees the whole graph, not just the two editors involved.
                var synchronizationsByEditor = GroupSynchronizationsByEditor(Context.ProgramEditors);
                Synchronization sourceSynchronization = new Synchronization();
                var sourceStep = insertData.ProgramEditor.SynchronizedSteps.FirstOrDefault(step => step.Step == insertData.Step);
                Synchronization targetSynchronization;
                SynchronizationBase firstSynchronization;
                bool result;
                if (insertData.Placement == EnumSynchroPlacement.BEFORE)
                {
                    if (null != sourceStep)
                    {
                        SynchronizationBase previous = synchronizationsByEditor[insertData.ProgramEditor]
                            .LastOrDefault(synchronization => synchronization.LineNumber < sourceStep.LineNumber);
                        // No synchronization lies above the step, so the new one becomes the head
                        // of the chain. First throws for an editor with no synchronizations, which
                        // the catch turns into false.
                        if (null == previous)
                        {
                            SynchronizationBase first = synchronizationsByEditor[insertData.ProgramEditor].First();
                            sourceSynchronization.Next = first;
                            first.Previous = sourceSynchronization;
                        }
                        else
                        {
                            sourceSynchronization.Next = previous.Next;
                            previous.Next = sourceSynchronization;
                            sourceSynchronization.Previous = previous;
                            // Inserting after the tail leaves Next null, so there is no back link
                            // to set.
                            if (null != sourceSynchronization.Next)
                            {
                                sourceSynchronization.Next.Previous = sourceSynchronization;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (null != sourceStep)
                    {
                        SynchronizationBase next = synchronizationsByEditor[insertData.ProgramEditor]
                            .First(synchronization => synchronization.LineNumber > sourceStep.LineNumber);
                        sourceSynchronization.Previous = next.Previous;
                        next.Previous = sourceSynchronization;
                        sourceSynchronization.Next = next;
                        // Previous is null when next was the head, which makes the new
                        // synchronization the new head.
                        if (null != sourceSynchronization.Previous)
                        {
                            sourceSynchronization.Previous.Next = sourceSynchronization;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // The target side repeats the same insertion on this element's own editor and
                // step, using TargetPlacement instead of Placement.
                targetSynchronization = new Synchronization();
                var targetStep = ProgramEditor.SynchronizedSteps.FirstOrDefault(step => step.Step == Step);
                if (insertData.TargetPlacement == EnumSynchroPlacement.BEFORE)
                {
                    if (null != targetStep)
                    {
                        SynchronizationBase previous = synchronizationsByEditor[ProgramEditor]
                            .LastOrDefault(synchronization => synchronization.LineNumber < targetStep.LineNumber);
                        if (null == previous)
                        {
                            SynchronizationBase first = synchronizationsByEditor[ProgramEditor].First();
                            targetSynchronization.Next = first;
                            first.Previous = targetSynchronization;
                        }
                        else
                        {
                            targetSynchronization.Next = previous.Next;
                            previous.Next = targetSynchronization;
                            targetSynchronization.Previous = previous;
                            if (null != targetSynchronization.Next)
                            {
                                targetSynchronization.Next.Previous = targetSynchronization;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (null != targetStep)
                    {
                        SynchronizationBase next = synchronizationsByEditor[ProgramEditor]
                            .First(synchronization => synchronization.LineNumber > targetStep.LineNumber);
                        targetSynchronization.Previous = next.Previous;
                        next.Previous = targetSynchronization;
                        targetSynchronization.Next = next;
                        if (null != targetSynchronization.Previous)
                        {
                            targetSynchronization.Previous.Next = targetSynchronization;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // Each new synchronization lists both itself and its partner as linked.
                sourceSynchronization.LinkedSynchronizations.Add(sourceSynchronization);
                sourceSynchronization.LinkedSynchronizations.Add(targetSynchronization);
                targetSynchronization.LinkedSynchronizations.Add(targetSynchronization);
                targetSynchronization.LinkedSynchronizations.Add(sourceSynchronization);
                // Takes the first clone of the first editor that has any. If no editor has one,
                // First throws and the result is false.
                firstSynchronization = synchronizationsByEditor.Values.SelectMany(synchronizations => synchronizations).First();
                result = true;
                if (null != firstSynchronization)
                {
                    foreach (var group in firstSynchronization.GetLinkedGroups())
                    {
                        foreach (var candidate in group)
                        {
                            // Two distinct synchronizations on the same channel in one group make
                            // the link invalid. The loops keep running, but the result stays
                            // false.
                            if (group.Any(other => other != candidate && other.Channel == candidate.Channel))
                            {
                                result = false;
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Clones each synchronization of the given editors, groups the clones by editor, and
        /// points their links at other clones, so callers can rewire the result freely.
        /// </summary>
        Dictionary<ProgramEditor, List<SynchronizationBase>> GroupSynchronizationsByEditor(IEnumerable<ProgramEditor> editors)
        {
            Dictionary<ProgramEditor, List<SynchronizationBase>> synchronizationsByEditor = new Dictionary<ProgramEditor, List<SynchronizationBase>>();
            // Maps each original synchronization to its clone; the second pass uses it to redirect
            // links.
            Dictionary<SynchronizationBase, SynchronizationBase> copies = new Dictionary<SynchronizationBase, SynchronizationBase>();
            foreach (var editor in editors)
            {
                var synchronizations = new List<SynchronizationBase>();
                foreach (var synchronization in editor.Synchronizations)
                {
                    var copy = (SynchronizationBase) synchronization.Clone();
                    synchronizations.Add(copy);
                    // Add throws if the same synchronization appears twice, in one editor or
                    // across editors.
                    copies.Add(synchronization, copy);
                }

                synchronizationsByEditor.Add(editor, synchronizations);
            }

            // This second pass runs only once all clones exist, because a link may point to a
            // synchronization of an editor cloned later. A link to a synchronization missing from
            // every editor's list makes the lookup throw KeyNotFoundException.
            foreach (var pair in synchronizationsByEditor)
            {
                foreach (var synchronization in pair.Value)
                {
                    if (null != synchronization.Next)
                    {
                        synchronization.Next = copies[synchronization.Next];
                    }

                    if (null != synchronization.Previous)
                    {
                        synchronization.Previous = copies[synchronization.Previous];
                    }

                    var linked = synchronization.LinkedSynchronizations;
                    // The clone gets a new list holding the clones of its linked synchronizations,
                    // in place of the list it came with.
                    synchronization.LinkedSynchronizations = new List<SynchronizationBase>();
                    foreach (var original in linked.ToList())
                    {
                        synchronization.LinkedSynchronizations.Add(copies[original]);
                    }
                }
            }

            return synchronizationsByEditor;
        }
        void AfterSynchroAnchor_OnMouseDown(object _Sender,MouseButtonEventArgs _E)
        {
            ResetHoverTimer(0);
            // Describes the drag source: this element's step and editor, an AFTER placement, and
            // the clicked anchor element.
            SynchronizationInsertData sDataSync=new SynchronizationInsertData();
            sDataSync.Step = Step;
            sDataSync.ProgramEditor = ProgramEditor;
            sDataSync.Placement =EnumSynchroPlacement.AFTER;
            sDataSync.Anchor= (FrameworkElement)_Sender;
            var sData = sDataSync;
            // The same data goes on the shared context and is also passed as the drag payload.
            Context.InsertData = sData;
            // DoDragDrop blocks until the drop completes or is cancelled; it offers only the Link
            // effect.
            var result = System.Windows.DragDrop.DoDragDrop(this,sData,DragDropEffects.Link);
        }
        #endregion
    }
}
