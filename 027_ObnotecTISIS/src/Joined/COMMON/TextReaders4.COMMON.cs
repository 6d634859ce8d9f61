// Fourth set of text readers, in the namespaces and shapes the callers name: keys read in the current language
// through LocalizationManager (048); hashed or generated ids (TranslationManager.Get[hash],
// Translation.Tisis.Generated) are packed texts with no source here and throw NotSupportedException.
using System;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS
{
    internal static class Translation
    {
        public static string Get(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }

        internal static class Resources
        {
            public static string DocumentIsDirty { get { return LocalizationManager.GetLocalizedString("DocumentIsDirty"); } }
            public static string PrefixSpace { get { return LocalizationManager.GetLocalizedString("PrefixSpace"); } }
            public static string ZonesCardsTitle { get { return LocalizationManager.GetLocalizedString("ZonesCardsTitle"); } }
        }

        internal static class Tisis
        {
            internal static class Generated
            {
                internal static class IndicatorFieldsWnd
                {
                    public static string public_ButtonGrphCstm_Click1 { get { throw NotAvailable("public_ButtonGrphCstm_Click1"); } }
                    public static string public_ButtonMessage_Click1 { get { throw NotAvailable("public_ButtonMessage_Click1"); } }
                    public static string public_ButtonOffset_Click1 { get { throw NotAvailable("public_ButtonOffset_Click1"); } }
                    public static string public_ButtonPos_Click1 { get { throw NotAvailable("public_ButtonPos_Click1"); } }
                    public static string public_ButtonProg_Click1 { get { throw NotAvailable("public_ButtonProg_Click1"); } }
                    public static string public_ButtonSystem_Click1 { get { throw NotAvailable("public_ButtonSystem_Click1"); } }
                    public static string public_ButtonTMI_Click1 { get { throw NotAvailable("public_ButtonTMI_Click1"); } }
                }
            }
        }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Generated text " + _Name + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.Localization.Strings
{
    // The user/role management reads these keys by nameof(Strings.X): each key is a name here.
    internal static class MessageRoleDeletionConfirmation { }
    internal static class MessageUserDeletionConfirmation { }
    internal static class MessageUserDeletionConnectedToDeletionConfirmation { }
    internal static class RecordingError { }
    internal static class WindowTitleRoleDeletion { }
    internal static class WindowTitleUserDeletion { }
}

namespace TISIS.Localization
{
    internal static class TISIS_Base
    {
        public static string Pilot_Diagnostics { get { return LocalizationManager.GetLocalizedString("Pilot_Diagnostics"); } }
    }

    internal sealed class TranslationManager
    {
        private static readonly TranslationManager s_Get = new TranslationManager();

        /// <summary>The table of texts by hashed id.</summary>
        public static TranslationManager Get { get { return s_Get; } }

        public string this[string _HashedId]
        {
            get { throw new NotSupportedException("Packed text " + _HashedId + " is not available."); }
        }
    }
}

namespace TISIS.Localization.Properties
{
    internal static class Resources
    {
        public static string MessageDeleteExistingAttachedPath { get { return LocalizationManager.GetLocalizedString("MessageDeleteExistingAttachedPath"); } }
    }
}

namespace ISOTextEditor.Localization
{
    internal static class Localization
    {
        public static string RealDisplayedCaption { get { return LocalizationManager.GetLocalizedString("RealDisplayedCaption"); } }
        public static string TheoricalCaption { get { return LocalizationManager.GetLocalizedString("TheoricalCaption"); } }
    }
}

namespace Obnotec.TISIS
{
    internal static partial class Localizer
    {
        /// <summary>The text of the key in the given language; the manager holds the current language's texts.</summary>
        public static string GetString(string _Key, Obnotec.TISIS.Localization.Data.Language _Language, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }
}

// The transfer window imports this namespace; the texts it reads stand in Obnotec.TISIS.Localization.
namespace Obnotec.TISIS.Localization.Extension
{
}
