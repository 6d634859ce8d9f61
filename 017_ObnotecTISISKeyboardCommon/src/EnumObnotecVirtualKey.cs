/*
 * Gives each supported key (navigation, letters, digits, punctuation and modifiers) a fixed
 * integer code. The codes follow no single sequence, so no key's code can be worked out from
 * another key's code by adding an offset.
 */
#region

#endregion

namespace Obnotec.TISIS.Keyboard.Common
{
    public enum EnumObnotecVirtualKey
    {
        /// <summary>
        /// The navigation and editing keys run consecutively from 0x7D0 to 0x7D7.
        /// </summary>
        Left = 0x7D0,
        Up = 0x7D1,
        Down = 0x7D2,
        Right = 0x7D3,
        PageUp = 0x7D4,
        PageDown = 0x7D5,
        Delete = 0x7D6,
        InputPlus = 0x7D7,


        Q = 0x003A,
        W = 0x3B,
        E = 0x3C,
        R = 0x3D,
        T = 0x3E,
        Y = 0x3F,
        I = 0x40,
        O = 0x88,
        P = 0x89,
        A = 0x288,
        S = 0x289,
        D = 0x28D,
        F = 0x8D,
        G = 0x8E,
        H = 0x8F,
        J = 0x97,
        K = 0x98,
        L = 0x99,

        Z = 0x9A,
        X = 0x9B,
        C = 0x9C,
        V = 0x9D,
        B = 0x9E,
        N = 0x9F,
        M = 0x13A,
        U = 0x13B,

        /// <summary>
        /// The digit codes are not contiguous either: D4 is 0x140 but D5 is 0x188.
        /// </summary>
        D0 = 0x13C,
        D1 = 0x13D,
        D2 = 0x13E,
        D3 = 0x13F,
        D4 = 0x140,
        D5 = 0x188,
        D6 = 0x189,
        D7 = 0x28E,
        D8 = 0x28F,
        D9 = 0x297,

        LPar = 0x18D, //(
        RPar = 0x18E, //)
        Dot = 0x18F, //.
        LBRA = 0x197, //[
        RBRA = 0x198, //]
        Semicolon = 0x199, //;
        Underscore = 0x19A, //_
        Ctrl = 0x19B,
        CapsLock = 0x19C,
        Plus = 0x19D, //+
        /// <summary>
        /// Minus skips 0x19E and comes straight after Plus.
        /// </summary>
        Minus = 0x19F, //-
        Mult = 0x23A, //*
        Div = 0x23B, ///
        Equal = 0x23C,
        Comma = 0x23D,
        Sharp = 0x23E, //#
        Enter = 0x240
    }
}
