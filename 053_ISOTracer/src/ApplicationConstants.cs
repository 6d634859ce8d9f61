using System;
using System.IO;



namespace ISOTracer
{
    class ApplicationConstants
    {

        /// <summary>
		/// The current user temporary folder path.
		/// </summary>
		public static string TEMP_FOLDER_PATH               = Path.GetTempPath();

        /// <summary>
        /// This is the machine-wide data folder, shared by all users, not a per-user folder.
        /// </summary>
        public static string PROGRAMDATA_FOLDER_PATH        = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); // Returns "C:\ProgramData"
        public const string TEMP_IMAGES_FOLDER_NAME         = @"Images";
    }
}
