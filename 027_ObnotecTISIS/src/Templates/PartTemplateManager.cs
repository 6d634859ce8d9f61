/*
 * Builds the list of part templates offered for a machine subtype by scanning two folders: an
 * installed template folder beside the executable and a user template folder taken from settings.
 * GetTemplates runs three parallel file scans per folder, one per file kind. Plain part files are
 * parsed with DNCParser, project files are opened through CAMProjectManager, and the third kind is
 * opened through PartFileManager. Each loader passes the resulting PartFile to
 * GetPTOTemplateFromFileInner, which rejects files stored for an incompatible machine and copies
 * the file's properties into a PartTemplate. A file that fails to load or is rejected is skipped,
 * and accepted results gather in a thread-safe bag.
 */
using System;
using System.IO;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using System.Collections.Concurrent;
using Obnotec.TISIS.CAM.Project;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.Part.Interfaces;
using Obnotec.TISIS.Database;
using System.Threading.Tasks;
using Obnotec.DNCLib.Part.ISO.Optimizer;
using Obnotec.TISIS.Encryptor;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Templates
{
    public partial class PartTemplateManager
    {
        #region Attributes
        /// <summary>
        /// Set by the constructor and read only there, to find the user template folder in the
        /// settings.
        /// </summary>
        private MainViewModel m_MainViewModel;

        /// <summary>
        /// Absolute folder of installed templates; GetTemplates looks in a subfolder named after
        /// the machine subtype.
        /// </summary>
        private readonly string m_InstalledTemplatePath;
        /// <summary>
        /// Absolute user template folder, or null when the manager is built without a view model;
        /// Directory.Exists returns false for null, so GetTemplates then skips user templates.
        /// </summary>
        private readonly string m_UserTemplatePath;
        #endregion Attributes

        #region Properties
        public string InstalledTemplatePath { get { return m_InstalledTemplatePath; } }
        public string UserTemplatePath { get { return m_UserTemplatePath; } }
        #endregion Properties

        public PartTemplateManager(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;

            // The installed folder lies next to the executing assembly: that assembly's directory
            // is combined with a folder name read from EncryptionData.
            m_InstalledTemplatePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), EncryptionData.GetWord(5550));

            // Without a view model there are no settings, so the user path stays unset.
            if (_MainViewModel != null)
            {
                // GetFullPath resolves a relative setting against the current working directory at
                // the moment of construction.
                m_UserTemplatePath = Path.GetFullPath(m_MainViewModel.Settings.Paths.UserTemplatePath);
                try
                {
                    // Creating the folder here lets later scans find it. Any failure, such as a
                    // bad path or missing rights, is ignored, and the manager then works with
                    // installed templates only.
                    if (!Directory.Exists(m_UserTemplatePath))
                    {
                        DirectoryInfo info = Directory.CreateDirectory(m_UserTemplatePath);
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Returns all the Templates for a _MachineSubtype and _Unit
        /// </summary>
        /// <param name="_MachineSubtype"></param>
        /// <param name="_Unit"></param>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<PartTemplate> GetTemplates(EnumMachineSubtype _MachineSubtype, EnumUnit _Unit)
        {
            // A ConcurrentBag is used because up to six Parallel.ForEach loops add from worker
            // threads. The order of the returned templates is unspecified and can differ between
            // calls.
            var _Templates = new ConcurrentBag<PartTemplate>();

            // NONE triggers no file scan; it yields a single placeholder entry built in the else
            // branch.
            if (_MachineSubtype != EnumMachineSubtype.NONE)
            {
                IMachine _Machine = MachineFactory.Create(_MachineSubtype);

                #region InstalledTemplates
                // Installed templates are grouped per subtype: the folder named by
                // _MachineSubtype.ToString() under InstalledTemplatePath is searched, including
                // every subdirectory.
                string _TemplatePath = Path.Combine(m_InstalledTemplatePath, _MachineSubtype.ToString());
                // A missing subtype folder is not an error; the user folder is still scanned
                // afterwards.
                if (Directory.Exists(_TemplatePath))
                {

                #region Templates
                try
                {
                    // Each file is loaded on its own, and a file that throws or yields null is
                    // dropped without stopping the others.
                    Parallel.ForEach(Directory.EnumerateFiles(_TemplatePath, EncryptionData.GetWord(5621), System.IO.SearchOption.AllDirectories),
                                     _PartFilePath =>
                                     {
                                         try
                                         {
                                             PartTemplate _Template = this.GetTemplateFromFile(_PartFilePath, _MachineSubtype, _Unit, EnumTemplateType.INSTALLED_TEMPLATE);
                                             if (_Template != null)
                                             {
                                                 _Templates.Add(_Template);
                                             }
                                         }
                                         catch (Exception _Exception)
                                         { }
                                     });
                }
                catch (Exception _Exception)
                {
                    // Only this first scan has an outer handler: any exception escaping it, such
                    // as a failure while listing files, is traced and then rethrown to the caller.
                    System.Diagnostics.Trace.WriteLine(_Exception);
                    throw;
                }
                #endregion Templates

                #region TIC
                // Project files are matched by a pattern prefix from EncryptionData plus the
                // project extension. An error while listing files here is not traced, but it still
                // reaches the caller.
                Parallel.ForEach(Directory.EnumerateFiles(_TemplatePath, EncryptionData.GetWord(5632) + CAMProjectManager.PROJECT_FILE_EXTENSION, System.IO.SearchOption.AllDirectories),
                                 _PartFilePath =>
                                 {
                                     try
                                     {
                                         PartTemplate _Template = this.GetTemplateFromTicFile(_PartFilePath, _MachineSubtype, EnumTemplateType.INSTALLED_TEMPLATE);
                                         if (_Template != null)
                                         {
                                             _Templates.Add(_Template);
                                         }
                                     }
                                     catch (Exception _Exception)
                                     { }
                                 });
                #endregion TIC

                #region PTO
                // The same pattern prefix is used with the PTO extension; these files are opened
                // by PartFileManager instead of the parser.
                Parallel.ForEach(Directory.EnumerateFiles(_TemplatePath, EncryptionData.GetWord(5632) + PTODocument.PTO_FILE_EXTENSION, System.IO.SearchOption.AllDirectories),
                                 _PartFilePath =>
                                 {
                                     try
                                     {
                                         PartTemplate _Template = this.GetPTOTemplateFromFile(_PartFilePath, _MachineSubtype, _Unit, EnumTemplateType.INSTALLED_TEMPLATE);
                                         if (_Template != null)
                                         {
                                             _Templates.Add(_Template);
                                         }
                                     }
                                     catch (Exception _Exception)
                                     { }
                                 });
                #endregion PTO
                }
                #endregion InstalledTemplates

                #region UserTemplates
                // User templates are added for every subtype other than NONE, whether or not the
                // installed folder existed.
                if (Directory.Exists(m_UserTemplatePath))
                {

                    #region Templates
                    // User files pass USER_TEMPLATE, so they are distinguishable from installed
                    // ones in the result.
                    Parallel.ForEach(Directory.EnumerateFiles(m_UserTemplatePath, EncryptionData.GetWord(5621), System.IO.SearchOption.AllDirectories),
                                     _PartFilePath =>
                                     {
                                         try
                                         {
                                             PartTemplate _Template = this.GetTemplateFromFile(_PartFilePath, _MachineSubtype, _Unit, EnumTemplateType.USER_TEMPLATE);
                                             if (_Template != null)
                                             {
                                                 // The display name is the file name without its
                                                 // extension, e.g. a path ending in bracket.nc gives
                                                 // bracket.
                                                 _Template.Name = Path.GetFileNameWithoutExtension(_PartFilePath);
                                                 _Templates.Add(_Template);
                                             }
                                         }
                                         catch (Exception)
                                         {}
                                     });
                    #endregion Templates

                    #region TIC
                    Parallel.ForEach(Directory.EnumerateFiles(m_UserTemplatePath, EncryptionData.GetWord(5632) + CAMProjectManager.PROJECT_FILE_EXTENSION, System.IO.SearchOption.AllDirectories),
                                     _PartFilePath =>
                                     {
                                         try
                                         {
                                             PartTemplate _Template = this.GetTemplateFromTicFile(_PartFilePath, _MachineSubtype, EnumTemplateType.USER_TEMPLATE);
                                             if (_Template != null)
                                             {
                                                 _Template.Name = Path.GetFileNameWithoutExtension(_PartFilePath);
                                                 _Templates.Add(_Template);
                                             }
                                         }
                                         catch (Exception)
                                         { }
                                     });
                    #endregion TIC

                    #region PTO
                    Parallel.ForEach(Directory.EnumerateFiles(m_UserTemplatePath, EncryptionData.GetWord(5632) + PTODocument.PTO_FILE_EXTENSION, System.IO.SearchOption.AllDirectories),
                                     _PartFilePath =>
                                     {
                                         try
                                         {
                                             PartTemplate _Template = this.GetPTOTemplateFromFile(_PartFilePath, _MachineSubtype, _Unit, EnumTemplateType.USER_TEMPLATE);
                                             if (_Template != null)
                                             {
                                                 _Templates.Add(_Template);
                                             }
                                         }
                                         catch (Exception)
                                         { }
                                     });
                    #endregion PTO
                }
                #endregion UserTemplates
            }
            #region NoneTemplate
            else
            {
                // Callers always get one entry for NONE, so a list built from this result is never
                // empty in that case. Its name is localized through Localizer.
                var _NoneTemplate = PartTemplate.Empty();
                _NoneTemplate.MachineType = (EnumMachineType)int.MinValue;
                _NoneTemplate.MachineSubtype = 0;
                _NoneTemplate.ProductID = "";
                _NoneTemplate.TemplatePath = "";
                _NoneTemplate.LCID = 0;
                _NoneTemplate.Name = Localizer.Translate(EncryptionData.GetWord(5635), true);
                _NoneTemplate.TemplateUnit = (EnumUnit)int.MinValue;

                _Templates.Add(_NoneTemplate);
            }
            #endregion NoneTemplate

            // The bag is complete when returned, because Parallel.ForEach blocks until every
            // iteration has finished.
            return _Templates;
        }

        /// <summary>
        /// Returns a template from a file of the tape program
        /// </summary>
        /// <param name="_FilePath"></param>
        /// <param name="_MachineSubtype"></param>
        /// <param name="_Unit"></param>
        /// <returns></returns>
        public PartTemplate GetPTOTemplateFromFile(string _FilePath, EnumMachineSubtype _MachineSubtype, EnumUnit _Unit, EnumTemplateType _TemplateType, int _LCID = 0)
        {
            try
            {
                // These files are opened as whole PartFiles, so their stored properties feed the
                // template directly.
                var _PartFile = PartFileManager.Instance.Open(_FilePath);
                PartTemplate _Template = this.GetPTOTemplateFromFileInner(_PartFile, _FilePath, _MachineSubtype, _TemplateType, _LCID);
                if (_Template != null)
                {
                    // Unit is the unit the caller asked for, while TemplateUnit, set in the inner
                    // method, keeps the unit stored in the file.
                    _Template.Unit = _Unit;
                    _Template.UserDefinedTemplate = true;
                }
                return _Template;
            }
            catch (Exception _Exception)
            {
                // Any failure while opening or reading becomes null, which GetTemplates treats as
                // a file to skip.
                return null;
            }
        }

        /// <summary>
        /// Returns a template from a part file
        /// </summary>
        /// <param name="_FilePath"></param>
        /// <param name="_MachineSubtype"></param>
        /// <param name="_Unit"></param>
        /// <returns></returns>
        public PartTemplate GetTemplateFromFile(string _FilePath, EnumMachineSubtype _MachineSubtype, EnumUnit _Unit, EnumTemplateType _TemplateType, int _Lcid = 0)
        { 
            try
            {
                // The parser is bound to the machine type of the requested subtype. The program
                // parsed from the file is added to a fresh PartFile, which then goes through the
                // same inner checks as the other file kinds.
                DNCParserBase _Parser = new DNCParser(MachineFactory.Create(_MachineSubtype).MachineType);
                PartFile _PartFile = PartFileManager.Create();
                Program _Program = _Parser.ParseFromFile(_PartFile, _FilePath);
                _PartFile.Programs.Add(_Program);

                PartTemplate _Template = this.GetPTOTemplateFromFileInner(_PartFile, _FilePath, _MachineSubtype, _TemplateType, _Lcid);
                if (_Template != null)
                {
                    _Template.UserDefinedTemplate = true;
                    _Template.Unit = _Unit;
                }
                return _Template;
            }
            catch (Exception _Exception)
            {
                // A parse error yields null, so a malformed program file is simply left out of the
                // list.
                return null;
            }
        }

        /// <summary>
        /// Returns a template from a file of TIC
        /// </summary>
        /// <param name="_FilePath"></param>
        /// <param name="_MachineSubtype"></param>
        /// <param name="_TemplateType"></param>
        /// <returns></returns>
        public PartTemplate GetTemplateFromTicFile(string _FilePath, EnumMachineSubtype _MachineSubtype, EnumTemplateType _TemplateType)
        {
            try
            {
                CAMProject _Project = CAMProjectManager.Instance.Open(_FilePath);
                // The LCID passed is EnumLanguageCode.DEFAULT; the inner method uses the file's
                // own language only when this argument is 0. The caller's unit is not applied for
                // project files.
                PartTemplate _Template = this.GetPTOTemplateFromFileInner(_Project.PartFile, _FilePath, _MachineSubtype, _TemplateType, (int)EnumLanguageCode.DEFAULT);
                // If the inner method returned null, setting this property throws, and the catch
                // below returns null, so GetTemplates still skips the file.
                _Template.UserDefinedTemplate = true;
                return _Template;
            }
            catch (Exception _Exception)
            {
                return null;
            }
        }

        #region PrivateMethods
        /// <summary>
        /// Returns a template from a part file
        /// </summary>
        /// <param name="_PartFile"></param>
        /// <param name="_FilePath"></param>
        /// <param name="_MachineSubtype"></param>
        /// <param name="_TemplateType"></param>
        /// <returns></returns>
        private PartTemplate GetPTOTemplateFromFileInner(PartFile _PartFile, string _FilePath, EnumMachineSubtype _MachineSubtype, EnumTemplateType _TemplateType, int _Lcid=0)
        {
            try
            {
                // _Machine is the target machine for the requested subtype; the checks below
                // compare the file's stored template machine against it.
                IMachine _Machine = MachineFactory.Create(_MachineSubtype);
                PartTemplate _Template = PartTemplate.Empty();
                // A file that names a specific subtype is accepted if the target machine reports
                // that subtype as compatible. A file with subtype NONE falls back to an exact
                // machine type match, so a file whose TemplateMachineType differs from the
                // target's returns null.
                if (_PartFile.Properties.TemplateMachineSubtype != EnumMachineSubtype.NONE)
                {
                    if (!_Machine.IsCompatible(_PartFile.Properties.TemplateMachineSubtype))
                    {
                        return null;
                    }
                }
                else if (_PartFile.Properties.TemplateMachineType != _Machine.MachineType)
                {
                    return null;
                }

                // Type and subtype are copied from the file, not from the request, so a compatible
                // but different subtype is kept as stored.
                _Template.MachineType = _PartFile.Properties.TemplateMachineType;
                _Template.MachineSubtype = _PartFile.Properties.TemplateMachineSubtype;
                _Template.TemplatePath = _FilePath;
                // An explicit nonzero LCID overrides the language stored in the file; 0, the
                // default, means the file's language is used.
                if (_Lcid != 0)
                {
                    _Template.LCID = _Lcid;
                }
                else
                {
                    _Template.LCID = (int)_PartFile.Properties.Language;
                }

                // Only NONE keeps the name stored in the file; INSTALLED_TEMPLATE and
                // USER_TEMPLATE both use the file name without its extension.
                if (_TemplateType == EnumTemplateType.NONE)
                {
                    _Template.Name = _PartFile.Properties.Name;
                }
                else
                {
                    _Template.Name = Path.GetFileNameWithoutExtension(_FilePath);
                }
                _Template.Description = _PartFile.Properties.Description;
                // TemplateUnit records the file's unit; the public loaders that take a unit store
                // the requested one separately in Unit.
                _Template.TemplateUnit = _PartFile.Properties.Unit;
                _Template.TemplateType = _TemplateType;

                return _Template;
            }
            catch (Exception _Exception)
            {
                // Any exception while creating the machine or reading properties gives null, so
                // each public loader then returns null as well.
                return null;
            }
        }
        #endregion PrivateMethods
    }
}
