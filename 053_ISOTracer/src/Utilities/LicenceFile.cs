/*
 * Loads the product licence from a fixed file in the all-users profile folder. The file is
 * decrypted to text, then deserialized from XML into a LicenceFile whose elements map onto its
 * properties. A missing file, or any exception during decryption or parsing, gives null.
 */
using System;
using System.Xml.Serialization;

namespace ISOTracer.Utilities
{
	public class LicenseReader
	{
		/// <summary>
		/// The path is built once, when the type is initialized, by expanding %ALLUSERSPROFILE%.
		/// </summary>
		private static string TISIS_LICENSE_FILE_NAME = System.IO.Path.Combine(Environment.ExpandEnvironmentVariables(@"%ALLUSERSPROFILE%\Obnotec\TISIS\"), "TISIS.lic");

		public static LicenceFile ReadLicenceFile()
		{
			try
			{
				if (System.IO.File.Exists(TISIS_LICENSE_FILE_NAME))
				{					
					// The whole file is decrypted into one string, using the key and IV passed
					// here, before any XML is parsed.
					string data = Encryptor.FileEncryptorFIPS.ReadAllEncryptedText("<LICENSE_ENCRYPTION_KEY>", "<LICENSE_ENCRYPTION_IV>", TISIS_LICENSE_FILE_NAME);

					XmlSerializer serializer = new XmlSerializer(typeof(LicenceFile));
					using (System.IO.TextReader reader = new System.IO.StringReader(data))
					{
						return (LicenceFile) serializer.Deserialize(reader);
					}
				}
			}
			catch (Exception)
			{
			}

			// Null covers both "no licence file" and "unreadable licence", so callers cannot tell
			// the two apart.
			return null;
		}
	}

	[XmlRoot]
	public class LicenceFile
	{
		/// <summary>
		/// XmlSerializer runs this constructor first, so elements missing from the file keep these
		/// values: strings read as "" and flags as false.
		/// </summary>
		public LicenceFile()
		{
			ProductKey = "";
			ActivationName = "";
			ActivationCompany = "";
			InstallationID = "";
			ConfirmationID = "";

			LiteVersion = false;
		}

		[XmlElement]
		public string ProductKey { get; set; }

		[XmlElement]
		public string ActivationName { get; set; }

		[XmlElement]
		public string ActivationCompany { get; set; }

		[XmlElement]
		public string InstallationID { get; set; }

		[XmlElement]
		public string ConfirmationID { get; set; }

		/// <summary>
		/// The XML element is named "LightVersion" while the property is LiteVersion. Renaming the
		/// element would stop existing licence files from setting this flag.
		/// </summary>
		[XmlElement(ElementName = "LightVersion")]
		public bool LiteVersion { get; set; }

		[XmlElement]
		public bool TISIS_V2_0 { get; set; }

		[XmlElement]
		public bool TISIS_V3_0 { get; set; }
	}
}
