/*
 * Loads machine definitions through MEF from a plugin directory, keeps the full set plus a
 * filtered view of it, and answers lookups against them. InitMachineContainer must run first. On
 * its first call it composes the full set. It then builds the filtered set from a subtype or
 * template and a post processor. Finally it flattens each machine's inheritance chain through
 * ExtractLoadedData, so every machine carries the merged data of its ancestors. Most queries read
 * the filtered set through MachineContainer, while unfiltered template lookups and
 * IsMachineCompatible read the full set; both sets are static state shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Obnotec.DNCLib;
using ISOTextEditor.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Database.MachineDatabase;
using Obnotec.TISIS.Database.Model;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using TISIS.MachineBackend.Common.Enums;
using EnumMachineType = Obnotec.DNCLib.EnumMachineType;

namespace Obnotec.TISIS.Database
{
    public static partial class DatabaseManager
    {
        #region Private data members

        /// <summary>
        /// Every machine exported from the plugin directory, composed by MEF only on the first
        /// InitMachineContainer call and reused unchanged by later calls.
        /// </summary>
        private static MachineContainer _MachineContainerAll = null;

        /// <summary>
        /// Machines selected by the last InitMachineContainer call; when no subtype or template is
        /// given this is the same instance as the full set.
        /// </summary>
        private static MachineContainer _MachineContainerWithFiters = null;

        /// <summary>
        /// Lazily filled cache for ISOStandardCompatibleMachines; stays null until that property is
        /// first read.
        /// </summary>
        private static IList<SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType> _ISOStandardCompatibleMachines = null;
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the container of the machines available for the current configuration
        /// The result will depend on the current configuration of the CNC
        /// </summary>
        public static MachineContainer MachineContainer { get { return _MachineContainerWithFiters; } set { _MachineContainerWithFiters = value; } }

        /// <summary>
        /// Shortcut to the filtered machines; yields null rather than throwing when no container
        /// has been initialized or assigned.
        /// </summary>
        public static IEnumerable<IMachine> Machines
        {
            get
            {
                var container = MachineContainer;
                if (container == null)
                    return null;
                return container.Machines;
            }
        }

        public static IList<SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType> ISOStandardCompatibleMachines
        {
            get
            {
                // The list is built once and then the same mutable instance is handed to every
                // caller.
                if (_ISOStandardCompatibleMachines == null)
                {
                    var result = new List<SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType>();
                    result.Add(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.PC15_8_1_ISO);
                    result.Add(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.PC15_8_1_540_ISO);
                    result.Add(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.PC20_8_1_ISO);                    
                    result.Add(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.PC20_8_1_540_ISO);
                    result.Add(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.PC205_1_ISO);
                    result.Add(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.PC205_1_540_ISO);
                    _ISOStandardCompatibleMachines = result;
                }

                return _ISOStandardCompatibleMachines;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the Machine Container with the specified path
        /// </summary>
        /// <param name="_Path"></param>
        public static void InitMachineContainer(string _Path, EnumMachineSubtype _MachineSubType = 0, EnumMachineTemplates _MachineTemplates = EnumMachineTemplates.Unknown, EnumPostProcessor _PostProcessor = EnumPostProcessor.PtoOutput)
        {
            // A fresh filtered container is created on each call, so a previous filter never leaks
            // into the new one.
            _MachineContainerWithFiters = new MachineContainer();
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new DirectoryCatalog(_Path));
            var container = new CompositionContainer(catalog);
            // Only the first call composes parts, so the path given to later calls does not change
            // the full set; later calls only filter what was loaded first.
            if (_MachineContainerAll == null)
            {
                _MachineContainerAll = new MachineContainer();
                container.ComposeParts(_MachineContainerAll);
            }
            //If machineSubType is set we don't care of machine type or template
            if (_MachineSubType != EnumMachineSubtype.machine_undefined)
            {
                //load all compatible machines. Example, compatible machine for PC10_2 is PC10_2_540!!
                //so get the actual machine that have correct subtype AND that matches post processor 
                //so we don't get both PC205_1 and PC205_1_540
                var cpmptaibleMachines = _MachineContainerAll.Machines.Where(x => x.GetMachineSubtype() == _MachineSubType && x.GetPostProcessor() == _PostProcessor).ToList();
                // Each selected machine's chain of BasedOnMachineSubType ancestors is added too,
                // because ExtractLoadedData resolves bases through GetMachine, which searches only
                // the filtered set.
                IMachine cmp = null;
                var newListOfMachines = new List<IMachine>();
                foreach (var current in cpmptaibleMachines)
                {
                    cmp = current;
                    do
                    {
                        // Finds the machine whose subtype equals the current one's base subtype.
                        // For example, if the selection matched a machine based on PC10_1, the
                        // PC10_1 machine is found and added on this pass.
                        cmp = _MachineContainerAll.Machines.FirstOrDefault(x => x.GetMachineSubtype() == cmp.BasedOnMachineSubType);

                        if (cmp != null)
                            newListOfMachines.Add(cmp);

                    } while (cmp != null && cmp.GetMachineSubtype() != EnumMachineSubtype.machine_undefined);
                }
          
                cpmptaibleMachines.AddRange(newListOfMachines);
                // Distinct drops ancestors reached from several selected machines, using the
                // machines' default equality; Machines is assigned the deferred query, so it is
                // re-run on each enumeration of the list.
                _MachineContainerWithFiters.Machines = cpmptaibleMachines.Distinct();
            }
            else if (_MachineTemplates != EnumMachineTemplates.Unknown)
            {
                //load all compatible machines. Example, compatible machine for PC10_2 is PC10_2_540!!
                //so get the actual machine that have correct template AND that matches post processor 
                //so we don't get both PC205_1 and PC205_1_540
                var cpmptaibleMachines = _MachineContainerAll.Machines.Where(x => x.GetMachineTemplate() == _MachineTemplates && x.GetPostProcessor() == _PostProcessor).ToList();
                IMachine cmp = null;
                var newListOfMachines = new List<IMachine>();
                foreach (var current in cpmptaibleMachines)
                {
                    cmp = current;
                    do
                    {
                        cmp = _MachineContainerAll.Machines.FirstOrDefault(x => x.GetMachineSubtype() == cmp.BasedOnMachineSubType);

                        if (cmp != null)
                            newListOfMachines.Add(cmp);

                    } while (cmp != null && cmp.GetMachineSubtype() != EnumMachineSubtype.machine_undefined);
                }

                cpmptaibleMachines.AddRange(newListOfMachines);
                _MachineContainerWithFiters.Machines = cpmptaibleMachines.Distinct();
            }
            else
            {
                // Neither subtype nor template given: the filtered view is the full set itself, so
                // both fields point to one container.
                _MachineContainerWithFiters = _MachineContainerAll;
            }


            // Every machine in the filtered set is flattened, including the ancestors added above,
            // and each of them walks its own chain.
            foreach (var current in MachineContainer.Machines)
            {
                ExtractLoadedData(current);
            }
        }

        /// <summary>
        /// Returns the machine corresponding to the provided subtype
        /// Returns null if the machine is not found
        /// </summary>
        /// <param name="_MachineSubtype"></param>
        /// <returns></returns>
        public static IMachine GetMachine(EnumMachineSubtype _MachineSubtype)
        {
            // Search the filtered set only; a null container or machine list gives null.
            return MachineContainer?.Machines?.FirstOrDefault(m => m.GetMachineSubtype() == _MachineSubtype);

        }
        /// <summary>
        /// Returns the machine corresponding to the provided type
        /// Returns null if the machine is not found
        /// </summary>
        /// <param name="_MachineType"></param>
        /// <returns></returns>
        public static IMachine GetMachine(EnumMachineType _MachineType)
        {
            // Only a machine flagged as the main machine of its type matches, so variants sharing
            // the type are skipped.
            return MachineContainer?.Machines?.FirstOrDefault(m => m.MachineType == _MachineType && m.IsMainMachine());
        }

        /// <summary>
        /// Returns the machine corresponding to the provided type Triberging machines
        /// Returns null if the machine is not found
        /// </summary>
        /// <param name="_MachineType"></param>
        /// <returns></returns>
        [Obsolete("Use GetRealMachineByTriType, this one can return non physical machines (machineBase)")]
        public static IMachine GetMachineByTriType(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            return MachineContainer?.Machines?.FirstOrDefault(m => m.GetMachineTriType() == _MachineType);
        }

        /// <summary>
        /// Returns the machine corresponding to the provided type Triberging machines
        /// Returns null if the machine is not found
        /// </summary>
        /// <param name="_MachineType"></param>
        /// <returns></returns>
        public static IMachine GetRealMachineByTriType(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            // Machines that are not real never match, whatever their tri type.
            return MachineContainer?.Machines?.FirstOrDefault(m => m.IsRealMachine() ? m.GetMachineTriType() == _MachineType : false);
        }
        public static IMachine GetMachineByTriType(int _MachineType)
        {
            // Numbers outside the enum's defined values return null instead of being cast to an
            // undefined member.
            if (!Enum.IsDefined(typeof(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType), _MachineType))
            {
                return null;
            }

            SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType type = (SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType)_MachineType;

            return MachineContainer?.Machines?.FirstOrDefault(m => m.GetMachineTriType() == type);
        }
        public static IMachine GetMachineByTemplate(EnumMachineTemplates _MachineType, bool _WithFilter = true)
        {
            // With the filter off, the full set is searched, so templates excluded by the current
            // configuration can still be found; either way only real machines match.
            if (_WithFilter)
                return MachineContainer?.Machines?.FirstOrDefault(m => m.GetMachineTemplate() == _MachineType && m.IsRealMachine());
            else
                return _MachineContainerAll?.Machines?.FirstOrDefault(m => m.GetMachineTemplate() == _MachineType && m.IsRealMachine());
        }
        public static IMachine GetMachineByTemplate(int _MachineType, bool _WithFilter = true)
        {
            // The same guard as the integer tri-type lookup: an undefined template number gives
            // null.
            if (!Enum.IsDefined(typeof(EnumMachineTemplates), _MachineType))
            {
                return null;
            }

            EnumMachineTemplates type = (EnumMachineTemplates)_MachineType;

            if (_WithFilter)
                return MachineContainer?.Machines?.FirstOrDefault(m => m.GetMachineTemplate() == type && m.IsRealMachine());
            else
                return _MachineContainerAll?.Machines?.FirstOrDefault(m => m.GetMachineTemplate() == type && m.IsRealMachine());
        }
        public static bool MachineExists(EnumMachineSubtype _MachineSubtype)
        {
            // Each MachineExists overload answers false when no container or machine list is
            // present, through the null-coalescing fallback.
            return MachineContainer?.Machines?.Any(m => m.GetMachineSubtype() == _MachineSubtype) ?? false;
        }
        public static bool MachineExists(EnumMachineType _MachineType)
        {
            return MachineContainer?.Machines?.Any(m => m.MachineType == _MachineType) ?? false;
        }
        public static bool MachineExists(EnumMachineFamily _MachineFamily)
        {
            return MachineContainer?.Machines?.Any(m => m.GetMachineFamily() == _MachineFamily) ?? false;
        }

        public static bool MachineExists(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            return MachineContainer?.Machines?.Any(m => m.GetMachineTriType() == _MachineType) ?? false;
        }

        /// <summary>
        /// Returns the list of the machine subtypes that belongs to a specific Machine Type
        /// The result will depend on the current configuration of the CNC
        /// </summary>
        /// <param name="_MachineType"></param>
        /// <returns></returns>
        public static IList<EnumMachineSubtype> GetMachineSubtypes(EnumMachineType _MachineType)
        {
            // Unlike the lookups above, this overload has no null guard on MachineContainer, so it
            // needs InitMachineContainer or an assigned container first.
            if(_MachineType == EnumMachineType.undefined)
            {
                //Special case, this is a support machine, for testing only
                var _MachineSubtypes = new List<EnumMachineSubtype>();
                _MachineSubtypes.Add(EnumMachineSubtype.PC10_1);
                return _MachineSubtypes;
            }

            // Only real machines contribute subtypes, in the order the filtered set enumerates
            // them.
            return MachineContainer.Machines.Where(m => m.MachineType == _MachineType && m.IsRealMachine()).Select(m => m.GetMachineSubtype()).ToList();
        }

        /// <summary>
        /// Returns the list of the machine subtypes that belongs to a specific Machine Family
        /// The result will depend on the current configuration of the CNC
        /// </summary>
        /// <param name="_MachineFamily"></param>
        /// <returns></returns>
        public static IList<EnumMachineSubtype> GetMachineSubtypes(EnumMachineFamily _MachineFamily)
        {
            if(_MachineFamily == EnumMachineFamily.family_undefined)
            {
                //Special case, this is a support family, for testing only
                var _MachineSubtypes = new List<EnumMachineSubtype>();
                _MachineSubtypes.Add(EnumMachineSubtype.PC10_1);
                return _MachineSubtypes;
            }
            // Same filtering as the type overload, keyed on family.
            return MachineContainer.Machines.Where(m => m.GetMachineFamily() == _MachineFamily && m.IsRealMachine()).Select(m => m.GetMachineSubtype()).ToList();
        }

        /// <summary>
        /// Returns the list of the machines that belongs to a specific Machine Family
        /// Only real machines are returned
        /// </summary>
        /// <param name="_MachineFamily"></param>
        /// <returns></returns>
        public static IList<IMachine> GetMachines(EnumMachineFamily _MachineFamily)
        {
            // The support family yields an empty list here, whereas GetMachineSubtypes returns
            // PC10_1 for it.
            if (_MachineFamily == EnumMachineFamily.family_undefined)
            {
                //Special case, this is a support family, for testing only
                return new List<IMachine>();
            }
            return MachineContainer.Machines.Where(m => m.GetMachineFamily() == _MachineFamily && m.IsRealMachine()).ToList();
        }

        /// <summary>
        /// Returns the list of the families of the available machines
        /// The result will depend on the current configuration of the CNC
        /// </summary>
        /// <returns></returns>
        public static IList<EnumMachineFamily> GetMachineFamilies()
        {
            // One entry is added per machine with no de-duplication, so three machines of one
            // family give that family three times, followed by family_undefined.
            var result = MachineContainer.Machines.Select(m => m.GetMachineFamily()).ToList();
            //Special case, this is a support family, for testing only
            result.Add(EnumMachineFamily.family_undefined);
            return result;
        }

        #endregion

        #region Internal loading of data

        /// <summary>
        /// Collects the machine and its ancestors root first, then replays their data in that order
        /// so a derived machine's entries replace its base's. Each merged collection is written
        /// back only when the machine is a MachineBase.
        /// </summary>
        private static void ExtractLoadedData(IMachine machine)
        {
            IList<IMachine> machineHierarchy = new List<IMachine>();
            IMachine baseMachine = machine;
            machineHierarchy.Add(baseMachine);
            // Each step looks up the base in the filtered set and inserts it at the front, so the
            // list ends up ordered root, ..., machine.
            while (baseMachine != null && baseMachine.BasedOnMachineSubType != EnumMachineSubtype.machine_undefined)
            {
                baseMachine = GetMachine(baseMachine.BasedOnMachineSubType);
                machineHierarchy.Insert(0, baseMachine);
            }

            IList<Axis> axes = new List<Axis>();
            IList<Spindle> spindles = new List<Spindle>();
            IList<Location> locations = new List<Location>();
            IList<MachineParameter> parameters = new List<MachineParameter>();
            IList<Position> positions = new List<Position>();
            IList<PresetterFormula> presetterFormulas = new List<PresetterFormula>();
            IList<ToolSystem> toolSystems = new List<ToolSystem>();
            IList<SynchronizedGroup> synchrionizedGroups = new List<SynchronizedGroup>();
            IDictionary<EnumFunctionalitiesType, bool> functionalities = new Dictionary<EnumFunctionalitiesType, bool>();
            IList<Channel> channels = new List<Channel>();
            IDictionary<int, double> accelerationFeedrates = new Dictionary<int, double>();
            IDictionary<long, List<MCodeChannel>> mCodeChannels = new Dictionary<long, List<MCodeChannel>>();
            IList<CollisionCheck> collisionChecks = new List<CollisionCheck>();
            IList<ToolsReferencePointGeometry> toolsReferencePointGeometries = new List<ToolsReferencePointGeometry>();

            // Every pass merges the next level over the accumulated result; the comparers choose
            // the key that decides when a derived entry replaces a base entry.
            foreach (IMachine current in machineHierarchy)
            {
                // Axes match by name. For example, base X, Y, Z merged with derived Y gives X, Z,
                // Y, where Y is the derived axis moved to the end.
                axes = MergeLists<Axis>(axes, current.Axes, Comparer<Axis>.Create((a, b) => string.Compare(a.Name, b.Name)));
                // Reference point geometries match on the string form of Number, not its numeric
                // order.
                toolsReferencePointGeometries = MergeLists<ToolsReferencePointGeometry>(toolsReferencePointGeometries, current.ToolsReferencePointGeometries, Comparer<ToolsReferencePointGeometry>.Create((a, b) => string.Compare(a.Number.ToString(), b.Number.ToString())));
                spindles = MergeLists<Spindle>(spindles, current.Spindles, Comparer<Spindle>.Create((a, b) => string.Compare(a.Name, b.Name)));
                locations = MergeLists<Location>(locations, current.Locations, Comparer<Location>.Create((a, b) => string.Compare(a.Name, b.Name)));
                parameters = MergeLists<MachineParameter>(parameters, current.Parameters, Comparer<MachineParameter>.Create((a, b) => string.Compare(a.Name, b.Name)));
                // This comparer only signals equality: it returns 0 exactly when ALID and
                // ToolSystemType both match, which is all MergeLists uses it for.
                toolSystems = MergeLists<ToolSystem>(toolSystems, current.ToolSystems, Comparer<ToolSystem>.Create((a, b) => a.ALID != b.ALID || a.ToolSystemType != b.ToolSystemType ? 1 : 0));
                positions = MergeLists<Position>(positions, current.Positions, Comparer<Position>.Create((a, b) => a.Number.CompareTo(b.Number)));
                presetterFormulas = MergeLists<PresetterFormula>(presetterFormulas, current.PresetterFormulas, Comparer<PresetterFormula>.Create((a, b) => a.Number.CompareTo(b.Number)));
                // Synchronized groups are not keyed: Union keeps every distinct group from all
                // levels by default equality, so base groups are never replaced.
                synchrionizedGroups = synchrionizedGroups.Union(current.SynchrionizedGroups).ToList();
                // The dictionary overload replaces a base value when the derived level defines the
                // same key.
                functionalities = MergeLists<EnumFunctionalitiesType, bool>(functionalities, current.Functionalities, Comparer<EnumFunctionalitiesType>.Create((a, b) => a.CompareTo(b)));
                // For example, base {1: 0.5} merged with derived {1: 0.8, 2: 1.0} gives {1: 0.8,
                // 2: 1.0}.
                accelerationFeedrates = MergeLists<int, double>(accelerationFeedrates, current.AccelerationFeedrates, Comparer<int>.Create((a, b) => a.CompareTo(b)));
                channels = MergeLists<Channel>(channels, current.Channels, Comparer<Channel>.Create((a, b) => a.Number.CompareTo(b.Number)));
                collisionChecks = MergeLists<CollisionCheck>(collisionChecks, current.CollisionChecks, Comparer<CollisionCheck>.Create((a, b) => string.Compare(a.Name, b.Name)));
            }

            // If the machine is not a MachineBase, none of the merged data is applied and the
            // machine keeps what it already had.
            MachineBase specificMachine = machine as MachineBase; // no problem if it's really a machineBase, this insures that the machine is MachineBase to avoid data to be double
            if (specificMachine != null)
            {
                specificMachine.SetAxes(axes);
                specificMachine.SetToolsReferencePointGeometries(toolsReferencePointGeometries);
                specificMachine.SetSpindles(spindles);
                specificMachine.SetLocations(locations);
                specificMachine.SetMachineParameters(parameters);
                specificMachine.setPositions(positions);
                specificMachine.SetPresetterFormulas(presetterFormulas);
                specificMachine.SetToolSystems(toolSystems.OrderBy(e => e.ALID).ToList()); // Order for MasterScreen refresh order
                specificMachine.SetSynchronizedGroups(synchrionizedGroups);
                specificMachine.SetMachineFunctionalities(functionalities);
                specificMachine.SetMachineVariables(accelerationFeedrates);

                specificMachine.SetChannels(channels);
                specificMachine.SetCollisionChecks(collisionChecks.ToList());

                // These three calls run only after every merged collection above has been set.
                specificMachine.setExtraData();
                specificMachine.setLinkedData();
                specificMachine.setDefaultData();
            }
            // M-codes are merged in a second pass over the same hierarchy and applied only after
            // the extra, linked and default data calls.
            foreach (IMachine current in machineHierarchy)
            {
                mCodeChannels = MergeLists<long, List<MCodeChannel>>(mCodeChannels, current.Mcodes, Comparer<long>.Create((a, b) => a.CompareTo(b)));
            }
            if (specificMachine != null)
            {
                specificMachine.SetMCodes(mCodeChannels);
            }
        }

        /// <summary>
        /// Copies outer, then for each inner item removes the first copy entry the comparer calls
        /// equal and appends the inner item. Inner items win, replaced items move to the end, and
        /// the inputs are left unmodified.
        /// </summary>
        private static IList<T> MergeLists<T>(IList<T> outer, IList<T> inner, Comparer<T> comparer)
        {
            var ret = new List<T>(outer);
            foreach (T item in inner)
            {
                // Only the first match is removed, so repeated keys already inside outer are not
                // collapsed.
                var removed = ret.FirstOrDefault(retItem => comparer.Compare(retItem, item) == 0);
                if (removed != null)
                    ret.Remove(removed);
                ret.Add(item);
            }

            return ret;
        }

        /// <summary>
        /// Dictionary form of the merge: keys are matched with the comparer rather than the
        /// dictionary's own equality, and inner values overwrite matching outer entries in a new
        /// dictionary.
        /// </summary>
        private static IDictionary<T, V> MergeLists<T, V>(IDictionary<T, V> outer, IDictionary<T, V> inner, Comparer<T> comparer)
        {
            var ret = new Dictionary<T, V>(outer);

            foreach (var key in inner.Keys)
            {
                // The existing matching key is removed before Add, because Add would throw on a
                // key already present.
                if (ret.Keys.Any(keys => comparer.Compare(keys, key) == 0))
                {
                    T removed = ret.Keys.First(item => comparer.Compare(item, key) == 0);
                    ret.Remove(removed);
                }
                ret.Add(key, inner[key]);
            }

            return ret;
        }
        #endregion

        #region PTO or ISO machine methods

        public static bool IsPTOMachineInstalled()
        {
            // Reads the filtered Machines; true if any loaded machine uses the PTO post processor.
            return Machines.Any(m => m.GetPostProcessor() == EnumPostProcessor.PtoOutput);
        }

        /// <summary>
        /// return true if machine is an (full)ISO machine template 
        /// </summary>
        /// <param name="_MachineTemplate"></param>
        /// <returns></returns>
        public static bool IsISOMachineTemplate(EnumMachineTemplates _MachineTemplate)
        {
            // Uses the unfiltered full set, so the answer does not depend on the current filter;
            // an unknown template gives false.
            var machine = GetMachineByTemplate(_MachineTemplate, false);
            if (machine != null)
            {
                return machine.GetPostProcessor() == EnumPostProcessor.ISO;
            }
            return false;
        }
        /// <summary>
        /// return true if machine is an (full)PTO machine template 
        /// </summary>
        /// <param name="_MachineTemplate"></param>
        /// <returns></returns>
        public static bool IsPTOMachineTemplate(EnumMachineTemplates _MachineTemplate)
        {
            // Same lookup as IsISOMachineTemplate, testing for the PTO post processor instead.
            var machine = GetMachineByTemplate(_MachineTemplate, false);
            if (machine != null)
            {
                return machine.GetPostProcessor() == EnumPostProcessor.PtoOutput;
            }
            return false;
        }
        /// <summary>
        /// Returns true if _Machine (or one of it's "ancestors") as a machine subtype the same as _MachineSubtypeToTest
        /// </summary>
        /// <param name="_Machine"></param>
        /// <param name="_MachineSubtypeToTest"></param>
        /// <returns></returns>
        public static bool IsMachineCompatible(IMachine _Machine, EnumMachineSubtype _MachineSubtypeToTest)
        {
            if(_Machine == null)
                return false;
            if (_Machine.GetMachineSubtype() == _MachineSubtypeToTest)
                return true;

            // Ancestors are searched in the full set, so compatibility holds even for bases
            // excluded from the filtered view; if the full set was never loaded this yields null
            // and the method returns false.
            var recursiveMachine = _MachineContainerAll?.Machines.FirstOrDefault(m => m.GetMachineSubtype() == _Machine.BasedOnMachineSubType);
            while (recursiveMachine != null)
            {
                if (recursiveMachine.GetMachineSubtype() == _MachineSubtypeToTest)
                    return true;

                // Follows BasedOnMachineSubType one level per pass until a matching subtype is
                // found or no base machine exists.
                recursiveMachine = _MachineContainerAll?.Machines.FirstOrDefault(m => m.GetMachineSubtype() == recursiveMachine.BasedOnMachineSubType);
            }
            return false;
        }

        #endregion

        public static bool IsMachineISOStandardCompatible(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            // Plain membership test against the six cached tri types.
            return ISOStandardCompatibleMachines.Contains(_MachineType);
        }
    }
}
