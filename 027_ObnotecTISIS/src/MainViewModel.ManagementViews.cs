/*
 * Opens the modal support and feature management dialogs, and handles program retrieval, the
 * compare tool and view switching for the main view model. Both dialogs get this view model as
 * DataContext, and per-machine settings are copied into the dialog's collections before ShowDialog
 * blocks. Feature flags are cached per machine subtype in JSON files under the config folder. An
 * existing file takes priority over the machine's current features. Otherwise the features of the
 * first machine with that subtype are written out. Program retrieval and view switching look up a
 * service or view by type and do nothing when none matches.
 */
using MindFusion.Diagramming;
using MindFusion.Diagramming.Wpf;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.Pathfinder;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Services.Animation;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.TspkManagement;
using Obnotec.TISIS.Views.DocumentView;
using Obnotec.TISIS.Views.StatusBar.DataModel;
using Obnotec.TISIS.Views.Tools;
using SolroTro.ServiceInterface.WCF;
using Obnotec.TISIS.History;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.IO;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Pathfinder.Setting;
using Newtonsoft.Json;
using Obnotec.TISIS.Common.Extensions;
using Obnotec.TISIS.ISOAnalyzer.Document;
using Obnotec.TISIS.Common.Exceptions;
using Obnotec.TISIS.Document.ValidationRule;
using Obnotec.TISIS.CAM.Generator;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.MachineBackend.Common.DataModel;
using Obnotec.TISIS.Common.Context;
using Obnotec.TISIS.Views.TitleBar;
using Obnotec.TISIS.MachineBackend;
using System.Management;
using System.Threading;
using Obnotec.TISIS.Common.Concurrent;
using Obnotec.DNCLib.Control;
using Obnotec.TISIS.Controls.FeatureManagement;
using Process = System.Diagnostics.Process;

namespace Obnotec.TISIS
{
    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, IThreadingManager
    {     
        #region SupportManagement

        /// <summary>
        /// Builds one MachineSupportsSetting per machine type and shows it modally. Settings are
        /// sorted by machine type, so the groups are added to the dialog in that order.
        /// </summary>
        public virtual void OpenSupportManagementView()
        {
            SupportManagementView winAbout = new SupportManagementView();
            winAbout.Owner = Application.Current.MainWindow;
            winAbout.DataContext = this;

            SupportManagementView _View = winAbout;

            foreach (SupportSettings supportSetting in
                from p in SupportSettings.CreateSupportSettings(this.GetMachines())
                orderby p.MachineType
                select p)
            {
                // Looks up an existing group for this machine type. Several settings with the same
                // type then share one group instead of creating duplicates.
                MachineSupportsSetting _MachineSupports = _View.Machines.FirstOrDefault(delegate (MachineSupportsSetting p)
                {
                    return p.MachineType == supportSetting.MachineType;
                });
                if (_MachineSupports == null)
                {
                    _MachineSupports = new MachineSupportsSetting();
                    _MachineSupports.MachineType = supportSetting.MachineType;

                    _View.Machines.Add(_MachineSupports);
                }

                // A clone is added, so edits made in the dialog act on the copy and not on the
                // object returned by CreateSupportSettings.
                _MachineSupports.Supports.Add((SupportSettings)supportSetting.Clone());
            }

            bool? flag = _View.ShowDialog();
        }

        public void Dispose()
        {          
        }
        
        #endregion

        #region FeaturesManagement

        /// <summary>
        /// Lists the feature flags of every open machine view, except the TISIS and TISIS_XK
        /// subtypes, and shows them in a modal dialog.
        /// </summary>
        public void OpenFeatureManagementView()
        {
            FeatureManagementView featureManagementView = new FeatureManagementView();
            featureManagementView.Owner = Application.Current.MainWindow;
            featureManagementView.DataContext = this;

            FeatureManagementView view = featureManagementView;

            if (Views != null)
            {
                // The type test and OfType both keep only views that implement IMachine. Other
                // views in Views are skipped.
                foreach (IMachine machine in Views.Where(x => x is IMachine).OfType<IMachine>())
                {
                    EnumMachineSubtype machineSubtype = machine.GetMachineType();

                    if(machineSubtype != EnumMachineSubtype.TISIS && machineSubtype != EnumMachineSubtype.TISIS_XK)
                    {
                        // The configuration path is concatenated to the config folder, and the
                        // machine subtype is then passed to String.Format. This gives each subtype
                        // its own features file. The directory is created first so that the later
                        // SerializeToFile has a folder to write into.
                        string localFeaturesManagementPath = PathHelper.ConfigFolderPath + PathConfiguration.EnumConfigurationPath.FEATURESMANAGEMENT;
                        localFeaturesManagementPath = String.Format(localFeaturesManagementPath, machineSubtype);

                        if (!Directory.Exists(Path.GetDirectoryName(localFeaturesManagementPath)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(localFeaturesManagementPath));
                        }

                        FeaturesManagementBase featuresManagementBase = null;

                        // ...in the local directory.
                        if (File.Exists(localFeaturesManagementPath) == true)
                        {
                            // A file saved earlier overrides the features the machine currently
                            // holds. The loaded object is also assigned back to the machine.
                            featuresManagementBase = FeaturesManagementHelper.DeserializeJson(localFeaturesManagementPath);
                            machine.Features = featuresManagementBase;
                        }

                        // We didn't already load the features from local directory
                        if (featuresManagementBase == null)
                        {
                            // Get a machine to load the features-base.
                            IMachine featuresPath = GetMachines().FirstOrDefault(p => p.GetMachineType() == machineSubtype);
                            if (featuresPath != null)
                            {
                                featuresManagementBase = featuresPath.Features;
                            }


                            FeaturesManagementHelper.SerializeToFile(featuresManagementBase, localFeaturesManagementPath);
                        }

                        Type featuresType = featuresManagementBase.GetType();
                        MachineFeature _MachineFeature = new MachineFeature();
                        _MachineFeature.MachineId = machine.GetMachineId();
                        _MachineFeature.MachineType = machine.DncLibMachineType; _MachineFeature.MachineSubtype = machineSubtype;

                        // Every public property of the features object becomes one Feature row.
                        // The cast to bool means each such property is expected to hold a bool.
                        foreach (System.Reflection.PropertyInfo property in featuresType.GetProperties())
                        {
                            Feature feature = new Feature();
                            // FeaturesManagementAttribute instances are collected with inherit
                            // true, so attributes declared on base-class properties are included
                            // too.
                            foreach (FeaturesManagementAttribute item2 in property.GetCustomAttributes(typeof(FeaturesManagementAttribute), inherit: true))
                            {
                                feature.Attributes.Add(item2.AsDataModel());
                            }

                            feature.IsActivate = (bool)property.GetValue(featuresManagementBase, null);
                            _MachineFeature.Features.Add(feature);
                        }

                        view.Machines.Add(_MachineFeature);
                    }
                }
            }

            bool? flag = view.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Reads a program from the NC controller and saves it to a path the user picks. When the
        /// user lacks the RETRIEVE_PROGRAM option, the use is logged, but the method still
        /// continues.
        /// </summary>
        public void RetrieveProgramFromMachine(string _ProgramName, bool _OpenAfterTransfer, string _SaveFileName = null)
        {
            if (!UserRights.Current.HasOption(EnumApplicationOption.RETRIEVE_PROGRAM))
            {
                FeaturesLogger.Instance.LogFeature(ApplicationContext.Current.UserName, Environment.MachineName, "", "", "", 1);
            }

            // If no NCControllerService is registered, or it has no controller, the method returns
            // without any message.
            NCControllerService controllerService = Services.OfType<NCControllerService>().FirstOrDefault();
            if (controllerService != null)
            {
                if (controllerService.Controller != null)
                {
                    string error;
                    // CanReadProgram reports its reason through error. That text is translated and
                    // shown when the read is refused.
                    if (controllerService.Controller.CanReadProgram(_ProgramName, out error))
                    {
                        SaveFileDialog saveDialog = new SaveFileDialog();
                        saveDialog.FileName = _SaveFileName;
                        saveDialog.Filter = FileFilters.IsoFilter;

                        // The read starts only when the dialog returns true. Cancelling the dialog
                        // skips the transfer entirely.
                        bool? result = saveDialog.ShowDialog();
                        if (result == true)
                        {
                            // The controller read runs asynchronously. ContinueSaveWithPath runs
                            // once the task completes and receives the dialog, so the chosen path
                            // and the open-after-transfer flag travel with the result.
                            controllerService.Controller.ReadProgramAsync(_ProgramName).ContinueWith<string>(task => ContinueSaveWithPath(task, saveDialog, _OpenAfterTransfer));
                        }
                    }
                    else
                    {
                        MessageBox.Show(LocalizationManager.Translate(error, true), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Launches the compare executable next to this assembly. Missing rights are only logged;
        /// the license check is what blocks the launch.
        /// </summary>
        public void ShowTISISCompare(string _FileName = null)
        {
            if (!UserRights.Current.HasOption(EnumApplicationOption.TISIS_COMPARE))
            {
                FeaturesLogger.Instance.LogFeature(ApplicationContext.Current.UserName, Environment.MachineName, "", "", "", 1);
            }

            EnumApplicationOption[] options = new EnumApplicationOption[1];
            options[0] = EnumApplicationOption.TISIS_COMPARE;
            // Returns silently when the license lacks TISIS_COMPARE, and no process is started.
            if (!LicenseHelper.CheckOptions(options))
            {
                return;
            }

            // The current process id goes into the arguments with either of two formats, depending
            // on whether a file name was given. The extended option adds more text to the
            // arguments.
            int processId = Process.GetCurrentProcess().Id;
            string arguments = "";
            if (_FileName == null)
            {
                arguments = String.Format("", processId);
            }
            else
            {
                arguments = String.Format("", _FileName, processId);
            }

            if (UserRights.Current.HasOption(EnumApplicationOption.TISIS_COMPARE_EXTENDED))
            {
                arguments = arguments + "";
            }

            // The path is resolved from the executing assembly's folder, not from the working
            // directory. The tool is therefore found however the application was started.
            string compareExecutable = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "", "");
            if (File.Exists(compareExecutable))
            {
                Process compareProcess = Process.Start(compareExecutable, arguments);
                // With the extended option, a background loop watches the compare process until
                // it exits. It polls every 500 ms and brings the compare window to the front
                // whenever the main window is active.
                if (UserRights.Current.HasOption(EnumApplicationOption.TISIS_COMPARE_EXTENDED))
                {
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        try
                        {
                            while (!compareProcess.HasExited)
                            {
                                IntPtr windowHandle = compareProcess.MainWindowHandle;
                                if (windowHandle != IntPtr.Zero)
                                {
                                    // WPF objects belong to the UI thread, so the IsActive check
                                    // on the main window is marshalled through the dispatcher from
                                    // this pool thread.
                                    if (Application.Current.Dispatcher.Invoke(() => Application.Current.MainWindow.IsActive))
                                    {
                                        NativeMethods.SetForegroundWindow(windowHandle);
                                        NativeMethods.ShowWindow(windowHandle, 9);
                                    }
                                }
                                Thread.Sleep(500);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the watch loop is written to the event log, and the
                            // loop ends. It is not rethrown from the thread-pool callback.
                            EventLogger.Instance.WriteEntry(ex, 0, EventLogEntryType.Error, 0);
                        }
                    });
                }
            }
            else
            {
                MessageBox.Show(LocalizationManager.Translate("", true), "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Switches the active view to the edition view of the DocumentView that shows this
        /// document. If no view shows it, nothing changes.
        /// </summary>
        public virtual void ShowEditionView(ProgramDocumentBase _Document, Program _Program = null)
        {
            DocumentView documentView = Views.OfType<DocumentView>().FirstOrDefault(p => (p.Document == _Document));
            if (documentView != null)
            {
                this.ActiveView = documentView.EditionView;
                if (_Program != null)
                {
                    // When a program is given, it must belong to the document's Programs. First
                    // throws InvalidOperationException if no entry wraps it.
                    _Document.SelectTabItem(_Document.Programs.First(p => (p.Program == _Program)));
                }
            }
        }

        /// <summary>
        /// Same lookup as ShowEditionView, but activates the succession view. Nothing happens when
        /// the document has no open view.
        /// </summary>
        public virtual void ShowSuccessionView(ProgramDocumentBase _Document)
        {
            DocumentView documentView = Views.OfType<DocumentView>().FirstOrDefault(p => (p.Document == _Document));
            if (documentView != null)
            {
                this.ActiveView = documentView.SuccessionView;
            }
        }

        /// <summary>
        /// Does nothing here; being virtual, a derived view model can supply the dialog.
        /// </summary>
        public virtual void ShowMeasureToolDialog(Geometry _Geometry, Tool _Tool)
        {
        }

        /// <summary>
        /// Returns 0 unless a derived class overrides it.
        /// </summary>
        public virtual uint GetMachineId()
        {
            return 0;
        }
    }
}
