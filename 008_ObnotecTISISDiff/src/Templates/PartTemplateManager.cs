/*
 * Builds the list of part templates for a machine subtype by scanning ISO, CAM project and PTO
 * files in two places: the installed Examples subfolder named after the subtype, and the user
 * template folder. Each file type has its own loader, and all three pass through
 * CreatePartTemplate, which checks the file against the selected machine and fills the template
 * from the parsed part information. Scans run in parallel into a concurrent bag. A file that fails
 * to load or is incompatible is dropped without notice. The lathe subtype skips scanning and
 * yields one localized empty template.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using File = System.IO.File;
using System.Management;


namespace Obnotec.TISISDiff.Templates
{
	public class PartTemplateManager
	{
		#region Private fields

		private MainViewModel _MainViewModel;
		/// <summary>
		/// Resolved once, at construction, from the directory of the executing assembly plus
		/// "Examples". Machine-specific subfolders are appended in GetTemplates.
		/// </summary>
		private readonly string _InstalledTemplatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Examples");
		/// <summary>
		/// Stays null when the constructor receives a null view model. GetTemplates then sees
		/// Directory.Exists return false and skips every user-folder scan.
		/// </summary>
		private readonly string _UserTemplatePath;

		#endregion

		#region Public property

		public string InstalledTemplatePath => _InstalledTemplatePath;

		public string UserTemplatePath => _UserTemplatePath;

		#endregion

		#region Constructor

		public PartTemplateManager(MainViewModel _MainViewModel)
		{
			this._MainViewModel = _MainViewModel;

			if (_MainViewModel != null)
			{
				// Environment variables in the configured folder path are expanded before use. A
				// failure to create the folder is swallowed, so GetTemplates checks again that it
				// exists.
				_UserTemplatePath = Environment.ExpandEnvironmentVariables(FilePathProvider.GetTISISUserTemplateFolderPath());
				try
				{
					if (!Directory.Exists(_UserTemplatePath))
					{
						DirectoryInfo directoryInfo = Directory.CreateDirectory(this._UserTemplatePath);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		#endregion

		#region Public Methods

		public IEnumerable<PartTemplate> GetTemplates(EnumMachineSubtype _MachineSubtype)
		{
			ConcurrentBag<PartTemplate> aMachineTemplateList = new ConcurrentBag<PartTemplate>();
			// Only non-lathe subtypes are scanned; the lathe gets the single placeholder built in
			// the else branch.
			if (_MachineSubtype != EnumMachineSubtype.MachineLathe)
			{
			    IMachine machine = DatabaseManager.GetMachine(_MachineSubtype);
				string machinePath = Path.Combine(_InstalledTemplatePath, _MachineSubtype.ToString());

				try
				{
					// If the subtype folder does not exist, Directory.GetFiles throws. The
					// exception is written to the console and rethrown to the caller, while
					// per-file failures inside the loop are ignored.
					ParallelLoopResult aResult = Parallel.ForEach(Directory.GetFiles(machinePath, "*.iso", SearchOption.AllDirectories), (aFilePath) =>
					  {
						  try
						  {
							  PartTemplate aISOTemplate = GetTemplateFromFile(aFilePath, _MachineSubtype, EnumTemplateType.TEMPLATE);
							  if (aISOTemplate != null)
							  {
								  aMachineTemplateList.Add(aISOTemplate);
							  }
						  }
						  catch (Exception)
						  {
						  }
					  });
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
					throw;
				}

				// CAM project files are matched by the manager's extension constant. As TEMPLATE
				// entries, their names come from the TemplateName stored in the file.
				ParallelLoopResult templateCamResult = Parallel.ForEach(Directory.GetFiles(machinePath, "*" + CAMProjectManager.PROJECT_FILE_EXTENSION, SearchOption.AllDirectories), (aFilePath) =>
				{
					try
					{
						PartTemplate aPTOTemplate = GetTemplateFromTicFile(aFilePath, _MachineSubtype, EnumTemplateType.TEMPLATE);
						if (aPTOTemplate != null)
						{
							aMachineTemplateList.Add(aPTOTemplate);
						}
					}
					catch (Exception)
					{
					}
				});

				ParallelLoopResult ptoResult = Parallel.ForEach(Directory.GetFiles(machinePath, "*.pto", SearchOption.AllDirectories), (aFilePath) =>
				{
					try
					{
						PartTemplate aPTOTemplate = GetPTOTemplateFromFile(aFilePath, _MachineSubtype, EnumTemplateType.TEMPLATE);
						if (aPTOTemplate != null)
						{
							aMachineTemplateList.Add(aPTOTemplate);
						}
					}
					catch (Exception)
					{
					}
				});

				if (Directory.Exists(_UserTemplatePath))
				{
					// User files are loaded as PROGRAM entries, so they are named after the file
					// rather than an embedded template name.
					ParallelLoopResult aUserResult = Parallel.ForEach(Directory.GetFiles(_UserTemplatePath, "*.iso", SearchOption.AllDirectories), (aFilePath) =>
					  {
						  try
						  {
							  PartTemplate aISOTemplate = GetTemplateFromFile(aFilePath, _MachineSubtype, EnumTemplateType.PROGRAM);
							  if (aISOTemplate != null)
							  {
								  aISOTemplate.Name = Path.GetFileNameWithoutExtension(aFilePath);
								  aMachineTemplateList.Add(aISOTemplate);
							  }
						  }
						  catch (Exception)
						  {
						  }
					  });

					ParallelLoopResult templateUserCamResult = Parallel.ForEach(Directory.GetFiles(_UserTemplatePath, "*" + CAMProjectManager.PROJECT_FILE_EXTENSION, SearchOption.AllDirectories), (aFilePath) =>
					{
						try
						{
							PartTemplate aPTOTemplate = GetTemplateFromTicFile(aFilePath, _MachineSubtype, EnumTemplateType.PROGRAM);
							if (aPTOTemplate != null)
							{
								aPTOTemplate.Name = Path.GetFileNameWithoutExtension(aFilePath);
								aMachineTemplateList.Add(aPTOTemplate);
							}
						}
						catch (Exception)
						{
						}
					});

					// PTO user files keep the name CreatePartTemplate assigns for PROGRAM, which
					// is the file name without extension.
					ParallelLoopResult aPTOUserResult = Parallel.ForEach(Directory.GetFiles(_UserTemplatePath, "*.pto", SearchOption.AllDirectories), (aFilePath) =>
					  {
						  try
						  {
							  PartTemplate aPTOTemplate = GetPTOTemplateFromFile(aFilePath, _MachineSubtype, EnumTemplateType.PROGRAM);
							  if (aPTOTemplate != null)
							  {
								  aMachineTemplateList.Add(aPTOTemplate);
							  }
						  }
						  catch (Exception)
						  {
						  }
					  });
				}
			}
			else
			{
				// A placeholder with no file path, unknown machine type, metric units and LCID -1,
				// named from the localized "MTV_EmptyPart" string.
				PartTemplate aEmptyTemplate = new PartTemplate
				{
					MachineType = EnumMachineType.Unknown,
					MachineSubtype = EnumMachineSubtype.MachineLathe,
					Description = "",
					FilePath = "",
					LCID = -1,
					Name = LocalizationManager.GetLocalizedString("MTV_EmptyPart", false),
					Unit = EnumUnit.metric
				};
				aMachineTemplateList.Add(aEmptyTemplate);
			}
			// The bag is filled from several threads, so the order of the returned templates is
			// not fixed between calls.
			return aMachineTemplateList;
		}

		/// <summary>
		/// The PTO parser builds the whole PartFile from the path. An _LCID of 0 makes
		/// CreatePartTemplate take the language from the file. Any exception yields null.
		/// </summary>
		public PartTemplate GetPTOTemplateFromFile (string _FilePath, EnumMachineSubtype _MachineSubtype, EnumTemplateType _TemplateType, int _LCID = 0)
		{
			try
			{
				PTOParser aParser = new PTOParser();
				PartFile aPartFile = aParser.Parse(_FilePath);

				var result = CreatePartTemplate(aPartFile, _FilePath, _MachineSubtype, _TemplateType, _LCID);
				
				if (result != null)
				{
					result.IsLANBENORProject = false;
				}

				return result;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public PartTemplate GetTemplateFromFile(string _FilePath, EnumMachineSubtype _MachineSubtype, EnumTemplateType _TemplateType, int _Lcid = 0)
		{
			try
			{
			    IMachine machine = DatabaseManager.GetMachine(_MachineSubtype);
				// The parser is chosen by the machine's DNC library type. The single parsed
				// Program is wrapped in a fresh PartFile, so CreatePartTemplate sees the same
				// shape as the PTO path.
				DNCParserBase parser = DNCParserFactory.GetParserForMachineType(machine.DncLibMachineType);
				PartFile aPartFile = new PartFile();
				Program aProgram = parser.Parse(aPartFile, _FilePath);
				aPartFile.Programs.Add(aProgram);

				var result = CreatePartTemplate(aPartFile, _FilePath, _MachineSubtype, _TemplateType, _Lcid);

				if (result != null)
				{
					result.IsLANBENORProject = false;
				}

				return result;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public PartTemplate GetTemplateFromTicFile(string _FilePath, EnumMachineSubtype _MachineSubtype, EnumTemplateType _TemplateType)
		{
			try
			{
				// The PartFile comes from the opened CAM project. If CreatePartTemplate returns
				// null, setting the flag throws, and the catch turns that into the same null
				// result.
				var aPTOProject = CAMProjectManager.Default.Open(_FilePath);
				var result = CreatePartTemplate(aPTOProject.PartFile, _FilePath, _MachineSubtype, _TemplateType);
				result.IsLANBENORProject = true;

				return result;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// A file declaring a subtype must be compatible with the selected machine according to the
		/// database. A file with subtype Unknown passes only if its machine type equals the
		/// machine's DNC library type; for example, a matching type is accepted. A rejected file
		/// returns null.
		/// </summary>
		private PartTemplate CreatePartTemplate(PartFile aPartFile, string aFilePath, EnumMachineSubtype aMachineSubtype, EnumTemplateType aTemplateType, int aLCID = 0)
		{
			try
			{
			    IMachine machine = DatabaseManager.GetMachine(aMachineSubtype);
				PartTemplate aTemplate = new PartTemplate();

				//if the file have defined machine subtype, verify if the file is compatible with the machine subtype selected by user
				if (aPartFile.Informations.MachineSubtype != EnumMachineSubtype.Unknown)
				{
					if (!DatabaseManager.IsMachineCompatible(machine, aPartFile.Informations.MachineSubtype))
					{
						//the file is not compatible, return null
						return null;
					}
				}
				else 
				{
					//the file does not have subtype, verify only the machine type
					if ((aPartFile.Informations.MachineType != machine.DncLibMachineType))
					{
						return null;
					}
				}

				aTemplate.MachineType = aPartFile.Informations.MachineType;
				aTemplate.MachineSubtype = aPartFile.Informations.MachineSubtype;
				aTemplate.FilePath = aFilePath;
				// A nonzero LCID from the caller overrides the language stored in the file. Zero
				// means use the file's language.
				if (aLCID != 0)
				{
					aTemplate.LCID = aLCID;
				}
				else
				{
					aTemplate.LCID = (int)aPartFile.Informations.Language;
				}

				// TEMPLATE entries use the template name embedded in the file. Every other type
				// uses the file name without extension.
				if (aTemplateType == EnumTemplateType.TEMPLATE)
				{
					aTemplate.Name = aPartFile.Informations.TemplateName;
				}
				else
				{
					aTemplate.Name = Path.GetFileNameWithoutExtension(aFilePath);
				}

				// Position and unit are copied as stored in the part information, with no defaults
				// applied.
				aTemplate.Position = aPartFile.Informations.TemplatePosition;
				aTemplate.Unit = aPartFile.Informations.Unit;

				aTemplate.TemplateType = aTemplateType;
				return aTemplate;
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion
	}
}
