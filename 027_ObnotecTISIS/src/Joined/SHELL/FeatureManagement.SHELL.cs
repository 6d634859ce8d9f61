// The machine feature management (MainViewModel.OpenFeatureManagementView, FeatureManagementView): a machine's
// features are its FeatureManagement (set through SetFeatureManagement); a feature attribute's id is its Name;
// a feature switch is active when its FunctionState is; the features file of a machine holds the features type
// and its switch values as JSON (FeaturesManagementHelper, SaveMachineMacroFeatures); the view's machines are
// its MachineFeatures.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS
{
    /// <summary>Reads and writes the feature switches of a machine's features object as a JSON file.</summary>
    public static class FeaturesManagementHelper
    {
        private sealed class FeaturesFile
        {
            public string Type { get; set; }
            public Dictionary<string, bool> Features { get; set; }
        }

        /// <summary>The features object stored in the file (its type and switch values); null when the type is unknown.</summary>
        public static FeaturesManagementBase DeserializeJson(string _FilePath)
        {
            FeaturesFile _File = JsonSerializer.Deserialize<FeaturesFile>(File.ReadAllText(_FilePath));
            Type _Type = _File == null || string.IsNullOrEmpty(_File.Type) ? null : System.Type.GetType(_File.Type, false);
            if (_Type == null || !typeof(FeaturesManagementBase).IsAssignableFrom(_Type))
            {
                return null;
            }

            FeaturesManagementBase _Features = (FeaturesManagementBase)Activator.CreateInstance(_Type, true);
            if (_File.Features != null)
            {
                foreach (KeyValuePair<string, bool> _Entry in _File.Features)
                {
                    PropertyInfo _Property = _Type.GetProperty(_Entry.Key);
                    if (_Property != null && _Property.CanWrite && _Property.PropertyType == typeof(bool))
                    {
                        _Property.SetValue(_Features, _Entry.Value, null);
                    }
                }
            }
            return _Features;
        }

        /// <summary>Writes the features object's type and its bool switches to the file.</summary>
        public static void SerializeToFile(FeaturesManagementBase _Features, string _FilePath)
        {
            Type _Type = _Features.GetType();
            FeaturesFile _File = new FeaturesFile { Type = _Type.AssemblyQualifiedName, Features = new Dictionary<string, bool>() };
            foreach (PropertyInfo _Property in _Type.GetProperties())
            {
                if (_Property.CanRead && _Property.PropertyType == typeof(bool) && _Property.GetIndexParameters().Length == 0)
                {
                    _File.Features[_Property.Name] = (bool)_Property.GetValue(_Features, null);
                }
            }
            File.WriteAllText(_FilePath, JsonSerializer.Serialize(_File, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    public static class FeatureManagementExtensions
    {
        extension(IMachine _Machine)
        {
            /// <summary>The machine's features (FeatureManagement / SetFeatureManagement).</summary>
            public FeaturesManagementBase Features
            {
                get { return _Machine.FeatureManagement; }
                set { _Machine.SetFeatureManagement(value); }
            }

            public FeaturesManagementBase GetFeaturesManagement()
            {
                return _Machine.FeatureManagement;
            }
        }

        extension(FeaturesManagementBase _Features)
        {
            /// <summary>Writes the features to the machine's features file (FeaturesManagementHelper.SerializeToFile).</summary>
            public void SaveMachineMacroFeatures(string _FilePath)
            {
                FeaturesManagementHelper.SerializeToFile(_Features, _FilePath);
            }
        }

        extension(FeaturesManagementAttribute _Attribute)
        {
            /// <summary>The id of the feature switch (Name).</summary>
            public string FeatureId
            {
                get { return _Attribute.Name; }
            }

            /// <summary>The attribute as the feature view shows it.</summary>
            public Controls.FeatureManagement.FeatureAttribute AsDataModel()
            {
                return new Controls.FeatureManagement.FeatureAttribute(_Attribute.Name);
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.FeatureManagement
{
    /// <summary>The machines of the application by machine type.</summary>
    internal static class MTCMachine
    {
        /// <summary>The first machine of the application of the given machine type (null when none).</summary>
        public static IMachine GetMachineByType(Obnotec.DNCLib.EnumMachineType _MachineType)
        {
            if (MainViewModel.Instance == null)
            {
                return null;
            }
            foreach (IMachine _Machine in MainViewModel.Instance.GetMachines())
            {
                if (_Machine.DncLibMachineType == _MachineType)
                {
                    return _Machine;
                }
            }
            return null;
        }
    }

    /// <summary>A feature switch's attribute as the feature view shows it.</summary>
    public sealed class FeatureAttribute
    {
        public FeatureAttribute(string _Name)
        {
            Name = _Name;
        }

        public string Name { get; }
    }

    public partial class Feature
    {
        private readonly ObservableCollection<FeatureAttribute> m_Attributes = new ObservableCollection<FeatureAttribute>();

        /// <summary>The attributes of the feature switch.</summary>
        public ObservableCollection<FeatureAttribute> Attributes
        {
            get { return m_Attributes; }
        }

        /// <summary>Whether the feature is active (FunctionState).</summary>
        public bool IsActivate
        {
            get { return FunctionState; }
            set { FunctionState = value; }
        }
    }

    public partial class FeatureManagementView
    {
        /// <summary>The machines whose features are shown (MachineFeatures).</summary>
        public ObservableCollection<MachineFeature> Machines
        {
            get { return MachineFeatures; }
        }
    }
}
