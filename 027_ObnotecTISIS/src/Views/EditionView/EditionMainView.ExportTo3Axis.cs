/*
 * Exports the chosen zones to Mastercam Swiss through the shared launcher. Each operation found in
 * the editors' zone groups is sorted into one of three lists: child operations become
 * alternatives, the chosen zones become selected, and the rest become followers. These lists go
 * with the interpreted functions of each channel into the launcher configuration. A loader stays
 * visible while generation runs, and it is hidden again whether the call succeeds or fails. Any
 * failure shows an error box and is rethrown as a TisisException.
 */
using ISOAnalyzerClassLibrary;
using ISOTextEditor;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using Obnotec.DNCLib.Logger;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.TrameCrypt;
using Obnotec.TISIS.Views.EditionView.CriticalPathNode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Service.WCF;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.Loader;
using Obnotec.TISIS.Synchronizer.GraphMachineController;
using Obnotec.TISIS.Views.EditionView.Components;
using TISIS_HELP_Client;
using TISIS_HELP_Communication.Organizer;
using ISOTextEditor.Data;
using ISOTextEditor.Synchronizer.MultiChannel;
using MahApps_TISIS.ThemeManager;
using Obnotec.Modbus.TISIS.Synchronization;
using Obnotec.TISIS.Coordinator;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Reminder;
using Obnotec.TISIS.Monitoring.Items;
using Color = System.Windows.Media.Color;
using ISOAnalyzerControlBase = Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerControlBase;
using TISIS_HELP_Common.Keyboard;
using Frequency = TISIS_HELP_Client.MonitoringSetting.Frequency;
using Obnotec.TISIS.Service.Services.Review.Contracts;
using Obnotec.TISIS.CAM.Bridge.Launcher;
using Obnotec.TISIS.CAM.Bridge.Configuration;
using Obnotec.TISIS.CAM.Bridge.Exceptions;
using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Configuration;
using Obnotec.TISIS.Recent;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, Controls.AdvancedGantt.IEditionView
    {
        public async Task<MastercamSwissOutput> ExportTo3Axis(IList<ISOTextEditor.Data.TextZone> zonesSelected, CAMProject project)
        {

            
            // The launcher is a shared instance, so its Logger is set again before each export to
            // route logging through this controller's services.
            var mcLauncher = MastercamSwissLauncher.MastercamSwissLauncherInstance;
            mcLauncher.Logger = viewModel.Controller.Services.Logger;


            // Alternatives are the ids of child operations across the zone groups of every editor.
            var operationsIdAlternative =
                MainEditionViewContext
                    .ProgramEditors
                    .SelectMany(x => x.ZoneGroups)
                    .Where(SessionEditor.IsChildOperation)
                    .Select(SessionEditor.GetOperationId).ToList();


            IList<int> operationsIdSelected = new List<int>();

            // When no zones are passed, the selected list stays empty, so every operation that is
            // not an alternative becomes a follower.
            if (zonesSelected != null)
            {
                operationsIdSelected = zonesSelected.Select(SessionEditor.GetOperationId).ToList();
            }

            
            // Except works as a set difference and also drops duplicate ids: with ids 1, 2, 3 and
            // 4, selected 2 and alternative 4, the followers are 1 and 3.
            var operationsIdFollower = 
                 MainEditionViewContext
                    .ProgramEditors
                    .SelectMany(x => x.ZoneGroups)
                    .Select(SessionEditor.GetOperationId)
                    .Except(operationsIdSelected)
                    .Except(operationsIdAlternative)
                    .ToList();

            // Maps each channel number to the functions its interpreter produced, in result order.
            var functions = new Dictionary<int, IList<IFunction>>();

            foreach (var pEditor in MainEditionViewContext.ProgramEditors)
            {
                var result = pEditor.Interpreter.Results.Select(x => x.Function).ToList();

                // Two editors with the same channel number make Add throw here, outside the try
                // block and before the loader is shown.
                functions.Add(pEditor.Channel.Number, result);
            }

            // The loader is shown only after all the id lists are built, so a failure in that
            // earlier work leaves it hidden.
            viewModel.DisplayLoader.IsIndeterminate = true;
            viewModel.DisplayLoader.Message = MainEditionViewContext.ScreenText[129035];
            viewModel.DisplayLoader.Visibility = Visibility.Visible;

            MastercamSwissOutput lMastercamOutputResult = null;

            try
            {

                var lConfiguration = new MastercamSwissConfig(
                    project,
                    functions,
                    operationsIdAlternative,
                    operationsIdSelected,
                    operationsIdFollower);

                // The await yields to the UI thread while the files are generated, so the loader
                // stays responsive until the launcher finishes.
                lMastercamOutputResult = await mcLauncher.CabGenerateMastercamFiles(lConfiguration);

            }
            catch (Obnotec.TISIS.CAM.Bridge.Exceptions.MachineNotFoundException)
            {
                // The loader is hidden before the modal box appears, so the box is not shown over
                // it.
                viewModel.DisplayLoader.Visibility = Visibility.Collapsed;
                // The message fills in the machine type from the project's machine configuration
                // and substitutes one screen text for another inside the main text.
                MessageBox.Show(
                        string.Format(
                            MainEditionViewContext.ScreenText[129102],
                            MainEditionViewContext.ScreenText[129121].Replace(MainEditionViewContext.ScreenText[16820], MainEditionViewContext.ScreenText[17117]),
                            project.Machine.Configuration.MachineType),
                        MainEditionViewContext.ScreenText[129206],
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                // Throws a new TisisException, so callers see that type instead of the launcher's
                // machine-not-found exception.
                throw new TisisException();
            }

            catch (System.Exception)
            {
                // Catches every other failure from building the configuration or generating the
                // files, and handles it the same way with a generic error message.
                viewModel.DisplayLoader.Visibility = Visibility.Collapsed;
                MessageBox.Show(
                        MainEditionViewContext.ScreenText[129287].Replace(MainEditionViewContext.ScreenText[16820], MainEditionViewContext.ScreenText[17117]),
                        MainEditionViewContext.ScreenText[129372],
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                throw new TisisException();
            }

            // Reached only when generation succeeds, since both catch blocks rethrow.
            viewModel.DisplayLoader.Visibility = Visibility.Collapsed;
            return lMastercamOutputResult;

        }
    }
}
