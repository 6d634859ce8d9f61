using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    /// <summary>
    /// The entry of an installed support package as the support management and the article package
    /// installer write it: the package's tool support (path, tool, label, version), where its TSPK
    /// file is stored and the article numbers it gives.
    /// </summary>
    public partial class SupportSettings
    {
        public int PathId { get; set; }

        public string Version { get; set; }

        public int ToolId { get; set; }

        public bool Overridable { get; set; }

        public string LabelId { get; set; }

        public string Label { get; set; }

        /// <summary>The TSPK file, written with the path variables of <see cref="PathHelper.GetPathIdByPath"/>.</summary>
        public string TspkPath { get; set; }

        public string MachineToolsArticleNo { get; set; }

        public string ToolArticleNumber { get; set; }

        public SupportType TypeTsc { get; set; }

        public string Title { get; set; }

        public string RelativeSupportPath { get; set; }

        /// <summary>The TSPK file with the path variables expanded for this user.</summary>
        [XmlIgnore]
        public string AbsoluteTspkPath
        {
            get
            {
                if (string.IsNullOrEmpty(TspkPath))
                    return TspkPath;
                return TspkPath
                    .Replace("%LocalAppData%", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData))
                    .Replace("%ApplicationData%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            }
        }
    }

    public partial class SupportsSettingsFile
    {
        /// <summary>The entries of the file (<see cref="SupportsSettings"/>).</summary>
        [XmlIgnore]
        public ObservableCollection<SupportSettings> SupportSettings
        {
            get { return SupportsSettings; }
            set { SupportsSettings = value; }
        }

        /// <summary>Writes the file as XML to the given path (its folder is created when missing).</summary>
        public void Save(string _Path)
        {
            string l_Folder = Path.GetDirectoryName(_Path);
            if (!string.IsNullOrEmpty(l_Folder))
                Directory.CreateDirectory(l_Folder);
            using (FileStream l_Stream = new FileStream(_Path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(SupportsSettingsFile)).Serialize(l_Stream, this);
            }
        }
    }

    internal static class MachineSupportsSettingNames
    {
        extension(MachineSupportsSetting _Setting)
        {
            /// <summary>The supports of the machine type (<see cref="MachineSupportsSetting.Supports"/>).</summary>
            public ObservableCollection<SupportSettings> SupportSettings => _Setting.Supports;
        }
    }
}
