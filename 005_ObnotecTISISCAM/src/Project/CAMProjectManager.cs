/*
 * Keeps CAM projects as zip archives through one shared instance. Each project's working files
 * live in a temporary folder named after the current process id. Open parses the archive's
 * source-code entry into a part file, writes the preview entry to disk and deserializes the
 * metadata and operation-list XML. Save exports the first program back to text and zips it with
 * those XML entries and the preview file, if present. Clean deletes one project's temporary files,
 * and CleanAll deletes folders left by processes that no longer run.
 */
using Ionic.Zip;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.CommandManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Project
{
	public partial class CAMProjectManager
	{
		public static readonly string PROJECT_FILE_EXTENSION = ".syp";

		private static CAMProjectManager m_Default = null;

		private static readonly string SOURCE_DIRECTORY = $"SourceCode";
		private static readonly string METADATA_FILENAME = $"Metadata.xml";
		private static readonly string OPERATION_LIST_FILENAME = $"OperationList.xml";
		private static readonly string PREVIEW_FILENAME = $"Preview.x3g";
		private static readonly string TMP_DIRECTORY = $@"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}\Obnotec\TISIS\Tmp";

		private static object objReflectorlock = new object();

		private string m_TmpPath_CurrentProcess;

		public static CAMProjectManager Default
		{
			get
			{
				// Double-checked locking: the outer test skips the lock once the instance exists,
				// and the inner test stops two threads that both saw null from each creating one.
				if (m_Default == null)
				{
					lock (objReflectorlock)
					{
						if (m_Default == null)
						{
							m_Default = new CAMProjectManager();
						}
					}
				}
				return m_Default;
			}
		}

		public CAMProjectManager()
		{
			string tmpDirectory = Environment.ExpandEnvironmentVariables(TMP_DIRECTORY);
			int processId = Process.GetCurrentProcess().Id;
			// For process id 4120 this gives ...\Tmp\4120, and CleanAll depends on this purely
			// numeric folder name to tell which process owns a folder.
			m_TmpPath_CurrentProcess = Path.Combine(tmpDirectory, processId.ToString());
			Init();
		}

		/// <summary>
		/// Only builds paths and writes nothing to disk: the project path is the temp folder plus
		/// the project's guid, and the preview file DNCLib.{guid}.syp sits beside it.
		/// </summary>
		public CAMProject New()
		{
			CAMProject cAMProject = new CAMProject();
			string guid = cAMProject.Guid;
			string workingPath = cAMProject.Path = Path.GetFullPath(Path.Combine(m_TmpPath_CurrentProcess, guid));
			string dNCLibInfosSYPPath = $"DNCLib.{cAMProject.Guid}.syp";
			cAMProject.DNCLibInfosSYPPath = Path.GetFullPath(Path.Combine(m_TmpPath_CurrentProcess, dNCLibInfosSYPPath));
			return cAMProject;
		}

		public CAMProject Open(string _Path)
		{
			CAMProject cAMProject;
			using (FileStream _Stream = new FileStream(_Path, FileMode.Open, FileAccess.Read))
			{
				cAMProject = Open(_Stream);
			}
			// The real file path replaces the temporary one that New assigned, so a later Save
			// writes back to the opened file.
			if (cAMProject != null)
			{
				cAMProject.Path = _Path;
			}
			return cAMProject;
		}

		public CAMProject Open(Stream _Stream)
		{
			// Init runs again so the temp folder exists before the preview entry is extracted into
			// it.
			Init();
			CAMProject cAMProject = New();
			try
			{
				using (ZipFile zipFile = ZipFile.Read(_Stream))
				{
					// This entry is a single text entry holding the CNC program, not a folder.
					if (zipFile.ContainsEntry(SOURCE_DIRECTORY))
					{
						ZipEntry sourceEntry = zipFile[SOURCE_DIRECTORY];
						MemoryStream sourceStream = new MemoryStream();
						sourceEntry.Extract(sourceStream);
						// Extraction leaves the position at the end, so without rewinding the
						// reader would return an empty string.
						sourceStream.Seek(0L, SeekOrigin.Begin);
						using (StreamReader streamReader = new StreamReader(sourceStream))
						{
							string sourceCode = streamReader.ReadToEnd();
							DNCParserBase dNCParserBase = CNC.CreateParser(sourceCode);
							PartFile partFile = new PartFile();
							ObservableCollection<Program> programs = partFile.Programs;
							// The parser is picked from the source text itself, and the part file
							// always gets exactly one program entry here.
							Program program = ((dNCParserBase != null) ? dNCParserBase.CreateProgram(partFile, sourceCode) : null);
							programs.Add(program);
							cAMProject.DNCLibPartFile = partFile;
						}
					}
					if (zipFile.ContainsEntry(PREVIEW_FILENAME))
					{
						ZipEntry previewEntry = zipFile[PREVIEW_FILENAME];
						// The preview is written to disk, overwriting any earlier file, so that
						// SaveAs can zip it again from the same path.
						using (FileStream localFileStream = new FileStream(cAMProject.DNCLibInfosSYPPath, FileMode.Create))
						{
							previewEntry.Extract(localFileStream);
						}
					}
					if (zipFile.ContainsEntry(METADATA_FILENAME))
					{
						ZipEntry metadataEntry = zipFile[METADATA_FILENAME];
						using (MemoryStream metadataStream = new MemoryStream())
						{
							metadataEntry.Extract(metadataStream);
							metadataStream.Seek(0L, SeekOrigin.Begin);
							XmlSerializer metadataSerializer = new XmlSerializer(typeof(CAMProjectMetadata));
							cAMProject.Metadata = (CAMProjectMetadata)metadataSerializer.Deserialize(metadataStream);
						}
					}
					if (zipFile.ContainsEntry(OPERATION_LIST_FILENAME))
					{
						ZipEntry operationListEntry = zipFile[OPERATION_LIST_FILENAME];
						using (MemoryStream operationListStream = new MemoryStream())
						{
							operationListEntry.Extract(operationListStream);
							operationListStream.Seek(0L, SeekOrigin.Begin);
							XmlSerializer operationListSerializer = new XmlSerializer(typeof(CAMProjectOperationList));
							// Attributes that the operation-list classes do not declare are routed
							// to OnOperationListUnknownAttribute instead of being dropped.
							operationListSerializer.UnknownAttribute += OnOperationListUnknownAttribute;
							cAMProject.OperationList = (CAMProjectOperationList)operationListSerializer.Deserialize(operationListStream);
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure while reading or deserializing turns the whole result into null.
				cAMProject = null;
			}
			return cAMProject;
		}

		public EnumMachineType GetMachineType(string _CAMProjectPath)
		{
			CAMProject cAMProject = Open(_CAMProjectPath);
			// Clean swallows its own exceptions, so it also copes with the null project that a
			// failed open returns.
			Clean(cAMProject);
			PartInfos partInfos;
			if (cAMProject == null)
			{
				partInfos = null;
			}
			else
			{
				PartFile dNCLibPartFile = cAMProject.DNCLibPartFile;
				partInfos = dNCLibPartFile?.PartInfos;
			}
			if (partInfos == null)
			{
				// UNKNOWN covers a failed open and an archive that had no source entry, so no part
				// file was set.
				return EnumMachineType.UNKNOWN;
			}
			return cAMProject.DNCLibPartFile.PartInfos.MachineType;
		}

		public void Save(CAMProject _Project)
		{
			SaveAs(_Project, _Project.Path);
		}

		public void SaveAs(CAMProject _Project, string _Path)
		{
			// FileMode.Create truncates an existing file before the archive is written.
			using (FileStream file = new FileStream(_Path, FileMode.Create))
			{
				SaveAs(_Project, file);
			}
		}

		public void SaveAs(CAMProject _Project, Stream _Stream)
		{
			using (ZipFile zipFile = new ZipFile())
			{
				using (MemoryStream metadataStream = new MemoryStream())
				{
					using (MemoryStream operationListStream = new MemoryStream())
					{
						// Only the first program is exported, with the exporter chosen by machine
						// type; the project needs a part file with part infos and at least one
						// program.
						string programContent = CNC.CreateExporter(_Project.DNCLibPartFile.PartInfos.MachineType).Export(_Project.DNCLibPartFile, _Project.DNCLibPartFile.Programs.First());
						ZipEntry sourceEntry = zipFile.AddEntry(SOURCE_DIRECTORY, programContent);
						new XmlSerializer(typeof(CAMProjectMetadata)).Serialize(metadataStream, _Project.Metadata);
						// Rewinding lets the zip read the serialized XML from its start rather
						// than from the end.
						metadataStream.Seek(0L, SeekOrigin.Begin);
						zipFile.AddEntry(METADATA_FILENAME, metadataStream);
						new XmlSerializer(typeof(CAMProjectOperationList)).Serialize(operationListStream, _Project.OperationList);
						operationListStream.Seek(0L, SeekOrigin.Begin);
						zipFile.AddEntry(OPERATION_LIST_FILENAME, operationListStream);
						FileStream fileStream = null;
						if (CNC.ExistFile(_Project.DNCLibInfosSYPPath))
						{
							fileStream = new FileStream(_Project.DNCLibInfosSYPPath, FileMode.Open, FileAccess.Read);
							zipFile.AddEntry(PREVIEW_FILENAME, fileStream);
						}
						// The zip reads its entry streams only while saving, so all the memory
						// streams and the preview stream must stay open until this call; only the
						// preview file is closed here.
						zipFile.Save(_Stream);
						fileStream?.Close();
					}
				}
			}
		}

		public void Clean(CAMProject _Project)
		{
			try
			{
				// An exception on any file ends the loop silently, and the remaining files and the
				// preview stay on disk.
				using (IEnumerator<string> enumerator = _Project.TmpFiles.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						string current = enumerator.Current;
						if (CNC.ExistFile(current))
						{
							File.Delete(current);
						}
					}
				}
				if (CNC.ExistFile($@"{_Project.DNCLibInfosSYPPath}"))
				{
					File.Delete($@"{_Project.DNCLibInfosSYPPath}");
				}
			}
			catch (Exception)
			{
			}
		}

		public void CleanAll(bool _CleanCurrentProcessTmpDir = false)
		{
			foreach (string directoryPath in Directory.EnumerateDirectories(Environment.ExpandEnvironmentVariables(TMP_DIRECTORY)))
			{
				// Folders whose name is not a number are never touched.
				if (!int.TryParse(new DirectoryInfo(directoryPath).Name, out var processId))
				{
					continue;
				}
				try
				{
					// GetProcessById throws when no process with that id is running, and only then
					// is the folder deleted.
					Process.GetProcessById(processId);
				}
				catch (Exception)
				{
					Directory.Delete(directoryPath, recursive: true);
				}
			}
			// The current process's folder is kept unless asked for, since open projects may still
			// use it.
			if (_CleanCurrentProcessTmpDir && Directory.Exists(m_TmpPath_CurrentProcess))
			{
				Directory.Delete(m_TmpPath_CurrentProcess, recursive: true);
			}
		}

		public string DuplicateSypFile(CAMProject _Project, string _NewPath = "", bool _SetCopyAsWorkingCopy = true)
		{
			string path = "";
			try
			{
				// With no target given, the copy goes beside the original and is named after the
				// guid with no extension, so Jobs\part.syp is copied to Jobs\<guid>.
				path = (!string.IsNullOrEmpty(_NewPath) ? _NewPath : Path.GetFullPath(Path.Combine(Path.GetDirectoryName(_Project.Path), _Project.Guid)));
				// File.Copy fails when the target already exists, and the method then returns null
				// and leaves Path unchanged.
				File.Copy(_Project.Path, path);
			}
			catch (Exception)
			{
				return null;
			}
			if (_SetCopyAsWorkingCopy)
			{
				_Project.Path = path;
			}
			return path;
		}

		private void Init()
		{
			// Safe to call repeatedly; CreateDirectory also creates any missing parent folders.
			if (!Directory.Exists(m_TmpPath_CurrentProcess))
			{
				Directory.CreateDirectory(m_TmpPath_CurrentProcess);
			}
		}

		private void OnOperationListUnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
			object objectBeingDeserialized = e.ObjectBeingDeserialized;
			// Only unknown attributes on an operation are handled; any other object is ignored.
			if (!(objectBeingDeserialized is CAMProjectOperation cAMProjectOperation))
			{
				return;
			}
			// The attribute values are moved into the operation's section with ObjectID "Default",
			// which is created enabled and selected if it is missing.
			CAMProjectOperationSection cAMProjectOperationSection = cAMProjectOperation.Sections.FirstOrDefault((CAMProjectOperationSection section) => section.ObjectID.Equals("Default"));
			if (cAMProjectOperationSection == null)
			{
				cAMProjectOperationSection = new CAMProjectOperationSection();
				cAMProjectOperationSection.ObjectID = "Default";
				cAMProjectOperationSection.Enabled = true;
				cAMProjectOperationSection.Selected = true;
				cAMProjectOperation.Sections.Add(cAMProjectOperationSection);
			}
			XmlAttribute xmlAttribute = e.Attr;
			bool isOperationAttribute = xmlAttribute.Name.Equals("Operation");
			int value;
			bool isOperationParsed;
			if (isOperationAttribute)
			{
				string operationText = xmlAttribute.Value;
				// Values that are not integers are ignored, so for example Operation="12" sets
				// Opp_Code to 12 but Operation="x" changes nothing.
				isOperationParsed = int.TryParse(operationText, out value);
				if (isOperationParsed)
				{
					cAMProjectOperationSection.Opp_Code = value;
				}
			}
			xmlAttribute = e.Attr;
			// The SSPO attribute is read the same way and fills SStop_Code; any other unknown
			// attribute is dropped.
			bool isStopAttribute = xmlAttribute.Name.Equals("SSPO");
			if (isStopAttribute)
			{
				bool isStopParsed = int.TryParse(xmlAttribute.Value, out value);
				if (isStopParsed)
				{
					cAMProjectOperationSection.SStop_Code = value;
				}
			}
		}
	}
}
