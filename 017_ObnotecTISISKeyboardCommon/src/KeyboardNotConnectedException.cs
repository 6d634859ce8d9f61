using System;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Raised by KeyboardClient when the external keyboard process cannot be reached.
    /// </summary>
    public class KeyboardNotConnectedException : Exception
    {
        public KeyboardNotConnectedException(string _Message, Exception _InnerException)
            : base(_Message, _InnerException)
        {
        }
    }
}
