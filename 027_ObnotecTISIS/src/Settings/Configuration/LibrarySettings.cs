/*
 * Describes named library storage locations, split into one list for operations and one for tools.
 * LibraryStorageSettings is a name/path pair that raises PropertyChanged itself, using the
 * caller's member name. LibrarySettings holds two observable collections of these pairs and
 * reports replacement of either collection through the base class. ResetDefault empties both lists
 * and adds one default entry to each, with the path taken from TrcPathFull for the matching
 * EnumConfigurationPath value. Clone builds new collections and clones every entry, so edits to
 * the copy's entries or lists do not reach the original.
 */
using System;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Common.Settings;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class LibraryStorageSettings : ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields

        string mName;
        string mPath;

        #endregion

        #region Constructor

        /// <summary>
        /// Name and Path stay null until assigned.
        /// </summary>
        public LibraryStorageSettings() { }

        #endregion

        #region Properties

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
                // CallerMemberName supplies "Name" as the property name, so no string literal is
                // passed.
                OnPropertyChanged();
            }
        }

        public string Path
        {
            get
            {
                return mPath;
            }
            set
            {
                mPath = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies through the setters, so the new object raises PropertyChanged for Path and Name,
        /// though it has no subscribers yet.
        /// </summary>
        public object Clone()
        {
            LibraryStorageSettings vCopy = new LibraryStorageSettings();
            vCopy.Path = this.Path;
            vCopy.Name = this.Name;

            return vCopy;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // The null-conditional invoke skips raising the event when nothing is subscribed.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        } 

        #endregion
    }

    public partial class LibrarySettings : SettingBase
    {
        #region Fields

        private ObservableCollection<LibraryStorageSettings> mOperationStorages;
        private ObservableCollection<LibraryStorageSettings> mToolStorages;

        #endregion

        #region Constructor

        public LibrarySettings()
        {
            // ResetDefault and Clone call Clear and Add on these collections, so both rely on them
            // being non-null.
            OperationStorages = new ObservableCollection<LibraryStorageSettings>();
            ToolStorages = new ObservableCollection<LibraryStorageSettings>();
        }

        #endregion

        #region Properties 

        public ObservableCollection<LibraryStorageSettings> OperationStorages
        {
            get => mOperationStorages;
            set
            {
                // Only replacing the whole collection raises a notification here; adding or
                // removing items is reported through the ObservableCollection's own
                // CollectionChanged event.
                mOperationStorages = value;
                NotifyPropertyChanged();
            }
        }

        public ObservableCollection<LibraryStorageSettings> ToolStorages
        {
            get => mToolStorages;
            set
            {
                mToolStorages = value;
                NotifyPropertyChanged();
            }
        } 

        #endregion

        public override void ResetDefault()
        {
            // Clearing first means a reset leaves exactly one entry in each list, whatever it held
            // before.
            OperationStorages.Clear();

            this.OperationStorages.Add(new LibraryStorageSettings
            {
                Name = "TisisLibrary",
                Path = TrcPathFull.GetTemplateConfigPath(EnumConfigurationPath.EnumPrivateLibrary)
            });

            ToolStorages.Clear();

            this.ToolStorages.Add(new LibraryStorageSettings
            {
                Name = "ToolsLibrary",
                Path = TrcPathFull.GetTemplateConfigPath(EnumConfigurationPath.EnumToolsPrivateLibrary)
            });
        }

        public override object Clone()
        {
            // The constructor gives the copy two empty collections, which the loops then fill.
            LibrarySettings vCopy = new LibrarySettings();

            foreach (var r in OperationStorages)
                vCopy.OperationStorages.Add(r.Clone() as LibraryStorageSettings);

            foreach (var r in ToolStorages)
                vCopy.ToolStorages.Add(r.Clone() as LibraryStorageSettings);

            return vCopy;
        }

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }
    }
}
