namespace TISIS.TspkManager
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Obnotec.DNCLib;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Package.Model;

    public static class TspkManager
    {
        #region METHODS

        public static TspkManagerResult InitializeToolSupport(string _TspkUserPath)
        {
            string tspkPath = string.Empty;
            // The default packages live in Files\Tools under the application base folder.
            tspkPath = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory), "Files\\Tools\\");

            return InitializeToolSupport(tspkPath, _TspkUserPath);
        }

        public static TspkManagerResult InitializeToolSupport(string _TspkDefaultPath, string _TspkUserPath)
        {
            TspkManagerResult tspkManagerResult = new TspkManagerResult();

            // Default packages load before user ones. A user package replaces a default one for
            // the same subtype only when its ContentVersion is strictly higher.
            GetToolSupports(_TspkDefaultPath, tspkManagerResult, EnumTspkType.DEFAULT);
            GetToolSupports(_TspkUserPath, tspkManagerResult, EnumTspkType.USER);

            return tspkManagerResult;
        }

        public static void GetToolSupports(string _OrginalPath, TspkManagerResult _TspkManager, EnumTspkType _TspkType)
        {
            try
            {
                // Searches subfolders as well. If the folder is missing or any file fails to load,
                // the exception, including the AggregateException from Parallel.ForEach, ends
                // here. Packages already added stay in the result.
                string[] tspkFiles = Directory.GetFiles(_OrginalPath, "*.tspk", SearchOption.AllDirectories);
                if (tspkFiles.Any())
                {
                    object ArticleAddLock = new object();

                    // Files are deserialized concurrently. Only the dictionary updates are
                    // serialized through the shared lock.
                    Parallel.ForEach(tspkFiles, (_FileName) =>
                    {
                        GetToolSupport(_FileName, _TspkManager, _TspkType, ArticleAddLock);
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        public static void GetToolSupport(string _FileName, TspkManagerResult _TspkManager, EnumTspkType _TspkType, object _ArticleAddLock)
        {
            SupportPackage supportPackage;

            // The file is opened with FileShare.Read so other readers can open the same package at
            // the same time.
            using (FileStream fs = File.Open(_FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                supportPackage = TspkManagerProvider.Deserialization(fs);
                supportPackage.TspkType = _TspkType;
                supportPackage.Header.GetFilesInPackage(_FileName);
            }

            // MachineToolSupport and MachineSubTypes are shared by all parallel file loads, so
            // every change to them stays inside this lock.
            lock (_ArticleAddLock)
            {
                ObservableCollection<SupportPackage> orderedSupportPackages = null;
                // An empty collection is created for every machine type the header lists. After
                // the loop, orderedSupportPackages refers to the collection of the last type in
                // the list.
                foreach (EnumMachineType machineType in supportPackage.Header.SupportPackagesTypes)
                {
                    if (!_TspkManager.MachineToolSupport.TryGetValue(machineType.ToString(), out orderedSupportPackages))
                    {
                        _TspkManager.MachineToolSupport.Add(machineType.ToString(), new ObservableCollection<SupportPackage>());
                    }

                    orderedSupportPackages = _TspkManager.MachineToolSupport[machineType.ToString()];
                }

                // Se verifica en cada tipo de máquina el tipo de soportes de la máquina en curso
                if (orderedSupportPackages != null)
                {
                    // Packages are matched by the MachineTypeDefinition of the first ToolSupport,
                    // so the package needs at least one ToolSupport.
                    SupportPackage newPackage = orderedSupportPackages.FirstOrDefault(_SupportPackage => _SupportPackage.ToolSupports.Any(_ToolSupport => _ToolSupport.MachineTypeDefinition == supportPackage.ToolSupports[0].MachineTypeDefinition));

                    // El soporte ya esta dentro, pero se comprueba si es inferior o superior
                    bool insertTSpk = true;
                    // When no package matches, newPackage is null, the subtypes differ, and the
                    // new package is inserted.
                    if (supportPackage.Header.MachineSubtype == newPackage?.Header.MachineSubtype)
                    {
                        // A strictly newer ContentVersion replaces the existing package in the
                        // same position. An equal or older version is discarded.
                        if (newPackage.Header.ContentVersion < supportPackage.Header.ContentVersion)
                        {
                            int packPosition = orderedSupportPackages.IndexOf(newPackage);
                            orderedSupportPackages[packPosition] = supportPackage;
                        }

                        insertTSpk = false;
                    }

                    if (insertTSpk)
                    {
                        orderedSupportPackages.Add(supportPackage);

                        // Se comprueba si hay un MachineSubType superior y general que cargar
                        ToolSupport ToolSupport = supportPackage.ToolSupports.FirstOrDefault();
                        if (ToolSupport != null)
                        {
                            int machineTypeDefinition = ToolSupport.MachineTypeDefinition;
                            // The first subtype registered for a MachineTypeDefinition is kept.
                            // Later packages do not overwrite it.
                            if (!_TspkManager.MachineSubTypes.ContainsKey(machineTypeDefinition))
                            {
                                _TspkManager.MachineSubTypes.Add(machineTypeDefinition, supportPackage.MachineSubtype);
                            }
                        }
                    }
                }
            }
        }

        public static IEnumerable<SupportPackage> GetToolSupports(EnumMachineType _MachyneType, MachineBase _Machine, Dictionary<string, ObservableCollection<SupportPackage>> _MachineToolSupports)
        {
            List<SupportPackage> supportPackages = new List<SupportPackage>();
            ObservableCollection<SupportPackage> supportPackagesList = null;
            if (_MachineToolSupports.TryGetValue(_MachyneType.ToString(), out supportPackagesList))
            {
                // Walks from the machine up through its parent subtypes and collects the packages
                // of each one. For example, subtype 5 with parent 2, whose parent is 0, collects
                // the packages for 5 and then 2. Packages for subtype 0 are never collected here.
                while (true)
                {
                    supportPackages.AddRange(supportPackagesList.Where(a => a.Header.MachineSubtype == _Machine.MachineSubtype));
                    _Machine = (MachineBase)ServiceLocator.ProfileService.MachinesProfile.FirstOrDefault(a => a.MachineSubtype == _Machine.ParentMachineSubtype);

                    if (_Machine == null || _Machine.MachineSubtype == 0)
                    {
                        break;
                    }
                }
            }

            return supportPackages;
        }

        // Left out of the build: the conversion of the packages into articles rests on
        // PackageManager.ConvertToToolArticle (left out of 081: written against another tool model)
        // and on MachineBase.ToolConverter/IsSupported, which the machines do not have and whose
        // rules nothing in the code gives.
#if PACKAGE_CONVERSIONS
        public static IEnumerable<ToolArticle> ConvertSupportToToolArticle(EnumMachineType _MachineType, MachineBase _Machine, Dictionary<string, ObservableCollection<SupportPackage>> _MachineToolSupports)
        {
            List<ToolArticle> toolArticles = new List<ToolArticle>();
            MachineBase currentMachine = _Machine;
            ObservableCollection<SupportPackage> supportPackagesList = null;
            if (_MachineToolSupports.TryGetValue(_MachineType.ToString(), out supportPackagesList))
            {
                // Stops at the first machine whose parent is 0. That machine's own packages, plus
                // the general subtype-0 packages, are handled after the loop.
                while (currentMachine.ParentMachineSubtype != 0)
                {
                    foreach (var SupPackageItem in supportPackagesList.Where(a => a.Header.MachineSubtype == currentMachine.MachineSubtype))
                    {
                        // Articles are always resolved against the original machine, not the
                        // ancestor currently being visited.
                        List<ToolArticle> articles = TspkManagerProvider.GetToolArticles(SupPackageItem, _Machine).ToList();
                        var convertResult = ConvertSupportToToolArticle(_Machine, articles);
                        // A package's articles are added all together or not at all, depending on
                        // its conversion result.
                        if (convertResult.IsCorrect)
                        {
                            toolArticles.AddRange(articles);
                        }
                    }

                    currentMachine = (MachineBase)ServiceLocator.ProfileService.MachinesProfile.FirstOrDefault(a => a.MachineSubtype == currentMachine.ParentMachineSubtype);
                }

                foreach (var SupPackageItem in supportPackagesList.Where(a => a.Header.MachineSubtype == currentMachine.MachineSubtype || a.Header.MachineSubtype == 0))
                {
                    List<ToolArticle> articles = TspkManagerProvider.GetToolArticles(SupPackageItem, _Machine).ToList();
                    var convertResult = ConvertSupportToToolArticle(_Machine, articles);
                    if (convertResult.IsCorrect)
                    {
                        toolArticles.AddRange(articles);
                    }
                }
            }

            // Sorted by ID, whatever subtype order the packages were found in.
            return toolArticles.OrderBy(a => a.ID);
        }

        private static TspkConvertResult ConvertSupportToToolArticle(MachineBase _Machine, IEnumerable<ToolArticle> _ToolArticles)
        {
            TspkConvertResult tspkConvertResult = new TspkConvertResult();
            foreach (var article in _ToolArticles)
            {
                // Whether the current article can be converted depends on the machine's converter
                // for the article's runtime type.
                tspkConvertResult.Add(_Machine.ToolConverter(article.GetType()));
                if (tspkConvertResult.IsCorrect)
                {
                    // An article is listed only when the machine supports at least one of its
                    // consumables.
                    if (article.Consumables.Any(a => _Machine.IsSupported(a)))
                    {
                        tspkConvertResult.Add(true);
                        // The ID is wrapped in braces, so ID 12 gives "{12}".
                        string nodeZone = string.Format("{{{0}}}", article.ID);
                        tspkConvertResult.ResultToolArticles.Add(nodeZone);
                    }
                }
                else
                {
                    tspkConvertResult.Add(false);
                    string message = string.Format("Fallo de converción en el {0} - {1}", article.GetType(), article.ID);
                    tspkConvertResult.ResultToolArticles.Add(message);
                }
            }

            return tspkConvertResult;
        }
#endif

        public static SupportPackage GetSupportPackage(EnumMachineType _MachineType, MachineBase _Machine, Dictionary<string, ObservableCollection<SupportPackage>> _MachineToolSupports, int _PackageNumber)
        {
            SupportPackage supportPackage = null;
            ObservableCollection<SupportPackage> supportPackagesList = null;
            if (_MachineToolSupports.TryGetValue(_MachineType.ToString(), out supportPackagesList))
            {
                while (true)
                {
                    // The nearest subtype in the parent chain that has this PackageNumber wins.
                    // The result is null if no subtype in the chain has it.
                    supportPackage = supportPackagesList.FirstOrDefault(a => a.Header.MachineSubtype == _Machine.MachineSubtype && a.Header.PackageNumber == _PackageNumber);
                    if (supportPackage != null)
                    {
                        break;
                    }

                    _Machine = (MachineBase)ServiceLocator.ProfileService.MachinesProfile.FirstOrDefault(a => a.MachineSubtype == _Machine.ParentMachineSubtype);

                    if (_Machine == null || _Machine.MachineSubtype == 0)
                    {
                        break;
                    }
                }
            }

            return supportPackage;
        }

        #endregion METHODS
    }
}
