// What the help and options ribbon tabs call beside the declared members.
// - SEMHelper.ShowDialog(): the dialog behind the help tab's "TISISHelp" button (true: the program
//   restarts). Nothing in the program says what it shows or installs: a throwing stand-in.
// - The class mappings of the machine controller (MainViewModel.MachineController.ClassMappings:
//   configuration name -> class name), of which the package window receives a copy
//   (AddNewArticlePackage.NewConfigurationClassMapping) before a package is added.
using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.Controls.Ribbon
{
    internal static class SEMHelper
    {
        public static bool? ShowDialog()
        {
            throw new NotSupportedException("SEMHelper.ShowDialog: the dialog is not given by the program.");
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The configuration classes of the machines, by configuration name.</summary>
    public sealed class ConfigurationClassMappings : Dictionary<string, string>
    {
        public ConfigurationClassMappings() { }

        private ConfigurationClassMappings(IDictionary<string, string> _Mappings) : base(_Mappings) { }

        /// <summary>A copy that can be changed without changing these mappings.</summary>
        public ConfigurationClassMappings Clone()
        {
            return new ConfigurationClassMappings(this);
        }
    }

    /// <summary>The machine controller of the main view model: the configuration classes the machines are built with.</summary>
    public sealed class MachineClassController
    {
        private readonly ConfigurationClassMappings m_ClassMappings = new ConfigurationClassMappings();

        public ConfigurationClassMappings ClassMappings
        {
            get { return m_ClassMappings; }
        }
    }

    public partial class MainViewModel
    {
        private readonly MachineClassController m_MachineController = new MachineClassController();

        /// <summary>The machine controller (class mappings of the machine configurations).</summary>
        public MachineClassController MachineController
        {
            get { return m_MachineController; }
        }
    }
}

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    public partial class AddNewArticlePackage
    {
        /// <summary>The class mappings the added package is configured with (a copy of the controller's).</summary>
        public ConfigurationClassMappings NewConfigurationClassMapping { get; set; }
    }
}
