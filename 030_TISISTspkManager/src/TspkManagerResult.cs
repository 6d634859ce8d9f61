using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Package.Model;

namespace TISIS.TspkManager
{
    /// <summary>
    /// The result of running the TspkManager
    /// </summary>
    public class TspkManagerResult
    {
        /// <summary>
        /// The keys are the names of the machines and the values are the support packages from that machine
        /// </summary>
        private ObservableDictionary<string, ObservableCollection<SupportPackage>> machineToolSupports;
        /// <summary>
        /// The keys are the ids of the images and the values are the images in a byte array
        /// </summary>
        private Dictionary<int, byte[]> supportImages;
        private Dictionary<int, EnumMachineSubtype> machineSubTypes;

        /// <summary>
        /// Both collections start empty rather than null, so a result that found no packages or
        /// images can be read and iterated without null checks.
        /// </summary>
        public TspkManagerResult()
        {
            machineToolSupports = new ObservableDictionary<string, ObservableCollection<SupportPackage>>();
            supportImages = new Dictionary<int, byte[]>();
            machineSubTypes = new Dictionary<int, EnumMachineSubtype>();
        }

        public ObservableDictionary<string, ObservableCollection<SupportPackage>> MachineToolSupports
        {
            get { return machineToolSupports; }
            // The setter replaces the whole dictionary, so anything bound to the old instance
            // keeps watching it and does not see later changes.
            set { machineToolSupports = value; }
        }

        public Dictionary<int, byte[]> SupportImages
        {
            get { return supportImages; }
            // Any dictionary may be assigned here, including null, which undoes the empty default
            // set in the constructor.
            set { supportImages = value; }
        }

        /// <summary>
        /// The support packages by machine, under the name TspkManager fills them by.
        /// </summary>
        public ObservableDictionary<string, ObservableCollection<SupportPackage>> MachineToolSupport
        {
            get { return machineToolSupports; }
        }

        /// <summary>
        /// The keys are the numbers of the tool supports and the values the first machine subtype
        /// a package of that support was loaded for
        /// </summary>
        public Dictionary<int, EnumMachineSubtype> MachineSubTypes
        {
            get { return machineSubTypes; }
        }
    }
}
