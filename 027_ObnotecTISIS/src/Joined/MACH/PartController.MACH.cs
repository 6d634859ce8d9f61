// The dialog the part library opens to create a part (PartController): the part edition window, whose
// info files are the part's attachments and whose setup files are its forms; a part file's name (its
// Description) and its content as the machine takes it (base64 of the file's bytes).
using System;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Controls.PartEditor;

namespace Obnotec.TISIS.Views.MonitorView.PartLibrary
{
    /// <summary>The part creation dialog: the part edition window.</summary>
    internal class PartController : PartEditionWindow
    {
        /// <summary>The files attached to the part (info files).</summary>
        public ObservableCollection<PartFile> Attachments
        {
            get { return InfoFiles; }
        }

        /// <summary>The part's forms (setup files).</summary>
        public ObservableCollection<PartFile> Forms
        {
            get { return SetupFiles; }
        }
    }

    internal static class PartFileNames
    {
        extension(PartFile _File)
        {
            /// <summary>The file's name as shown (Description).</summary>
            public string Filename
            {
                get { return _File.Description; }
            }

            /// <summary>The file's content as the machine takes it (as text: base64 of its bytes).</summary>
            public SolroTro.ServiceInterface.DataModel.FileInfo FileInfo
            {
                get { return new SolroTro.ServiceInterface.DataModel.FileInfo(_File.BinaryFile); }
            }
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.PartLibrary
{
    using System.Windows;
    using Obnotec.TISIS.Localization;
    using Obnotec.TISIS.Monitoring;

    /// <summary>The platform a machine's views report through: its warnings, shown as message boxes.</summary>
    internal sealed class MachinePlatform
    {
        internal static readonly MachinePlatform Current = new MachinePlatform();

        private MachinePlatform()
        {
        }

        /// <summary>Shows the warning text of the key (in the current language).</summary>
        public void MessageWarning(string _Key, bool _AllowNotTranslated)
        {
            TISISMessageBox.Show(LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated), string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    internal static class MachinePlatformNames
    {
        extension(TRIMachine _Machine)
        {
            /// <summary>The platform the machine's views report through.</summary>
            public MachinePlatform Platform
            {
                get { return MachinePlatform.Current; }
            }
        }
    }
}
