/*
 * Keeps a working list of tool-holder support packages for one selected machine, held in
 * ToolHoldersViewModel.SupportPackages, and moves it between disk, import files and export
 * formats. LoadTspk fills the list from a system folder and a user folder. It keeps only the
 * packages whose machine subtype fits the selected machine or one of its parent subtypes, and it
 * snapshots the user packages in InitialUserTspks. ImportThp and ImportTspk merge external files
 * into the same list. Save writes the edited packages back and deletes user files whose support
 * number no longer appears, comparing against that snapshot. The export methods read the list.
 * Machine must be set before any of them, because they read its type and subtype.
 */
using ArticleEditor.Authorization;
using ArticleEditor.Model;
using ArticleEditor.Properties;
using ArticleEditor.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Obnotec.DNCLib;
using Obnotec.DNCLib.ThpArticleModel.Data;
using Obnotec.DNCLib.ThpArticleModel.Parser;
using Obnotec.DNCLib.ThpArticleModel.Writer;
using Obnotec.TISIS.Authorization;
using Obnotec.TISIS.Common.Converters;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package;
using Obnotec.TISIS.Package.Model;
using Tool = Obnotec.TISIS.Package.Model.Tool;

namespace ArticleEditor.ViewModels
{
    /// <summary>
    /// Derives from ViewModelBase and raises change notifications through
    /// PerformPropertyChangeWithoutCommand whenever a public property setter runs.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        #region private fields

        private ToolHoldersViewModel _ToolHoldersViewModel;
        private MachineBase _Machine;
        private string _MainWindowTitle;
        /// <summary>
        /// Holds the user packages as read by LoadTspk and replaced after each Save. An entry whose
        /// support number is no longer shown in the editor leads Save to delete the matching file.
        /// </summary>
        private IList<SupportPackage> _InitialUserTspks;
        private string _AppVersion;
        private bool _IsAppDebugVersion;
        /// <summary>
        /// Filled by Observ_MachinePresetter each time Machine is assigned, so it follows the
        /// current machine type.
        /// </summary>
        private bool _MachineHasPresetter;

        #endregion

        #region constructors

        /// <summary>
        /// The handler subscribed here refreshes the window title whenever the language changes.
        /// The version text is built once, at construction.
        /// </summary>
        public MainViewModel()
        {
            _ToolHoldersViewModel = new ToolHoldersViewModel();
            LocalizationManager.LanguageChanged += OnLanguageChanged;
            _InitialUserTspks = new List<SupportPackage>();
            string suffix = "";
            IsAppDebugVersion = false;
            System.Version _Version = Assembly.GetExecutingAssembly().GetName().Version;
            AppVersion = string.Format("V{0}.{1}.{2}.{3}{4}", _Version.Major, _Version.Minor, _Version.Build, _Version.Revision, suffix);
        }

        #endregion

        #region public methods

        #region public Load() methods

        /// <summary>
        /// Rebuilds the package list for the given machine. The list is not emptied here, and a
        /// support number already in it is never added twice, so packages left over from an earlier
        /// load keep their place.
        /// </summary>
        public void LoadTspk(string _SystemTspkDirectory, string _UserTspkDirectory, MachineBase _Machine)
        {
            this.ToolHoldersViewModel.ToolHolderViewModels.Clear();
            this.ToolHoldersViewModel.Machine = _Machine;

            // Both folders are filtered by the machine's DncLib type, so a package for another
            // machine type never reaches the list.
            IList<SupportPackage> _tspkSystemList = PackageManager.GetSupportPackagesInDirectory(_SystemTspkDirectory, _Machine.DncLibMachineType);
            IList<SupportPackage> _tspkUserList = PackageManager.GetSupportPackagesInDirectory(_UserTspkDirectory, _Machine.DncLibMachineType);
            // Union keeps the first of two packages that SupportPackageEqComparer treats as equal.
            // The user list comes first, so a user copy wins over the matching system package.
            List<SupportPackage> _singleToolSystemList = _tspkUserList.Union(_tspkSystemList, new SupportPackageEqComparer()).ToList();

            // Only OBNOTEC and CUSTOMER user packages are recorded. This list is what Save
            // compares against to find files to delete.
            _InitialUserTspks = _tspkUserList.Where(o => o.InfoPackage.TspkType == EnumTspkType.Obnotec || o.InfoPackage.TspkType == EnumTspkType.Customer).ToList();
            // Settings.Default.Role decides whether the parent-subtype walk below runs. For
            // SoftwareEngineer it is skipped, so only the machine's own subtype, and untyped
            // packages when that machine has no parent, are accepted.
            EnumRoles _Role = Settings.Default.Role;

            foreach (SupportPackage tsp in _singleToolSystemList)
            {
                SupportPackage _TspkLocalCopy = tsp;
                MachineBase _MachineSubtype = _Machine;
                // Packages of any other type, and those with support number 0 or below, are read
                // from disk but never shown.
                if (_TspkLocalCopy.InfoPackage.TspkType == EnumTspkType.Customer || _TspkLocalCopy.InfoPackage.TspkType == EnumTspkType.Obnotec)
                {
                    if (_TspkLocalCopy.InfoPackage.SupportNumber > 0)
                    {
                        if (_Role != EnumRoles.SoftwareEngineer)
                        {
                            // Climbs from the selected machine towards its root subtype, looking
                            // each parent up in DatabaseManager.MachineContainer. At each level a
                            // package for that subtype is added unless its support number is
                            // already present. The climb stops at a machine whose
                            // ParentMachineSubtype is None.
                            while (_MachineSubtype != null && _MachineSubtype.ParentMachineSubtype != EnumMachineSubtype.None)
                            {
                                if (_TspkLocalCopy.InfoPackage.MachineSubType == _MachineSubtype.MachineSubtype 
                                    && this.ToolHoldersViewModel.SupportPackages.FirstOrDefault(o => o.InfoPackage.SupportNumber == _TspkLocalCopy.InfoPackage.SupportNumber) == null)
                                    this.ToolHoldersViewModel.SupportPackages.Add(_TspkLocalCopy);
                                // The parent is found by matching the parent's subtype against
                                // every machine in the container, and the first such machine is
                                // taken.
                                _MachineSubtype = DatabaseManager.MachineContainer.Machines.FirstOrDefault(o => o.MachineSubtype == _MachineSubtype.ParentMachineSubtype) as MachineBase;
                            }
                        }
                        // After the walk _MachineSubtype is the root machine, or the selected
                        // machine when the walk was skipped. A package for that level is added
                        // here.
                        if (_TspkLocalCopy.InfoPackage.MachineSubType == _MachineSubtype.MachineSubtype 
                            && this.ToolHoldersViewModel.SupportPackages.FirstOrDefault(o => o.InfoPackage.SupportNumber == _TspkLocalCopy.InfoPackage.SupportNumber) == null)
                            this.ToolHoldersViewModel.SupportPackages.Add(_TspkLocalCopy);
                        // A package with no subtype is claimed by the root level. Example:
                        // selected machine B has parent A, and A has no parent. An untyped package
                        // gets subtype A written into its InfoPackage, which changes the loaded
                        // object, and is then added.
                        if (_TspkLocalCopy.InfoPackage.MachineSubType == EnumMachineSubtype.None && _MachineSubtype.ParentMachineSubtype == EnumMachineSubtype.None)
                        {
                            _TspkLocalCopy.InfoPackage.MachineSubType = _MachineSubtype.MachineSubtype;
                            if (this.ToolHoldersViewModel.SupportPackages.FirstOrDefault(o => o.InfoPackage.SupportNumber == _TspkLocalCopy.InfoPackage.SupportNumber) == null)
                                this.ToolHoldersViewModel.SupportPackages.Add(_TspkLocalCopy);
                        }
                    }
                }
            }
        }

        #endregion

        #region public Save() method

        /// <summary>
        /// Writes each modified package the user may create to
        /// "&lt;UserTspkDirectory&gt;\&lt;machine subtype&gt;". Then it deletes the files in that
        /// folder for snapshot packages that no longer appear, and takes a new snapshot.
        /// </summary>
        public void Save()
        {
            string _UserTspkDirectoryPath = Settings.Default.UserTspkDirectory;
            var _MachineSubtypeUserTspkPath = string.Format(@"{0}\{1}", _UserTspkDirectoryPath, Machine.MachineSubtype);
            // Directory.CreateDirectory returns the existing folder without error when it is
            // already there, so the first save for a subtype also creates its folder.
            var _DirectoryInfo = Directory.CreateDirectory(_MachineSubtypeUserTspkPath);

            // Runs before any package is checked or written, so the packages carry the tool state
            // of the view models when they are saved.
            ToolHoldersViewModel.UpdateActiveTools();

            foreach (SupportPackage tsp in ToolHoldersViewModel.SupportPackages)
            {
                // && binds tighter than ||, so a package is written only when the user holds the
                // create permission that matches its own type (OBNOTEC or CUSTOMER). Packages of
                // any other type are never saved here.
                if (AuthorizationManager.IsGranted(EnumPermissions.CreateObnotecSupport.ToString()) && tsp.InfoPackage.TspkType == EnumTspkType.Obnotec ||
                   AuthorizationManager.IsGranted(EnumPermissions.CreateCustomerSupport.ToString()) && tsp.InfoPackage.TspkType == EnumTspkType.Customer)
                {
                    // Unmodified packages are skipped, so their version numbers and files stay
                    // unchanged.
                    if (tsp.CommandManager.IsModified)
                    {
                        // Translations are copied into the package before it is serialized.
                        SupportPackageHelper.CopyToolSupportTranslations(tsp);
                        // The file name must match the one built for deletion further down, which
                        // uses InfoPackage.SupportNumber rather than
                        // ToolSupports[0].SupportNumber. Support number 1234 gives "<user
                        // dir>\<subtype>\Support_1234.tspk".
                        var _Filename = string.Format(@"{0}\Support_{1}.tspk",
                           _MachineSubtypeUserTspkPath,
                           tsp.InfoPackage.SupportNumber);

                        // Every save bumps the stored version by one, e.g. version 4 is written as
                        // 5. The in-memory package keeps the new number.
                        tsp.InfoPackage.VersionNumber += 1;
                        PackageManager.Save(tsp, _Filename);
                        // Clears the modified flag, so the next Save skips this package unless it
                        // is edited again.
                        tsp.CommandManager.ResetModified();
                    }
                }
            }

            // Deletion pass over the snapshot, gated by the same type and permission pairing as
            // the write loop. A package is removed when no tool holder view model shows its
            // support number.
            foreach (SupportPackage tsp in InitialUserTspks)
            {
                if ((AuthorizationManager.IsGranted(EnumPermissions.CreateObnotecSupport.ToString()) && tsp.InfoPackage.TspkType == EnumTspkType.Obnotec) ||
                    (AuthorizationManager.IsGranted(EnumPermissions.CreateCustomerSupport.ToString()) && tsp.InfoPackage.TspkType == EnumTspkType.Customer))
                {
                    if (ToolHoldersViewModel.ToolHolderViewModels.FirstOrDefault(o => o.ToolSupport.SupportNumber == tsp.InfoPackage.SupportNumber) == null)
                    {
                        // Uses the same "Support_<number>.tspk" name as the write loop.
                        // File.Delete does not throw when the file is already absent.
                        File.Delete(string.Format(@"{0}\Support_{1}.tspk",
                        _MachineSubtypeUserTspkPath,
                        tsp.InfoPackage.SupportNumber));
                    }
                }
            }
            // The new snapshot is a fresh list holding the same package objects that are shown
            // now, so the next Save compares against the state just written.
            InitialUserTspks = new List<SupportPackage>(ToolHoldersViewModel.SupportPackages);
        }

        #endregion

        #region public Import() methods

        /// <summary>
        /// Reads a THP file through the parser that DNCParserFactory picks for it. The file's
        /// packages are merged into the list: a package whose support number is already shown
        /// updates the existing one, and any other package is added as new.
        /// </summary>
        public void ImportThp(string _Filename)
        {
            ToolHolderPackage _thp = DNCParserFactory.GetParserForFile(_Filename).GetToolHolderPackage(_Filename);

            // The machine type must match exactly. An untyped THP is refused on the next check,
            // before any package is touched.
            if (_thp.MachineType != Machine.DncLibMachineType)
                throw new Exception(string.Format(LocalizationManager.GetLocalizedString("ArticleIncompatibleMachineType"), Machine.DncLibMachineType, _thp.MachineType));

            if (_thp.MachineSubType == EnumMachineSubtype.None)
                throw new Exception(string.Format(LocalizationManager.GetLocalizedString("ArticleSubtypeNotSupported"), Machine.MachineSubtype));

            IList<SupportPackage> _actualSupportPackages = ToolHoldersViewModel.SupportPackages;
            // One THP may yield several support packages. Each one is handled on its own in the
            // loop below.
            IList<SupportPackage> _supportPackagesToImport = ToolHolderPackageConverter.FromToolHolderPackage(_thp);
            IList<string> _notImportedToolHolders = new List<string>();

            EnumRoles _Role = Settings.Default.Role;

            // Same ancestor walk as LoadTspk. Example: chain C→B→A with C selected. A THP for B
            // matches on the second step and breaks. A THP for A ends the loop at A and matches on
            // the check after it.
            bool SubMachineCheck = false;
            MachineBase _MachineSubtype = Machine;
            if (_Role != EnumRoles.SoftwareEngineer)
            {
            while (_MachineSubtype != null && _MachineSubtype.ParentMachineSubtype != EnumMachineSubtype.None)
            {
                if (_thp.MachineSubType == _MachineSubtype.MachineSubtype)
                {
                    SubMachineCheck = true;
                    break;
                }
                _MachineSubtype = DatabaseManager.MachineContainer.Machines.FirstOrDefault(o => o.MachineSubtype == _MachineSubtype.ParentMachineSubtype) as MachineBase;
            }
            }
            // Checks the level where the walk stopped: the root, the matched level, or the
            // selected machine for SoftwareEngineer.
            if (_MachineSubtype != null)
            {
                if (_thp.MachineSubType == _MachineSubtype.MachineSubtype)
                {
                    SubMachineCheck = true;
                }
            }
            if (SubMachineCheck)
            {
                foreach (var supportPackageToImport in _supportPackagesToImport)
                {
                    // Without the permission, OBNOTEC articles are collected instead of aborting
                    // the import. The permitted ones are still imported, and the skipped numbers
                    // are reported at the end.
                    if (supportPackageToImport.InfoPackage.TspkType == EnumTspkType.Obnotec)
                    {
                        if (!AuthorizationManager.IsGranted(EnumPermissions.CreateObnotecSupport.ToString()))
                        {
                            _notImportedToolHolders.Add(supportPackageToImport.InfoPackage.SupportNumber.ToString());
                            continue;
                        }
                    }
                    // Entries with support number 0 or below are skipped without being reported.
                    if (supportPackageToImport.InfoPackage.SupportNumber > 0)
                    {
                        SupportPackage _actualSupportPackage = _actualSupportPackages.FirstOrDefault(o => o.InfoPackage.SupportNumber == supportPackageToImport.InfoPackage.SupportNumber);
                        if (_actualSupportPackage != null)
                        {
                            // An existing package is updated in place rather than replaced, so its
                            // other data and its view models stay.
                            this.CopyToEquals(supportPackageToImport, _actualSupportPackage);
                        }
                        else
                        {
                            SupportPackageHelper.CreateLocalizedStrings(supportPackageToImport);
                            SupportPackageHelper.SetDefaultToolHolderImage(supportPackageToImport);
                            // Before the package is added, each tool gets its position from its
                            // order in the position's tool list.
                            SetCorrectTrimming(supportPackageToImport);

                            // The new package is tagged with the selected machine's subtype, not
                            // with the THP subtype, which may be an ancestor.
                            supportPackageToImport.InfoPackage.MachineSubType = Machine.MachineSubtype;
                            this.ToolHoldersViewModel.SupportPackages.Add(supportPackageToImport);
                        }
                    }
                }
            }
            else
            {
                throw new Exception(string.Format(LocalizationManager.GetLocalizedString("ErrorMachineSubTypeNotCompatible")));
            }
            // Thrown only after every allowed package is merged, so the list is already changed
            // when the caller sees the exception listing the skipped numbers.
            if (_notImportedToolHolders.Count > 0)
            {
                throw new Exception(string.Format(LocalizationManager.GetLocalizedString("CannotImportToolHoldersMessage"), string.Join(", ", _notImportedToolHolders)));
            }
        }

        /// <summary>
        /// Opens every file first and merges afterwards. An exception thrown inside the loop
        /// therefore leaves SupportPackages untouched, even for files that were accepted before it.
        /// </summary>
        public void ImportTspk(IList<string> _Filenames)
        {
            IList<SupportPackage> _actualSupportPackages = ToolHoldersViewModel.SupportPackages;
            IList<SupportPackage> _supportPackageToImport = new List<SupportPackage>();
            IList<string> _notImportedToolHolders = new List<string>();
            EnumRoles _Role = Settings.Default.Role;

            foreach (var _Filename in _Filenames)
            {
                SupportPackage spToImport = PackageManager.Open(_Filename);
                // The source path is stored on the package's InfoPackage.
                spToImport.InfoPackage.TspkFileName = _Filename;
                // Files with support number 0 or below are dropped silently.
                if (spToImport.InfoPackage.SupportNumber > 0)
                {
                    if (spToImport.InfoPackage.TspkType == EnumTspkType.Obnotec)
                    {
                        if (!AuthorizationManager.IsGranted(EnumPermissions.CreateObnotecSupport.ToString()))
                        {
                            _notImportedToolHolders.Add(spToImport.InfoPackage.SupportNumber.ToString());
                            continue;
                        }
                    }
                    // A wrong machine type or an unsupported package type aborts the whole import.
                    // A missing permission or an incompatible subtype only records the support
                    // number and continues.
                    if (!spToImport.InfoPackage.MachineTypes.Contains(Machine.DncLibMachineType))
                    {
                        throw new Exception(string.Format(LocalizationManager.GetLocalizedString("ErrorDifferentMachineTypeOnTspk"), Machine,
                            _Filename, spToImport.InfoPackage.MachineTypes.FirstOrDefault()));
                    }
                    else if (spToImport.InfoPackage.TspkType != EnumTspkType.Customer
                        && spToImport.InfoPackage.TspkType != EnumTspkType.Obnotec)
                    {
                        throw new NotSupportedException(string.Format(LocalizationManager.GetLocalizedString("ErrorTspkTypeNotSupported"), spToImport.InfoPackage.TspkType));
                    }

                    // Same walk as ImportThp. The compatible subtypes are the current one and, for
                    // roles other than SoftwareEngineer, its ancestors.
                    MachineBase _MachineSubtype = Machine;
                    bool SubMachineCheck = false;

                    if (_Role != EnumRoles.SoftwareEngineer)
                    {
                        while (_MachineSubtype.ParentMachineSubtype != EnumMachineSubtype.None)
                        {
                            if (_MachineSubtype.MachineSubtype == spToImport.InfoPackage.MachineSubType)
                            {
                                SubMachineCheck = true;
                                break;
                            }
                            _MachineSubtype = DatabaseManager.MachineContainer.Machines.FirstOrDefault(o => o.MachineSubtype == _MachineSubtype.ParentMachineSubtype) as MachineBase;
                        }
                    }

                    if (_MachineSubtype.MachineSubtype == spToImport.InfoPackage.MachineSubType)
                        SubMachineCheck = true;

                    if (!SubMachineCheck)
                    {
                        _notImportedToolHolders.Add(spToImport.InfoPackage.SupportNumber.ToString());
                        continue;
                    }

                    _supportPackageToImport.Add(spToImport);
                }
            }


            // Imported packages come first in the Union, so each replaces any current package that
            // SupportPackageEqComparer treats as equal. If two imported files are equal, the
            // earlier one wins.
            var nAllSp = _supportPackageToImport.Union(_actualSupportPackages, new SupportPackageEqComparer()).ToList();

            // The list is rebuilt sorted by support number, e.g. 12, 3, 7 becomes 3, 7, 12.
            this.ToolHoldersViewModel.SupportPackages.RemoveAll();
            foreach (var sp in nAllSp.OrderBy(o => o.InfoPackage.SupportNumber).ToList())
                this.ToolHoldersViewModel.SupportPackages.Add(sp);

            // Raised after the merge, so the accepted files are already in the list.
            if (_notImportedToolHolders.Count > 0)
            {
                throw new Exception(string.Format(LocalizationManager.GetLocalizedString("CannotImportToolHoldersMessage"), string.Join(", ", _notImportedToolHolders)));
            }
        }
        #endregion

        #region public Export() methods

        /// <summary>
        /// The version number rises on the in-memory package as well as in the written file, e.g. 4
        /// becomes 5.
        /// </summary>
        public void ExportTspk(SupportPackage _SupportPackage, string _Filename)
        {
            _SupportPackage.InfoPackage.VersionNumber += 1;
            PackageManager.Save(_SupportPackage, _Filename);
        }

        /// <summary>
        /// Builds one block of text for a package's first ToolSupport. It walks the machine's tool
        /// systems and their positions in number order. For each position the package defines, it
        /// writes one record per tool in tool-number order. A record is 19 lines of one field each,
        /// followed by a line holding "", the same layout as the header in ExportToolHolderInCsv.
        /// </summary>
        private StringBuilder AppendToolSupportOnCSV(SupportPackage _SupportPackage)
        {
            const string _LineBreackChar = "\n";

            StringBuilder _StringBuilder = new StringBuilder();

            ToolSupport _ToolSupport = _SupportPackage.ToolSupports[0];

            string _ToolSupportNumber = _SupportPackage.InfoPackage.SupportNumber.ToString();
            string _ToolSupportOptionNumber = _SupportPackage.InfoPackage.OptionNumber;
            // Description and usage text are looked up by string name in the language file for the
            // current LCID. When the file or string is missing they are null, and concatenating
            // null writes an empty line.
            LanguageFile _ActiveLanguageFile = _SupportPackage.LanguageFiles.FirstOrDefault(o => o.LCID == LocalizationManager.CurrentLanguage.LCID);
            string _ToolSupportDescription = _ActiveLanguageFile?.Strings.FirstOrDefault(o => o.Name == _SupportPackage.InfoPackage.Description)?.Value;
            string _ToolSupportUseInformation = _ActiveLanguageFile?.Strings.FirstOrDefault(o => o.Name == _SupportPackage.InfoPackage.UseInformations)?.Value;

            foreach (var _ToolSystem in Machine.ToolSystems)
            {
                string _ToolSystemDescription = LocalizationManager.GetLocalizedString(_ToolSystem.Description, false);
                // Reset for each tool system, so the system name is written only in the first
                // record of that system, and later records get an empty line. The value -1 makes
                // the first position differ from any non-negative position number.
                string _PreviousToolSystemDescription = "";
                int _PreviousToolHolderPositionNumber = -1;
                foreach (var _Position in _ToolSystem.Positions.OrderBy(o => o.Number))
                {
                    ToolSupportPosition _ToolSupportPosition = _ToolSupport.Positions.FirstOrDefault(o => o.PositionNumber == _Position.Number);
                    if (_ToolSupportPosition != null)
                    {
                        foreach (var _Tool in _ToolSupportPosition.Tools.OrderBy(o => o.ToolNumber))
                        {
                            #region build line

                            // Outil Support
                            if (string.IsNullOrEmpty(_ToolSupportNumber))
                            {
                                _StringBuilder.Append(_ToolSupportNumber + _LineBreackChar);
                            }
                            else
                            {
                                // Support number, option, description and usage text appear only
                                // in the package's first record. Each variable is emptied after
                                // its first write, so later records carry empty lines in those
                                // fields.
                                _StringBuilder.Append(_ToolSupportNumber + _LineBreackChar);
                                _ToolSupportNumber = "";
                            }

                            // Option Support
                            if (string.IsNullOrEmpty(_ToolSupportOptionNumber))
                            {
                                _StringBuilder.Append(_ToolSupportOptionNumber + _LineBreackChar);
                            }
                            else
                            {
                                _StringBuilder.Append(_ToolSupportOptionNumber + _LineBreackChar);
                                _ToolSupportOptionNumber = "";
                            }

                            // Dénomination Poste
                            if (string.IsNullOrEmpty(_ToolSupportDescription))
                            {
                                _StringBuilder.Append(_ToolSupportDescription + _LineBreackChar);
                            }
                            else
                            {
                                _StringBuilder.Append(_ToolSupportDescription + _LineBreackChar);
                                _ToolSupportDescription = "";
                            }

                            if (string.IsNullOrEmpty(_ToolSupportUseInformation))
                            {
                                _StringBuilder.Append(_ToolSupportUseInformation + _LineBreackChar);
                            }
                            else
                            {
                                _StringBuilder.Append(_ToolSupportUseInformation + _LineBreackChar);
                                _ToolSupportUseInformation = "";
                            }

                            // Dénomination Porte outil
                            if (_ToolSystemDescription != _PreviousToolSystemDescription)
                            {
                                // Written only on the first record of each tool system. Later
                                // records in the same system get an empty line, so the column
                                // count stays fixed.
                                _StringBuilder.Append(LocalizationManager.GetLocalizedString(_ToolSystem.Description, false) + _LineBreackChar);
                                _PreviousToolSystemDescription = _ToolSystemDescription;
                            }
                            else
                            {
                                _StringBuilder.Append(_LineBreackChar);
                            }
                            
                            // Emplacement Porte outil
                            if (_ToolSupportPosition.PositionNumber != _PreviousToolHolderPositionNumber)
                            {
                                // Position number and reference list are written once per
                                // position.
                                _StringBuilder.Append(_ToolSupportPosition.PositionNumber.ToString() + _LineBreackChar);

                                String _ReferenceList = "";
                                foreach (ToolSupportLocation _ToolSupportLocation in _ToolSupportPosition.ToolSupportLocations.OrderBy(o => o.LocationReference))
                                {
                                    // For references that contain the machine prefix, the prefix
                                    // length is cut off and the rest is parsed as an integer. That
                                    // drops leading zeros: with prefix "R", "R007" and "R12" give
                                    // "7,12". A rest that is not numeric makes int.Parse throw.
                                    if (_ToolSupportLocation.LocationReference.Contains(MachineHelper.GetReferenceNamePrefix()))
                                    {
                                        _ReferenceList += int.Parse(_ToolSupportLocation.LocationReference.Substring(MachineHelper.GetReferenceNamePrefix().Length)).ToString() + ",";
                                    }
                                }
                                if(_ReferenceList.Length > 0)
                                {
                                    // Removes the trailing comma left by the loop.
                                    _ReferenceList = _ReferenceList.Remove(_ReferenceList.Length - 1, 1);
                                }
                                _StringBuilder.Append(_ReferenceList + _LineBreackChar);

                                _PreviousToolHolderPositionNumber = _ToolSupportPosition.PositionNumber;
                            }
                            else
                            {
                                // Two empty lines stand in for the position number and the
                                // reference list on the further tools of the same position.
                                _StringBuilder.Append(_LineBreackChar + _LineBreackChar);
                            }

                            //N°
                            _StringBuilder.Append(_Tool.ToolNumber.ToString() + _LineBreackChar);

                            //X
                            _StringBuilder.Append(_Tool.MachineGeometry.XGeometry.ToString() + _LineBreackChar);

                            //Y
                            _StringBuilder.Append(_Tool.MachineGeometry.YGeometry.ToString() + _LineBreackChar);

                            //Z
                            _StringBuilder.Append(_Tool.MachineGeometry.ZGeometry.ToString() + _LineBreackChar);

                            //X1
                            _StringBuilder.Append(_Tool.Geometries[0].XGeometry.ToString() + _LineBreackChar);

                            //Z1
                            _StringBuilder.Append(_Tool.Geometries[0].YGeometry.ToString() + _LineBreackChar);

                            //C1
                            _StringBuilder.Append(_Tool.Geometries[0].ZGeometry.ToString() + _LineBreackChar);

                            //Inverse X
                            string _SimpleInverse = _Tool.InversePositionAxisX ? LocalizationManager.GetLocalizedString("CsvFieldYes", false) : LocalizationManager.GetLocalizedString("CsvFieldNo", false);
                            // The yes/no flags are written as localized words, so the output
                            // depends on the current language.
                            _StringBuilder.Append(_SimpleInverse + _LineBreackChar);

                            //Inverse Z
                            _SimpleInverse = _Tool.InversePositionAxisY ? LocalizationManager.GetLocalizedString("CsvFieldYes", false) : LocalizationManager.GetLocalizedString("CsvFieldNo", false);
                            _StringBuilder.Append(_SimpleInverse + _LineBreackChar);

                            //Inverse C
                            _SimpleInverse = _Tool.InversePositionAxisZ ? LocalizationManager.GetLocalizedString("CsvFieldYes", false) : LocalizationManager.GetLocalizedString("CsvFieldNo", false);
                            _StringBuilder.Append(_SimpleInverse + _LineBreackChar);

                            //Rotative
                            _SimpleInverse = _Tool.IsRotating ? LocalizationManager.GetLocalizedString("CsvFieldYes", false) : LocalizationManager.GetLocalizedString("CsvFieldNo", false);
                            _StringBuilder.Append(_SimpleInverse + _LineBreackChar);

                            //Ratio Rotation
                            _StringBuilder.Append(_Tool.RotationRatio.ToString() + _LineBreackChar);

                            // Terminates the record. The header ends with the same line.
                            _StringBuilder.Append("\"\"\n");

                            #endregion
                        }
                    }
                }
            }
            return _StringBuilder;
        }

        /// <summary>
        /// FileMode.Create replaces an existing file, and FileShare.None keeps other handles out
        /// while writing. The whole text is built in memory and written in one call.
        /// </summary>
        public void ExportToolHolderInCsv(IList<SupportPackage> _SupportPackages, string _Filename)
        {

            using (FileStream fs = new FileStream(_Filename, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                const string _LineBreackChar = "\n";


                StringBuilder _StringBuilder = new StringBuilder();


                // Entete
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("ToolHolder", false) + _LineBreackChar);
                // Each header field takes its own line, in the same order as the record fields in
                // AppendToolSupportOnCSV.
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("Variant", false) + _LineBreackChar);
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("DenominationPoste", false) + _LineBreackChar);
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("UsageInformation", false) + _LineBreackChar);
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("ToolSystem", false) + _LineBreackChar);
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("ToolHolderSite", false) + _LineBreackChar);
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("RefToolHolderPosition", false) + _LineBreackChar);
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("ToolNumber", false) + _LineBreackChar);

                // The localized string is used as a format pattern with the axis letter as {0}. If
                // it has no placeholder the letter is lost, and a stray brace makes AppendFormat
                // throw a FormatException.
                string _IterationString = LocalizationManager.GetLocalizedString("<Iteration>", false);
                _StringBuilder.AppendFormat(_IterationString + _LineBreackChar, "X");
                _StringBuilder.AppendFormat(_IterationString + _LineBreackChar, "Y");
                _StringBuilder.AppendFormat(_IterationString + _LineBreackChar, "Z");

                string _Iteration2String = LocalizationManager.GetLocalizedString("<Iteration>", false);
                _StringBuilder.AppendFormat(_Iteration2String + _LineBreackChar, "X");
                _StringBuilder.AppendFormat(_Iteration2String + _LineBreackChar, "Y");
                _StringBuilder.AppendFormat(_Iteration2String + _LineBreackChar, "Z");

                string _InverseString = LocalizationManager.GetLocalizedString("<InverseString>", false);
                _StringBuilder.AppendFormat(_InverseString + _LineBreackChar, "X");
                _StringBuilder.AppendFormat(_InverseString + _LineBreackChar, "Y");
                _StringBuilder.AppendFormat(_InverseString + _LineBreackChar, "Z");

                _StringBuilder.Append(LocalizationManager.GetLocalizedString("TurningDirection", false) + _LineBreackChar);
                _StringBuilder.Append(LocalizationManager.GetLocalizedString("RotationFraction", false) + _LineBreackChar);

                // Matches the line that ends each record.
                _StringBuilder.Append("\"\"\n");

                // Packages are written in support-number order, whatever their order in the list.
                foreach (SupportPackage _SupportPackage in _SupportPackages.OrderBy(o => o.InfoPackage.SupportNumber))
                {
                    _StringBuilder.Append(AppendToolSupportOnCSV(_SupportPackage));
                }

                // The text is encoded to UTF-8 and written to the stream in one call.
                Byte[] info = new UTF8Encoding(true).GetBytes(_StringBuilder.ToString());
                fs.Write(info, 0, info.Length);
            }
        }

        public void ExportXlsx(string _Filename)
        {
            // The service receives the current package list and machine and does all of the
            // workbook writing.
            IArticlesExportService _ToolHolderExportService = new ExcelArticlesExportService(ToolHoldersViewModel.SupportPackages, Machine);
            _ToolHolderExportService.ExportToFile(_Filename);
        }

        public void ExportThp(SupportPackage _SupportPackage, string _Filename)
        {
            // The single package is wrapped in a list. It is converted with the unit from settings
            // and the channel count for the machine type.
            ToolHolderPackage _ToolHolderPackage = _ToolHolderPackage = ToolHolderPackageConverter.ToToolHolderPackage(new List<SupportPackage>() { _SupportPackage }, Settings.Default.Unit, MachineHelper.GetChannelNumber(Machine.DncLibMachineType));
            _ToolHolderPackage.Date = DateTime.Today;
            // The writer is chosen by machine type, so the output format follows the selected
            // machine rather than the package.
            DNCWriterFactory.GetWriterForMachineType(Machine.DncLibMachineType).WriteToolHolderPackage( _ToolHolderPackage, 9996, _Filename);
        }

        public void ExportAllThp(string _Filename)
        {
            // Same conversion as ExportThp, applied to the whole current list.
            ToolHolderPackage _ToolHolderPackage = _ToolHolderPackage = ToolHolderPackageConverter.ToToolHolderPackage(ToolHoldersViewModel.SupportPackages, Settings.Default.Unit, MachineHelper.GetChannelNumber(Machine.DncLibMachineType));
            _ToolHolderPackage.Date = DateTime.Today;
            DNCWriterFactory.GetWriterForMachineType(Machine.DncLibMachineType).WriteToolHolderPackage(_ToolHolderPackage, 9996, _Filename);
        }

        #endregion

        #endregion

        #region public override methods

        /// <summary>
        /// Only ToolHoldersViewModel is cloned. Machine, title, snapshot and version come from the
        /// constructor, which also subscribes the copy to language changes.
        /// </summary>
        public override object Clone()
        {
            return new MainViewModel
            {
               ToolHoldersViewModel = (ToolHoldersViewModel)ToolHoldersViewModel.Clone()
            };
        }

        #endregion

        #region Observ methods

        private void Observ_MachinePresetter()
        {
            // Reads Machine.DncLibMachineType, so Machine must be set when this runs. It is called
            // only from the Machine setter.
            this.MachineHasPresetter = MachineHelper.HasPresetter(this.Machine.DncLibMachineType);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Applies the position numbering to every position of every ToolSupport in the package.
        /// </summary>
        private void SetCorrectTrimming(SupportPackage _newSupportPackage)
        {
            foreach (var toolSupport in _newSupportPackage.ToolSupports)
            {
                SetCorrectTrimming(toolSupport);
            }
        }

        /// <summary>
        /// Numbers tools in reverse list order within each position. Three tools get ToolPosition
        /// 2, 1 and 0.
        /// </summary>
        private void SetCorrectTrimming(ToolSupport toolSupport)
        {
            foreach (var supportPosition in toolSupport.Positions)
            {
                int toolPosition = 1;
                foreach (var tool in supportPosition.Tools)
                {
                    tool.ToolPosition = (supportPosition.Tools.Count) - toolPosition;
                    toolPosition++;
                }
            }
        }

        /// <summary>
        /// Same numbering rule for a single position.
        /// </summary>
        private void SetCorrectTrimming(ToolSupportPosition supportPosition)
        {
            int toolPosition = 1;
            foreach (var tool in supportPosition.Tools)
            {
                tool.ToolPosition = (supportPosition.Tools.Count) - toolPosition;
                toolPosition++;
            }
        }

        /// <summary>
        /// Merges an imported package into the one already shown, matching ToolSupports by
        /// SupportNumber. An imported ToolSupport with no match is ignored, not added.
        /// </summary>
        private void CopyToEquals(SupportPackage _NewSupportPackage, SupportPackage _ActualSupportPackage)
        {
            foreach (ToolSupport newToolSupport in _NewSupportPackage.ToolSupports)
            {
                ToolSupport actualToolSupport = _ActualSupportPackage.ToolSupports.FirstOrDefault(o => o.SupportNumber == newToolSupport.SupportNumber);
                if (actualToolSupport != null)
                {
                    actualToolSupport.TmiDescription = newToolSupport.TmiDescription;
                    foreach (ToolSupportPosition newToolSupportPosition in newToolSupport.Positions)
                    {
                        // A position missing from the package is taken from the matching holder's
                        // fixation-point view model. If none is found there either, the imported
                        // position is skipped.
                        ToolSupportPosition actualToolHolderPosition = actualToolSupport.Positions.FirstOrDefault(o => o.PositionNumber == newToolSupportPosition.PositionNumber);
                        if (actualToolHolderPosition == null)
                        {
                            actualToolHolderPosition = this.ToolHoldersViewModel.ToolHolderViewModels.FirstOrDefault(o => o.Number == actualToolSupport.SupportNumber)?.ToolHolderFixationPointViewModels.FirstOrDefault(o => o.ToolSupportPosition.PositionNumber == newToolSupportPosition.PositionNumber)?.ToolSupportPosition;
                            if (actualToolHolderPosition != null)
                            {
                                // Pads the position with new Tool objects until it has as many
                                // tools as the import. ToolNumbering is then copied by index, so
                                // the tool match below finds every imported tool.
                                if (actualToolHolderPosition.Tools.Count < newToolSupportPosition.Tools.Count)
                                {
                                    int countToolsToCreate = newToolSupportPosition.Tools.Count - actualToolHolderPosition.Tools.Count;
                                    for (int i = 0; i < countToolsToCreate; i++)
                                    {
                                        actualToolHolderPosition.Tools.Add(new Tool());
                                    }
                                }
                                for (int j = 0; j < newToolSupportPosition.Tools.Count; j++)
                                {
                                    Tool newTool = newToolSupportPosition.Tools[j];
                                    actualToolHolderPosition.Tools[j].ToolNumbering = newTool.ToolNumbering;
                                }
                                actualToolSupport.Positions.Add(actualToolHolderPosition);
                            }
                        }
                        if (actualToolHolderPosition != null)
                        {
                            // The presetter settings are copied whether the position already
                            // existed or was just added.
                            actualToolHolderPosition.PresetterConfig.IsPresettable = newToolSupportPosition.PresetterConfig.IsPresettable;
                            actualToolHolderPosition.PresetterConfig.XFormulaNumber = newToolSupportPosition.PresetterConfig.XFormulaNumber;
                            actualToolHolderPosition.PresetterConfig.YFormulaNumber = newToolSupportPosition.PresetterConfig.YFormulaNumber;
                            actualToolHolderPosition.PresetterConfig.ZFormulaNumber = newToolSupportPosition.PresetterConfig.ZFormulaNumber;
                            foreach (Tool newTool in newToolSupportPosition.Tools)
                            {
                                // Tools are matched by ToolNumbering. An imported tool with no
                                // match is dropped.
                                Tool actualTool = actualToolHolderPosition.Tools.FirstOrDefault(o => o.ToolNumbering == newTool.ToolNumbering);
                                if (actualTool != null)
                                {
                                    actualTool.ToolNumber = newTool.ToolNumber;
                                    actualTool.MachineGeometry.XGeometry = newTool.MachineGeometry.XGeometry;
                                    actualTool.MachineGeometry.YGeometry = newTool.MachineGeometry.YGeometry;
                                    actualTool.MachineGeometry.ZGeometry = newTool.MachineGeometry.ZGeometry;
                                    actualTool.IsRotating = newTool.IsRotating;
                                    actualTool.RotationRatio = newTool.RotationRatio;
                                    // Ghost channels are combined: missing ones are added and
                                    // existing ones are kept.
                                    foreach (int ghostChannel in newTool.GhostChannels)
                                    {
                                        if (!actualTool.GhostChannels.Contains(ghostChannel))
                                            actualTool.GhostChannels.Add(ghostChannel);
                                    }
                                    // Geometries are copied by index only where the existing tool
                                    // has that index. With 3 imported and 2 existing, indexes 0
                                    // and 1 are updated and the third is dropped.
                                    for (int z = 0; z < newTool.Geometries.Count; z++)
                                    {
                                        var newGeometry = newTool.Geometries[z];
                                        var toActualGeometry = actualTool.Geometries.ElementAtOrDefault(z);
                                        if (toActualGeometry != null)
                                        {
                                            toActualGeometry.XGeometry = newGeometry.XGeometry;
                                            toActualGeometry.YGeometry = newGeometry.YGeometry;
                                            toActualGeometry.ZGeometry = newGeometry.ZGeometry;
                                            toActualGeometry.FourthGeometry = newGeometry.FourthGeometry;
                                        }
                                    }
                                    for (int z = 0; z < newTool.PresetterGeometries.Count; z++)
                                    {
                                        var newGeometry = newTool.PresetterGeometries[z];
                                        var toActualGeometry = actualTool.PresetterGeometries.ElementAtOrDefault(z);
                                        if (toActualGeometry != null)
                                        {
                                            toActualGeometry.XGeometry = newGeometry.XGeometry;
                                            toActualGeometry.YGeometry = newGeometry.YGeometry;
                                            toActualGeometry.ZGeometry = newGeometry.ZGeometry;
                                            toActualGeometry.FourthGeometry = newGeometry.FourthGeometry;
                                        }
                                    }
                                    // Cloned so the two packages do not share one geometry object.
                                    actualTool.BAxisGeometry = (Obnotec.TISIS.Package.Model.Geometry)newTool.BAxisGeometry.Clone();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the window title from the localized "MainWindowTitle" format. The subtype name
        /// from the converter plus ") - " becomes {0}, so "M1" gives "M1) - ".
        /// </summary>
        private void SetAppName()
        {
            Obnotec.TISIS.Common.Converters.MachineSubtypeToMachineNameConverter _MachineNameConverter = new MachineSubtypeToMachineNameConverter();
            string _MachineSubtypeAppend = (string)_MachineNameConverter.Convert(Machine?.MachineSubtype, typeof(string), null, CultureInfo.CurrentCulture) + ") - ";
            MainWindowTitle = string.Format(LocalizationManager.GetLocalizedString("MainWindowTitle", true), _MachineSubtypeAppend);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Raised by LocalizationManager, so the title is rebuilt in the new language.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            SetAppName();
        }

        #endregion

        #region public properties

        public MachineBase Machine
        {
            get => _Machine;
            // After the change notification, the title and presetter flag are recomputed from the
            // new machine, so both always follow Machine.
            set
            {
                _Machine = value;
                PerformPropertyChangeWithoutCommand("Machine");
                this.SetAppName();
                this.Observ_MachinePresetter();
            }
        }

        public string MainWindowTitle
        {
            get => _MainWindowTitle;
            set
            {
                _MainWindowTitle = value;
                PerformPropertyChangeWithoutCommand(nameof(MainWindowTitle));
            }
        }

        public ToolHoldersViewModel ToolHoldersViewModel
        {
            get => _ToolHoldersViewModel;
            set
            {
                _ToolHoldersViewModel = value;
                PerformPropertyChangeWithoutCommand(nameof(ToolHoldersViewModel));
            }
        }

        /// <summary>
        /// Every EnumUnit value except NONE, enumerated again on each get.
        /// </summary>
        public IEnumerable<EnumUnit> AvailableUnits => Enum.GetValues(typeof(EnumUnit)).Cast<EnumUnit>().Where(o => o != EnumUnit.NONE);

        /// <summary>
        /// Returns a new list on each get.
        /// </summary>
        public IEnumerable<int> AvailableLanguages => new List<int> { 7, 9, 10, 12, 16, 30724 };

        /// <summary>
        /// Replaced by Save after every run. Setting it from outside changes which files the next
        /// Save may delete.
        /// </summary>
        public IList<SupportPackage> InitialUserTspks
        {
            get => _InitialUserTspks;
            set
            {
                _InitialUserTspks = value;
                PerformPropertyChangeWithoutCommand("InitialUserTspks");
            }
        }

        public string AppVersion
        {
            get => _AppVersion;
            set
            {
                _AppVersion = value;
                PerformPropertyChangeWithoutCommand("AppVersion");
            }
        }

        public bool IsAppDebugVersion
        {
            get
            {
                return _IsAppDebugVersion;
            }
            set
            {
                _IsAppDebugVersion = value;
                PerformPropertyChangeWithoutCommand("IsAppDebugVersion");
            }
        }

        public bool MachineHasPresetter
        {
            get => _MachineHasPresetter;
            set
            {
                _MachineHasPresetter = value;
                PerformPropertyChangeWithoutCommand("MachineHasPresetter");
            }
        }
        #endregion
    }
}
