using System;
using System.IO;
using Obnotec.TISIS.Keyboard.ExternalInterface;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Settings of the keyboard library, read by KeyboardManager when it is first created; a host
    /// sets them before that.
    /// </summary>
    public sealed class LibraryConfig
    {
        private static readonly LibraryConfig instance = new LibraryConfig();

        private LibraryConfig()
        {
            NoKeyboard = false;
            ThreadKeyboard = true;
            InitPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Obnotec.TISIS.Keyboard.exe");
            KeyboardAddress = "net.tcp://127.0.0.1:8736/TISISKeyboard";
            KeyboardMode = EnumKeyboardMode.Alphanumeric;
        }

        public static LibraryConfig InstanceOf()
        {
            return instance;
        }

        /// <summary>True when the host runs without the external keyboard.</summary>
        public bool NoKeyboard { get; set; }

        /// <summary>Whether KeyboardManager may run its background tasks before it is connected.</summary>
        public bool ThreadKeyboard { get; set; }

        /// <summary>The program file of the external keyboard process.</summary>
        public string InitPath { get; set; }

        /// <summary>Where the external keyboard process listens (this machine).</summary>
        public string KeyboardAddress { get; set; }

        /// <summary>The mode the keyboard is put in when the manager connects.</summary>
        public EnumKeyboardMode KeyboardMode { get; set; }
    }
}
