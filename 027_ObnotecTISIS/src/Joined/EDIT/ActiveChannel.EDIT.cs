// The channel and sub-program the sub-program views work on, read through the
// main view-model (channel number, its letter, the channel's sub-program folder manager).
using System.ComponentModel;
using System.IO;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Controls.SubProgramManagement;

namespace Obnotec.TISIS
{
    /// <summary>Channels of a machine by their letter (channel 1 is A).</summary>
    public enum EditionClass
    {
        A = 1,
        B = 2,
        C = 3,
        D = 4,
        E = 5,
        F = 6,
        G = 7,
        H = 8
    }

    public static class EditionClassExtensions
    {
        /// <summary>The letter of the channel ('A' for channel 1).</summary>
        public static char ToChar(this EditionClass _Channel)
        {
            return (char)('A' + (int)_Channel - 1);
        }
    }

    /// <summary>The data of one channel: its number and the manager of its sub-program folder.</summary>
    public class ActiveChannelData
    {
        private SubProgramManager m_SubProgramManager;

        public ActiveChannelData(int _ChannelNumber)
        {
            ChannelNumber = _ChannelNumber;
        }

        /// <summary>Number of the channel (1 for the first).</summary>
        public int ChannelNumber { get; }

        /// <summary>The sub-programs of the channel: the channel's folder under the sub-program folder (made on first use).</summary>
        public SubProgramManager SubProgramManager
        {
            get
            {
                if (m_SubProgramManager == null)
                {
                    string lFolder = Path.Combine(PathManager.InstanceOf[EnumConfigurationPath.SubProgram] ?? string.Empty, ((EditionClass)ChannelNumber).ToChar().ToString());
                    m_SubProgramManager = new SubProgramManager(lFolder);
                }
                return m_SubProgramManager;
            }
        }
    }

    public partial class MainViewModel
    {
        private EditionClass m_ActiveChannel = EditionClass.A;
        private int m_SubProgramNumber;
        private ActiveChannelData m_ActiveChannelData;

        /// <summary>The channel the sub-program edition works on.</summary>
        public EditionClass ActiveChannel
        {
            get { return m_ActiveChannel; }
            set
            {
                m_ActiveChannel = value;
                m_ActiveChannelData = null;
                OnPropertyChanged(nameof(ActiveChannel));
                OnPropertyChanged(nameof(ActiveChannelData));
            }
        }

        /// <summary>The data of the active channel.</summary>
        public ActiveChannelData ActiveChannelData
        {
            get { return m_ActiveChannelData ?? (m_ActiveChannelData = new ActiveChannelData((int)m_ActiveChannel)); }
        }

        /// <summary>Number of the sub-program being edited.</summary>
        public int SubProgramNumber
        {
            get { return m_SubProgramNumber; }
            set
            {
                m_SubProgramNumber = value;
                OnPropertyChanged(nameof(SubProgramNumber));
            }
        }
    }
}
