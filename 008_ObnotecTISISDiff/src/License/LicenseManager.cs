/*
 * Reads an encrypted XML licence from the user's application data folder and checks its product
 * key and confirmation ID with checksum and hash tests. The outcome is kept in static fields that
 * the rest of the program queries. The static constructor fixes the licence path. CheckLicence or
 * EnterInEvaluationMode must run before the name, company and key getters, which dereference
 * s_LicenceFile. CheckActivation then rebuilds the installation ID from machine data and matches
 * it against the stored confirmation ID. Evaluation mode keeps the trial start and end dates in a
 * separate file whose name is a hash of the CPU ID.
 */
using System;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Encryptor;
using Obnotec.TISIS.Common.License;

namespace Obnotec.TISISDiff.License
{
	/// <summary>
	/// Enables reading and validating the license file
	/// </summary>
	public static class LicenseManager
	{
		#region Constants

		/// <summary>
		/// Length of a fresh trial as written by ResetEvaluationPeriod.
		/// </summary>
		private const int EvaluationPeriodDays = 30;
		#endregion Constants

		#region Non-static Fields

		#endregion Non-static Fields

		#region Static Fields

		/// <summary>
		/// Full path of the licence file, set once by the static constructor.
		/// </summary>
		private static string s_LicenseFilePath;

		private const string CAddInEvaluationCustomerName = "ChangeLicenseWindowEvaluationCustomerName";
		private const string CAddInLightCustomer = "ChangeLicenseLightTisisCustomer";

		private static LicenceFile s_LicenceFile;
		/// <summary>
		/// Set to true by CheckLicence or EnterInEvaluationMode and never set back to false in this
		/// class, so a later failed check leaves an earlier success in place.
		/// </summary>
		private static bool s_IsLicenseValid;
		private static EnumProductKeyOptions s_EnumProductKeyOptions;
		/// <summary>
		/// Filled only by a successful CheckActivation; IsOptionLicenced reads it.
		/// </summary>
		private static EnumLicenseOptions s_EnumLicenseOptions;
		private static bool s_IsLightVersion;
		#endregion Static Fields

		#region Contructors

		static LicenseManager()
		{
			//build license path
			string licenseDirPath = Environment.ExpandEnvironmentVariables(@"%APPDATA%\Obnotec\TisisDiff");

			// Creating the folder here lets ResetEvaluationPeriod write its file into it later
			// without failing.
			if (!Directory.Exists(licenseDirPath))
			{
				DirectoryInfo di = Directory.CreateDirectory(licenseDirPath);
			}

			s_LicenseFilePath = Path.Combine(licenseDirPath, Constants.CLicenseFileName);

			//license parameters initialization
			s_IsLightVersion = false;
		}
		#endregion Contructors

		#region Non-static Methods

		/// <summary>
		/// Checks the validity of an activation
		/// </summary>
		/// <returns>true for valids activations, false otherwise</returns>
		private static bool DecodeConfirmationID(string _InstallationID, string _ConfirmationID, out EnumLicenseOptions _EnumLicenseOptions)
		{
			//get the unique activation key
			const int nbBytes = 4;

			// The activation check hashes a fixed prefix plus the installation ID; only the first
			// four bytes of the SHA-1 digest are compared below.
			string activationUID = Constants.CActivationUIDKey + _InstallationID;
			byte[] UIDbytes = Encoding.Unicode.GetBytes(activationUID);
			byte[] activationKey = SHA1.Create().ComputeHash(UIDbytes);

			// The confirmation ID must yield at least twelve bytes, which are spread into six
			// level bytes, two control bytes and four hash bytes; a shorter array throws, and
			// nothing in this method catches it.
			byte[] activation = LicenseUtils.StringActivationIDToByteKey(_ConfirmationID);

			byte[] Levels = new byte[6];
			Levels[0] = activation[3];
			Levels[1] = activation[6];
			Levels[2] = activation[4];
			Levels[3] = activation[7];
			Levels[4] = activation[10];
			Levels[5] = activation[0];

			byte[] Control = new byte[2];
			Control[0] = activation[8];
			Control[1] = activation[2];

			byte[] Bytes = new byte[4];
			Bytes[0] = activation[1];
			Bytes[1] = activation[5];
			Bytes[2] = activation[9];
			Bytes[3] = activation[11];

			//check
			byte[] CheckBytes = new byte[2];
			// In C# the + operator binds tighter than &, so each check byte is a sum masked by
			// further sums and then truncated to a byte.
			CheckBytes[0] = (byte)(Bytes[0] + Levels[2] + Levels[5] + Levels[0] + Bytes[2] & Bytes[1] + Bytes[3] & Levels[3]);
			CheckBytes[1] = (byte)(Bytes[3] + Levels[4] + Levels[2] + Levels[5] + Bytes[2] & Bytes[1] + Levels[1]);

			// Both control bytes must match before the hash bytes are compared.
			if (CheckBytes[0] != Control[0] || CheckBytes[1] != Control[1])//wrong key
			{
				_EnumLicenseOptions = 0;
				return false;
			}

			for (int i = 0; i < nbBytes; i++)
			{
				if (activationKey[i] != Bytes[i])//wrong key
				{
					_EnumLicenseOptions = 0;
					return false;
				}
			}

			//decode options
			_EnumLicenseOptions = BuildOptionEnum(Bytes, Levels);

			return true;
		}

		/// <summary>
		/// Derives the option flags by XORing level bytes with AND or OR combinations of the hash
		/// bytes, keeping one bit position per entry in each of two eight-entry arrays.
		/// </summary>
		private static EnumLicenseOptions BuildOptionEnum(byte[] _Bytes, byte[] _Levels)
		{
			byte[] level1 = new byte[8];
			byte[] level2 = new byte[8];

			level1[0] = (byte)((_Levels[0] ^ _Bytes[0] & _Bytes[3]) & 1);
			level1[1] = (byte)((_Levels[1] ^ (_Bytes[1] | _Bytes[3])) & 2);
			level1[2] = (byte)((_Levels[1] ^ (_Bytes[1] | _Bytes[3])) & 4);
			level1[3] = (byte)((_Levels[2] ^ _Bytes[2] & _Bytes[1]) & 8);
			level1[4] = (byte)((_Levels[0] ^ _Bytes[0] & _Bytes[3]) & 16);
			level1[5] = (byte)((_Levels[1] ^ (_Bytes[1] | _Bytes[3])) & 32);
			level1[6] = (byte)((_Levels[1] ^ (_Bytes[1] | _Bytes[3])) & 64);
			level1[7] = (byte)((_Levels[0] ^ _Bytes[0] & _Bytes[3]) & 128);

			level2[0] = (byte)((_Levels[4] ^ _Bytes[1] & _Bytes[0]) & 1);
			level2[1] = (byte)((_Levels[5] ^ (_Bytes[2] | _Bytes[1])) & 2);
			level2[2] = (byte)((_Levels[3] ^ (_Bytes[2] | _Bytes[3])) & 4);
			level2[3] = (byte)((_Levels[5] ^ (_Bytes[2] | _Bytes[1])) & 8);
			level2[4] = (byte)((_Levels[3] ^ (_Bytes[2] | _Bytes[3])) & 16);
			level2[5] = (byte)((_Levels[3] ^ (_Bytes[2] | _Bytes[3])) & 32);
			level2[6] = (byte)((_Levels[3] ^ (_Bytes[2] | _Bytes[3])) & 64);
			level2[7] = (byte)((_Levels[4] ^ _Bytes[1] & _Bytes[0]) & 128);

			int num = 0;

			// Each entry is 0 or its own mask 2^k and is multiplied by 2^k again, so a set entry k
			// adds 4^k. For example, level1[1] = 2 adds 4 and level1[3] = 8 adds 64. The level2
			// entries use the same powers and add onto the same total.
			for (int i = 0; i < 16; i++)
			{
				if (i < 8)
				{
					num += (int)(level1[i] * Math.Pow(2, i));
				}
				else
				{
					num += (int)(level2[i - 8] * Math.Pow(2, i - 8));
				}
			}

			return (EnumLicenseOptions)num;
		}

		/// <summary>
		/// Build the installation ID to send to Obnotec
		/// </summary>
		/// <param name="_ActivationName">The name of the customer</param>
		/// <param name="_ActivationCompany">The name of the company that bought the license</param>
		/// <param name="_ProductKey">The product key</param>
		/// <returns>the installation ID string</returns>
		private static string BuildInstallationID(string _ActivationName, string _ActivationCompany, string _ProductKey)
		{
			string installationUID;

			// This branch reads s_EnumProductKeyOptions, so the product key must already be
			// decoded. Before that, or when no licence is valid, the CPU-based path is taken.
			if (IsProductKeyOptionLicenced(EnumProductKeyOptions.Restrition_MAC_Address))
			{
				// This path keys on the machine's domain name and the company only, leaving out
				// the activation name.
				installationUID = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;

				installationUID = Constants.CInstallationMACUIDKey + installationUID +
										Constants.CInstallationUIDSpacer + _ActivationCompany.ToUpper();
			}
			else
			{
				//get CPU ID:
				ManagementObjectSearcher mbs = new ManagementObjectSearcher(Constants.CCPUQuery);
				string cpuID = "";

				// Only the first object returned by the CPU query is used; when there is none, the
				// CPU ID stays empty.
				foreach (ManagementObject currentObject in mbs.Get())
				{
					cpuID = (string)currentObject[Constants.CCPUIDAttribute];
					break;
				}

				//UID string
				installationUID = Constants.CInstallationUIDKey + cpuID +
										Constants.CInstallationUIDSpacer + _ActivationName.ToUpper() +
										Constants.CInstallationUIDSpacer + _ActivationCompany.ToUpper();
			}

			byte[] UIDbytes = Encoding.Unicode.GetBytes(installationUID);
			byte[] installationKey = SHA1.Create().ComputeHash(UIDbytes);

			//product key preparation
			byte[] productKeyByte = LicenseUtils.StringKeyToByteKey(_ProductKey);

			//filling installation ID
			int productByteCounter = 0;
			// The SHA-1 digest is 20 bytes, so installationKey[i] is always in range for this
			// length.
			const int nbInstallationBytes = 20;
			byte[] installationBytes = new byte[nbInstallationBytes];

			// Even positions take product-key bytes in order until those run out; odd positions,
			// and even ones after that, take the hash byte at the same index. If the key gave 8
			// bytes, positions 0 to 14 in steps of two hold key bytes 0 to 7, and positions 16 and
			// 18 hold hash bytes.
			for (int i = 0; i < installationBytes.Length; i++)
			{
				if (i % 2 == 1 || productByteCounter >= productKeyByte.Length)
				{
					installationBytes[i] = installationKey[i];
				}
				else
				{
					installationBytes[i] = productKeyByte[productByteCounter];
					productByteCounter++;
				}
			}

			return LicenseUtils.ByteActivationIDToString(installationBytes);
		}
		#endregion Non-static Methods

		#region Static Methods

		/// <summary>
		/// Uses the product key of the loaded licence, so s_LicenceFile must already be set.
		/// </summary>
		public static string GetInstallationID(string _ActivationName, string _ActivationCompany)
		{
			return BuildInstallationID(_ActivationName, _ActivationCompany, s_LicenceFile.ProductKey);
		}

		/// <summary>
		/// Decodes the product key
		/// </summary>
		/// <param name="_ProductKey">Product key</param>
		/// <param name="_EnumProductKeyOptions">Decoded product options</param>
		/// <returns>true for a valid product key, false otherwise</returns>
		private static bool DecodeProductKey(string _ProductKey, out EnumProductKeyOptions _EnumProductKeyOptions)
		{
			// Any exception from converting or indexing the key, such as a key of fewer than six
			// bytes, counts as an invalid key.
			try
			{
				//gets the bytes of the key
				byte[] productKeyBytes = LicenseUtils.StringKeyToByteKey(_ProductKey);

				//control bytes extract
				byte[] dataKeyBytes = new byte[3];
				dataKeyBytes[0] = productKeyBytes[0];
				dataKeyBytes[1] = productKeyBytes[5];
				dataKeyBytes[2] = productKeyBytes[2];

				byte[] controlBytes = new byte[2];
				controlBytes[0] = productKeyBytes[1];
				controlBytes[1] = productKeyBytes[3];

				// Byte 4 carries the product options directly and becomes the enum value once the
				// checksum holds.
				byte decodedProductOptionBytes = productKeyBytes[4];

				//control algorith to check if the key is valid
				byte[] checkBytes = new byte[2];

				// As in the activation check, + binds tighter than &.
				checkBytes[0] = (byte)(dataKeyBytes[0] + decodedProductOptionBytes + dataKeyBytes[2] & dataKeyBytes[1]);
				checkBytes[1] = (byte)(dataKeyBytes[1] + dataKeyBytes[2] & dataKeyBytes[0]);

				if (checkBytes[0] != controlBytes[0] ||
					checkBytes[1] != controlBytes[1])//wrong key
				{
					_EnumProductKeyOptions = 0;
					return false;
				}

				_EnumProductKeyOptions = (EnumProductKeyOptions)decodedProductOptionBytes;

				return true;
			}
			catch(Exception)//if there is a decodification error, the key is wrong
			{
				_EnumProductKeyOptions = 0;
				return false;
			}
		} //DecodeProductKey

		#endregion Static Methods

		#region Properties

		/// <summary>
		/// Is true for the light version
		/// </summary>
		public static bool IsLightVersion
		{
			get
			{
				return s_IsLightVersion;
			}
		}

		/// <summary>
		/// Check if an option is available
		/// </summary>
		/// <param name="_Option">The option bit mask</param>
		/// <returns>True if the option is licensed</returns>
		public static bool IsOptionLicenced(EnumLicenseOptions _Option)
		{
			// Both option checks need every bit of the requested mask to be present, and they
			// return false whenever no licence is valid.
			if (!s_IsLicenseValid)
				return false;

			return (_Option & s_EnumLicenseOptions) == _Option;
		}

		public static bool IsProductKeyOptionLicenced(EnumProductKeyOptions _Option)
		{
			if (!s_IsLicenseValid)
				return false;

			return (_Option & s_EnumProductKeyOptions) == _Option;
		}

		/// <summary>
		/// Is true if the license is available
		/// </summary>
		public static bool IsLicenseValid
		{
			get
			{
				return s_IsLicenseValid;
			}
		}

		public static string ActivationName
		{
			get { return s_LicenceFile.ActivationName; }
		}

		public static string ActivationCompany
		{
			get { return s_LicenceFile.ActivationCompany; }
		}

		public static String ProductKey
		{
			get { return s_LicenceFile.ProductKey; }
		}

		/// <summary>
		/// Set the software into evaluation mode
		/// </summary>
		public static void EnterInEvaluationMode()
		{
			// Deleting the stored licence means a later CheckLicence finds no file and cannot
			// restore the earlier licence.
			if (File.Exists(s_LicenseFilePath))
				File.Delete(s_LicenseFilePath);

			//licence creation
			s_LicenceFile = new LicenceFile();

			//intializing evaluation options
			s_LicenceFile.ActivationName = CAddInEvaluationCustomerName;
			// Only the product-key options are set here. s_EnumLicenseOptions is left untouched,
			// so option checks keep whatever an earlier CheckActivation stored.
			s_EnumProductKeyOptions = EnumProductKeyOptions.Restrition_Time_Evaluation_Mode;
			s_IsLicenseValid = true;
			s_IsLightVersion = false;
		}

		/// <summary>
		/// Gets the software evaluation period on days
		/// </summary>
		/// <returns>The number of days left in the evaluation period</returns>
		public static long GetEvaluationPeriodDaysLeft()
		{
			// The trial file sits beside the licence and is named by BuildEvaluationCode, which
			// ties it to the CPU ID.
			string filePath = Environment.ExpandEnvironmentVariables(@"%APPDATA%\Obnotec\TisisDiff\" + BuildEvaluationCode());

			EvaluationLimit evaluationLimit;

			if (File.Exists(filePath))
			{
				XmlSerializer evaluationLimitXmlSerializer = new XmlSerializer(typeof(EvaluationLimit));

				using (StreamReader srReader = new StreamReader(filePath))
				{
					evaluationLimit = (EvaluationLimit)evaluationLimitXmlSerializer.Deserialize(srReader);
				}
			}
			else
			{
				// A missing file starts a new trial and writes it to disk.
				evaluationLimit = ResetEvaluationPeriod();
			}

			// Floor drops partial days, so 29.4 days left gives 29. A value of -0.2 gives -1,
			// which is then clamped to 0 below.
			long daysLeft = (long)Math.Floor((evaluationLimit.EndDate - DateTime.Now).TotalDays);

			//checking if the evaluation has been reset
			if (DateTime.Now < evaluationLimit.StartDate || daysLeft < 0)
			{
				daysLeft = 0;
			}

			return daysLeft;
		}

		/// <summary>
		/// Resets the evaluation period
		/// </summary>
		/// <returns>The evaluation period limits</returns>
		public static EvaluationLimit ResetEvaluationPeriod()
		{
			string filePath = Environment.ExpandEnvironmentVariables(@"%APPDATA%\Obnotec\TisisDiff\" + BuildEvaluationCode());

			EvaluationLimit evaluationLimit = new EvaluationLimit();
			evaluationLimit.StartDate = DateTime.Now;
			evaluationLimit.EndDate = DateTime.Now.AddDays(EvaluationPeriodDays);

			XmlSerializer evaluationLimitXmlSerializer = new XmlSerializer(typeof(EvaluationLimit));

			using (StreamWriter swWriter = new StreamWriter(filePath))
			{
				evaluationLimitXmlSerializer.Serialize(swWriter, evaluationLimit);
			}

			return evaluationLimit;
		}
		
		/// <summary>
		/// Uses the same CPU query as BuildInstallationID, adds a fixed prefix, hashes the result
		/// with SHA-1 and writes it as uppercase hex. The first 10 of the 40 hex characters form
		/// the file name.
		/// </summary>
		private static string BuildEvaluationCode()
		{
			//get CPU ID:
			ManagementObjectSearcher mbs = new ManagementObjectSearcher(Constants.CCPUQuery);
			ManagementObjectCollection driveCollection = mbs.Get();
			string driveID = "";
			foreach (ManagementObject currentObject in driveCollection)
			{
				driveID = (string)currentObject[Constants.CCPUIDAttribute];
				break;
			}
			driveID = "TisisDiffEvaluationMode" + driveID;

			byte[] idBytes = Encoding.Unicode.GetBytes(driveID);
			byte[] keyBytes = SHA1.Create().ComputeHash(idBytes);

			string result = String.Empty;
			foreach (byte b in keyBytes)
				result += String.Format("{0:x2}", b);
			return result.ToUpper().Substring(0, 10);
		}

		/// <summary>
		/// Read, decodes and updates the license
		/// </summary>
		/// <returns>true for a valid license, false otherwise</returns>
		public static bool CheckLicence()
		{
			// A non-light licence is accepted only if its product key decodes. A light licence is
			// accepted without a key check and gets no product options. A non-light licence whose
			// key fails leaves all state unchanged.
			bool Valid = false;
			LicenceFile response;

			response = DecodeFile();

			if (response != null)
			{
				if (!response.LightVersion)
				{
					EnumProductKeyOptions enumProductKeyOptions;

					if (DecodeProductKey(response.ProductKey, out enumProductKeyOptions))
					{

						s_EnumProductKeyOptions = enumProductKeyOptions;
						s_IsLicenseValid = true;
						s_LicenceFile = response;
						Valid = true;
						s_IsLightVersion = response.LightVersion;
						return Valid;
					}
				}
				
				// Reached for light licences or after a failed key decode; in the second case
				// nothing is set and false is returned.
				if (response.LightVersion)
				{
					s_EnumProductKeyOptions = 0;
					s_IsLicenseValid = true;
					s_LicenceFile = response;
					Valid = true;
					s_IsLightVersion = response.LightVersion;
				}
			}

			return Valid;
		} //CheckLicence

		/// <summary>
		/// Checks if the activation is valid
		/// </summary>
		/// <returns>true for valid activations, false otherwise</returns>
		public static bool CheckActivation()
		{
			bool Valid = false;

			// Without a loaded licence the activation is reported invalid.
			if (s_LicenceFile != null)
			{
				EnumLicenseOptions bLicenseOptions;
				// The installation ID is rebuilt from current machine data, so the same licence
				// file fails on another CPU or domain.
				string serialNumber = BuildInstallationID(
					s_LicenceFile.ActivationName,
					s_LicenceFile.ActivationCompany,
					s_LicenceFile.ProductKey);

				if (DecodeConfirmationID(serialNumber, s_LicenceFile.ConfirmationID, out bLicenseOptions))
				{
					s_EnumLicenseOptions = bLicenseOptions;
					Valid = true;
				}
			}

			return Valid;
		}  //CheckActivation

		/// <summary>
		/// Decodes the license file
		/// </summary>
		/// <returns>the license file</returns>
		private static LicenceFile DecodeFile()
		{
			try
			{
				if (File.Exists(s_LicenseFilePath))
				{
					// The file holds encrypted XML, which is decrypted to text first and then
					// deserialized.
					string textEncryted = FileEncryptorFIPS.ReadAllEncryptedText(Constants.CEncryptionKey,
						Constants.CInitializationVector, s_LicenseFilePath);

					XmlSerializer xmlSerializer = new XmlSerializer(typeof(LicenceFile));

					using (TextReader textReader = new StringReader(textEncryted))
					{
						LicenceFile licenceFile = (LicenceFile)xmlSerializer.Deserialize(textReader);

						return licenceFile;
					}
				}
			}
			catch (Exception)
			{
				//ignored
			}

			// A missing file, or any decryption or XML error, gives null, which CheckLicence
			// treats as having no licence.
			return null;
		}
		#endregion Static Methods
	}
}
