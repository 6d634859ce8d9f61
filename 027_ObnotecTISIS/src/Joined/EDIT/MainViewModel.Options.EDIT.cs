// The application options the part-variable view reads as saved data.
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private MainViewModelSerializableData m_SerializableData;

        /// <summary>The application's options as the views read them.</summary>
        public MainViewModelSerializableData SerializableData
        {
            get
            {
                if (m_SerializableData == null)
                    m_SerializableData = new MainViewModelSerializableData();
                return m_SerializableData;
            }
        }
    }

    /// <summary>The application's options (<see cref="Right.RightManager.GetApplicationOption"/>).</summary>
    public class MainViewModelSerializableData
    {
        /// <summary>The state of the application option.</summary>
        public bool? GetBooleanOption(Right.EnumApplicationOption _Option)
        {
            return Right.RightManager.GetApplicationOption(_Option);
        }
    }
}
