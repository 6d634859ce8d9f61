// The main program's edition view fills and reads a zone group under these
// names; joined to the group's zones.
using Obnotec.TISIS.CommandManager;

namespace ISOTextEditor.Data
{
    public partial class TextZoneGroup
    {
        /// <summary>The zones of the group (<see cref="TextZones"/>).</summary>
        public ObservableTrackableCollection<TextZone> Children => TextZones;

        /// <summary>The zone of the group with this name, or null (<see cref="GeTextZoneByName"/>).</summary>
        public TextZone GetChild(string _Name) => GeTextZoneByName(_Name);
    }
}
