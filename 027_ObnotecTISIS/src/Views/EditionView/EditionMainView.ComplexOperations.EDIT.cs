// The edition view answers the editor's requests for a new complex operation and
// for editing one (the zone that holds it), which the constructor subscribes.
using System;
using ISOTextEditor.Data;
using ISOTextEditor.Events;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>A request about a complex operation: the read-only zone that holds it.</summary>
    public class ComplexOperationEventArgs : EventArgs
    {
        public ComplexOperationEventArgs(TextZone _Zone)
        {
            Zone = _Zone;
        }

        /// <summary>The zone of the operation.</summary>
        public TextZone Zone { get; }
    }

    public partial class EditionMainView
    {
        /// <summary>The editor asks for a new complex operation (<see cref="NewComplexOperation"/>).</summary>
        private void IsoProgramEditorOnNewComplexOperationRequest(object _Sender, NewComplexOperationRequestEventArgs _E)
        {
            NewComplexOperation();
        }

        /// <summary>The editor asks to edit the complex operation of a zone: it is generated again from the CAM project.</summary>
        private async void IsoProgramEditorOnEditComplexOperationRequest(object _Sender, EditComplexOperationRequestEventArgs _E)
        {
            await TryInsertFromMastercamSwissProject(new ComplexOperationEventArgs(_E.ReadOnlyZoneToEdit));
        }
    }
}
