/*
 * Binds the multi-program feature of one machine to its controller variables and to a
 * configuration file. The constructor creates one wrapper per variable, each from a
 * DictionaryDatabase variable id and Machine.A. It turns on refresh for the pooled wrappers as the
 * application configuration allows, then tries to replace the default configuration with the one
 * saved on disk. Whenever a configuration object is assigned, the setter moves the event
 * subscriptions to it, so any property edit or program list change funnels into
 * MultiProgramConfigurationInfos_PropertyChanged. SaveMultiProgramConfigurationFile writes the
 * current configuration back to the same path.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.PathConfiguration;
using TISIS.MachineBackend.Access;
using TISIS.MachineBackend.Access.Data;
using Obnotec.TISIS.MachineBackend.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase.MultiProgram
{
    public partial class MultiProgramInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only in the constructor; every variable wrapper below is created with its A member.
        /// </summary>
        public readonly Machine Machine;

        private SingleValueData<bool> _multiProgramStartAuto;
        public SingleValueData<bool> MultiProgramStartAuto
        {
            get
            {
                return _multiProgramStartAuto;
            }
            set
            {
                _multiProgramStartAuto = value;
                OnPropertyChanged();
            }
        }

        private SingleValueData<bool> _multiProgramLastProgram;
        public SingleValueData<bool> MultiProgramLastProgram
        {
            get
            {
                return _multiProgramLastProgram;
            }
            set
            {
                _multiProgramLastProgram = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pooled wrapper, unlike the plain SingleValueData fields; the constructor switches its
        /// RefreshEnabled from an application setting.
        /// </summary>
        private PooledSingleValueData<bool> _multiProgramOn;
        public PooledSingleValueData<bool> MultiProgramOn
        {
            get
            {
                return _multiProgramOn;
            }
            set
            {
                _multiProgramOn = value;
                OnPropertyChanged();
            }
        }

        private PooledSingleValueData<bool> _multiProgramEditValid;
        public PooledSingleValueData<bool> MultiProgramEditValid
        {
            get
            {
                return _multiProgramEditValid;
            }
            set
            {
                _multiProgramEditValid = value;
                OnPropertyChanged();
            }
        }

        private PooledSingleValueData<bool> _multiProgramRun;
        public PooledSingleValueData<bool> MultiProgramRun
        {
            get
            {
                return _multiProgramRun;
            }
            set
            {
                _multiProgramRun = value;
                OnPropertyChanged();
            }
        }

        private PooledSingleValueData<bool> _multiProgramReset;
        public PooledSingleValueData<bool> MultiProgramReset
        {
            get
            {
                return _multiProgramReset;
            }
            set
            {
                _multiProgramReset = value;
                OnPropertyChanged();
            }
        }

        private PooledSingleValueData<bool> _multiProgramEditRequest;
        public PooledSingleValueData<bool> MultiProgramEditRequest
        {
            get
            {
                return _multiProgramEditRequest;
            }
            set
            {
                _multiProgramEditRequest = value;
                OnPropertyChanged();
            }
        }

        private SingleValueData<bool> _multiProgramInit;
        public SingleValueData<bool> MultiProgramInit
        {
            get
            {
                return _multiProgramInit;
            }
            set
            {
                _multiProgramInit = value;
                OnPropertyChanged();
            }
        }

        private SingleValueData<bool> _multiProgramStopIfReset;
        public SingleValueData<bool> MultiProgramStopIfReset
        {
            get
            {
                return _multiProgramStopIfReset;
            }
            set
            {
                _multiProgramStopIfReset = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts false in the constructor and is not changed by the loader in this class.
        /// </summary>
        private bool _configurationValid;
        public bool ConfigurationValid
        {
            get
            {
                return _configurationValid;
            }
            set
            {
                _configurationValid = value;
                OnPropertyChanged();
            }
        }

        private bool _loadingTest;
        public bool LoadingTest
        {
            get
            {
                return _loadingTest;
            }
            set
            {
                _loadingTest = value;
                OnPropertyChanged();
            }
        }        

        private MultiProgramConfigurationInfos _multiProgramConfigurationInfos;
        public MultiProgramConfigurationInfos MultiProgramConfigurationInfos
        {
            get
            {
                return _multiProgramConfigurationInfos;
            }
            set
            {                
                // Detach from the old object first so it no longer forwards events here once
                // replaced; the null test covers the first assignment, made from the constructor.
                if (_multiProgramConfigurationInfos != null)
                {
                    _multiProgramConfigurationInfos.PropertyChanged -= ConfigurationInfos_PropertyChanged;
                    _multiProgramConfigurationInfos.ProgramList.CollectionChanged -= ConfigurationProgramList_CollectionChanged;
                }
                
                _multiProgramConfigurationInfos = value;

                // Subscribing to both the object and its current ProgramList makes property edits
                // and list adds or removals trigger the same refresh. Only the list instance held
                // at this moment is watched.
                if (_multiProgramConfigurationInfos != null)
                {
                    _multiProgramConfigurationInfos.PropertyChanged += ConfigurationInfos_PropertyChanged;
                    _multiProgramConfigurationInfos.ProgramList.CollectionChanged += ConfigurationProgramList_CollectionChanged;
                }

                // Raised after the handlers are moved, so listeners reading the new object see it
                // already wired.
                OnPropertyChanged();
            }
        }

        #region Gestion affichage MultiProgramConfigurationInfos

        /// <summary>
        /// Both handlers drop sender and event arguments and call the same parameterless method, so
        /// that method cannot tell which property or list change occurred.
        /// </summary>
        private void ConfigurationProgramList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            MultiProgramConfigurationInfos_PropertyChanged();
        }

        private void ConfigurationInfos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MultiProgramConfigurationInfos_PropertyChanged();
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Order matters here. The default MultiProgramConfigurationInfos is assigned before
        /// LoadMultiProgramConfigurationFile, so if loading fails the object still has a wired,
        /// non-null configuration. A successful load replaces it through the setter, which unhooks
        /// the default.
        /// </summary>
        public MultiProgramInfos(Machine _Machine)
        {
            Machine = _Machine;

            // These plain SingleValueData wrappers get no RefreshEnabled setting; only the pooled
            // ones are configured further down.
            MultiProgramStartAuto = new SingleValueData<bool>(DictionaryDatabase.EnumVariableId.I110_MultiprogamStartAuto, Machine.A);
            MultiProgramLastProgram = new SingleValueData<bool>(DictionaryDatabase.EnumVariableId.O134_InProgramStartedByMultiProgram, Machine.A);
            MultiProgramOn = new PooledSingleValueData<bool>(DictionaryDatabase.EnumVariableId.I90_MultiProgramOn, Machine.A);
            MultiProgramEditValid = new PooledSingleValueData<bool>(DictionaryDatabase.EnumVariableId.O92_MultiProgramEditValid, Machine.A);
            MultiProgramRun = new PooledSingleValueData<bool>(DictionaryDatabase.EnumVariableId.O96_MultiProgramRun, Machine.A);
            MultiProgramReset = new PooledSingleValueData<bool>(DictionaryDatabase.EnumVariableId.I1_MultiProgramReset, Machine.A);
            MultiProgramEditRequest = new PooledSingleValueData<bool>(DictionaryDatabase.EnumVariableId.Q46_MultiProgramEditRequest, Machine.A);
            MultiProgramInit = new SingleValueData<bool>(DictionaryDatabase.EnumVariableId.I108_MultiProgramInit, Machine.A);
            MultiProgramStopIfReset = new SingleValueData<bool>(DictionaryDatabase.EnumVariableId.O163_MultiProgramStop, Machine.A);
            MultiProgramConfigurationInfos = new MultiProgramConfigurationInfos();
            ConfigurationValid = false;
            LoadingTest = false;
            // Comparing with true gives false for any other value, including null if the setting
            // is a nullable bool. Only the five pooled wrappers get this flag.
            MultiProgramOn.RefreshEnabled = ApplicationConfiguration.Instance.ActivateRefreshMultiProgramOn == true;
            MultiProgramEditValid.RefreshEnabled = ApplicationConfiguration.Instance.ActivateRefreshMultiProgramEditValid == true;
            MultiProgramRun.RefreshEnabled = ApplicationConfiguration.Instance.ActivateRefreshMultiProgramRun == true;
            MultiProgramReset.RefreshEnabled = ApplicationConfiguration.Instance.ActivateRefreshMultiProgramReset == true;
            MultiProgramEditRequest.RefreshEnabled = ApplicationConfiguration.Instance.ActivateRefreshMultiProgramEditRequest == true;

            LoadMultiProgramConfigurationFile();
        }

        /// <summary>
        /// Reads the file at the MultiProgram data path and assigns the result through the property
        /// setter, so the event wiring follows it. Any exception, such as a missing file or
        /// malformed XML, is swallowed and the current configuration is kept.
        /// </summary>
        private void LoadMultiProgramConfigurationFile()
        {
            string multiProgramConfigurationFilePath = ApplicationInfos.GetApplicationDataFolderPath(EnumConfigurationPath.MultiProgram);
            XmlSerializer ser = new XmlSerializer(typeof(MultiProgramConfigurationInfos));

            try
            {
                using (StreamReader reader = new StreamReader(multiProgramConfigurationFilePath))
                {
                    MultiProgramConfigurationInfos = (MultiProgramConfigurationInfos)ser.Deserialize(reader);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Overwrites the file at the same path the loader reads, serializing with the same type so
        /// a later load reads it back. Only IOException is caught; other exceptions, for example
        /// from the serializer, reach the caller.
        /// </summary>
        public void SaveMultiProgramConfigurationFile()
        {
            string multiProgramConfigurationFilePath = ApplicationInfos.GetApplicationDataFolderPath(EnumConfigurationPath.MultiProgram);
            XmlSerializer ser = new XmlSerializer(typeof(MultiProgramConfigurationInfos));

            try
            {
                using (StreamWriter writer = new StreamWriter(multiProgramConfigurationFilePath))
                {
                    ser.Serialize(writer, MultiProgramConfigurationInfos);
                }
            }
            catch (IOException)
            {
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The local copy keeps the null test and the call on the same delegate even if
            // handlers change on another thread.
            var handler = PropertyChanged;
            if(handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
