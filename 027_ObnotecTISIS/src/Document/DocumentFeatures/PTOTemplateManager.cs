/*
 * Keeps one parsed copy of every part-program template found in an internal and a local directory,
 * and reconciles part files against them. Loading and saving are the two paths. On load,
 * FillFileWithTemplateDefinition renumbers the file's programs to the template, adds missing
 * programs, links and channels, and merges in the template variables. On save,
 * AnalyseAndSaveChangesFromTemplate strips channels, links and non-string variables that still
 * equal the template. The reload that runs when a template file is created replaces both template
 * dictionaries, which the lookup getters read.
 */
namespace Obnotec.TISIS.Document.DocumentFeatures
{
	using System;
	using Obnotec.DNCLib.Part.Data;
	using Obnotec.DNCLib.Part.Data.Succession;
	using Obnotec.DNCLib.Part.Data.SuccessionGraph;
	using Obnotec.DNCLib.Part.General.Parser;
	using Obnotec.DNCLib.Part.PTO.Parser;
	using Obnotec.TISIS.Common;
	using Obnotec.TISIS.CommandManager;
	using Obnotec.TISIS.Templates;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using ProgramSuccessionLinks = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks;
	using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

	public partial class PTOTemplateManager
    {
		#region Fields

		private MainViewModel m_MainViewModel;

		/// <summary>
		/// Maps a template's ShortIdentifier to its parsed PartFile. It is rebuilt together with
		/// m_TemplatesByID, which maps the same keys to the template file's path.
		/// </summary>
		private Dictionary<string, PartFile> m_Templates;

		private Dictionary<string, string> m_TemplatesByID;

		private PartTemplateManager m_TemplateManager;

		/// <summary>
		/// Only the Created event of this watcher and of m_watcherL is handled, so a template file
		/// that is merely edited or deleted is not picked up until another file is created.
		/// </summary>
		private FileSystemWatcher m_watcherI;

		private FileSystemWatcher m_watcherL;
		/// <summary>
		/// Holds every identifier handed out by GetIDTemplate, plus the template identifiers and
		/// program UIDs recorded by ChangeUUIDS, so a new identifier never repeats one of them.
		/// </summary>
		private HashSet<string> setmodif = new HashSet<string>();
		/// <summary>
		/// Gets the ShortIdentifier of each template whose identifier, or one of whose program
		/// UIDs, was already in setmodif when ChangeUUIDS ran.
		/// </summary>
		private HashSet<string> setnum = new HashSet<string>();
		#endregion Fields

		#region Constructors

		/// <summary>
		/// Private so that instances come only from InstanceOf. Both watchers cover subdirectories
		/// and only files with the PTO extension, and the directories are the ones the
		/// PartTemplateManager reports.
		/// </summary>
		private PTOTemplateManager(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
            m_TemplateManager = new PartTemplateManager(m_MainViewModel);
            FileSystemWatcher dd = new FileSystemWatcher();
            dd.Path = m_TemplateManager.InternalDirectory;
            dd.NotifyFilter = NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.FileName;
            dd.Filter = "*." + PTODocument.PTO_FILE_EXTENSION;
            dd.IncludeSubdirectories = true;
            dd.EnableRaisingEvents = true;
            m_watcherI = dd;

            FileSystemWatcher d = new FileSystemWatcher();
            d.Path = m_TemplateManager.LocalDirectory;
            d.NotifyFilter = NotifyFilters.CreationTime | NotifyFilters.Size | NotifyFilters.FileName;
            d.Filter = "*." + PTODocument.PTO_FILE_EXTENSION;
            d.IncludeSubdirectories = true;
            d.EnableRaisingEvents = true;
            m_watcherL = d;
            m_watcherI.Created += new FileSystemEventHandler(OnInternalcatalogChange);
            m_watcherL.Created += new FileSystemEventHandler(OnInternalcatalogChange);
            // The templates are loaded last, and an exception from InitializeTemplates is rethrown
            // out of the constructor, so m_Instance stays null and the next InstanceOf call tries
            // again.
            m_Templates = InitializeTemplates();
        }

        #endregion Constructors

        #region Public Properties

        #endregion Public Properties

        #region Public Methods

        public static PTOTemplateManager InstanceOf(MainViewModel _MainViewModel)
        {
            // The view model argument is used only by the first call that builds the instance;
            // later calls return the same manager and ignore it.
            return m_Instance ?? (m_Instance = new PTOTemplateManager(_MainViewModel));
        }

		//renumérote les programmes du fichier selon le template
		private void InitializeIDTemplate(PartFile _File)
		{
			// The file's ShortIdentifier must be a key of m_Templates, or the indexer throws
			// KeyNotFoundException. The same precondition holds for every Analyse method that
			// indexes m_Templates or m_TemplatesByID.
			PartFile template = m_Templates[_File.Header.ShortIdentifier];
			// Renumbering happens only while the file's template version differs from the
			// template's. FillFileWithTemplateDefinition calls this before
			// AnalyseProgramsChangesFromFile copies a version into the header.
			if (_File.Header.TemplateVersion != template.Header.TemplateVersion)
			{
				// These sets make each end of a link move at most once across all programs, even
				// when one program's new number is another program's old number.
				HashSet<ProgramSuccessionLink> sourceDone = new HashSet<ProgramSuccessionLink>();
				HashSet<ProgramSuccessionLink> targetDone = new HashSet<ProgramSuccessionLink>();
				foreach (Program program in template.Programs)
				{
					Program item = _File.Programs.FirstOrDefault(p => p.UID == program.UID);
					if (item != null)
					{
						if (item.Number != program.Number)
						{
							List<ProgramSuccessionLink> sl = new List<ProgramSuccessionLink>();
							foreach (ProgramSuccessionLink link in _File.SuccessionTable.Successions)
							{
								if (link.ProgramNumberSource == item.Number || link.ProgramNumberTarget == item.Number)
								{
									sl.Add(link);
								}
							}
							// Example: file program A (UID x) is number 3 and the template gives x
							// number 5, while file program B (UID y) is 5 and the template gives y
							// number 7. A's pass turns a link 3→9 into 5→9 and records it. B's
							// pass collects that link again because its source is now 5, but Add
							// returns false, so it stays 5→9.
							foreach (ProgramSuccessionLink link in sl)
							{
								if (link.ProgramNumberSource == item.Number && sourceDone.Add(link))
								{
									link.ProgramNumberSource = program.Number;
								}
								if (link.ProgramNumberTarget == item.Number && targetDone.Add(link))
								{
									link.ProgramNumberTarget = program.Number;
								}
							}
							// The program takes both its number and its name from the template
							// program with the same UID; programs whose UID is not in the template
							// keep theirs.
							item.Number = program.Number;
							item.Name = program.Name;
						}
					}
				}
			}
		}


		//liste des fichiers avec leur chemin et les chemins des fichiers locaux
		private Dictionary<string, PartFile> InitializeTemplates()
        {
            try
            {
				//tableaux avec locaux ou interne
                string[] filenamesI = Directory.GetFiles(m_TemplateManager.InternalDirectory, "*." + PTODocument.PTO_FILE_EXTENSION, SearchOption.AllDirectories);
                string[] filenamesL = Directory.GetFiles(m_TemplateManager.LocalDirectory, "*." + PTODocument.PTO_FILE_EXTENSION, SearchOption.AllDirectories);
				//réunion des 2 tableaux
				string[] filenames = new string[filenamesI.Length + filenamesL.Length];
                // Internal paths come before local ones, and the first template parsed for a
                // ShortIdentifier is kept. A local template that repeats an internal identifier is
                // therefore ignored.
                Array.Copy(filenamesI, filenames, filenamesI.Length);
                Array.Copy(filenamesL, 0, filenames, filenamesI.Length, filenamesL.Length);


                PTOParser l_PTOParser = PTOParser.InstanceOf();
				//dictionnaire nom et template(contient nom du fichier en str et le fichier complet)
                Dictionary<string, PartFile> templates = new Dictionary<string, PartFile>();
                // m_TemplatesByID is replaced here, before any parsing, so a failure part-way
                // leaves it partly filled; OnInternalcatalogChange restores the previous one for
                // that reason.
                m_TemplatesByID = new Dictionary<string, string>();
				//remplit le tableau avec les fichiers templates contenus dans les tableaux
                for (int i = 0; i < filenames.Length; i++)
                {
                    string filename = filenames[i];
                    // Each file is parsed in full. A file with an empty ShortIdentifier is
                    // skipped, and an exception from any file aborts the whole load.
                    PartFile template = l_PTOParser.ParsePartFile(filename);
					//si le fichier n'est pas dans le tableau
                    if (!string.IsNullOrEmpty(template.Header.ShortIdentifier) && !templates.ContainsKey(template.Header.ShortIdentifier))
                    {
						templates.Add(template.Header.ShortIdentifier, template);

						m_TemplatesByID.Add(template.Header.ShortIdentifier, filename);
                    }
                }
                // When neither folder holds a usable template this returns an empty dictionary.
                return templates;
            }
            catch (Exception _Ex)
            {
				TISISDebugLogger.Log(LogLevel.Error, PTODocument.DOCUMENTS_FEATURES, $"PTOTemplateManager.InitializeTemplates GOT EXCEPTION={_Ex.ToString()}");
                // The exception is logged and then passed on, so the constructor or the reload
                // handler decides what happens next.
                throw _Ex;
            }
        }

		//retourne une cle aléatoire
		private string GetIDTemplate()
		{
			string uniqueID = Guid.NewGuid().ToString();
			// Example: if the first GUID drawn is already in setmodif, another is drawn until one
			// is new. The value returned is then recorded, so it cannot come back from a later
			// call.
			while (!setmodif.Add(uniqueID))
				uniqueID = Guid.NewGuid().ToString();
			return uniqueID;
		}

		//recharge les templates
		private void OnInternalcatalogChange(object _source, FileSystemEventArgs _e)
        {
            // The old path map is kept because InitializeTemplates overwrites m_TemplatesByID
            // before it can fail. m_Templates is only assigned when the call succeeds, so both
            // maps stay the pre-reload pair.
            Dictionary<string, string> templatesByID = m_TemplatesByID;
            try
            {
                m_Templates = InitializeTemplates();
            }
            catch (Exception)
            {
                // The error is already logged; the templates loaded before stay in use.
                m_TemplatesByID = templatesByID;
            }
        }

		//complète les variables du fichier avec celles du template
        private void AnalyseVariablesChangesFromTemplate(PartFile _File)
        {
            PartFile template = m_Templates[_File.Header.ShortIdentifier];
            // The template variables are cloned so that the merge never changes the cached
            // template. ToDictionary throws if two variables share a Number.
            Dictionary<int, PartVariableValue> templatevariables = template.Variables.ToDictionary(v => v.Number, v => (PartVariableValue)v.Clone());
            // Only non-string file variables take part in the merge by number; string variables
            // are handled after the loop.
            Dictionary<int, PartVariableValue> filevariab = _File.Variables.Where(v => v.Type != VariableType.String).ToDictionary(v => v.Number, v => v);

			foreach (KeyValuePair<int, PartVariableValue> item in templatevariables)
			{
				item.Value.IsFromTemplate = true;
			}
			foreach (KeyValuePair<int, PartVariableValue> item in filevariab)
			{
				// File variables are marked as not from the template. When a template clone
				// exists, only the value and read-only flag are copied into it, and the clone
				// stays marked as from the template.
				item.Value.IsFromTemplate = false;
				if (templatevariables.ContainsKey(item.Key))
				{
					templatevariables[item.Key].SetValue(item.Value.Value);
					templatevariables[item.Key].IsReadOnly = item.Value.IsReadOnly;
				}
				else
				{
					templatevariables.Add(item.Key, item.Value);
				}
			}
			// Example: template 1=10, 2=20, string 3; file 2=25, 4=7, string 3. The result is 1=10
			// and 2=25, both from the template, then 4=7 from the file, then the file's string 3.
			// The template string 3 is dropped because the file has a string variable with that
			// number.
			List<PartVariableValue> values = templatevariables.Values.Where(t => t.Type != VariableType.String || !_File.Variables.Any(v => v.Type == VariableType.String && v.Number == t.Number)).ToList();
			values.AddRange(_File.Variables.Where(v => v.Type == VariableType.String));
			_File.Variables = new ObservableTrackableCollection<PartVariableValue>(values);
			_File.Variables.AcceptChanges();
        }

		//retire les liens identiques au template
        private void AnalyseProgramsChangesFromTemplate(PartFile _File)
        {
            // This is the save-side counterpart of AnalyseSuccessionsChangesFromTemplate, which
            // refills an empty link table from the template on load.
            PartFile template = m_Templates[_File.Header.ShortIdentifier];
            HashSet<string> filesuccprog = new HashSet<string>();
            HashSet<string> templatesuccprog = new HashSet<string>();

			//fichier
            foreach (ProgramSuccessionLink link in _File.SuccessionTable.Successions)
            {
                // Each link is reduced to a text key made of its source, target, type and order.
                // This way links are compared by content rather than as objects.
                filesuccprog.Add(link.ProgramNumberSource.ToString() + link.ProgramNumberTarget.ToString() + link.Type.ToString() + link.Order.ToString());
            }
			//template
            foreach (ProgramSuccessionLink link in template.SuccessionTable.Successions)
            {
                templatesuccprog.Add(link.ProgramNumberSource.ToString() + link.ProgramNumberTarget.ToString() + link.Type.ToString() + link.Order.ToString());
            }
			// After the union, the set is the same size as the file's set only if every template
			// key already occurs in the file. With equal link counts the two tables are treated as
			// identical, so the file's links are cleared and not saved.
			templatesuccprog.UnionWith(filesuccprog);
			//si pareil
			if (templatesuccprog.Count == filesuccprog.Count && _File.SuccessionTable.Successions.Count == template.SuccessionTable.Successions.Count)
            {
                _File.SuccessionTable.Successions = new ObservableTrackableCollection<ProgramSuccessionLink>();
            }

        }

		//ajoute les programmes et les liens manquants depuis le fichier du template
        private void AnalyseProgramsChangesFromFile(PartFile _File)
        {
            // The template's path without its extension, together with an identifier built from
            // the file's UpgradeNumber, gives the name of a second PTO file. That file is loaded
            // here as "empty" and is the source for programs, links and version.
            string filename = Path.GetFullPath(m_TemplatesByID[_File.Header.ShortIdentifier]);
            filename = filename.Replace("." + PTODocument.PTO_FILE_EXTENSION, "");
            filename = PTOTemplate.CreateFileName(filename, PTOTemplate.CreateShortIdentifier(_File.Header.UpgradeNumber), true, false);

			PartFile empty = PTOParser.InstanceOf().LoadPTO(filename);

            List<Program> toAdd = new List<Program>();
			// Nothing changes when the file already carries this version. The version is copied at
			// the end, so the additions run once per version.
			if (_File.Header.TemplateVersion != empty.Header.TemplateVersion)
			{
				foreach (Program program in empty.Programs)
				{
					//ajout
					if (_File.Programs.FirstOrDefault(p => p.UID == program.UID) == null)
					{
						// A program is matched by UID, and one the file lacks is added as a clone.
						// The template original goes into toAdd only to supply its number for the
						// link search.
						_File.Programs.Add(program.Clone() as Program);
						toAdd.Add(program);
					}
				}

				List<ProgramSuccessionLink> newlinks = new List<ProgramSuccessionLink>();
				HashSet<ProgramSuccessionLink> collected = new HashSet<ProgramSuccessionLink>();
				// Links are copied only into a file that already has links. A file with none is
				// left for AnalyseSuccessionsChangesFromTemplate, which can copy the whole
				// template table.
				if (_File.SuccessionTable.Successions.Count > 0)
				{
					//recupere les links vers les programmes concernés
					foreach (Program item in toAdd)
					{
						foreach (ProgramSuccessionLink link in empty.SuccessionTable.Successions)
						{
							if (link.ProgramNumberTarget != item.Number && link.ProgramNumberSource != item.Number)
							{
								continue;
							}
							// A link is copied only when both its ends are programs now in the
							// file, and each link is collected once.
							if (_File.Programs.FirstOrDefault(p => p.Number == link.ProgramNumberSource) != null)
							{
								if (_File.Programs.FirstOrDefault(p => p.Number == link.ProgramNumberTarget) != null && collected.Add(link))
									newlinks.Add(link.Clone() as ProgramSuccessionLink);
							}
						}
					}
				}
				foreach (ProgramSuccessionLink link in newlinks)
				{
					_File.SuccessionTable.Successions.Add(link);
				}
				// Recording the new version makes a later load skip renumbering and additions
				// until the template's version changes again.
				_File.Header.TemplateVersion = empty.Header.TemplateVersion;
			}
		}

		//complète les canaux des programmes depuis le fichier du template
		private void AnalyseChannelsChangesFromFile(PartFile _File)
		{
			string filename = Path.GetFullPath(m_TemplatesByID[_File.Header.ShortIdentifier]);
			filename = filename.Replace("." + PTODocument.PTO_FILE_EXTENSION, "");
			filename = PTOTemplate.CreateFileName(filename, PTOTemplate.CreateShortIdentifier(_File.Header.UpgradeNumber), true, false);
			PartFile empty = PTOParser.InstanceOf().LoadPTO(filename);

			foreach (Program program in _File.Programs)
			{
				// The flag is reset for every program, so after a load it is true only for
				// programs refilled from the template file in this call.
				program.HasTemplateChannels = false;
				int count = program.Channels.Count;
				int? templateCount = empty.Programs.FirstOrDefault(p => p.UID == program.UID)?.Channels?.Count;
				// templateCount is null when the template has no program with this UID, and the
				// lifted comparison is then false, so nothing is added. Only programs whose channels
				// were all stripped on save are refilled.
				if (count == 0 && count < templateCount)
				{
					ObservableTrackableCollection<ProgramChannel> channels = empty.Programs.FirstOrDefault(p => p.UID == program.UID)?.Channels;
					if (channels != null)
					{
						program.HasTemplateChannels = true;
						foreach (ProgramChannel channel in channels)
						{
							program.Channels.Add((ProgramChannel)channel.Clone());
						}
					}
				}
			}
		}

		//recupere les liens du template si le fichier n'en a pas
		private void AnalyseSuccessionsChangesFromTemplate(PartFile _File)
		{
			PartFile template = m_Templates[_File.Header.ShortIdentifier];
			// The template's links are copied only when all three hold: the file's table has the
			// template table's UID, it has no links (as left by the save-side clearing), and the
			// file has at least one program. Each link is cloned, so later edits do not reach the
			// cached template.
			if (_File.SuccessionTable.UID != null)
			{
				if (_File.SuccessionTable.UID == template.SuccessionTable.UID)
				{
					if (_File.SuccessionTable.Successions.Count == 0)
					{
						if (_File.Programs.Count > 0)
						{
							foreach (ProgramSuccessionLink link in template.SuccessionTable.Successions)
							{
								_File.SuccessionTable.Successions.Add((ProgramSuccessionLink)link.Clone());
							}
						}
					}
				}
			}
		}

		//retire les canaux identiques au fichier du template
		private void AnalyseChannelsChangesFromTemplate(PartFile _File)
		{
			// This loads the same template file as AnalyseChannelsChangesFromFile, which refills
			// on load the channels this method clears on save.
			string filename = Path.GetFullPath(m_TemplatesByID[_File.Header.ShortIdentifier]);
			filename = filename.Replace("." + PTODocument.PTO_FILE_EXTENSION, "");
			filename = PTOTemplate.CreateFileName(filename, PTOTemplate.CreateShortIdentifier(_File.Header.UpgradeNumber), true, false);
			PartFile empty = PTOParser.InstanceOf().LoadPTO(filename);

			foreach (Program program in _File.Programs)
			{
				// Programs with no UID match in the template file keep all their channels. A
				// channel whose number the template program lacks marks the program as modified.
				if (empty.Programs.FirstOrDefault(p => p.UID == program.UID) != null)
				{
					bool modified = false;
					foreach (ProgramChannel channel in program.Channels)
					{
						Program templateProgram = empty.Programs.FirstOrDefault(p => p.UID == program.UID);
						ProgramChannel templateChannel = templateProgram?.Channels.FirstOrDefault(c => c.Number == channel.Number);
						if (templateChannel == null)
						{
							modified = true;
						}
						else
						{
							string pattern = "";
							string replacement = "";
							Regex regex = new Regex(pattern);
							string text = regex.Replace(channel.Text, replacement);
							string templateText = regex.Replace(templateChannel.Text, replacement);
							if (!string.Equals(text, templateText))
							{
								modified = true;
							}
						}
					}
					// A program's channels are cleared only if no channel differs from the
					// template channel with the same number and none was added or deleted.
					if (!modified && program.Channels.Count == empty.Programs.FirstOrDefault(p => p.UID == program.UID).Channels.Count)
					{
						program.Channels = new ObservableTrackableCollection<ProgramChannel>();
					}
				}
			}
		}

		//retire les variables identiques au template
		private void AnalyseStringsVariablesChangesFromTemplate(PartFile _File)
        {
            // Despite the name, this filters the non-string variables. Any string variable is kept
            // as a clone, while a non-string variable is kept only if the template lacks its
            // number or it differs in value or read-only flag.
            PartFile template = m_Templates[_File.Header.ShortIdentifier];
            Dictionary<int, PartVariableValue> result = new Dictionary<int, PartVariableValue>();
            Dictionary<int, PartVariableValue> templatevariables = template.Variables.ToDictionary(v => v.Number, v => v);

            List<PartVariableValue> filevariables = new List<PartVariableValue>();
            foreach (PartVariableValue var in _File.Variables)
            {
                if (var.Type != VariableType.String)
                {
                    if (templatevariables.ContainsKey(var.Number))
                    {
                        // Example: template has 1=10 read-write. A file variable 1=10 read-write
                        // is dropped and restored from the template on the next load, while 1=12
                        // is kept.
                        if (templatevariables[var.Number].Value != var.Value || templatevariables[var.Number].IsReadOnly != var.IsReadOnly)
                        {
                            result.Add(var.Number, (PartVariableValue)var.Clone());
                        }
                    }
                    else
                    {
                        result.Add(var.Number, (PartVariableValue)var.Clone());
                    }
                }
                else
                {
                    filevariables.Add((PartVariableValue)var.Clone());
                }
            }
            // The collection is cleared and refilled, not replaced, so the PartFile keeps the same
            // collection object. The kept non-string variables come first, then the string ones,
            // and a repeated non-string number makes result.Add throw.
            _File.Variables.Clear();
            foreach (KeyValuePair<int, PartVariableValue> var2 in result)
            {
                _File.Variables.Add(var2.Value);
            }
            foreach (PartVariableValue var3 in filevariables)
            {
                _File.Variables.Add(var3);
            }
        }

		#endregion Methods
		/// <summary>
		/// An unknown template identifier throws KeyNotFoundException. An unmatched UID or number
		/// returns null, and a match is the cached template's own Program, not a copy.
		/// </summary>
		public Obnotec.DNCLib.Part.Data.Program GetTemplateProgram(string _templateID, string _ProgramUID)
        {
            return m_Templates[_templateID].Programs.FirstOrDefault((p) => (p.UID == _ProgramUID));
        }
        public Obnotec.DNCLib.Part.Data.Program GetTemplateProgram(string _templateID, int _ProgramNumber)
        {
            return m_Templates[_templateID].Programs.FirstOrDefault((p) => (p.Number == _ProgramNumber));
        }

        public ProgramSuccessionLinks GetSuccessions(PTODocument _PtoDocument)
        {
            ProgramSuccessionLinks result = null;

            if (m_Templates.ContainsKey(_PtoDocument.PartFile.Header.ShortIdentifier))
            {
                PartFile template = m_Templates[_PtoDocument.PartFile.Header.ShortIdentifier];

                // The template's table is returned only when the document's table has the same
                // UID; otherwise, and for an unknown identifier, the result is null. The returned
                // object is the cached one, so changing it changes the template for every caller.
                if (template.SuccessionTable.UID == _PtoDocument.PartFile.SuccessionTable.UID)
                {
                    result = template.SuccessionTable;
                }
            }
            return result;

        }
		//complète le fichier avec la définition du template
		public void FillFileWithTemplateDefinition(PartFile _File)
        {
            // A file with no ShortIdentifier is left untouched. Otherwise the steps run in order:
            // renumbering must see the old TemplateVersion, and links added by number must see the
            // renumbered programs.
            if (!string.IsNullOrEmpty(_File.Header.ShortIdentifier))
            {
                InitializeIDTemplate(_File);
                AnalyseProgramsChangesFromFile(_File);
                AnalyseChannelsChangesFromFile(_File);
                AnalyseSuccessionsChangesFromTemplate(_File);
                AnalyseVariablesChangesFromTemplate(_File);
			}
        }
        public void AnalyseAndSaveChangesFromTemplate(PartFile _File)
        {
            // Channels are cleared first, then links identical to the template are removed, then
            // non-string variables equal to the template, leaving mostly what differs from the
            // template for the save.
            AnalyseChannelsChangesFromTemplate(_File);

            AnalyseProgramsChangesFromTemplate(_File);

            AnalyseStringsVariablesChangesFromTemplate(_File);
        }


        public void ChangeUUIDS(PartFile _File)
        {
			//liste les tous les uids des programmes+ mise a jour
			foreach (PartFile filexml in m_Templates.Values)
			{
				// The templates' ShortIdentifiers and program UIDs are recorded in setmodif, so
				// GetIDTemplate avoids them. A value already present, as on every call after the
				// first, instead adds its template's identifier to setnum.
				if (!setmodif.Add(filexml.Header.ShortIdentifier))
				{
					setnum.Add(filexml.Header.ShortIdentifier);
				}

				foreach (Program item in filexml.Programs)
				{
					if (!setmodif.Add(item.UID))
					{
						setnum.Add(filexml.Header.ShortIdentifier);
					}
				}
			}

			// The header, every program and the succession table get new GUIDs. After this,
			// programs no longer match template programs by UID, and the table no longer matches
			// the template table's UID.
			_File.Header.UUID = GetIDTemplate();
			foreach (Program item in _File.Programs)
			{
				item.UID = GetIDTemplate();
			}
			_File.SuccessionTable.UID = GetIDTemplate();
		}

        public void RemoveUUIDS(PartFile _File)
        {
            // The header, every program and the succession table are all given an empty string as
            // identifier.
            _File.Header.UUID = "";
            foreach (Program item in _File.Programs)
            {
                item.UID = "";
            }
            _File.SuccessionTable.UID = "";
        }

        public Obnotec.DNCLib.Part.Data.PartVariableValue GetVariable(string _TemplateID, int _PartNumber)
        {
            // Unlike GetTemplateProgram, an unknown template identifier gives null here instead of
            // throwing; a missing variable number also gives null.
            if (m_Templates.ContainsKey(_TemplateID))
            {
                return m_Templates[_TemplateID].Variables.FirstOrDefault((v) => (v.Number == _PartNumber));
            }
            return null;
        }

        public Node GetStartNodePositions(string _FileTemplateID)
        {
            // These three getters return the cached template's own graph objects and throw
            // KeyNotFoundException for an unknown identifier.
            return m_Templates[_FileTemplateID].SuccessionGraph.StartNode;
        }

        public System.Collections.Generic.List<Node> GetProgramsNodesPositions(string _FileTemplateID)
        {
            return m_Templates[_FileTemplateID].SuccessionGraph.Nodes;
        }
        public List<Link> GetProgramsLinksPositions(string _FileTemplateID)
        {
            return m_Templates[_FileTemplateID].SuccessionGraph.Links;
        }
		#region Fields

		private static PTOTemplateManager m_Instance;
		#endregion Fields

	}
}
