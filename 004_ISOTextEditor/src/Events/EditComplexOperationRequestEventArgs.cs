/*
 * Carries the read-only text zone that a request to edit a complex operation refers to, so
 * handlers receive that zone with the event.
 */
using System;
using ISOTextEditor.Data;

namespace ISOTextEditor.Events
{
    public class EditComplexOperationRequestEventArgs : EventArgs
    {
        private TextZone m_ReadOnlyZoneToEdit;
        public EditComplexOperationRequestEventArgs(TextZone _ReadOnlyZoneToEdit)
        {
            m_ReadOnlyZoneToEdit = _ReadOnlyZoneToEdit;
        }

        public TextZone ReadOnlyZoneToEdit
        {
            get { return m_ReadOnlyZoneToEdit; }
        }
    }
}
