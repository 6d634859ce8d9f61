/*
 * Keeps a program document's machine-dependent state in step with the loaded machine and the
 * editors. Turning synchronization off clears every editor's markers, results and calculation;
 * turning it back on re-parses the program. Changing partial calculation also turns off
 * single-block mode and re-parses. SetMachine resolves the machine from the part file header or
 * the machine type, then builds the DNC service, extra axes, help provider and simulation flags
 * from it. SetDiameterValue reads Machine, so it depends on SetMachine having assigned it.
 */
namespace Obnotec.TISIS.Document
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using Common;
    using Database;
    using Database = Obnotec.TISIS.Database;
    using DNCLib;
    using DNCLib.Part.Data;
    using ISOAssistant;
    using ISOTextEditor;

    /// <summary>
    /// Derives from <see cref="DocumentBase"/> and implements basic functionality for Machine Program documents.
    /// </summary>
	/// <seealso cref="Obnotec.TISIS.Document.DocumentBase" />
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is synchronisation disabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is synchronisation disabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsSynchronizationDisabled
            {
                get { return this.isSaving; }
                set
                    {
                        if (!Obnotec.TISIS.Right.Rights.IsApplicationOptionReadable(Obnotec.TISIS.Right.EnumApplicationOption._DisplayDebugData))
                            Obnotec.TISIS.Common.FeaturesLogger.AddLogItem(
                                Obnotec.TISIS.Common.SettingsManager.ApplicationOptions.UserName,
                                Obnotec.TISIS.Common.SettingsManager.ApplicationSettings.HostName,
                                DateTime.Now,
                                Resources.Label(Obnotec.TISIS.Left.Language_Left._ProgramDocumentBase),
                                string.Empty,
                                string.Empty,
                                0);

                        // The old value is kept so that only a true-to-false change re-parses;
                        // setting false while already false does nothing at all.
                        var state = this.isSaving;

                        this.isSaving = value;

                        if (value)
                            {
                                // Every editor loses its markers, moving parameters, logs, line
                                // states and calculation, so no results from the last parse remain
                                // while synchronization is off.
                                foreach (var editor in this.EditorManager.Editors)
                                    {
                                        editor.ErrorMarkers.Clear();
                                        editor.WarningMarkers.Clear();
                                        editor.CarriageMovingParameters.Clear();
                                        editor.TailstockMovingParameters.Clear();
                                        editor.TimeMarkers.Clear();
                                        editor.MachineResult = null;
                                        editor.ErrorLog.Clear();
                                        editor.TimePatternMarkers.Clear();
                                        editor.SynchronizationMarkers.Clear();
                                        editor.LineStates.Reset();
                                        // The text view is redrawn after its marker collections
                                        // are cleared, so the cleared markers disappear from the
                                        // screen at once.
                                        editor.TextArea.TextView.Redraw();
                                        editor.Calculation.Reset();
                                    }

                                this.MachineResult = string.Empty;
                                this.ErrorLog = string.Empty;

                                // The document-level result texts and the control part are cleared
                                // too, matching the per-editor reset above.
                                this.EditorManager.ControlPart = null;

                                // First throws InvalidOperationException if the editor manager
                                // holds no editors.
                                this.ActiveEditor = this.EditorManager.Editors.First();
                                // The change is raised on every set to true, even if the value was
                                // already true, but on a set to false only when it was true
                                // before.
                                OnPropertyChanged("IsSynchronizationDisabled");
                            }
                        else
                            {
                                if (state)
                                    {
                                        OnPropertyChanged("IsSynchronizationDisabled");
                                        // Re-parses the whole program with default options once
                                        // synchronization is turned back on.
                                        this.Parser.ParseProgram(this.Program, ParseOptions.Default);
                                    }
                            }
                    }
            }

        /// <summary>
        /// Gets or sets a value that controls if only the selected DNC codes of the program are calculated.
        /// </summary>
        /// <value><c>true</c> if only the selected codes are calculated; otherwise, <c>false</c>.</value>
       public bool PartialCalculation
        {
            get
            {
              return this.isTransferPending;
            }

            set
            {
                    if (!Obnotec.TISIS.Right.Rights.IsApplicationOptionReadable(Obnotec.TISIS.Right.EnumApplicationOption._SurfaceMode))
                    {
                            bool logged = Obnotec.TISIS.Common.FeaturesLogger.AddLogItem(
                                Obnotec.TISIS.Common.SettingsManager.ApplicationOptions.UserName,
                                Obnotec.TISIS.Common.SettingsManager.ApplicationSettings.HostName,
                                DateTime.Now,
                                "PartialCalculation",
                                string.Empty,
                                string.Empty,
                                0);
                    }

                // The isTransferPending field is the only storage for this flag, and the getter
                // returns it.
                this.isTransferPending = value;

                OnPropertyChanged("PartialCalculation");

                // Single-block mode is turned off on every set, whether the new value is true or
                // false.
                this.SingleBlockEnabled = false;

                // Parsing starts with null options, and the setter does not wait for the returned
                // task to finish.
                Task t = this.Parser.ParseProgram(this.Program, null);
            }
        }

       /// <summary>
        /// Initializes the <see cref="MachineHelp"/> property.
        /// </summary>
        /// <param name="machineType">Type of the machine.</param>
        /// <param name="machineSubtype">Subtype of the machine.</param>
        private void ApplyMachineDirectory(DNCLib.EnumMachineType machineType, DNCLib.EnumMachineSubtype machineSubtype)
        {
            // The base help directory comes from the path configuration.
            string device = Obnotec.TISIS.Common.PathConfiguration.PathManager.InstanceOf[Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath._HELPFILEPATH];

            // The help file is named after the machine type's enum text, so _L129_yM1 gives the
            // file _L129_yM1 inside the help directory.
            device = System.IO.Path.Combine(device, string.Format("{0}", machineType));

            // The parent folder is created first so that the Save call at the end can write into
            // it.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(device)))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(device));
            }

            // MachineHelp is reset so that the null check below shows whether an existing help
            // file was loaded.
            this.MachineHelp = null;

            if (System.IO.File.Exists(device))
            {
                // The machine loaded for the subtype gets the same help provider attached;
                // machineType is used only to build the file path.
                Database.IMachine machine = Database.DatabaseManager.LoadMachine(machineSubtype);
                this.MachineHelp = new Obnotec.TISIS.Machine.HelpProvider(device);
                machine.Help = this.MachineHelp;
            }

            if (this.MachineHelp == null)
            {
                // If no help file exists yet, one is created from the current Machine and saved,
                // so the next call finds the file.
                this.MachineHelp = Obnotec.TISIS.Machine.HelpProvider.Create(this.Machine);

                this.MachineHelp.Save(device);
            }
        }

        /// <summary>
        /// Tries to set the specified partFile to the TISIS type Machine.
        /// If the PartFile has a machine subtype set this is used else the current active machine is used, overwriting the PartFile machine subtype.
        /// </summary>
        /// <param name="_File">The file.</param>
        /// <param name="_MachineType">Type of the machine.</param>
        /// <returns>true if the machine was set, false if no machine could be loaded for the _File.</returns>
        public bool SetMachine(PartFile _File, EnumMachineType _MachineType)
        {
            bool result = false;

            // A _NULL subtype means the header names no machine. A default machine is then created
            // from the type and its subtype is written back into the file header.
            if (_File.Header.MachineSubtype == EnumMachineSubtype._NULL)
            {
                this.Machine = (MachineBase)DNCLib.Machine.Machine.Create(_MachineType);

                if (this.Machine != null)
                {
                    _File.Header.MachineSubtype = this.Machine.MachineSubtype;
                }
                else
                {
                    // Whichever button the user presses, the method returns false.
                    var msgResult = Obnotec.TISIS.Local.Language.MessageBox.Show(
                                              Obnotec.TISIS.Local.Language.Resources.Message("FileInvalid", false),
                                              Obnotec.TISIS.Local.Language.Resources.Message("LoadMachineError", true),
                                              MessageBoxButton.OKCancel,
                                              MessageBoxImage.Error);
                    return false;
                }
            }
            else
            {
                // A header that already names a subtype has its machine loaded from the database
                // instead.
                this.Machine = (MachineBase)Database.DatabaseManager.LoadMachine(_File.Header.MachineSubtype);
            }

            if (this.Machine != null)
            {
               // The steps run in this order: the DNC service is built from the type, the machine
               // and the unit, then the axes and spindles are set, observers are notified, and
               // help is applied last. By then the header subtype is set on either path.
               this.DNCService = new DNCService(new DocumentParameters(_MachineType, this.Machine, this.Settings.Unit));
               this.ExtraAxes.Init(this.Machine.Axes);
               this.ExtraAxes.SetSpindles(this.Machine.Spindles.ToArray());
               this.Observer.NotifyDocumentParameters();
               this.ApplyMachineDirectory(_MachineType, _File.Header.MachineSubtype);

               // At most one of the three simulation flags can be true. For example, _CC101_SECO
               // sets only SimMachineSeco, and any type not listed leaves all three false.
               this.SimMachine = _MachineType == EnumMachineType._L129_yM1 || _MachineType == EnumMachineType._CC101_yN1;
               this.SimMachineSeco = (_MachineType == EnumMachineType._L129_SECO || _MachineType == EnumMachineType._CC101_SECO);
               this.SimMachineTE = (_MachineType == EnumMachineType._L129_TE11 || _MachineType == EnumMachineType._CC101_TE11 || _MachineType == EnumMachineType._GTAC8_TE11);

               result = true;
            }
            else
            {
                // This branch runs when the database lookup returned no machine for the header's
                // subtype.
                var msgResult = Obnotec.TISIS.Local.Language.MessageBox.Show(
                                                              Obnotec.TISIS.Local.Language.Resources.Message("FileInvalid", false),
                                                              Obnotec.TISIS.Local.Language.Resources.Message("LoadMachineError", true), 
                                                              MessageBoxButton.OKCancel,
                                                              MessageBoxImage.Error);

                return false;
            }

            return result;
        }

        /// <summary>
        /// Sets the diameter value.
        /// </summary>
        protected void SetDiameterValue()
        {
            try
            {
                // The diameter is taken from the assistant dialog whose ID matches
                // _85_EXT_TC_AXIS, using the parameter named after the machine's diameter axis.
                var mill = this.ISOAssistant.FirstOrDefault(m => m.InputDialogID == _85_EXT_TC_AXIS.ID);
                AssistantParameter diameter = mill != null ? mill.Parameters.FirstOrDefault(p => p.Name == this.Machine.DiameterAxisName) : null;

                if (diameter != null && diameter.IsEnabled)
                    {
                        // The text is parsed with the invariant culture, so "12.5" gives 12.5,
                        // while non-numeric text throws FormatException and is handled below.
                        this.Workspace.Header.Diameter = double.Parse(diameter.Value.ToString(), CultureInfo.InvariantCulture);
                    }
                else
                    {
                        // Otherwise workspace variable 575 is used. If there is no such variable,
                        // Diameter keeps its current value.
                        var newValue = this.Workspace.AllVariables.FirstOrDefault(v => v.Number == 575)?.Value;

                        if (newValue.HasValue)
                            {
                                this.Workspace.Header.Diameter = (double)newValue; 
                            }
                    }
            }
            catch (FormatException)
            {
                // Only a FormatException is caught, and it resets the diameter to 0.0; any other
                // exception passes to the caller.
                this.Workspace.Header.Diameter = 0.0;
            }
        }

        /// <summary>
        /// Saves Program to ISO File in specified FileName.
        /// </summary>
        /// <param name="_FileName">FileName to save.</param>
        public void SaveISOProgram(string _FileName)
        {
            // The machine backend writes the workspace and all editor channels into the listing
            // file at the given path.
            this.Workspace.MachineBackend.StoreListingFile(this.Workspace, this.EditorManager.Channels, _FileName);
        }
    }
}
