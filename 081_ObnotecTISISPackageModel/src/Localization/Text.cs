// Stands in for the localized text resources (Localization.Text) that the tool model reads its
// change names from; the texts are not in the source, so every read throws.
using System;

namespace Obnotec.TISIS.Localization
{
    internal static class Text
    {
        private static string Missing()
        {
            throw new NotSupportedException("The localized texts (Localization.Text) are not in the source.");
        }

        internal static string MsgToolNumber { get { return Missing(); } }
        internal static string MsgToolPosition { get { return Missing(); } }
        internal static string MsgToolNumbering { get { return Missing(); } }
        internal static string MsgRotationRatio { get { return Missing(); } }
        internal static string MsgAxisTorqueWearManagement { get { return Missing(); } }
        internal static string MsgToolType { get { return Missing(); } }
        internal static string MsgInverseAxisX { get { return Missing(); } }
        internal static string MsgInverseAxisY { get { return Missing(); } }
        internal static string MsgInverseAxisZ { get { return Missing(); } }
        internal static string MsgToolAngle { get { return Missing(); } }
        internal static string MsgActive { get { return Missing(); } }
        internal static string MsgRotation { get { return Missing(); } }
        internal static string MsgMachineGeometry { get { return Missing(); } }
        internal static string MsgBAxisGeometry { get { return Missing(); } }
        internal static string MsgGhostChannels { get { return Missing(); } }
        internal static string MsgGeometries { get { return Missing(); } }
        internal static string MsgPresetterGeometries { get { return Missing(); } }
    }
}
