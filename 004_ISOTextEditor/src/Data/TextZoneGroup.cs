/*
 * Holds a numbered group of text zones that share one status, and keeps each zone's Group
 * back-reference in step with its membership by listening to the collection's change events. Zones
 * added to TextZones get Group set to this group, and zones removed or replaced have it cleared.
 * The Id and Status setters pass the old and new value to FirePropertyChanged. InitializeTrackable
 * hands the group's command manager on to the zone collection, so the group and its zones use the
 * same one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.CommandManager.Enum;

namespace ISOTextEditor.Data
{
    /// <summary>
    /// Read only zone group
    /// </summary>
    public partial class TextZoneGroup : TrackableBase
    {
        private int m_Id;
        private ObservableTrackableCollection<TextZone> m_TextZones;
        private EnumReadOnlyZoneStatus m_Status;

        #region constructors

        /// <summary>
        /// Initializes a new instance of TextZoneGroup class
        /// </summary>
        public TextZoneGroup()
        {
            m_TextZones = new ObservableTrackableCollection<TextZone>();
            // The handler is attached in the constructor, so every zone added to this collection,
            // from the first one on, gets its Group set.
            m_TextZones.CollectionChanged += TextZonesOnCollectionChanged;
        }
        #endregion
        
        /// <summary>
        /// Initializes the tracking of this group and of its text zones
        /// </summary>
        /// <param name="_CommandManager"></param>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            // The base initialization runs first, and then the same m_CommandManager is handed to
            // the zone collection.
            base.InitializeTrackable(_CommandManager);

            TextZones.InitializeTrackable(m_CommandManager);
        }

        private void TextZonesOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
        {
            if (_NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
            {
                // On Add, each new zone points back at this group.
                foreach (TextZone z in _NotifyCollectionChangedEventArgs.NewItems)
                {
                    z.Group = this;
                }
            }
            else if (_NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Replace
                     || _NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Remove)
            {
                // Both Replace and Remove visit only OldItems here. The detached zones end with a
                // null Group.
                foreach (TextZone z in _NotifyCollectionChangedEventArgs.OldItems)
                {
                    z.Group = null;
                }
            }
        }

        /// <summary>
        /// Compares names with string ==, which is ordinal and case-sensitive. If several zones
        /// share a name, the first in collection order is returned. If none matches, the result is
        /// null.
        /// </summary>
        public TextZone GeTextZoneByName(string _Name)
        {
            return TextZones.FirstOrDefault(z => z.Name == _Name);
        }
        /// <summary>
        /// Identifier for group
        /// </summary>
        public int Id
        {
            get => m_Id;
            set
            {
                // The previous value is captured before the assignment so that both values reach
                // FirePropertyChanged. The event fires even when the new value equals the old one.
                int old = m_Id;
                m_Id = value;
                FirePropertyChanged(nameof(Id), old, m_Id);
            }
        }

        /// <summary>
        /// Status for <see cref="TextZones"/> in this group
        /// </summary>
        public EnumReadOnlyZoneStatus Status
        {
            get => m_Status;
            set
            {
                var old = m_Status;
                m_Status = value;
                FirePropertyChanged(nameof(Status), old, m_Status);
            }
        }

        /// <summary>
        ///  Group members of this group
        /// </summary>
        public ObservableTrackableCollection<TextZone> TextZones
        {
            get => m_TextZones;
            private set
            {
                m_TextZones = value;
            }
        }
    }
}
