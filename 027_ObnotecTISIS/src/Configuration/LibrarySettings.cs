/*
 * Holds two lists of named library storage locations, one for operations and one for tools. They
 * are observable collections, so bound lists update on add and remove. The constructor leaves both
 * lists empty; ResetDefault fills each with one default entry under a folder taken from
 * SettingsManager.PathManager. Clone copies each entry through that entry's own Clone, so the
 * copy's lists and items are separate from the original's.
 */
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS.Configuration
{
    public class LibrarySettings : SettingBase
    {
        private ObservableCollection<LibraryStorageSettings> _operationStorages;
        private ObservableCollection<LibraryStorageSettings> _toolStorages;
        public LibrarySettings()
        {
            OperationStorages = new ObservableCollection<LibraryStorageSettings>();
            ToolStorages = new ObservableCollection<LibraryStorageSettings>();
        }

        public ObservableCollection<LibraryStorageSettings> OperationStorages
        {
            get
            {
                return _operationStorages;
            }
            // Replacing the whole collection raises a notification; changes inside the collection
            // are reported only by the collection itself.
            set
            {
                _operationStorages = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<LibraryStorageSettings> ToolStorages
        {
            get
            {
                return _toolStorages;
            }
            set
            {
                _toolStorages = value;
                OnPropertyChanged();
            }
        }

        public override void ResetDefault()
        {
            // Clearing first means a reset leaves exactly one entry in each list, however many
            // were there before.
            this.OperationStorages.Clear();
            // The folder from PathManager is joined with a backslash and the library name. For
            // example, folder 'D:\Ops' gives 'D:\Ops\' followed by that name.
            this.OperationStorages.Add(new LibraryStorageSettings()
            {
                Name = "ObnotecOperationLibrary",
                Path = SettingsManager.PathManager[EnumConfigurationPath.OperationsFolder] + @"\ObnotecOperationLibrary"
            });

            this.ToolStorages.Clear();
            this.ToolStorages.Add(new LibraryStorageSettings()
            {
                Name = "ObnotecToolLibrary",
                Path = SettingsManager.PathManager[EnumConfigurationPath.TSPKFolder] + @"\ObnotecToolLibrary"
            });
        }

        public override object Clone()
        {
            // A fresh object starts with empty lists, so only the cloned entries end up in it.
            LibrarySettings _CloneSettings = new LibrarySettings();
            foreach (LibraryStorageSettings operationStorage in this.OperationStorages)
            {
                _CloneSettings.OperationStorages.Add((LibraryStorageSettings)operationStorage.Clone());
            }
            foreach (LibraryStorageSettings toolStorage in this.ToolStorages)
            {
                _CloneSettings.ToolStorages.Add((LibraryStorageSettings)toolStorage.Clone());
            }
            return _CloneSettings;
        }

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }
    }
}
