/*
 * Window for switching machine features on or off and writing those states back into each machine
 * type's configuration. The window is its own DataContext, so the XAML binds straight to
 * MachineFeatures, which starts empty, and property-change events keep the view in step with it.
 * When OK is clicked, each MachineFeature's Feature states are copied by reflection onto the
 * properties of that machine's features-management object. Each state goes to the property whose
 * FeaturesManagementAttribute id equals the feature's name, and the object is then saved to a path
 * built from the machine type. Cancel just closes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.Macros;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.Controls.FeatureManagement
{
    /// <summary>
    /// Represents the feature management UI for configuring machine features.
    /// </summary>
    public partial class FeatureManagementView : TISISWindow, INotifyPropertyChanged
    {
        #region private properties
        private MainViewModel mMainViewModel;
        /// <summary>
        /// Holds one entry per machine type; each entry's Features are what OK applies.
        /// </summary>
        private ObservableCollection<MachineFeature> mMachineFeatures;
        #endregion

        #region public events
        // Event to notify when the value changes
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region public properties
        public MainViewModel MainViewModel
        {
            get { return mMainViewModel; }
            set
            {
                mMainViewModel = value;
                OnPropertyChanged(TisisResources.IsMainViewModelPropertyId);
            }
        }

        public ObservableCollection<MachineFeature> MachineFeatures
        {
            get { return mMachineFeatures; }
            set
            {
                mMachineFeatures = value;
                OnPropertyChanged(TisisResources.IsMachineFeaturesPropertyId);
            }
        }
        #endregion

        /// <summary>
        /// Constructor of the feature management UI.
        /// </summary>
        public FeatureManagementView()
        {
            MachineFeatures = new ObservableCollection<MachineFeature>();
            // Makes the XAML bindings resolve against this window's own properties, such as
            // MachineFeatures.
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Allows FeatureManagementView to notifies the controls that a property has been changed.
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Raise the PropertyChanged event if there are any subscribers
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Discards the edits: nothing is written, and the changes remain only in the in-memory
        /// MachineFeatures.
        /// </summary>
        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Close();
        }

        private void ButtonOk_OnClick(object _Sender, RoutedEventArgs _E)
        {
            foreach (MachineFeature lMachineFeature in MachineFeatures)
            {
                string lConfigPath = PathConfiguration.Instance.CurrentMachineConfigDataTablePath(PathConfiguration.EnumConfigurationPath.Conf);
                // The file name is the element id followed by the enum name of the machine type,
                // so a FAO entry ends in that prefix plus "FAO".
                lConfigPath = System.IO.Path.Combine(lConfigPath, $"{TisisResources.IsConfigDefFunctionElementId}{lMachineFeature.MachineType}");
                IMachine lMachine = MTCMachine.GetMachineByType(lMachineFeature.MachineType);

                // Machine types with no machine, or with no features-management object, are
                // skipped silently, and nothing is saved for them.
                if (lMachine != null)
                {
                    FeaturesManagementBase lFeaturesManagement = lMachine.GetFeaturesManagement();
                    if (lFeaturesManagement != null)
                    {
                        Type lType = lFeaturesManagement.GetType();
                        foreach (Feature lFeature in lMachineFeature.Features)
                        {
                            foreach (PropertyInfo lPropertyInfo in lType.GetProperties())
                            {
                                // Properties without the attribute are ignored, and a feature name
                                // that matches no attribute changes nothing. If several properties
                                // carry the same id, each of them receives the state.
                                foreach (FeaturesManagementAttribute lAttribute in lPropertyInfo.GetCustomAttributes(typeof(FeaturesManagementAttribute), true).Cast<FeaturesManagementAttribute>())
                                {
                                    if (lAttribute.FeatureId == lFeature.FunctionName)
                                    {
                                        // The target property must accept a bool, or reflection's
                                        // SetValue throws.
                                        lPropertyInfo.SetValue(lFeaturesManagement, lFeature.FunctionState, null);
                                    }
                                }
                            }
                        }

                        // Saves once per machine, after all its features have been applied. The
                        // save happens even if no feature matched.
                        lFeaturesManagement.SaveMachineMacroFeatures(lConfigPath);
                    }
                }
            }

            // Close the window after saving
            Close();
        }
    }
}
