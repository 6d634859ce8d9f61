// Properties.Resources texts the login window and the settings manager read (resx designer texts not in
// the sources: every reader throws).
using System;

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string TISIS_User_Title { get { throw new NotSupportedException("Resource text TISIS_User_Title is not available."); } }
        internal static string Windows_Local_User_Title { get { throw new NotSupportedException("Resource text Windows_Local_User_Title is not available."); } }
        internal static string Invalid_User_MessageBox_Message { get { throw new NotSupportedException("Resource text Invalid_User_MessageBox_Message is not available."); } }
        internal static string Invalid_User_MessageBox_Title { get { throw new NotSupportedException("Resource text Invalid_User_MessageBox_Title is not available."); } }
        internal static string SettingsManager_Description { get { throw new NotSupportedException("Resource text SettingsManager_Description is not available."); } }
    }
}
