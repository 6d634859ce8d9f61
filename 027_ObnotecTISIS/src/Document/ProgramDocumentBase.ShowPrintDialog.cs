/*
 * Connects a program document to printing and to the machine controller. It opens a print dialog
 * preset from application options and rights, activates the program through the first NC
 * controller service, asks for the program to be retrieved from the machine, and compares the
 * program with the machine copy. Each action reads shared application state (options,
 * authorization, machine manager) together with the document's Program. None of the methods
 * returns a value: results appear in dialogs or are handed to other calls.
 */
using Obnotec.DNCLib.Machining;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Controls.PrintPart;
using Obnotec.TISIS.HMI;
using Obnotec.TISIS.IOWindow;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Printing;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Services.Focas;
using GongSolutions.Wpf.DragDrop;
using MahApps.Metro;
using MindFusion.Diagramming.Wpf;
using MoonPdfLib;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// This is the base class of all documents that could have a program as their main part
    /// </summary>
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
        /// <summary>
        /// Triggers the program print dialog for this document
        /// </summary>
        public void ShowPrintDialog()
        {
            // Image files stop here with an informational message naming the file without its
            // extension, before any print configuration is built.
            if (ImageHelper.IsImageFile(Absolute))
            {
                MessageBoxResult informationCode = MessageBoxResult.None;
                MessageBox.Show(String.Format(Strings.S_PRINTING_NOT_SUPPORTED, Path.GetFileNameWithoutExtension(Absolute)), informationCode > 0 ? informationCode.ToString() : "", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            //fill configuration print object
            PrintConfiguration print = new PrintConfiguration();
            print.Content = Team.Content;
            print.Path = FilePath.GetDirectoryActivity(EnumActivity.Print);
            print.ShowPrintCommentDialog = false;
            // The title and machining-info flags are read from the options each time the dialog
            // opens, so option changes take effect on the next open.
            print.PrintFileTitle = Application.Options.Get<bool>(EnumOption.PrintFileTitle);
            print.PrintPartTitle = Application.Options.Get<bool>(EnumOption.PrintPartTitle);
            print.PrintMachiningInfo = Application.Options.Get<bool>(EnumOption.PrintMachiningInfo);
            // PrintInOneColumn is true only when the PrintPerSpindle option equals Spindle.Both;
            // any other spindle value gives false.
            print.PrintInOneColumn = Application.Options.Get<Spindle>(EnumOption.PrintPerSpindle) == Spindle.Both;
            // ToList takes a snapshot of the programs in DocumentsToPrint at this moment, and that
            // list is what the dialog receives.
            print.Programs = DocumentsToPrint.ListOfAll<Program>().ToList();

            //create print dialog and display it
            PrintPartDialog view = new PrintPartDialog(this);
            view.SetParentWindow(this.Window);
            view.DataContext = print;
            // The printing checkbox starts in the state given by converting the manager's
            // ActivePrinter value to a bool.
            view.Checkboxes_CommandEnablePrinting.Checked = System.Convert.ToBoolean(TISISProgramPrinterManager.Instance.ActivePrinter);
            view.Checkboxes_CommandEnableExport.IsEnabled = Application.CheckAuthorization(EnumApplicationOption.ExportPrintCommand);


            // The file and coup-file checkboxes take their option values only when the document is
            // activated and the active machine model allows path printing; otherwise both are
            // cleared.
            if (IsActivated
                    &&
                    Application.MachineManager.ActiveItem.Model.IsPathPrintable)
            {
                view.Checkboxes_CommandEnableFile.Checked = Application.Options.Get<bool>(EnumOption.PrintFileToPath);
                view.Checkboxes_CommandEnableCoupFile.Checked = Application.Options.Get<bool>(EnumOption.PrintFileToCoupPath);
            }
            else
            {
                view.Checkboxes_CommandEnableFile.Checked = false;
                view.Checkboxes_CommandEnableCoupFile.Checked = false;
            }
            // The coup checkbox is enabled only when a machine view exists and reports a coup file
            // for Program. The assignment just below replaces the Checked value set above with
            // this same condition combined with the PrintFileToCoupPath option.
            view.Checkboxes_CommandEnableCoupFile.IsEnabled = Current.View<ViewMachineBase>() != null &&
                                                              Current.View<ViewMachineBase>().FileCoupExists(Program);
            view.Checkboxes_CommandEnableCoupFile.Checked =
                Current.View<ViewMachineBase>() != null &&
                Current.View<ViewMachineBase>().FileCoupExists(Program) &&
                Application.Options.Get<bool>(EnumOption.PrintFileToCoupPath);

            // The command-file checkbox ends up enabled only with the ExportPrintCommand right.
            // Its final Checked value comes from the last assignment, which needs both that right
            // and the ExportPrintCommand option.
            view.Checkboxes_CommandEnableCommandFile.Checked = Application.CheckAuthorization(EnumApplicationOption.ExportPrintCommand);
            view.Checkboxes_CommandEnableCommandFile.IsEnabled = Application.CheckAuthorization(EnumApplicationOption.ExportPrintCommand);
            view.Checkboxes_CommandEnableCommandFile.Checked = Application.CheckAuthorization(EnumApplicationOption.ExportPrintCommand) && Application.Options.Get<bool>(EnumOption.ExportPrintCommand);
            // ShowDialog blocks until the print dialog closes.
            Nullable<bool> continuePrinting = view.ShowDialog();
        }

        /// <summary>
        /// Activates the program on the connected machine controller.
        /// </summary>
        public void ActivateOnMachine()
        {
            // Only the first NC controller service among the machine manager items is used. If
            // there is none, or it has no activation manager, the method does nothing and shows no
            // message.
            NCControllerService focasConnection = Application.MachineManager.Items.OfType<NCControllerService>().FirstOrDefault();
            if (focasConnection != null
                 &&
                 focasConnection.ProgramActivationManager != null)
            {
                // On success, re-registration is started without being awaited. On failure, the
                // proposition text returned through the out parameter is inserted into the failure
                // message.
                if (focasConnection.ProgramActivationManager.ActivateProgram(Program, out string proposition))
                {
                    Task tsk = focasConnection.ProgramActivationManager.LaunchRegisterAgain(Program);
                }
                else
                {
                    MessageBoxResult informationCode = MessageBoxResult.None;
                    MessageBox.Show(String.Format(Strings.S_ACTIVATION_PROGRAM_FAILURE, proposition), informationCode > 0 ? informationCode.ToString() : "", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Launches program retrieval
        /// </summary>
        public void RetrieveProgramFromMachine()
        {
            // The machine program name is built from the program number's name, with "PM" passed
            // to AddProgramExtension.
            string MachineProgram = Document.AddProgramExtension.Invoke(EditorItemSources.ProgramNumber.Name, "PM");
            ActivationProgramManager.GetPath(Program, true, true, MachineProgram);
        }

        /// <summary>
        /// Overridden base class method
        /// </summary>
        public override void CompareFile()
        {
            // Comparison needs the ExportPrintCommand right; without it the method returns
            // silently.
            EnumApplicationOption[] rights = { EnumApplicationOption.ExportPrintCommand };
            if (!Application.CheckAuthorization(rights))
            {
                return;
            }

            // The machine comparison runs only when ActivationComparison returns true for Program.
            if (this.ActivationComparison(Program))
            {
                // Compare main program part
                this.Window.MachineComparison(Program);
            }


        }
    }
}
