/*
 * One state-to-color mapping with an optional label; each setter raises Changing before the write
 * and Changed after it, so bound views can react.
 */
using System.Windows.Media;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Configuration.Charts
{
    public class StateEntry : SettingsBase
    {
        #region Fields

        private EnumMachineState m_State;
        private Color m_Color;
        private string m_Label;

        #endregion

        #region Constructors

        public StateEntry()
        {
        }

        #endregion

        #region Methods

        public override void Reset()
        {            
            // Defaults are black with an empty label; ChartsSettings.Reset does not call this and
            // sets state and color on new entries itself.
            State = EnumMachineState.Unknow;
            Color = Colors.Black;
            Label = "";
        }

        public override void Merge(SettingsBase _Other)
        {
            var other = _Other as StateEntry;
            if (other == null)
            {
                return;
            }
            // All three values are copied, State included; when ChartsSettings merges by matching
            // State, the state written here is the same one, so only Color and Label actually
            // change.
            State = other.State;
            Color = other.Color;
            Label = other.Label;
        }

        #endregion

        #region Properties

        public EnumMachineState State
        {
            get { return m_State; }
            set
            {
                OnPropertyChanging();
                m_State = value;
                OnPropertyChanged();
            }
        }

        public Color Color
        {
            get { return m_Color; }
            set
            {
                OnPropertyChanging();
                m_Color = value;
                OnPropertyChanged();
            }
        }

        public string Label
        {
            get { return m_Label; }
            set
            {
                OnPropertyChanging();
                m_Label = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
