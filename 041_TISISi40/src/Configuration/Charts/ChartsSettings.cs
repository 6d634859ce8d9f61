/*
 * Keeps the color assigned to each machine state for charts. Reset builds seven default entries,
 * one per state. Merge then copies color and label from a loaded copy onto the entry with the same
 * state. A stored file can therefore only change states already in the default list, and any state
 * it omits keeps its default color.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Configuration.Charts
{
    public class ChartsSettings : SettingsBase
    {
        #region Fields

        private ObservableCollection<StateEntry> m_StateEntries;

        #endregion

        #region Constructors

        public ChartsSettings()
        {
            // The list starts empty and only Reset fills it; UserSettings.Reset does this before a
            // loaded file is merged.
            StateEntries = new ObservableCollection<StateEntry>();
        }

        #endregion

        #region Methods

        public override void Reset()
        {
            // Writes the field directly, so no change notification is raised for StateEntries; the
            // fresh collection also drops any entries added before.
            m_StateEntries = new ObservableCollection<StateEntry>();
            m_StateEntries.Add(new StateEntry()
            {
                State = EnumMachineState.Alarm,
                Color = Colors.Red
            });
            m_StateEntries.Add(new StateEntry()
            {
                State = EnumMachineState.Off,
                Color = Colors.DarkGray
            });
            m_StateEntries.Add(new StateEntry()
            {
                State = EnumMachineState.PowerOn,
                Color = Colors.Gray
            });
            m_StateEntries.Add(new StateEntry()
            {
                State = EnumMachineState.Production,
                Color = Colors.Green
            });
            m_StateEntries.Add(new StateEntry()
            {
                State = EnumMachineState.Setup,
                Color = Colors.SlateBlue
            });
            m_StateEntries.Add(new StateEntry()
            {
                State = EnumMachineState.Unknow,
                Color = Colors.White
            });
            m_StateEntries.Add(new StateEntry()
            {
                State = EnumMachineState.WarmUp,
                Color = Colors.Orange
            });
        }

        public override void Merge(SettingsBase _Other)
        {
            var other = _Other as ChartsSettings;
            if (other == null)
            {
                return;
            }
            // Iterates this instance's entries, not the other's, so entries that exist only in the
            // loaded file are ignored; if the file repeats a state, the first match wins.
            foreach (var stateEntry in StateEntries)
            {
                var otherEntry = other.StateEntries.FirstOrDefault(s => s.State == stateEntry.State);
                if (otherEntry != null)
                {
                    // The matched entry keeps its identity, so anything already holding a
                    // reference to it sees the merged color and label.
                    stateEntry.Merge(otherEntry);
                }
            }
        }

        #endregion

        #region Properties

        public ObservableCollection<StateEntry> StateEntries
        {
            get
            {
                return m_StateEntries;
            }
            set
            {
                OnPropertyChanging();
                m_StateEntries = value;
                OnPropertyChanged();
                
            }
        }

        #endregion
    }
}
