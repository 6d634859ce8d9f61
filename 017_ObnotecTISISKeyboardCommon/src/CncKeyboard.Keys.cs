using System;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Names of the layout resources and the ids of the special keys in the CNC layouts. The texts
    /// that the KeyText keys type are not in the source: reading one throws.
    /// </summary>
    public partial class CncKeyboard
    {
        private const string KeyboardLayoutDefaultName = "Default";
        private const string KeyboardLayoutSimplePasswordName = "SimplePassword";
        private const string KeyboardLayoutExtension = ".xml";
        private const string KeyboardLayoutFolder = "/Layouts/";

        private const string KeyText1 = "KeyText1";
        private const string KeyText2 = "KeyText2";
        private const string KeyText3 = "KeyText3";
        private const string KeyText4 = "KeyText4";
        private const string KeyText5 = "KeyText5";
        private const string KeyText6 = "KeyText6";
        private const string KeyText7 = "KeyText7";
        private const string KeyText8 = "KeyText8";
        private const string KeyText9 = "KeyText9";
        private const string KeyText10 = "KeyText10";
        private const string KeyText11 = "KeyText11";
        private const string KeyText12 = "KeyText12";
        private const string KeyBackSpace = "KeyBackSpace";
        private const string KeyCapsLock = "KeyCapsLock";
        private const string KeyNumbersLock = "KeyNumbersLock";
        private const string KeyEnter = "KeyEnter";
        private const string KeyShift = "KeyShift";
        private const string KeyTab = "KeyTab";
        private const string KeyDelete = "KeyDelete";
        private const string KeySpace = "KeySpace";

        private static string KeyText1Value { get { return KeyTextValue(1); } }
        private static string KeyText2Value { get { return KeyTextValue(2); } }
        private static string KeyText3Value { get { return KeyTextValue(3); } }
        private static string KeyText4Value { get { return KeyTextValue(4); } }
        private static string KeyText5Value { get { return KeyTextValue(5); } }
        private static string KeyText6Value { get { return KeyTextValue(6); } }
        private static string KeyText7Value { get { return KeyTextValue(7); } }
        private static string KeyText8Value { get { return KeyTextValue(8); } }
        private static string KeyText9Value { get { return KeyTextValue(9); } }
        private static string KeyText10Value { get { return KeyTextValue(10); } }
        private static string KeyText11Value { get { return KeyTextValue(11); } }
        private static string KeyText12Value { get { return KeyTextValue(12); } }

        private static string KeyTextValue(int _Number)
        {
            throw new NotSupportedException("The text of KeyText" + _Number + " is not in the source.");
        }
    }
}
