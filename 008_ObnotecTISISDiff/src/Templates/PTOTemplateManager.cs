/*
 * Keeps an in-memory index of part templates parsed from every .pto file under the installed and
 * user template folders, keyed by each template's TemplateID, with a second index from TemplateID
 * to file path. FillFileWithTemplateDefinition expands a part file that names a template: it
 * renumbers its programs to the template's numbers, adds programs the template has gained, and
 * refills empty channel lists, succession links and part variables.
 * AnalyseAndSaveChangesFromTemplate works the other way and strips channels, links and variables
 * that equal the template, so only the differences stay in the file. Two file watchers rebuild the
 * index whenever a watched .pto file changes. One shared instance is handed out by InstanceOf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.SuccessionGraph;
using Obnotec.DNCLib.Part.PTO.Parser;
using System.Windows;
using System.IO;
using Obnotec.DNCLib.Part.Data.Succession;
using Obnotec.TISIS.CommandManager;
using TISIS.TemplateTranslation;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

namespace Obnotec.TISISDiff.Templates
{
    public class PTOTemplateManager
    {
        MainViewModel mMainViewModel;
        /// <summary>
        /// Template parses keyed by TemplateID, parsed from disk without translation. The link,
        /// variable, program and graph lookups read this cache directly.
        /// </summary>
        Dictionary<string, PartFile> mTemplatesDictionary;
        /// <summary>
        /// File path per TemplateID, filled inside LoadAllFilesTemplates. Methods that need channel
        /// text in the file's language reparse the template from this path instead of using the
        /// cache.
        /// </summary>
        Dictionary<string, string> mTemplatesPathDictionary;
        PartTemplateManager mPartTemplateManager;

        /// <summary>
        /// Every ID recorded by ChangeUUIDS and GenerateUniqueKey. It is never cleared, so it grows
        /// for the life of the shared instance.
        /// </summary>
        HashSet<string> mUUIDSContainerHasSet = new HashSet<string>();
        /// <summary>
        /// TemplateIDs whose own ID or one of whose program UUIDs was already in the container set
        /// when ChangeUUIDS ran. Since that set persists, a second ChangeUUIDS call finds every
        /// template's ID already present and adds each one here.
        /// </summary>
        HashSet<string> mDuplicatedUUID = new HashSet<string>();

        /// <summary>
        /// Private so that InstanceOf is the only way to build the manager.
        /// </summary>
        private PTOTemplateManager(MainViewModel _MainViewModel)
        {
            mMainViewModel = _MainViewModel;
            mPartTemplateManager = new PartTemplateManager(mMainViewModel);
            // Each watcher reports .pto files in its folder and subfolders. Only the Changed event
            // is subscribed below, so files that are created, deleted or renamed trigger no reload
            // by themselves.
            mUserFileWatcher = new FileSystemWatcher()
            {
                Path = mPartTemplateManager.InstalledTemplatePath,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.CreationTime,
                Filter = "*.pto",
                EnableRaisingEvents = true,
                IncludeSubdirectories = true
            };

            mInstalledFileWatcher = new FileSystemWatcher()
            {
                Path = mPartTemplateManager.UserTemplatePath,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.CreationTime,
                Filter = "*.pto",
                EnableRaisingEvents = true,
                IncludeSubdirectories = true
            };

            mInstalledFileWatcher.Changed += OnTemplateFolderChanged;
            mUserFileWatcher.Changed += OnTemplateFolderChanged;

            // Empty when no template with a TemplateID exists. Every lookup below then
            // throws, except GetVariable.
            mTemplatesDictionary = LoadAllFilesTemplates();
        }


        static PTOTemplateManager smPTOTemplateManager;
        static public PTOTemplateManager InstanceOf(MainViewModel _MainViewModel)
        {
            // Lazily builds the shared instance. The argument only matters on the first call. If
            // the constructor throws, for example because a template folder is missing, the field
            // stays null and the next call tries again.
            return smPTOTemplateManager ?? (smPTOTemplateManager = new PTOTemplateManager(_MainViewModel));
        }


        //Vars
        /// <summary>
        /// Fills the programs from the template file
        /// </summary>
        /// <param name="_File"></param>
       
        private void AddVariablesFromTemplate(PartFile _File)
        {
            string xTemplateText = "";
            // Throws KeyNotFoundException when the file's TemplateID has no stored path. The
            // template is read fresh from disk so it can be translated into the file's language.
            xTemplateText = File.ReadAllText(mTemplatesPathDictionary[_File.Informations.TemplateID]);
            // Every occurrence of this marker is removed before translation and parsing. The same
            // read, strip, translate and parse sequence also appears in the channel removal method
            // and in AddProgramsFromFile.
            xTemplateText = xTemplateText.Replace("%:::%", "");

            // The file's Language value is cast to int and passed as an LCID to pick the
            // translation language.
            xTemplateText = TemplateTranslationTools.TranslateTemplate(xTemplateText, Obnotec.TISIS.Localization.LocalizationManager.GetLanguageFromLCID((int)_File.Informations.Language));


            PartFile xUpdatedFromFile = new PTOParser().ParseString(xTemplateText);

          


            foreach (Program xLocalProgram in _File.Programs)
            {
                // Every local program starts out marked as user-defined. The flag is cleared only
                // when its channels are refilled from the template below.
                xLocalProgram.IsUserDefined = true;
                int xOriginalCount = xLocalProgram.ProgramChannels.Count;


                // Programs are matched to the template by UUID, not by number.
                Program xProgramFromFile = xUpdatedFromFile.Programs.FirstOrDefault(x => x.UUID == xLocalProgram.UUID);

                // Stays null when the program has no template counterpart. For example, local 0
                // and template 3 refill three channels, while local 2 and template 5 leave the
                // program untouched.
                int? xCorrectTemplateCount = xProgramFromFile?.ProgramChannels?.Count;

                // A null template count (the program is not in the template) makes this comparison
                // false, so only programs that exist in the template and have no local channels
                // are refilled.
                if (xOriginalCount == 0 && xOriginalCount < xCorrectTemplateCount)
                {

                    // Channels are cloned from the translated parse used for the count above.
                    ObservableTrackableCollection<ProgramChannel> xProgramFromTemplate = xProgramFromFile?.ProgramChannels;

                    if (xProgramFromTemplate != null)
                    {

                        xLocalProgram.IsUserDefined = false;
                        foreach (ProgramChannel xProgramChannel in xProgramFromTemplate)
                        {
                            // Clones are added so the local program does not share channel objects
                            // with the temporary template parse.
                            xLocalProgram.ProgramChannels.Add(xProgramChannel.Clone() as ProgramChannel);
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Restores the template's succession links only when the file's link set UUID is non-null,
        /// equals the template's, the file has no links and it has more than one program. An empty
        /// link list is what RemoveSuccesionLinksThatAreTheSameFromTemplate leaves when the links
        /// matched the template. Links refer to program numbers, which AddProgramsFromTemplate has
        /// already aligned to the template.
        /// </summary>
        private void AddSuccesionLinksFromTemplate(PartFile _File)
        {
            PartFile xPartFileFromTemplate = mTemplatesDictionary[_File.Informations.TemplateID];


            if (_File.ProgramSuccessionLinks.UUID != null)
            {
                if (_File.ProgramSuccessionLinks.UUID == xPartFileFromTemplate.ProgramSuccessionLinks.UUID)
                {
                    if (_File.ProgramSuccessionLinks.SuccessionLinks.Count == 0)
                    {
                        // With zero or one program nothing is copied, even when the template has
                        // links.
                        if (_File.Programs.Count > 1)
                        {
                            foreach (ProgramSuccessionLink xProgramSuccessionLink in xPartFileFromTemplate.ProgramSuccessionLinks.SuccessionLinks)
                            {
                                // Each link is cloned so the file does not hold the cached
                                // template's objects.
                                ProgramSuccessionLink xProgramSuccessionLinkToAdd = (ProgramSuccessionLink)xProgramSuccessionLink.Clone();

                                _File.ProgramSuccessionLinks.SuccessionLinks.Add(xProgramSuccessionLinkToAdd);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Merges the template's part variables with the file's, keyed by variable Number. Local
        /// values win on a collision.
        /// </summary>
        private void AddPartVariablesFromTemplate(PartFile _File)
        {
            ObservableTrackableCollection<PartVariableValue> xPartVariableFromTemplate = mTemplatesDictionary[_File.Informations.TemplateID].PartVariables;

            // ToDictionary throws ArgumentException if the template has two variables with the
            // same Number. The same applies to the file's non-placeholder variables on the next
            // line. Template values are cloned so the cache is not changed.
            Dictionary<int, PartVariableValue> xPartVariableFromTemplateDictionary = xPartVariableFromTemplate.ToDictionary(x => x.Number, x => (PartVariableValue)x.Clone());

            //compare and add
            Dictionary<int, PartVariableValue> xFinalPartVariableDictionatry = _File.PartVariables.Where(x => x.Category != EnumVariableCategory.DialogUserInput).ToDictionary(x => x.Number, x => x);

            // DialogUserInput variables are kept out of the merge and appended unchanged at the
            // end.
            List<PartVariableValue> xPlaceHolders = _File.PartVariables.Where(x => x.Category == EnumVariableCategory.DialogUserInput).ToList();


            // Template-only entries end up marked as not user-defined.
            foreach (PartVariableValue xTemplateVariable in xPartVariableFromTemplateDictionary.Values)
            {
                xTemplateVariable.IsUserDefined = false;
            }

            // Each local variable is marked as user-defined and replaces or joins the template
            // entry. For example, template {1:a, 2:b} and local {2:c, 5:d} plus a placeholder p
            // give 1:a from the template, 2:c and 5:d as user values, then p.
            foreach (KeyValuePair<int, PartVariableValue> xPair in xFinalPartVariableDictionatry)
            {
                xPair.Value.IsUserDefined = true;
                if (xPartVariableFromTemplateDictionary.ContainsKey(xPair.Key))
                {
                    xPartVariableFromTemplateDictionary[xPair.Key] = xPair.Value;
                }
                else
                {
                    xPartVariableFromTemplateDictionary.Add(xPair.Key, xPair.Value);
                }
            }


		    List<PartVariableValue> xFinalVariablesList = xPartVariableFromTemplateDictionary.Values.ToList();
		    xFinalVariablesList.AddRange(xPlaceHolders);
            // The collection is replaced with a new instance, so code still holding the old
            // PartVariables collection does not see the merged list.
            _File.PartVariables = new ObservableTrackableCollection<PartVariableValue>(xFinalVariablesList);
        }

        /// <summary>
        /// Rebuilds both indexes from scratch. It sets mTemplatesPathDictionary itself and returns
        /// the template dictionary for the caller to assign.
        /// </summary>
        Dictionary<string, PartFile> LoadAllFilesTemplates()
        {

            try
            {

                // Directory.GetFiles throws if a template folder does not exist, and this aborts
                // the whole load.
                string[] xInstalledTemplateFiles =
                    Directory.GetFiles(mPartTemplateManager.InstalledTemplatePath, "*.pto", SearchOption.AllDirectories);

                string[] xUserTemplateFiles =
                    Directory.GetFiles(mPartTemplateManager.UserTemplatePath, "*.pto", SearchOption.AllDirectories);

                // join the to arrays
                string[] xFiles = new string[xInstalledTemplateFiles.Length + xUserTemplateFiles.Length];
                // Installed templates are parsed before user templates. A user template reusing an
                // installed TemplateID is skipped, so the installed one is kept.
                xInstalledTemplateFiles.CopyTo(xFiles, 0);
                xUserTemplateFiles.CopyTo(xFiles, xInstalledTemplateFiles.Length);

                PTOParser xParser = new PTOParser();

                Dictionary<string, PartFile> xResultDictionary = new Dictionary<string, PartFile>();
                Dictionary<string, string> xPathDictionary = new Dictionary<string, string>();
                foreach (string xLocalFile in xFiles)
                {
                    // A parse failure in any single file also aborts the load through the catch
                    // below.
                    PartFile xTemplateFile = xParser.Parse(xLocalFile);

                    // Files with an empty TemplateID are skipped. For a repeated TemplateID, the
                    // first file parsed keeps both the template and the path entry.
                    if (!String.IsNullOrEmpty(xTemplateFile.Informations.TemplateID) && !xResultDictionary.ContainsKey(xTemplateFile.Informations.TemplateID))
                    {
                        xResultDictionary.Add(xTemplateFile.Informations.TemplateID, xTemplateFile);
                        xPathDictionary.Add(xTemplateFile.Informations.TemplateID, xLocalFile);
                    }
                }

                mTemplatesPathDictionary = xPathDictionary;
                return xResultDictionary;
            }
            catch (Exception)
            {
                Console.WriteLine("Error loading the templates");
                // Rethrown with the original stack trace. A failure raised from a watcher
                // event is caught in the watcher handler.
                throw;
            }

        }

        /// <summary>
        /// Returns a new GUID string and records it in the container set. Add returns false for a
        /// key that is already recorded, so the loop draws again until the key is new.
        /// </summary>
        string GenerateUniqueKey()
        {
            string xKey = Guid.NewGuid().ToString();

            while (!mUUIDSContainerHasSet.Add(xKey))
            {
                xKey = Guid.NewGuid().ToString();
            }

            return xKey;

        }



      

        /// <summary>
        /// Each Changed event reparses every template file. A single save can raise several Changed
        /// events, and each one triggers a full reload.
        /// </summary>
        private void OnTemplateFolderChanged(object sender, FileSystemEventArgs e)
        {
            // Runs on a watcher thread and replaces both dictionaries while other callers may be
            // reading them. Both are replaced only when the load succeeds; on failure the previous
            // ones stay.
            try
            {
                mTemplatesDictionary = LoadAllFilesTemplates();
            }
            catch (Exception xException)
            {
                Console.WriteLine(xException);
            }
        }


        private FileSystemWatcher mUserFileWatcher;
        private FileSystemWatcher mInstalledFileWatcher;

        /// <summary>
        /// For each program that also exists in the template, it checks whether every local channel
        /// matches a template channel with the same Path and equal text. If so, and the channel
        /// counts are equal, it empties the program's channel list. Programs missing from the
        /// template keep their channels.
        /// </summary>
        private void RemoveProgramChannelsThatAreTheSameFromTemplate(PartFile _File)
        {


            string xTemplateText = "";
            // Reparsed and translated the same way as in AddVariablesFromTemplate, so the
            // comparison uses the text as it was filled in.
            xTemplateText = File.ReadAllText(mTemplatesPathDictionary[_File.Informations.TemplateID]);
            xTemplateText = xTemplateText.Replace("%:::%", "");

            xTemplateText = TemplateTranslationTools.TranslateTemplate(xTemplateText, Obnotec.TISIS.Localization.LocalizationManager.GetLanguageFromLCID((int)_File.Informations.Language));


            PartFile xPartFileFromTemplate = new PTOParser().ParseString(xTemplateText);



            foreach (Program xProgramInFile in _File.Programs)
            {
                if (xPartFileFromTemplate.Programs.FirstOrDefault(x => x.UUID == xProgramInFile.UUID) != null)
                {
                    bool xAreEquals = true;
                    foreach (ProgramChannel xProgramChannelInFile in xProgramInFile.ProgramChannels)
                    {
                        // Channels are matched by Path. A local channel with no template
                        // counterpart counts as a difference.
                        ProgramChannel xProgramChannelTemplate = xPartFileFromTemplate.Programs.FirstOrDefault(x => x.UUID == xProgramInFile.UUID)?.ProgramChannels.FirstOrDefault(x => x.Path == xProgramChannelInFile.Path);
                        if (xProgramChannelTemplate == null)
                        {
                            xAreEquals = false;
                        }
                        if (xProgramChannelTemplate != null)
                        {
                            // Parenthesised PL markers are removed from both texts before
                            // comparing. For example, "G1 X10 (PL3)" and "G1 X10 (PL7)" both
                            // become "G1 X10 " and count as equal.
                            string xPattern = @"\(PL\d+\)";
                            string xReplacement = "";
                            Regex xRegex = new Regex(xPattern);

                            string xStr1 = xRegex.Replace(xProgramChannelInFile.OriginalText, xReplacement);
                            string xStr2 = xRegex.Replace(xProgramChannelTemplate?.OriginalText, xReplacement);
                            if (!xStr1.Equals(xStr2))
                            {
                                xAreEquals = false;
                            }
                        }
                    }
                    // The count check catches templates with extra channels. For example, two
                    // local channels that both match, against a template with three, are kept.
                    if(xAreEquals && xProgramInFile.ProgramChannels.Count == xPartFileFromTemplate.Programs.FirstOrDefault(x => x.UUID == xProgramInFile.UUID).ProgramChannels.Count)
                    {
                        // When every matched channel text agrees and the counts match, all local channels are dropped.
                        // They are refilled from the template on load by AddVariablesFromTemplate.
                        xProgramInFile.ProgramChannels = new ObservableTrackableCollection<ProgramChannel>();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the file's succession links when they describe the same set as the template's.
        /// Each link is reduced to a string key made from its source, target, event and priority.
        /// </summary>
        private void RemoveSuccesionLinksThatAreTheSameFromTemplate(PartFile _File)
        {
            PartFile xPartFileFromTemplate = mTemplatesDictionary[_File.Informations.TemplateID];

            HashSet<string> xSearchDictionary = new HashSet<string>();
            HashSet<string> xFileDictionary = new HashSet<string>();

            foreach (ProgramSuccessionLink xProgramSuccesionLink in _File.ProgramSuccessionLinks.SuccessionLinks)
            {
                bool xResult = xSearchDictionary.Add(xProgramSuccesionLink.SourceProgram.ToString() +
                xProgramSuccesionLink.TargetProgram.ToString() + xProgramSuccesionLink.SuccessionEvent.ToString() +
                xProgramSuccesionLink.Priority.ToString());
            }

            foreach (ProgramSuccessionLink xSuccessionLinkFormFile in xPartFileFromTemplate.ProgramSuccessionLinks.SuccessionLinks)
            {
                bool xResult = xFileDictionary.Add(xSuccessionLinkFormFile.SourceProgram.ToString() +
                xSuccessionLinkFormFile.TargetProgram.ToString() + xSuccessionLinkFormFile.SuccessionEvent.ToString() +
                xSuccessionLinkFormFile.Priority.ToString());
            }
            // After the intersection, xFileDictionary holds only the template keys that the file
            // also has.
            xFileDictionary.IntersectWith(xSearchDictionary);

            // The links are cleared when every distinct local key is in the template and both
            // lists have equal length. For example, local {A, B} and template {A, B} are cleared,
            // but local {A, B} against template {A, B, C} is kept. Two empty lists also satisfy
            // the check.
            if (xFileDictionary.Count == xSearchDictionary.Count && _File.ProgramSuccessionLinks.SuccessionLinks.Count == xPartFileFromTemplate.ProgramSuccessionLinks.SuccessionLinks.Count)
            {
                // A new, empty collection instance is assigned instead of clearing the old one.
                _File.ProgramSuccessionLinks.SuccessionLinks = new System.Collections.ObjectModel.ObservableCollection<ProgramSuccessionLink>();
            }
        }

        /// <summary>
        /// Keeps only the variables that differ from the template, either in ValueString or in
        /// HasDialogInput, or that are absent from the template. DialogUserInput placeholders are
        /// always kept.
        /// </summary>
        private void RemoveDeclaredVariablesThatAreTheSameInTemplate(PartFile _File)
        {
            PartFile xPartFileFromTemplate = mTemplatesDictionary[_File.Informations.TemplateID];

            Dictionary<int, PartVariableValue> xEquivalenceDictionary = new Dictionary<int, PartVariableValue>();

            // Throws ArgumentException if the template has duplicate variable Numbers.
            Dictionary<int, PartVariableValue> xTemplatePartVariablesDictionary = xPartFileFromTemplate.PartVariables.ToDictionary(x => x.Number, x => x);

            List<PartVariableValue> xTemporaryVariables = new List<PartVariableValue>();

            foreach (PartVariableValue xLocalVariableValue in _File.PartVariables)
            {
                if (xLocalVariableValue.Category != EnumVariableCategory.DialogUserInput)
                {
                    if (xTemplatePartVariablesDictionary.ContainsKey(xLocalVariableValue.Number))
                    {
                        if(xTemplatePartVariablesDictionary[xLocalVariableValue.Number].ValueString != xLocalVariableValue.ValueString || xTemplatePartVariablesDictionary[xLocalVariableValue.Number].HasDialogInput != xLocalVariableValue.HasDialogInput)                        
                        {                            
                            // Add throws if two local non-placeholder variables share a Number and
                            // both are kept.
                            xEquivalenceDictionary.Add(xLocalVariableValue.Number, (PartVariableValue)xLocalVariableValue.Clone());
                        }
                    }
                    else
                    {
                        xEquivalenceDictionary.Add(xLocalVariableValue.Number, (PartVariableValue)xLocalVariableValue.Clone()); 
                    }
                }
                else
                {
                    xTemporaryVariables.Add((PartVariableValue)xLocalVariableValue.Clone());
                    //placeholders
                }
            }
            
            // Unlike the merge side, this clears and refills the existing collection. Kept
            // variables come first, followed by the placeholders.
            _File.PartVariables.Clear();

            foreach (KeyValuePair<int, PartVariableValue> xPair in xEquivalenceDictionary)
            {
                _File.PartVariables.Add(xPair.Value);
            }
            foreach (PartVariableValue xPartVariableValue in xTemporaryVariables)
            {
                _File.PartVariables.Add(xPartVariableValue);
            }


        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown template and returns null when no program
        /// matches. The returned object is the cached template program itself.
        /// </summary>
        public Program GetTemplateProgram(string _templateID, string _ProgramUID)
        {
            return mTemplatesDictionary[_templateID].Programs.FirstOrDefault(x => x.UUID == _ProgramUID);
        }

        /// <summary>
        /// Same as the UUID overload, but matches on the program Number.
        /// </summary>
        public Program GetTemplateProgram(string _templateID, int _ProgramNumber)
        {
            return mTemplatesDictionary[_templateID].Programs.FirstOrDefault(x => x.Number == _ProgramNumber);
        }



        /// <summary>
        /// Does nothing when the file has no TemplateID, for example after RemoveUUIDS. The order
        /// matters. AddProgramsFromTemplate and AddProgramsFromFile both act only while the file's
        /// Version differs from the template's, and AddProgramsFromFile then sets the Version, so
        /// renumbering must run first. Channels, links and variables are filled after the program
        /// list is complete.
        /// </summary>
        public void FillFileWithTemplateDefinition(PartFile _File)
           
        {
            if (!string.IsNullOrEmpty(_File.Informations.TemplateID))
            {

                AddProgramsFromTemplate(_File);

                // Check if the file is at the same version of the file from the template... 
                // copy the programs and get the updated version

                AddProgramsFromFile(_File);

                AddVariablesFromTemplate(_File);

                AddSuccesionLinksFromTemplate(_File);

                AddPartVariablesFromTemplate(_File);
            }
        }

        /// <summary>
        /// When the versions differ, each local program matched by UUID whose Number differs from
        /// the template's takes the template's number and name. Links that pointed to the old
        /// number are updated to the new one.
        /// </summary>
        private void AddProgramsFromTemplate(PartFile _File)
        {
            PartFile xPartFileFromTemplate = mTemplatesDictionary[_File.Informations.TemplateID];

            if (_File.Informations.Version != xPartFileFromTemplate.Informations.Version)
            {
                // These sets stop a link end from being rewritten twice during chained
                // renumbering. For example, if program A goes from 1 to 2 and program B from 2 to
                // 3, a link with source 1 becomes 2 while A is handled. When B is handled, that
                // source already equals 2 but is skipped because the link is already in
                // xRenumberedSources.
                HashSet<ProgramSuccessionLink> xRenumberedSources = new HashSet<ProgramSuccessionLink>();
                HashSet<ProgramSuccessionLink> xRenumberedTargets = new HashSet<ProgramSuccessionLink>();
                foreach (Program xProgramFromTemplate in xPartFileFromTemplate.Programs)
                {
                    Program xCurrentProgram = _File.Programs.FirstOrDefault(x => x.UUID == xProgramFromTemplate.UUID);

                    if (xCurrentProgram != null)
                    {
                        if (xCurrentProgram.Number != xProgramFromTemplate.Number)
                        {
                            //That means that the programs exists and that the UUID are the same.... then we will change the number of the program and update the links
                            List<ProgramSuccessionLink> xProgramSuccessionLinksNeedingToBeModified = new List<ProgramSuccessionLink>();
                            foreach (ProgramSuccessionLink xProgramSuccesionLink in _File.ProgramSuccessionLinks.SuccessionLinks)
                            {
                                if (xProgramSuccesionLink.SourceProgram == xCurrentProgram.Number || xProgramSuccesionLink.TargetProgram == xCurrentProgram.Number)
                                {
                                    xProgramSuccessionLinksNeedingToBeModified.Add(xProgramSuccesionLink);
                                }
                            }

                            foreach (ProgramSuccessionLink xprogramSuccesionLink in xProgramSuccessionLinksNeedingToBeModified)
                            {
                                if (xprogramSuccesionLink.SourceProgram == xCurrentProgram.Number && xRenumberedSources.Add(xprogramSuccesionLink))
                                {
                                    xprogramSuccesionLink.SourceProgram = xProgramFromTemplate.Number;
                                }
                                if (xprogramSuccesionLink.TargetProgram == xCurrentProgram.Number && xRenumberedTargets.Add(xprogramSuccesionLink))
                                {
                                    xprogramSuccesionLink.TargetProgram = xProgramFromTemplate.Number;
                                }
                            }


                            //copy the name from template

                            xCurrentProgram.Number = xProgramFromTemplate.Number;
                            // The name is copied only for programs whose number changed.
                            xCurrentProgram.Name = xProgramFromTemplate.Name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the versions differ, it adds clones of template programs whose UUID is missing from
        /// the file. It then adds template links that touch an added program and whose two program
        /// numbers both exist in the file. Finally it sets the file's Version to the template's.
        /// </summary>
        private void AddProgramsFromFile(PartFile _File)
        {

            string xTemplateText = "";
            xTemplateText = File.ReadAllText(mTemplatesPathDictionary[_File.Informations.TemplateID]);
            xTemplateText = xTemplateText.Replace("%:::%", "");

            // The two extra true arguments make this translation differ from the one used in
            // AddVariablesFromTemplate.
            xTemplateText = TemplateTranslationTools.TranslateTemplate(xTemplateText, Obnotec.TISIS.Localization.LocalizationManager.GetLanguageFromLCID((int)_File.Informations.Language), true, true);


            PartFile xPartFileFromTemplate = new PTOParser().ParseString(xTemplateText);

            List<Program> xAddedPrograms = new List<Program>();

            if (_File.Informations.Version != xPartFileFromTemplate.Informations.Version)
            {

                foreach (Program xProgram in xPartFileFromTemplate.Programs)
                {
                    if (_File.Programs.FirstOrDefault(x => x.UUID == xProgram.UUID) == null)
                    {
                        _File.Programs.Add(xProgram.Clone() as Program);
                        // The template's own program is recorded; only its Number is used below.
                        xAddedPrograms.Add(xProgram);
                    }
                }

                List<ProgramSuccessionLink> xAddedSuccesionLinks = new List<ProgramSuccessionLink>();

                // A file with no links gets none here. AddSuccesionLinksFromTemplate may fill them
                // in later.
                if (_File.ProgramSuccessionLinks.SuccessionLinks.Count > 0)
                {
                    foreach (Program xAddedProgram in xAddedPrograms)
                    {
                        foreach (ProgramSuccessionLink xProgramsuccessionLink in xPartFileFromTemplate.ProgramSuccessionLinks.SuccessionLinks)
                        {
                            if (xProgramsuccessionLink.TargetProgram == xAddedProgram.Number || xProgramsuccessionLink.SourceProgram == xAddedProgram.Number)
                            {
                                if (_File.Programs.FirstOrDefault(x => x.Number == xProgramsuccessionLink.SourceProgram) != null)
                                {
                                    if (_File.Programs.FirstOrDefault(x => x.Number == xProgramsuccessionLink.TargetProgram) != null)
                                    {
                                        xAddedSuccesionLinks.Add(xProgramsuccessionLink.Clone() as ProgramSuccessionLink);
                                    }
                                }
                            }
                        }
                    }
                }
                
                foreach (ProgramSuccessionLink xAddedSuccesionLink in xAddedSuccesionLinks)
                {
                    _File.ProgramSuccessionLinks.SuccessionLinks.Add(xAddedSuccesionLink);
                }

                // Once the versions match, later calls skip both this method and
                // AddProgramsFromTemplate for this file.
                _File.Informations.Version = xPartFileFromTemplate.Informations.Version;
            }
        }


        /// <summary>
        /// Reduces the file in place to its differences from the template before it is stored. Each
        /// step looks up the file's TemplateID and throws if that ID is unknown.
        /// </summary>
        public void AnalyseAndSaveChangesFromTemplate(PartFile _File)
        {
            RemoveProgramChannelsThatAreTheSameFromTemplate(_File);
            RemoveSuccesionLinksThatAreTheSameFromTemplate(_File);
            RemoveDeclaredVariablesThatAreTheSameInTemplate(_File);
        }



        /// <summary>
        /// Records the TemplateIDs and program UUIDs of all loaded templates so that generated keys
        /// avoid them. It then gives the file a new TemplateID, new program UUIDs and a new link
        /// set UUID. The new TemplateID is not a key of the loaded dictionary, so lookups by it
        /// throw unless a template with that ID is loaded later.
        /// </summary>
        public void ChangeUUIDS(PartFile _File)
        {

            foreach (PartFile xTemplateFile in mTemplatesDictionary.Values)
            {
                if (!mUUIDSContainerHasSet.Add(xTemplateFile.Informations.TemplateID))
                {
                    bool xDuplicateResult = mDuplicatedUUID.Add(xTemplateFile.Informations.TemplateID);
                }


                foreach (Program xProgram in xTemplateFile.Programs)
                {
                    if (!mUUIDSContainerHasSet.Add(xProgram.UUID))
                    {
                        mDuplicatedUUID.Add(xTemplateFile.Informations.TemplateID);
                    }
                }
            }


            _File.Informations.TemplateID = GenerateUniqueKey();
            foreach (Program xProgram in _File.Programs)
            {
                xProgram.UUID = GenerateUniqueKey();
            }
            _File.ProgramSuccessionLinks.UUID = GenerateUniqueKey();

        }
        
        /// <summary>
        /// Blanks every identifier, so FillFileWithTemplateDefinition then treats the file as
        /// having no template.
        /// </summary>
        public void RemoveUUIDS(PartFile _File)
        {
            _File.Informations.TemplateID = "";
            foreach (Program xProgram in _File.Programs)
            {
                xProgram.UUID = "";
            }
            _File.ProgramSuccessionLinks.UUID = "";
        }

        public PartVariableValue GetVariable(string _TemplateID, int _PartNumber)
        {
            // This is the only lookup that tolerates an unknown ID.
            if (mTemplatesDictionary.ContainsKey(_TemplateID))
            {
                // Also returns null when the template has no variable with that Number. A null
                // _TemplateID makes ContainsKey throw ArgumentNullException.
                return mTemplatesDictionary[_TemplateID].PartVariables.FirstOrDefault(x => x.Number == _PartNumber);
            }
            return null;
        }




        /// <summary>
        /// The graph getters return the cached template's own succession graph objects and throw
        /// KeyNotFoundException for an unknown TemplateID.
        /// </summary>
        public Node GetStartNodePositions(string _FileTemplateID)
        {
            return mTemplatesDictionary[_FileTemplateID].SuccessionGraph.StartNode;
        }
        public List<Node> GetProgramsNodesPositions(string _FileTemplateID)
        {
            return mTemplatesDictionary[_FileTemplateID].SuccessionGraph.ProgramNodes;
        }
        public List<Link> GetProgramsLinksPositions(string _FileTemplateID)
        {
            return mTemplatesDictionary[_FileTemplateID].SuccessionGraph.ProgramLinks;
        }
    }
}
