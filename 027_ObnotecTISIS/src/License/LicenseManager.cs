/*
 * Holds the application's licence state in static fields: the options decoded from a product key,
 * the options decoded from an activation confirmation code, and flags for validity and lite mode.
 * EnterProductKey checks a key and stores it in the licence record. Activate builds an
 * installation ID from the machine or Windows user, the name, the company and the key, then checks
 * the confirmation code against it. At startup, CheckLicence reads the encrypted record from the
 * cache folder and CheckActivation derives the options again from the stored code. Evaluation days
 * are kept in a separate XML file, and the public methods that change state end by raising
 * LicenceChanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Xml.Serialization;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.License
{
    public static partial class LicenseManager
    {
        /// <summary>
        /// Placed in ActivationName to mark an evaluation record; UpdateLicenseFileFromMemory looks
        /// for it and clears the name and company when a real key is entered.
        /// </summary>
        const string c_ChangeLicenseWindowEvaluationCustomerName = "ChangeLicenseWindowEvaluationCustomerName";
        /// <summary>
        /// Placed in ActivationName to mark a lite record created by EnterInLiteMode.
        /// </summary>
        const string c_ChangeLicenseLiteTisisCustomer = "ChangeLicenseLiteTisisCustomer";
        /// <summary>
        /// Confirmation codes are shown in groups of five characters joined by this separator;
        /// Activate strips it and then inserts it again.
        /// </summary>
        const string c_CodeSeparator = "-";
        /// <summary>
        /// Joins the parts of the installation string before it is hashed, so name and company
        /// cannot run together.
        /// </summary>
        const string c_InstallationSeparator = "::";
        /// <summary>
        /// Put in front of the installation ID before hashing, so the confirmation check depends on
        /// this prefix as well as the ID.
        /// </summary>
        const string c_ConfirmationSalt = "CONFIRMATION_SALT_PLACEHOLDER";
        const string c_FlexInstallationSalt = "FLEX_INSTALLATION_SALT_PLACEHOLDER";
        const string c_MachineInstallationSalt = "MACHINE_INSTALLATION_SALT_PLACEHOLDER";
        const string c_EvaluationSalt = "EVALUATION_SALT_PLACEHOLDER";
        /// <summary>
        /// Key and IV passed to the Encryptor for every read and write of the cached licence file.
        /// </summary>
        const string c_LicenseFileKey = "LICENSE_FILE_KEY_PLACEHOLDER";
        const string c_LicenseFileIV = "LICENSE_FILE_IV_PLACEHOLDER";
        /// <summary>
        /// Current licence record, null until a file is read, a key is entered or a mode is chosen;
        /// the ActivationName, ActivationCompany and ProductKey properties read through it.
        /// </summary>
        static LicenceFile m_LicenseFile;
        /// <summary>
        /// Full path of the encrypted licence file, fixed once by the static constructor.
        /// </summary>
        static readonly string m_LicenseFileName;
        /// <summary>
        /// Gate for IsOptionLicenced and IsProductKeyOptionLicenced: while false, both return false
        /// whatever the stored options are.
        /// </summary>
        static bool m_IsLicenseValid = false;
        static EnumProductKeyOptions m_LicenseProductKey;
        static EnumLicenseOptions m_LicenseOptions;

        const int c_StartLimitDateYear = 30;
        static bool m_IsLiteLicense = false;

        /// <summary>
        /// Expands the cache folder path and creates the folder if it is missing, so that later
        /// reads and writes of the licence file have a folder to use.
        /// </summary>
        static LicenseManager()
        {
            string CacheFolderName = Environment.ExpandEnvironmentVariables(Constants.C_DIRECTORY_NAME_CACHE);
            if (!Directory.Exists(CacheFolderName))
                Directory.CreateDirectory(CacheFolderName);
            m_LicenseFileName = Path.Combine(CacheFolderName, Constants.C_CACHE_FILE_NAME_LICENSE);
            m_IsLiteLicense = false;
        }

        /// <summary>
        /// Clears validity first, so any failure leaves the licence invalid. A key that will not
        /// decode returns Failed, and so does the lite key, because TryDecodeProductKey refuses it.
        /// A flex key needs the flex file beside the program, and a contingency key needs the
        /// current user's rights. On success, the key is stored and the old activation is dropped,
        /// and validity stays false.
        /// </summary>
        public static EnumLicenseCheckResult EnterProductKey(string _ProductKey)
        {
            m_IsLicenseValid = false;
            EnumLicenseCheckResult ret = EnumLicenseCheckResult.Failed;
            if (TryDecodeProductKey(_ProductKey, out EnumProductKeyOptions opt))
            {
                // The test needs every bit of ONLY_FLEX to be present, not just one bit of it.
                if ((opt & EnumProductKeyOptions.ONLY_FLEX) == EnumProductKeyOptions.ONLY_FLEX)
                {
                    // Acesta e un cheie pt. FLEX
                    if (!System.IO.File.Exists(System.IO.Path.Combine(Common.Utils.GetProgramPath(), Constants.C_FILE_NAME_TISIS_FLEX)))
                    {
                        return EnumLicenseCheckResult.REQUIRE_TISIS_FLEX;
                    }
                }
                if ((opt & EnumProductKeyOptions.ONLY_CONTINGENCY) == EnumProductKeyOptions.ONLY_CONTINGENCY)
                {
                    if (!Obnotec.TISIS.Right.RightManager.CurrentWindowsUserHasRightsOnSoftware(Right.EnumApplicationOption.CONTINGENCY))
                    {
                        return EnumLicenseCheckResult.REQUIRE_TISIS_CONTINGENCY;
                    }
                }


                m_LicenseProductKey = opt;
                // Clearing the name here, together with UpdateLicenseFileFromMemory wiping the
                // activation and confirmation IDs, means the new key must be activated again.
                if (m_LicenseFile != null)
                    m_LicenseFile.ActivationName = "";
                m_LicenseOptions = EnumLicenseOptions.None;
                m_IsLicenseValid = false;
                m_IsLiteLicense = false;
                ret = EnumLicenseCheckResult.VALID;
                // Writes the record to the encrypted cache at once, so the new key survives a
                // restart even before activation.
                UpdateLicenseFileFromMemory(_ProductKey);
                if (m_LicenseFile == null)
                {
                    EvaluationLimit limit = ResetEvaluationPeriod(-1);
                }
                InvokeLicenceChanged();
            }

            return ret;
        }



        /// <summary>
        /// Returns FailedInvalidLicenseFile when there is no record or the code, without
        /// separators, is not 20 characters long, and returns it too when the code does not match.
        /// If the code decodes to fewer than the 12 bytes read later, an IndexOutOfRangeException
        /// comes out of the check uncaught.
        /// </summary>
        public static EnumActivationResult Activate(string _ActivationName, string _ActivationCompany, string _ConfirmationID)
        {
            EnumActivationResult ret = EnumActivationResult.FailedInvalidLicenseFile;
            if (m_LicenseFile != null)
            {
                string strCodeDe2Original = _ConfirmationID.Replace(c_CodeSeparator, "");
                if (strCodeDe2Original.Length == 20)
                {
                    strCodeDe2Original = strCodeDe2Original.ToUpper();
                    string InstallationIDCode = "";
                    EnumLicenseOptions newLicenseOptions = EnumLicenseOptions.None;
                    // Puts the separators back after every five characters. For 20 characters they
                    // go in at 5, 11 and 17, since each insert moves later positions by one,
                    // giving four groups such as ABCDE-FGHIJ-KLMNO-PQRST.
                    int i = 5;
                    while (i < strCodeDe2Original.Length)
                    {
                        strCodeDe2Original = strCodeDe2Original.Insert(i, c_CodeSeparator);
                        i += 6;
                    }
                    // The ID is rebuilt from the name and company typed now and the stored key, so
                    // the code only matches if all three are the same as when it was issued.
                    InstallationIDCode = GetInstallationID_(_ActivationName, _ActivationCompany, m_LicenseFile.ProductKey);

                    if (TryGetNewLicenseOptionsFromConfirmationID(InstallationIDCode, strCodeDe2Original, out newLicenseOptions))
                    {
                        m_LicenseFile.ConfirmationID = strCodeDe2Original;
                        m_LicenseFile.ActivationID = InstallationIDCode;
                        m_LicenseFile.ActivationName = _ActivationName;
                        m_LicenseFile.ActivationCompany = _ActivationCompany;
                        m_LicenseOptions = newLicenseOptions;
                        // The record is written only after a successful check, so a wrong code
                        // leaves both the file and the options as they were.
                        WriteLicenceFileToCache(m_LicenseFile);
                        // IsOptionLicenced also needs m_IsLicenseValid, so this branch depends on
                        // validity as well as on the decoded options.
                        if (IsOptionLicenced(EnumLicenseOptions.TisisContingency))
                        {
                            ret = EnumActivationResult.SuccessTisisContingencyActivation;
                        }
                        else
                        {
                            ret = EnumActivationResult.Success;
                        }
                        InvokeLicenceChanged();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Splits the decoded code into bytes 0–5 as a mask, bytes 6–7 as a checksum and bytes 8–11
        /// as a payload. The checksum is computed again and compared, then the payload must equal
        /// the first four bytes of the SHA-1 of salt plus installation ID. Only then are the
        /// options derived.
        /// </summary>
        static bool TryGetNewLicenseOptionsFromConfirmationID(string _InstallationID, string _ConfirmationID, out EnumLicenseOptions _LicenseOptions)
        {
            string saltedInstallationID = c_ConfirmationSalt + _InstallationID;
            byte[] instIDBytes = Encoding.UTF8.GetBytes(saltedInstallationID);
            byte[] instIDHash = new SHA1Managed().ComputeHash(instIDBytes);
            byte[] hashConfirmationID = Common.Utils.DecodeBase32(_ConfirmationID);

            byte[] encConfirmationIDMask = new byte[6];
            encConfirmationIDMask[0] = hashConfirmationID[0];
            encConfirmationIDMask[1] = hashConfirmationID[1];
            encConfirmationIDMask[2] = hashConfirmationID[2];
            encConfirmationIDMask[3] = hashConfirmationID[3];
            encConfirmationIDMask[4] = hashConfirmationID[4];
            encConfirmationIDMask[5] = hashConfirmationID[5];

            byte[] checkSum = new byte[2];
            checkSum[0] = hashConfirmationID[6];
            checkSum[1] = hashConfirmationID[7];

            byte[] confirmationIDDec = new byte[4];
            confirmationIDDec[0] = hashConfirmationID[8];
            confirmationIDDec[1] = hashConfirmationID[9];
            confirmationIDDec[2] = hashConfirmationID[10];
            confirmationIDDec[3] = hashConfirmationID[11];

            byte[] calculatedCheckSum = new byte[2];
            // In C#, + binds tighter than &, so this is (d0+m0+m1+m2+d1) & (d2+d3) & m3, cut to a
            // byte. For example, with d0=m0=m1=m2=d1=1, d2=2, d3=3 and m3=4, it gives 5 & 5 & 4 =
            // 4.
            calculatedCheckSum[0] = (byte)(confirmationIDDec[0] + encConfirmationIDMask[0] + encConfirmationIDMask[1] + encConfirmationIDMask[2] + confirmationIDDec[1] & confirmationIDDec[2] + confirmationIDDec[3] & encConfirmationIDMask[3]);
            // Grouped as (d0+m3+m4+m5+d2) & (d3+m1), then cut to a byte; the checksum bytes 6 and
            // 7 must match both values.
            calculatedCheckSum[1] = (byte)(confirmationIDDec[0] + encConfirmationIDMask[3] + encConfirmationIDMask[4] + encConfirmationIDMask[5] + confirmationIDDec[2] & confirmationIDDec[3] + encConfirmationIDMask[1]);
            if (calculatedCheckSum[0] != checkSum[0] || calculatedCheckSum[1] != checkSum[1])
            {
                _LicenseOptions = EnumLicenseOptions.None;
                return false;
            }

            // Binds the code to this installation: only the first four hash bytes are compared,
            // against payload bytes 8–11.
            for (int i = 0; i < 4; i++)
            {
                if (instIDHash[i] != confirmationIDDec[i])
                {
                    _LicenseOptions = EnumLicenseOptions.None;
                    return false;
                }
            }

            _LicenseOptions = ConvertConfirmationCodeToLicenseOptions(confirmationIDDec, encConfirmationIDMask);
            return true;
        }

        /// <summary>
        /// Builds sixteen bytes by mixing mask and payload bytes and keeps alternating bits with
        /// 0xAA or 0x55. It adds them to a start of 0xAA and casts the total to the options enum.
        /// The parameter encConfirmationIDMask and the local EncConfirmationIDMask differ only in
        /// case.
        /// </summary>
        static EnumLicenseOptions ConvertConfirmationCodeToLicenseOptions(byte[] ConfirmationIDDec, byte[] encConfirmationIDMask)
        {
            byte[] ConfirmationIDEnc = new byte[8];
            byte[] EncConfirmationIDMask = new byte[8];

            // & binds tighter than ^, so this is mask ^ (d0 & d3); the same grouping applies
            // wherever the operand has no parentheses.
            ConfirmationIDEnc[0] = (byte)((encConfirmationIDMask[0] ^ ConfirmationIDDec[0] & ConfirmationIDDec[3]) & 0xAA);
            ConfirmationIDEnc[1] = (byte)((encConfirmationIDMask[1] ^ (ConfirmationIDDec[1] | ConfirmationIDDec[3])) & 0xAA);
            ConfirmationIDEnc[2] = (byte)((encConfirmationIDMask[2] ^ (ConfirmationIDDec[2] | ConfirmationIDDec[3])) & 0xAA);
            ConfirmationIDEnc[3] = (byte)((encConfirmationIDMask[3] ^ ConfirmationIDDec[3] & ConfirmationIDDec[0]) & 0x55);
            ConfirmationIDEnc[4] = (byte)((encConfirmationIDMask[4] ^ ConfirmationIDDec[0] & ConfirmationIDDec[1]) & 0x55);
            ConfirmationIDEnc[5] = (byte)((encConfirmationIDMask[5] ^ (ConfirmationIDDec[1] | ConfirmationIDDec[2])) & 0x55);
            ConfirmationIDEnc[6] = (byte)((encConfirmationIDMask[0] ^ (ConfirmationIDDec[2] | ConfirmationIDDec[0])) & 0x55);
            ConfirmationIDEnc[7] = (byte)((encConfirmationIDMask[1] ^ ConfirmationIDDec[3] & ConfirmationIDDec[1]) & 0x55);
            EncConfirmationIDMask[0] = (byte)((encConfirmationIDMask[2] ^ ConfirmationIDDec[0] & ConfirmationIDDec[2]) & 0xAA);
            EncConfirmationIDMask[1] = (byte)((encConfirmationIDMask[3] ^ (ConfirmationIDDec[1] | ConfirmationIDDec[0])) & 0xAA);
            EncConfirmationIDMask[2] = (byte)((encConfirmationIDMask[4] ^ (ConfirmationIDDec[2] | ConfirmationIDDec[1])) & 0xAA);
            EncConfirmationIDMask[3] = (byte)((encConfirmationIDMask[5] ^ (ConfirmationIDDec[3] | ConfirmationIDDec[2])) & 0xAA);
            EncConfirmationIDMask[4] = (byte)((encConfirmationIDMask[0] ^ (ConfirmationIDDec[0] | ConfirmationIDDec[3])) & 0x55);
            EncConfirmationIDMask[5] = (byte)((encConfirmationIDMask[1] ^ (ConfirmationIDDec[1] | ConfirmationIDDec[2])) & 0x55);
            EncConfirmationIDMask[6] = (byte)((encConfirmationIDMask[2] ^ (ConfirmationIDDec[2] | ConfirmationIDDec[3])) & 0x55);
            EncConfirmationIDMask[7] = (byte)((encConfirmationIDMask[3] ^ ConfirmationIDDec[3] & ConfirmationIDDec[0]) & 0x55);

            // Seven bytes are capped at 0xAA (170) and nine at 0x55 (85), so the sum runs from 170
            // up to 170 + 7×170 + 9×85 = 2125.
            int sum = 0xAA;
            for (int i = 0; i < 16; i++)
            {
                if (i < 8)
                {
                    sum += ConfirmationIDEnc[i];
                }
                else
                {
                    sum += EncConfirmationIDMask[i - 8];
                }
            }
            return (EnumLicenseOptions)sum;
        }

        /// <summary>
        /// Reads the key from the current record, so it throws NullReferenceException before any
        /// key has been entered or file read.
        /// </summary>
        public static string GetInstallationID(string _ActivationName, string _ActivationCompany)
        {
            return GetInstallationID_(_ActivationName, _ActivationCompany, m_LicenseFile.ProductKey);
        }
        /// <summary>
        /// Refuses the lite key outright. Bytes 0–2 are payload, byte 3 carries the options, byte 4
        /// is a checksum, and bytes 5–6 mask the checksum terms. Any exception during decoding or
        /// indexing yields false with OTHERS.
        /// </summary>
        static bool TryDecodeProductKey(string _ProductKey, out EnumProductKeyOptions _Options)
        {
            if (_ProductKey == Constants.C_LITE_TISIS_PRODUCT_KEY)
            {
                _Options = EnumProductKeyOptions.OTHERS;
                return false;
            }
            try
            {
                byte[] encryptedPK = Common.Utils.DecodeBase32(_ProductKey);

                // A key whose decoded bytes are all 0x55 is taken as a flex key with no checksum
                // test.
                if (encryptedPK.All(a => a == 0x55))
                {
                    _Options = EnumProductKeyOptions.ONLY_FLEX;
                    return true;
                }
                byte[] encryptedPKXored = new byte[5];
                encryptedPKXored[0] = encryptedPK[0];
                encryptedPKXored[1] = encryptedPK[1];
                encryptedPKXored[2] = encryptedPK[2];
                byte checkSumByte = encryptedPK[3];
                byte[] encryptedPKMask = new byte[2];
                encryptedPKMask[0] = encryptedPK[5];
                encryptedPKMask[1] = encryptedPK[6];
                // For example, with p0=1, p1=4, options=2, p2=3, m0=0x0F and m1=0xF0, the result
                // is (6 & 0x0F) | (5 & 0xF0) = 6, which must equal byte 4.
                byte calculatedCheckSum = (byte)(((encryptedPKXored[0] + checkSumByte + encryptedPKXored[2]) & encryptedPKMask[0]) |
                    ((encryptedPKXored[0] + encryptedPKXored[1]) & encryptedPKMask[1]));
                if (calculatedCheckSum != encryptedPK[4])
                {
                    _Options = EnumProductKeyOptions.OTHERS;
                    return false;
                }
                else
                {
                    // The options byte is cast straight to the enum, so its bits are the key's
                    // options.
                    _Options = (EnumProductKeyOptions)checkSumByte;
                    return true;
                }
            }
            catch (Exception)
            {
                _Options = EnumProductKeyOptions.OTHERS;
                return false;
            }
        }
        // Lite Tisis
        public static bool IsLiteVersion
        {
            get
            {
                return m_IsLiteLicense;
            }
        }
        public static bool IsOptionLicenced(EnumLicenseOptions _Option)
        {
            if (!m_IsLicenseValid)
                return false;
            // All bits of a combined flag must be licensed, not just one of them.
            return (_Option & m_LicenseOptions) == _Option;
        }
        public static bool IsProductKeyOptionLicenced(EnumProductKeyOptions _Option)
        {
            if (!m_IsLicenseValid)
                return false;
            return (_Option & m_LicenseProductKey) == _Option;
        }

        public static bool IsLicenseValid { get { return m_IsLicenseValid; } }

        /// <summary>
        /// This property and the two below throw NullReferenceException when no record is loaded.
        /// </summary>
        public static string ActivationName
        {
            get
            {
                return m_LicenseFile.ActivationName;
            }
        }
        public static string ActivationCompany
        {
            get
            {
                return m_LicenseFile.ActivationCompany;
            }
        }
        public static string ProductKey
        {
            get
            {
                return m_LicenseFile.ProductKey;
            }
        }

        /// <summary>
        /// The flex branch depends on m_IsLicenseValid as well as on the key options, because it
        /// goes through IsProductKeyOptionLicenced. Otherwise the string is built from the first
        /// baseboard serial, the name and the company. The SHA-1 bytes then take the even positions
        /// and the decoded key bytes fill the odd ones.
        /// </summary>
        private static string GetInstallationID_(string _ActivationName, string _ActivationCompany, string _ProductKey)
        {
            string retVal = "";
            if (IsProductKeyOptionLicenced(EnumProductKeyOptions.ONLY_FLEX))
            {
                retVal = WindowsIdentity.GetCurrent().Name;
                retVal = string.Concat(c_FlexInstallationSalt, retVal, c_InstallationSeparator, _ActivationCompany.ToUpper());
            }
            else
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                foreach (ManagementObject info in searcher.Get())
                {
                    // Only the first baseboard row is used; with no rows the serial part stays
                    // empty.
                    retVal = (string)info["SerialNumber"];
                    break;
                }

                retVal = string.Concat(new string[] { c_MachineInstallationSalt, retVal, c_InstallationSeparator, _ActivationName.ToUpper(), c_InstallationSeparator, _ActivationCompany.ToUpper() });
            }

            byte[] instIDBytes = Encoding.UTF8.GetBytes(retVal);
            byte[] instIDHash = new SHA1Managed().ComputeHash(instIDBytes);
            byte[] productKeyBytes = Common.Utils.DecodeBase32(_ProductKey);

            int aux = 0;

            byte[] b = new byte[20];

            // Positions 1, 3 and so on take key bytes until the key runs out, and the hash fills
            // the rest. For a 3-byte key that gives h0,k0,h2,k1,h4,k2,h6,h7,... up to h19.
            for (int i = 0; i < b.Length; i++)
            {
                if (i % 2 == 0 || aux >= productKeyBytes.Length)
                {
                    b[i] = instIDHash[i];
                }
                else
                {
                    b[i] = productKeyBytes[aux];
                    aux++;
                }
            }
            // 20 bytes are 160 bits, which Base32 writes as 32 characters.
            return Common.Utils.EncodeBase32(b);
        }




        /// <summary>
        /// Deletes the cached file and does not write a new one, so a later CheckLicence finds no
        /// licence. The in-memory record is marked for evaluation and made valid, with options
        /// None.
        /// </summary>
        public static void EnterInEvaluationMode()
        {
            if (File.Exists(m_LicenseFileName))
                File.Delete(m_LicenseFileName);
            m_LicenseFile = new LicenceFile();
            m_LicenseFile.ActivationName = c_ChangeLicenseWindowEvaluationCustomerName;
            m_LicenseProductKey = EnumProductKeyOptions.OTHERS;
            m_IsLicenseValid = true;
            m_IsLiteLicense = false;
            SetEvaluationOptions();
        }

        public static void SetEvaluationOptions()
        {
            m_LicenseOptions = EnumLicenseOptions.None;
            // Passes false for ALL application options for the current Windows user.
            Right.LicenceRightsHelper.SetLicenceRight(RightManager.GetCurrentWindowsUser(), EnumApplicationOption.ALL, false);
            InvokeLicenceChanged();
        }
        /// <summary>
        /// Stores options Valid but leaves m_IsLicenseValid false, so IsOptionLicenced reports
        /// nothing until CheckLicence reads the lite record back and marks it valid.
        /// </summary>
        public static void EnterInLiteMode()
        {
            m_LicenseFile = new LicenceFile();
            m_LicenseFile.ActivationName = c_ChangeLicenseLiteTisisCustomer;
            m_LicenseFile.IsTisisLiteCustomer = true;
            m_LicenseProductKey = EnumProductKeyOptions.OTHERS;
            m_LicenseOptions = EnumLicenseOptions.Valid;
            m_IsLicenseValid = false;
            m_IsLiteLicense = true;
            WriteLicenceFileToCache(m_LicenseFile);
            InvokeLicenceChanged();
        }

        /// <summary>
        /// Private backing delegate behind the explicit add and remove accessors of LicenceChanged.
        /// </summary>
        static event EventHandler<EventArgs> m_LicenceChanged;
        public static event EventHandler<EventArgs> LicenceChanged
        {
            add
            {
                m_LicenceChanged += value;
            }
            remove
            {
                m_LicenceChanged -= value;
            }
        }

        /// <summary>
        /// The sender is null because the class is static. Subscribers run before
        /// UpdateEvaluationName adjusts the rights.
        /// </summary>
        static void InvokeLicenceChanged()
        {
            if (m_LicenceChanged != null)
                m_LicenceChanged(null, EventArgs.Empty);
            UpdateEvaluationName();
        }


        /// <summary>
        /// Reads the evaluation file, or creates a 30-day one if it is missing, and returns the
        /// whole days left. For example, 10.6 days ahead gives 10, while 0.4 days past gives
        /// floor(−0.4) = −1, which is clamped to 0.
        /// </summary>
        public static long GetEvaluationPeriodDaysLeft()
        {
            long CurrentLimitDay = 0;

            string userName = GetUserNameHash();
            // The file name is the cache directory constant followed directly by the hash, with no
            // Path.Combine.
            string licenceFilePath = Environment.ExpandEnvironmentVariables(Constants.C_DIRECTORY_NAME_CACHE + userName);
            EvaluationLimit limit;
            if (File.Exists(licenceFilePath))
            {
                XmlSerializer xs = new XmlSerializer(typeof(EvaluationLimit));
                using (StreamReader sr = new StreamReader(licenceFilePath))
                    limit = (EvaluationLimit)xs.Deserialize(sr);
            }
            else
            {
                limit = ResetEvaluationPeriod(-1);
            }
            TimeSpan span = limit.EvaluationLimitDate - DateTime.Now;
            CurrentLimitDay = (long)Math.Floor(span.TotalDays);

            // A clock set earlier than the recorded start also gives 0 days.
            if (DateTime.Now < limit.EvaluationStartDate || CurrentLimitDay < 0)
            {
                CurrentLimitDay = 0;
            }
            return CurrentLimitDay;
        }

        /// <summary>
        /// −1 means the default of 30 days. The file is overwritten and the start is set to now, so
        /// passing 0 leaves no days.
        /// </summary>
        public static EvaluationLimit ResetEvaluationPeriod(int _NumberOfDays = -1)
        {
            string userName = GetUserNameHash();
            string licenceFilePath = Environment.ExpandEnvironmentVariables(Constants.C_DIRECTORY_NAME_CACHE + userName);
            EvaluationLimit limit = new EvaluationLimit();
            int numberOfDays = _NumberOfDays != -1 ? _NumberOfDays : 30;
            limit.EvaluationStartDate = DateTime.Now;
            DateTime now = DateTime.Now;
            limit.EvaluationLimitDate = now.AddDays(numberOfDays);
            XmlSerializer xs = new XmlSerializer(typeof(EvaluationLimit));
            using (StreamWriter sw = new StreamWriter(licenceFilePath))
                xs.Serialize(sw, limit);
            return limit;
        }

        /// <summary>
        /// Hashes the salt plus the first baseboard serial. Each byte is written as hex with no
        /// padding, so 0x0A gives "a" and 0x3F gives "3f". The string is 20 to 40 characters long,
        /// and its first 16 are kept in upper case.
        /// </summary>
        static string GetUserNameHash()
        {
            ManagementObjectCollection moc = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard").Get();
            string id = "";
            foreach (ManagementObject mo in moc)
            {
                id = (string)mo["SerialNumber"];
                break;
            }
            id = c_EvaluationSalt + id;
            byte[] bytes = new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(id));
            string f = string.Empty;
            foreach (byte B in bytes)
                f += string.Format("{0:x}", B);
            return f.ToUpper().Substring(0, 16);
        }


        /// <summary>
        /// Returns false and leaves all state untouched when the file is missing or unreadable, or
        /// when a non-lite record's key does not decode. Lite records skip key decoding and get
        /// OTHERS.
        /// </summary>
        public static bool CheckLicence()
        {

            bool ret = false;
            LicenceFile newLicence = ReadLicenceFile();
            if (newLicence != null)
            {
                if (!newLicence.IsTisisLiteCustomer && TryDecodeProductKey(newLicence.ProductKey, out EnumProductKeyOptions _Options))
                {
                    m_LicenseProductKey = _Options;
                    m_IsLicenseValid = true;
                    m_LicenseFile = newLicence;
                    ret = true;
                    // Always false in this branch, because it is only reached for non-lite
                    // records.
                    m_IsLiteLicense = newLicence.IsTisisLiteCustomer;
                    InvokeLicenceChanged();
                }
                else if (newLicence.IsTisisLiteCustomer)
                {
                    m_LicenseProductKey = EnumProductKeyOptions.OTHERS;
                    m_IsLicenseValid = true;
                    m_LicenseFile = newLicence;
                    ret = true;
                    m_IsLiteLicense = newLicence.IsTisisLiteCustomer;
                    InvokeLicenceChanged();
                }
            }

            return ret;

        }

        /// <summary>
        /// Checks the stored confirmation against an installation ID rebuilt from the stored name,
        /// company and key. It returns true only when the decoded options include Valid. On a
        /// failed check nothing changes and no event is raised.
        /// </summary>
        public static bool CheckActivation()
        {
            bool ret = false;
            if (m_LicenseFile != null)
            {
                EnumLicenseOptions newOptions;
                if (TryGetNewLicenseOptionsFromConfirmationID(GetInstallationID_(m_LicenseFile.ActivationName, m_LicenseFile.ActivationCompany, m_LicenseFile.ProductKey), m_LicenseFile.ConfirmationID, out newOptions))
                {
                    m_LicenseOptions = newOptions;

                    if (IsOptionLicenced(EnumLicenseOptions.Valid))
                    {
                        ret = true;
                    }
                    else if (!string.IsNullOrWhiteSpace(m_LicenseFile.ConfirmationID))
                    {
                        Right.LicenceRightsHelper.SetLicenceRight(RightManager.GetCurrentWindowsUser(), EnumApplicationOption.ALL, false);
                        EvaluationLimit limit = ResetEvaluationPeriod(-1);
                        WriteLicenceFileToCache(m_LicenseFile);

                    }
                    InvokeLicenceChanged();

                }
            }
            return ret;
        }
        /// <summary>
        /// Runs after every LicenceChanged. It only acts when the Valid option is licensed, and
        /// then passes false for ALL options for the current user.
        /// </summary>
        private static void UpdateEvaluationName()
        {
            if (IsOptionLicenced(EnumLicenseOptions.Valid))
            {
                Right.LicenceRightsHelper.SetLicenceRight(RightManager.GetCurrentWindowsUser(), EnumApplicationOption.ALL, false);
            }
        }

        /// <summary>
        /// Creates the record if needed, drops the evaluation marker name and company, and wipes
        /// both activation IDs. It copies the current lite flag and writes the result.
        /// </summary>
        static void UpdateLicenseFileFromMemory(string _ProductKey)
        {
            if (m_LicenseFile == null)
            {
                m_LicenseFile = new LicenceFile();
            }
            m_LicenseFile.ProductKey = _ProductKey;
            if (m_LicenseFile.ActivationName == c_ChangeLicenseWindowEvaluationCustomerName)
            {
                m_LicenseFile.ActivationName = "";
                m_LicenseFile.ActivationCompany = "";
            }
            m_LicenseFile.ActivationID = "";
            m_LicenseFile.ConfirmationID = "";

            m_LicenseFile.IsTisisLiteCustomer = IsLiteVersion;
            WriteLicenceFileToCache(m_LicenseFile);


        }
        /// <summary>
        /// Decrypts with the fixed key and IV and deserializes the XML. Any failure returns null,
        /// which CheckLicence treats as having no licence.
        /// </summary>
        static LicenceFile ReadLicenceFile()
        {
            try
            {
                if (File.Exists(m_LicenseFileName))
                {
                    string content = Obnotec.TISIS.Encryptor.Encryptor.DecryptFromFile(c_LicenseFileKey, c_LicenseFileIV, m_LicenseFileName);
                    XmlSerializer xs = new XmlSerializer(typeof(LicenceFile));
                    using (TextReader sr = new StringReader(content))
                        return (LicenceFile)xs.Deserialize(sr);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Serializes the record to an XML string and encrypts it over the file at
        /// m_LicenseFileName.
        /// </summary>
        private static void WriteLicenceFileToCache(LicenceFile _LicenceFile)
        {
            XmlSerializer xs = new XmlSerializer(typeof(LicenceFile));
            StringWriter str = new StringWriter();
            xs.Serialize(str, _LicenceFile);
            str.Flush();
            Obnotec.TISIS.Encryptor.Encryptor.EncryptToFile(c_LicenseFileKey, c_LicenseFileIV, m_LicenseFileName, str.ToString());
        }
    }
}
