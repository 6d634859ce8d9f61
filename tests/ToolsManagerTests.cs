using System;
using System.Collections.ObjectModel;
using System.Reflection;
using Obnotec.TISIS.Localization;
using ToolsManager = Obnotec.TISIS.MachineBackend.ToolsManagement.ToolsManager;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TIWX.Data.Enum;
using Obnotec.TISIS.MachineBackend.ToolsManagementIso;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// ToolsManagerIso: taking a tool document and counting the tool life of its geometries. The
    /// document is set once: setting a second one detaches the first one's geometries through code
    /// that loads the machine model, which needs WPF (not on Linux).
    /// </summary>
    /// <remarks>
    /// The ISO manager shares fields of the static CNC tool manager, which from then on reloads its
    /// positions on every language change, for the rest of the process; the test shares the
    /// localization tests' collection and takes that handler off again when it ends.
    /// </remarks>
    [Collection("LocalizationManager")]
    public class ToolsManagerIsoTests : IDisposable
    {
        public void Dispose()
        {
            MethodInfo onModelLoaded = typeof(ToolsManager).GetMethod("OnModelLoaded", BindingFlags.NonPublic | BindingFlags.Static);
            LocalizationManager.LanguageChanged -= (EventHandler<EventArgs>)Delegate.CreateDelegate(typeof(EventHandler<EventArgs>), onModelLoaded);
        }

        private static Geometry AddGeometry(Tool _Tool, int _PartCounter, int _MaxParts, int _WarningParts, EnumToolLifePhase _Phase)
        {
            var geometry = new Geometry();
            geometry.ToolLife.PartCounter = _PartCounter;
            geometry.ToolLife.PartNumberBeforeAlarm = _MaxParts;
            geometry.ToolLife.PartNumberForWarning = _WarningParts;
            geometry.ToolLife.CurrentToolLifePhase = _Phase;
            _Tool.Geometries.Add(geometry);
            return geometry;
        }

        [Fact]
        public void ToolsDocumentSet_ThenToolLifeCountTreatment_CountsEachGeometryAndSetsItsPhase()
        {
            var tool = new Tool();
            Geometry stillOn = AddGeometry(tool, 0, 10, 3, EnumToolLifePhase.On);        // 0 + 5 < 10 - 3
            Geometry warning = AddGeometry(tool, 2, 10, 3, EnumToolLifePhase.On);        // 2 + 5 reaches 10 - 3
            Geometry alarm = AddGeometry(tool, 5, 10, 3, EnumToolLifePhase.Warning);     // 5 + 5 reaches 10
            Geometry wornOut = AddGeometry(tool, 10, 10, 3, EnumToolLifePhase.Alarm);    // no longer counted
            Geometry unlimited = AddGeometry(tool, 4, 0, 0, EnumToolLifePhase.On);       // no life limit: never counted
            var article = new ToolArticle();
            article.Tools.Add(tool);
            var catalog = new ToolCatalog();
            catalog.ToolArticles.Add(article);

            int ready = 0;
            ToolsManagerIso.DocumentReadyHandler handler = (s, e) => ready++;
            ToolsManagerIso.DocumentIsReady += handler;
            try
            {
                ToolsManagerIso.ToolsDocumentSet(new ObservableCollection<ToolCatalog> { catalog }, false);
            }
            finally
            {
                ToolsManagerIso.DocumentIsReady -= handler;
            }
            Assert.Equal(1, ready);

            Assert.True(ToolsManagerIso.ToolLifeCountTreatment(5));

            Assert.Equal((5, EnumToolLifePhase.On), (stillOn.ToolLife.PartCounter, stillOn.ToolLife.CurrentToolLifePhase));
            Assert.Equal((7, EnumToolLifePhase.Warning), (warning.ToolLife.PartCounter, warning.ToolLife.CurrentToolLifePhase));
            Assert.Equal((10, EnumToolLifePhase.Alarm), (alarm.ToolLife.PartCounter, alarm.ToolLife.CurrentToolLifePhase));
            Assert.Equal((10, EnumToolLifePhase.Alarm), (wornOut.ToolLife.PartCounter, wornOut.ToolLife.CurrentToolLifePhase));
            Assert.Equal((4, EnumToolLifePhase.On), (unlimited.ToolLife.PartCounter, unlimited.ToolLife.CurrentToolLifePhase));
        }
    }
}
