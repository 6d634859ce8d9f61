/*
 * Maintains the editor's read-only zone groups and some view state. The add, remove and move
 * methods change zones or groups, assign PendingZoneGroups, and usually call
 * UpdateReadOnlySections. That method rebuilds a segment collection from the read-only sub-zones
 * of ManualZones groups and installs it on the text area as a new ReadOnlyZoneProvider. The two
 * UpdateReadOnlySectionsBackground overloads only ask the TextView to redraw segments. IsEditable
 * swaps the provider and the brushes, and RefreshVerticalScrollBarOffset either moves the caret to
 * a line or scrolls in proportion to a line number.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Data;
using ISOTextEditor.ISOAnalysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Obnotec.TISIS.CommandManager;
using ISOTextEditor.PostProcessing;
using ISOTextEditor.Events;

namespace ISOTextEditor
{
    public partial class ProgramEditor : INotifyPropertyChanged,IDisposable
    {
        /// <summary>
        /// Demande la suppression des zones specifiees.
        /// </summary>
        /// <param name="_TextZones"></param>
        public void RequestReadOnlyZonesRemoval(IList<TextZone> _TextZones)
        {
            // A null list is ignored; an empty list yields a null first zone and so a null group,
            // which also returns early.
            if (_TextZones == null)
                return;

            // Recuperation du groupe
            var firstZone = _TextZones.FirstOrDefault();
            // The group is taken from the first zone only, and every zone in the list is removed
            // from that group.
            var group = firstZone?.GetGroup();

            if (group == null)
                return;

            // Suppression des zones
            foreach (var zone in _TextZones)
            {
                // Remove returns false for a zone that is not in this group, and such a zone is
                // left untouched.
                var removed = group.SubZones.Remove(zone);
            }

            // Suppression du group s'il ne contient plus de sous zone
            if (group.SubZones.Count <= 0)
                RemoveReadOnlyZoneGroup(group);

            // Notification du changement
            this.PendingZoneGroups = this.TextZoneGroups;
            // The provider is rebuilt so that removed zones stop blocking edits.
            UpdateReadOnlySections();
        }

        /// <summary>
        /// Ajoute le groupe de zones specifie.
        /// </summary>
        /// <param name="_TextZoneGroup">Le groupe de zones en lecture seule.</param>
        public void AddReadOnlyZoneGroup(TextZoneGroup _TextZoneGroup)
        {
            if (_TextZoneGroup == null)
                return;

            // Unlike AddReadOnlyZoneGroups, this method does not add the group to TextZoneGroups
            // or call UpdateReadOnlySections; only the pending list is replaced.
            var pendingGroups = new List<TextZoneGroup>();
            pendingGroups.Add(_TextZoneGroup);
            this.PendingZoneGroups = pendingGroups;// Force le TexUpdate
        }

        /// <summary>
        /// Ajoute la liste de groupes de zones specifie.
        /// </summary>
        /// <param name="_TextZoneGroups"></param>
        public void AddReadOnlyZoneGroups(IList<TextZoneGroup> _TextZoneGroups)
        {
            if (_TextZoneGroups == null)
                return;

            // Groups are appended with no duplicate check, so passing the same group twice stores
            // it twice.
            foreach (var group in _TextZoneGroups)
            {
                this.TextZoneGroups.Add(group);
            }

            this.PendingZoneGroups = _TextZoneGroups;// Force le textupdate
            // The provider is rebuilt so that the new read-only zones take effect at once.
            UpdateReadOnlySections();
        }

        /// <summary>
        /// Supprime tous les groupes de zone actuels.
        /// </summary>
        public void RemovePendingReadOnlyZoneGroups()
        {
            var groups = this.TextZoneGroups;
            // Only ManualZones groups remain pending; TextZoneGroups itself is not modified here.
            this.PendingZoneGroups = groups.Where(z => z.GroupName == TextZoneGroupNames.ManualZones).ToList();
        }

        /// <summary>
        /// Deplace la zone de texte specifiee.
        /// </summary>
        /// <param name="_TextZone">La zone à deplacer.</param>
        /// <param name="_NewOffset">Le nouveau offset.</param>
        /// <param name="_NewLength">La nouvelle longueur.</param>
        /// <param name="_OldStartOffset"></param>
        /// <param name="_OldEndOffset"></param>
        public void MoveReadOnlyZone(TextZone _TextZone, int _NewOffset, int _NewLength, int _OldStartOffset, int _OldEndOffset)
        {
            if (_TextZone == null)
                return;

            // Changement des offsets de la zone specifiee
            _TextZone.TextZoneSection = new AnchorSegment(Document, _NewOffset, _NewLength);

            // Notification du changement
            var pendingZoneGroups = new List<TextZoneGroup>();
            pendingZoneGroups.Add(_TextZone.GetGroup());
            this.PendingZoneGroups = pendingZoneGroups;
            UpdateReadOnlySections();
        }

        /// <summary>
        /// Met à jour les Backgrounds des sections en lecture seule.
        /// </summary>
        public void UpdateReadOnlySectionsBackground(IList<TextZoneGroup> _TextZoneGroups)
        {
            if (_TextZoneGroups == null)
                return;

            // The filter matches UpdateReadOnlySections, so only zones that actually block edits
            // are repainted.
            foreach (var group in _TextZoneGroups.Where(g => g.GroupName == TextZoneGroupNames.ManualZones))
            {
                foreach (var zone in group.SubZones.Where(z => z.IsReadOnly))
                {
                    AvalonEditor.TextArea.TextView.Redraw(zone.TextZoneSection, global::System.Windows.Threading.DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// Met à jour les Backgrounds des sections en lecture seule apres post processing.
        /// </summary>
        public void UpdateReadOnlySectionsBackground(IList<PostProcessingZoneGroup> _PostProcessingZoneGroup)
        {
            if (_PostProcessingZoneGroup == null)
                return;

            foreach (PostProcessingZoneGroup group in _PostProcessingZoneGroup)
            {
                // The length is derived as EndOffset minus Offset; for example, Offset 40 and
                // EndOffset 55 redraw 15 characters.
                AvalonEditor.TextArea.TextView.Redraw(group.PostProcessingZoneGroupSection.Offset, group.PostProcessingZoneGroupSection.EndOffset - group.PostProcessingZoneGroupSection.Offset, global::System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// A fresh collection is built on each call and replaces any previous provider, including
        /// the one set by IsEditable. The collection is constructed with the document, so the
        /// segment offsets follow later edits.
        /// </summary>
        public void UpdateReadOnlySections()
        {
            // Suppression des sections en lecture seules
            var offsetSegments = new TextSegmentCollection<TextSegment>(Document);

            foreach (var group in TextZoneGroups.Where(z => z.GroupName == TextZoneGroupNames.ManualZones))
            {
                foreach (var zone in group.SubZones.Where(z => z.IsReadOnly))
                {
                    // Offsets are copied from the zone into a plain TextSegment owned by the new
                    // collection.
                    var textSegment = new TextSegment();
                    textSegment.StartOffset = zone.TextZoneSection.Offset;
                    textSegment.Length = zone.TextZoneSection.Length;
                    offsetSegments.Add(textSegment);
                }
            }

            // Replacing the provider is how changed zones reach the editor; changing zones without
            // calling this method leaves the old blocking ranges in place.
            AvalonEditor.TextArea.ReadOnlySectionProvider = new ReadOnlyZoneProvider(offsetSegments, Document);
        }

        /// <summary>
        /// The setter raises PropertyChanged so that bound views refresh.
        /// </summary>
        public List<CollapsedLineSection> CollapsedLineSections
        {
            get
            {
                return m_CollapsedLineSections;
            }
            set
            {
                m_CollapsedLineSections = value;
                NotifyPropertyChanged("CollapsedLineSections");
            }
        }

        /// <summary>
        /// LineTimes maps a line key to its time, and the setter notifies on assignment.
        /// </summary>
        public Dictionary<int, LineTime> LineTimes
        {
            get
            {
                return m_LineTimes;
            }
            set
            {
                m_LineTimes = value;
                NotifyPropertyChanged("LineTimes");
            }
        }
        /// <summary>
        /// The reverse lookup of LineTimes is a plain auto-property, so assigning it raises no
        /// notification.
        /// </summary>
        public Dictionary<LineTime, int> LinesByTime { get; set; }

        public ObservableTrackableCollection<TextZoneGroup> TextZoneGroups
        {
            get
            {
                return m_TextZoneGroups;
            }
            set
            {
                m_TextZoneGroups = value;
                NotifyPropertyChanged("TextZoneGroups");
            }
        }

        public bool IsEditable
        {
            get
            {
                return m_IsEditable;
            }
            set
            {
                m_IsEditable = value;
                if (TextArea != null)
                {
                    // Setting the flag replaces the provider built by UpdateReadOnlySections, so
                    // zone segments apply again only after that method is called next.
                    TextArea.ReadOnlySectionProvider = (m_IsEditable) ? new ReadOnlyZoneProvider() : (IReadOnlySectionProvider)null;

                    if (!m_IsEditable)
                    {
                        // The disabled brush replaces the current brush only when it is the
                        // standard one, so custom brushes stay as they are; the comparison is by
                        // reference.
                        TextArea.Background = (this.TextArea.Background == StaticResources.AvalonEditBackgroundStandard) ? StaticResources.AvalonEditBackgroundDisabled : TextArea.Background;
                        TextArea.Foreground = (this.TextArea.Foreground == StaticResources.AvalonEditTextForegroundStandard) ? StaticResources.AvalonEditTextForegroundDisabled : TextArea.Foreground;
                    }
                    else
                    {
                        // On re-enabling, only a disabled brush is restored to standard, which
                        // mirrors the branch above.
                        if (TextArea.Background == StaticResources.AvalonEditBackgroundDisabled)
                        {
                            TextArea.Background = StaticResources.AvalonEditBackgroundStandard;
                        }
                        if (TextArea.Foreground == StaticResources.AvalonEditTextForegroundDisabled)
                        {
                            TextArea.Foreground = StaticResources.AvalonEditTextForegroundStandard;
                        }
                    }
                }
                NotifyPropertyChanged("IsEditable");
            }
        }

        public void RefreshVerticalScrollBarOffset(bool _SynchronizeEditor)
        {
            if (_SynchronizeEditor)
            {
                // The caret moves only if some synchronized step is active; otherwise the method
                // does nothing. VerticalScrollBarOffset is used as a 1-based line number, so it
                // must lie between 1 and LineCount.
                if (this.SynchronizedSteps.FirstOrDefault(IsStepActive) != null)
                {
                    // Changement de la position du curseur
                    this.CaretOffset = this.Document.GetLineByNumber(this.VerticalScrollBarOffset).Offset;
                    // Changement de la position de scroll
                    this.AvalonEditor.TextArea.Caret.BringCaretToView();
                    return;
                }
            }
            else// Si la position de scroll verticale a change
            {
                int currentLine = this.VerticalScrollBarOffset;
                double viewportHeight = this.ScrollViewer.ViewportHeight;
                double lineRatio = currentLine / (double)this.AvalonEditor.Document.LineCount;
                double offset = this.ScrollViewer.ExtentHeight * lineRatio;
                double scrollableHeight = this.ScrollViewer.ScrollableHeight;

                // The line is centered by subtracting half the viewport, then clamped to the range
                // from 0 to ScrollableHeight. With a viewport of 400, an offset of 1000 becomes
                // 800.
                this.ScrollViewer.ScrollToVerticalOffset(Math.Min(Math.Max(offset - viewportHeight / 2.0, 0.0), scrollableHeight));
            }
        }
    }
}
