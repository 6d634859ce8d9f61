// Tests for the machine plug-ins: each plug-in folder builds its own assembly, copied alone into the
// Machines folder beside the tests (tests/TISIS.Tests.csproj), and 067's catalogue composes that folder through MEF as
// DatabaseManager.InitMachineContainer does. InitMachineContainer itself then merges every machine's axes, spindles and
// channels, whose 102 constructors read packed constants (throwing readers, no values), so the composition is done here
// without that merge and the machines are found by their subtype, as GetMachine(EnumMachineSubtype) finds them.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.MachineDatabase;
using Xunit;

namespace TISIS.Tests
{
    public class MachinePluginTests
    {
        private static readonly Lazy<MachineContainer> s_Catalogue = new Lazy<MachineContainer>(() =>
        {
            var container = new MachineContainer();
            new CompositionContainer(new DirectoryCatalog(Path.Combine(AppContext.BaseDirectory, "Machines"))).ComposeParts(container);
            return container;
        });

        [Theory]
        [InlineData("SwissGT13V3_6Base", "SwissDT26NCE_5_S", "SwissGT32_6Base", "SwissDT26_5_SII_ISO_C", "SwissDT38_5_Base", "SwissDT13_5_S_ISO_A", "SwissST26NCE",
            "SwissDT13_5", "SwissGT13_6Base", "SwissDT26_5", "SwissDT13_5_HP_ISO_A", "SwissDT26_6Base", "SwissDT13_5_HP_ISO_C", "SwissGT26_6Base")]
        [InlineData("EvoDeco10ISO_10", "EvoDeco16ISO_10", "SwissDECO36_TBase", "SwissDECO36_10TB", "EvoDeco20PTO_10", "SwissDECO36_9G_ISO", "EvoDeco32ISO_10",
            "SwissDECO36_9T", "SwissDECO36_TBase_ISO", "EvoDeco10PTO_8", "MultiSwiss6x16", "EvoDeco16PTO_10", "SwissDECO36_9G", "SwissDECO36_9Base")]
        [InlineData("CT20CE_5Base", "SwissNanoBase", "SwissNano7")]
        public void Catalogue_LoadsTheGroupsPlugins_EachFoundByItsSubtype(params string[] _Machines)
        {
            foreach (string name in _Machines)
            {
                IMachine machine = Assert.Single(s_Catalogue.Value.Machines, m => m.GetType().Name == name);
                Assert.Same(machine, Assert.Single(s_Catalogue.Value.Machines, m => m.MachineSubtype == machine.MachineSubtype));
            }
        }
    }
}
