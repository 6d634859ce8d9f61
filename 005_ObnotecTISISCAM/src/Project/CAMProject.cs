using System.Collections.Generic;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.CAM.Project
{
	/// <summary>
	/// A CAM project (.syp file): the part file of its source code, its metadata and operation
	/// list, the working path of the .syp file and the temp files it leaves.
	/// </summary>
	public partial class CAMProject
	{
		public CAMProject()
		{
			Guid = System.Guid.NewGuid().ToString();
			Metadata = new CAMProjectMetadata();
			OperationList = new CAMProjectOperationList();
			TmpFiles = new List<string>();
		}

		/// <summary>
		/// Gets the project Guid; it names the project's temp files.
		/// </summary>
		public string Guid { get; private set; }

		/// <summary>
		/// Gets and sets the path of the .syp file the project works on
		/// </summary>
		public string Path { get; set; }

		/// <summary>
		/// Gets the file name of the .syp file; setting it sets the path of the .syp file
		/// </summary>
		public string FileName
		{
			get { return System.IO.Path.GetFileName(Path); }
			set { Path = value; }
		}

		/// <summary>
		/// Gets and sets the temp file that holds the preview of the project
		/// </summary>
		public string DNCLibInfosSYPPath { get; set; }

		/// <summary>
		/// Gets and sets the part file read from the source code of the project
		/// </summary>
		public PartFile DNCLibPartFile { get; set; }

		public PartFile PartFile
		{
			get { return DNCLibPartFile; }
			set { DNCLibPartFile = value; }
		}

		public CAMProjectMetadata Metadata { get; set; }

		public CAMProjectOperationList OperationList { get; set; }

		/// <summary>
		/// Gets the temp files that Clean deletes
		/// </summary>
		public List<string> TmpFiles { get; private set; }

		/// <summary>
		/// Switches the project to another .syp file.
		/// </summary>
		public void SetSypFile(string _SypFilename)
		{
			Path = _SypFilename;
		}

		public static EnumMachineType GetMachineType(string _CAMProjectPath)
		{
			return CAMProjectManager.Default.GetMachineType(_CAMProjectPath);
		}
	}
}
