/*
 * Loads a machine's calibration description file and pushes it into the given machine and its
 * same-typed counterpart in the composed container, then raises PhysicalGeometryChanged. All
 * callers share one lazily created instance. The path is the settings' calibrations folder plus a
 * name built from the machine type. A missing file is ignored, and every failure during the load
 * surfaces as a logged PhysicalMachineException.
 */
using System;
using System.IO;
using System.Linq;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Database.Exceptions;
using Obnotec.TISIS.Database.MachineDatabase;
using Obnotec.TISIS.Localization.Localize;
using SolroTro.ServiceInterface.DataModel.MachineInfos;
using Obnotec.EventLogger.Domain.Model;
using Obnotec.TISIS.ApplicationSetting;

namespace Obnotec.TISIS.Database.PhysicalMachine {
    /// <summary>
    /// Class managing gemetrical corrections (WorkingPlan tooltip / NC simulation)
    /// </summary>
    public class PhysicalMachineManager {
        private static PhysicalMachineManager mInstance;

        private PhysicalMachineManager() {
        }

        public static PhysicalMachineManager InstanceOf
            => PhysicalMachineManager.mInstance ?? (PhysicalMachineManager.mInstance = new PhysicalMachineManager());

        public void ApplyGeometricalCorrection(MachineContainer _MachineContainer, MachineBase _Machine, uint _MachineID) {
            // Creates the calibrations folder when it is missing; a folder just created holds no
            // file, so the existence check below fails and the method returns without changes.
            string path = (ISettingsManager.InstanceOf.SettingsCommon.ConfigurationFileRootPath[EnumConfigurationPath.CalibrationsPath]);
            if (!Directory.Exists(path)) {
                var dir = Directory.CreateDirectory(path);
            }
            // The name depends only on the machine's physical type, so machines of one type share
            // one calibration file.
            string fileName = (string)this.GetFileName(_Machine.PhysicalMachineType);
            if (File.Exists(Path.Combine(path, fileName))) {
                try {
                    PhysicalMachineDescription physicalMachineDescription = PhysicalMachineDescription.Deserialize(path, fileName);
                    if (physicalMachineDescription != null) {
                        // The file is applied only when its NC2 id, converted through int to uint,
                        // equals the given id. For example, 5 and 5 applies it, a file id of 5
                        // with _MachineID 7 throws below, and any mismatch with _MachineID 0 is
                        // skipped with no error or event.
                        if ((uint)(int)physicalMachineDescription.Nc2Id == _MachineID) {
                            // Finds the container's machine of the exact same runtime type, which
                            // may be a different object from _Machine, and updates it only when
                            // one is found.
                            MachineBase machine =
                                _MachineContainer.Machines.FirstOrDefault<IMachine>(
                                    (Func<IMachine, bool>)(_Job => _Job.GetType() == _Machine.GetType())) as MachineBase;
                            machine?.assignPhysicalMachineDescription(physicalMachineDescription);
                            _Machine.assignPhysicalMachineDescription(physicalMachineDescription);
                            machine?.UpdateModelViaPhysicalMachineDescription(physicalMachineDescription);
                            _Machine.UpdateModelViaPhysicalMachineDescription(physicalMachineDescription);
                            // Options are applied only after both machines hold the description.
                            // On ModifiedOptions the error is logged as a warning and rethrown, so
                            // the change event is not raised although the descriptions are already
                            // assigned.
                            try {
                                _Machine.ApplyModelOptionsFromCommandNC2(physicalMachineDescription.GetAllModelOptions(), _Machine,
                                    physicalMachineDescription.GetAllModelOptions().Length);
                            }
                            catch (ModifiedOptions ex) {
                                EventLogEntriesEventLogManager.InstanceOf.AddEntries(ex, (short)117,
                                    System.Diagnostics.EventLogEntryType.Warning, 5);
                                throw new PhysicalMachineException("", string.Format(Resx.OptionsWarningUserAction, nameof(_Machine)));
                            }
                            this.OnPhysicalGeometryChanged();
                        }
                        else if (_MachineID != 0U)
                            throw new PhysicalMachineException(string.Format(Resx.ApplicationInformationMachineChanged, nameof(_Machine)), string.Format(Resx.NC2IDChanged, _Machine.MachineInformation.MachineType.ToString(), path, fileName));
                    }
                }
                catch (PhysicalMachineException ex) {
                    // PhysicalMachineExceptions, including those thrown above, are logged as
                    // errors and rethrown as they are, so the general handler does not rewrap
                    // them.
                    EventLogEntriesEventLogManager.InstanceOf.AddEntries(ex, (short)125, System.Diagnostics.EventLogEntryType.Error, 5);
                    throw ex;
                }
                catch (Exception ex) {
                    // Any other failure, such as one thrown while deserializing, is logged and
                    // replaced by a wrong-file exception naming the folder and file.
                    EventLogEntriesEventLogManager.InstanceOf.AddEntries(ex, (short)129, System.Diagnostics.EventLogEntryType.Error, 5);
                    throw new PhysicalMachineException(String.Format(Resx.PhysicalMachineWrongFile, nameof(_Machine)), String.Format(Resx.CheckFiles, path, fileName));
                }
            }
        }

        public string GetFilePath(EnumMachineType _MachineType)
            => Path.Combine(ISettingsManager.InstanceOf.SettingsCommon.ConfigurationFileRootPath[EnumConfigurationPath.CalibrationsPath], this.GetFileName(_MachineType));

        /// <summary>
        /// Every branch formats the same resource string with the machine type, so all types get
        /// the same naming pattern.
        /// </summary>
        public String GetFileName(EnumMachineType _MachineType) {
            switch (_MachineType) {
                case EnumMachineType.MACHINE_DECOLLETAGE64_TYPE1:
                case EnumMachineType.MACHINE_BARWINCH65_38_230_NC2_V300_TYPE1:
                    return (String.Format(Resx.PhysicalMachineDescription, _MachineType));
                case EnumMachineType.MACHINE_DECOLLETAGE64_TYPE2:
                case EnumMachineType.MACHINE_BARWINCH65_38_230_NC2_V300_TYPE2:
                    return (String.Format(Resx.PhysicalMachineDescription, _MachineType));
                default:
                    return (String.Format(Resx.PhysicalMachineDescription, _MachineType));
            }
        }

        /// <summary>
        /// Eventon geometry change.
        /// </summary>
        public event EventHandler PhysicalGeometryChanged;

        /// <summary>
        /// Copies the handler to a local before the null check and passes EventArgs.Empty, so
        /// subscribers learn nothing about what changed.
        /// </summary>
        protected virtual void OnPhysicalGeometryChanged() {
            EventHandler eventHandler = this.PhysicalGeometryChanged;
            if (eventHandler == null)
                return;
            eventHandler((object)this, EventArgs.Empty);
        }
    }
}
