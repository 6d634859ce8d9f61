// The settings' activation check on commit (Activation.ActivationCode.IsActive, Pathes.SaveCurrentLayout):
// licence-tied, no activation stands behind it: the activation code is never active, and saving the layout
// under an activation code is refused.
using System;

namespace Obnotec.TISIS.Settings.Configuration
{
    internal static class Activation
    {
        private static readonly ActivationCodeState s_ActivationCode = new ActivationCodeState();

        /// <summary>The activation code of the installation.</summary>
        public static ActivationCodeState ActivationCode
        {
            get { return s_ActivationCode; }
        }

        internal sealed class ActivationCodeState
        {
            /// <summary>Whether the installation is activated: never (no activation stands).</summary>
            public bool IsActive
            {
                get { return false; }
            }
        }
    }

    internal static class Pathes
    {
        /// <summary>Saves the current layout for the activation code: licence-tied, refused.</summary>
        public static void SaveCurrentLayout(Activation.ActivationCodeState _ActivationCode)
        {
            throw new NotSupportedException("The installation is not activated.");
        }
    }
}
