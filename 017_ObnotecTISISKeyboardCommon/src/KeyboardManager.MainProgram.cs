namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>The single keyboard manager under the name the pilot views read it by.</summary>
    public partial class KeyboardManager
    {
        /// <summary>The single instance (<see cref="InstanceOf"/>).</summary>
        public static KeyboardManager Instance
        {
            get { return InstanceOf(); }
        }
    }
}
