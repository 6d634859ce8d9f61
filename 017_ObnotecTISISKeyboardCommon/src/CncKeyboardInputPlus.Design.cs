using System.ComponentModel;

namespace Obnotec.TISIS.Keyboard.Common
{
    public partial class CncKeyboardInputPlus
    {
        /// <summary>True in the designer, where the keyboard starts expanded.</summary>
        private bool DesignTimeExceptions
        {
            get { return DesignerProperties.GetIsInDesignMode(this); }
        }
    }
}
