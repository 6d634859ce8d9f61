namespace Obnotec.TISIS.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using System.Xml.Serialization;
    using Obnotec.TISIS.Common.PathConfiguration;
    using Obnotec.TISIS.Database.ISOFileListDataSetTableAdapters;
    using Obnotec.TISIS.Database.MachineOptions;
    using static SolroTro.ServiceInterface.DataModel.MachineInfos;

    /// <summary>
    /// Holds all settings for the machine.
    /// </summary>
    public partial class PhysicalMachineDescription : INotifyPropertyChanged
    {
        #region Fields
        private static int mLoadCounter;
        private EnumMachineType mMachineType;
        private MachineOptions.MachineOptions mMachineOptions;
        private MachineVariables mMachineVariables;
        private uint mMachineID;
        private string mDescription;
        private List<Position> mPositions;
        private MachineGeometryParameter mMachineGeometry;
        private static FileSystemWatcher sWatcher;

        #endregion

        /// <summary>
        /// Occurs when property has a new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when file changes.
        /// </summary>
        public static event EventHandler FileChanged;

        /// <summary>
        /// Occurs when watching of the file starts.
        /// </summary>
        public static event EventHandler StartWatching;

        /// <summary>
        /// Occurs when watching of the file stops.
        /// </summary>
        public static event EventHandler StopWatching;

        /// <summary>
        /// Gets or sets the type of the machine.
        /// </summary>
        public EnumMachineType MachineType
        {
            get
            {
                return this.mMachineType;
            }

            set
            {
                this.mMachineType = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the values for machine options.
        /// </summary>
        public MachineOptions.MachineOptions MachineOptions
        {
            get
            {
                return this.mMachineOptions;
            }

            set
            {
                this.mMachineOptions = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the variables for the machine.
        /// </summary>
        public MachineVariables MachineVariables
        {
            get
            {
                return this.mMachineVariables;
            }

            set
            {
                this.mMachineVariables = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets ID of machine.
        /// </summary>
        public uint MachineID
        {
            get
            {
                return this.mMachineID;
            }

            set
            {
                this.mMachineID = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets human readable description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.mDescription;
            }

            set
            {
                this.mDescription = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the geometric positions of the machine.
        /// </summary>
        public List<Position> Positions
        {
            get
            {
                return this.mPositions;
            }

            set
            {
                this.mPositions = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the physical geometry parameter of the machine.
        /// </summary>
        public MachineGeometryParameter MachineGeometry
        {
            get
            {
                return this.mMachineGeometry;
            }

            set
            {
                this.mMachineGeometry = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhysicalMachineDescription"/> class.
        /// </summary>
        public PhysicalMachineDescription()
        {
            // These properties go through their setters, so PropertyChanged fires for each one. No
            // handlers can be attached yet, so nothing is raised.
            this.Positions = new List<Position>();
            this.MachineID = (uint)EnumSpindles.Default;
            this.MachineOptions = new MachineOptions.MachineOptions();
            this.MachineVariables = new MachineVariables();
            // One FileSystemWatcher is shared by all instances. Only the first instance created
            // subscribes its Watcher_Changed handler, so that instance stays referenced for the
            // life of the process.
            if (sWatcher == null)
            {
                FileSystemWatcher tmpWatcher = new FileSystemWatcher();
                tmpWatcher.Path = PathConfigurationSingletonClass.Instance.GetPath(EnumConfigurationPath.Application_Machine_Info_Path);
                // Only LastWrite changes are watched, so creating, deleting or renaming the file
                // does not raise FileChanged.
                tmpWatcher.NotifyFilter = NotifyFilters.LastWrite;
                // Whether the watcher raises events comes from settings. When it is disabled,
                // FileChanged is never raised from disk changes.
                tmpWatcher.EnableRaisingEvents = Settings.Default.Application_Machine_Correction_WatcherEnabled;
                tmpWatcher.Filter = ISOLiterals.MachineCorrectionFilename;
                tmpWatcher.IncludeSubdirectories = Settings.Default.Watcher_IncludeSubDirectories;
                sWatcher = tmpWatcher;
                sWatcher.Changed += this.Watcher_Changed;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhysicalMachineDescription"/> class.
        /// </summary>
        /// <param name="_MachineType">Type of machine.</param>
        /// <param name="_Positions">List of positions to set.</param>
        /// <param name="_MachineOptions">Machine options to set.</param>
        /// <param name="_MachineGeometry">Machine geometry parameters.</param>
        /// <param name="_MachineVariables">Machine variables.</param>
        public PhysicalMachineDescription(EnumMachineType _MachineType, IList<Position> _Positions, MachineOptions.MachineOptions _MachineOptions, MachineGeometryParameter  _MachineGeometry, MachineVariables _MachineVariables = null)
            : this()
        {
            this.MachineType = _MachineType;
            // ToList copies the caller's list, so later changes to that list do not affect this
            // instance. A null _Positions throws ArgumentNullException.
            this.Positions = _Positions.ToList();
            this.MachineOptions = _MachineOptions;
            // Passing null here replaces the empty MachineVariables created by the default
            // constructor.
            this.MachineVariables = _MachineVariables;
            this.MachineGeometry = _MachineGeometry;
        }

        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // The expected full path is built from the correction file name. Only a change to exactly that
            // path raises FileChanged, and the comparison is ordinal and case-sensitive.
            var tmp = System.IO.Path.Combine(PathConfigurationSingletonClass.Instance.GetPath(EnumConfigurationPath.Application_Machine_Info_Path), ISOLiterals.MachineCorrectionFilename);
            if(e.FullPath == tmp)
            {
                NotifyFileChanged();
            }
        }

        /// <summary>
        /// Reads the IAM file.
        /// </summary>
        /// <param name="_Path">The path.</param>
        /// <param name="_Filename">The filename.</param>
        /// <returns>Physical description or <c><see langword="null"/></c> if reading not successful.</returns>
        public static PhysicalMachineDescription ReadCorrectionFile(string _Path, string _Filename)
        {
            return ReadCorrectionFile(System.IO.Path.Combine(_Path, _Filename));
        }

        private static PhysicalMachineDescription ReadCorrectionFile(string _Filepath)
        {
            PhysicalMachineDescription retVal = null;

            // A missing file is not an error and is not retried: the result is null and the retry
            // counter is reset.
            if (File.Exists(_Filepath))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(PhysicalMachineDescription));
                    using (var sreader = File.OpenText(_Filepath))
                    {
                        retVal = (PhysicalMachineDescription)serializer.Deserialize(sreader);
                    }
                }
                catch (Exception ex)
                {
                    Obnotec.TISIS.Database.ErrorLogging.GetInstance().LogError(ex, (short)DatabaseEvents.Exception, EventLogEntryType.Error, StringDefOfTISISIntern.EVTLOG_GG_ONLYTEXT_ERROROCCURS);

                    // mLoadCounter is static and shared by every call, including the recursive
                    // retries and the backup read. It is reset only when a call reaches the end of
                    // this method, so each failed parse in the chain counts toward the same limit.
                    mLoadCounter++;
                    // With a limit of N, the first failure and N-2 recursive retries fail before
                    // the backup path is taken. Each retry waits MachineCorrectionWaitInMsLoad
                    // first, which gives another writer time to finish with the file.
                    if (mLoadCounter < ISOLiterals.MachineCorrectionMaxNumberLoad)
                    {
                        Thread.Sleep(ISOLiterals.MachineCorrectionWaitInMsLoad);
                        // A successful or failed retry returns here directly. The signature check
                        // below then runs inside that nested call, not in this one.
                        return ReadCorrectionFile(_Filepath);
                    }
                    else
                    {
                        string tmpBakFile = Path.ChangeExtension(_Filepath, Settings.Default.Application_Machine_Correction_Backup);
                        // This guards against the backup extension leaving the path unchanged.
                        // Without it the method would recurse into the same file it failed to
                        // read.
                        if (File.Exists(tmpBakFile) && tmpBakFile != _Filepath)
                        {
                            // The backup is read through this same method while the counter is
                            // already at its limit. If the backup fails to parse, the counter goes
                            // past the limit, the retry branch is skipped, and the backup's own
                            // backup is tried.
                            retVal = ReadCorrectionFile(tmpBakFile);
                            if (retVal != null)
                            {
                                // The main file is replaced only when the backup deserialized. A
                                // broken backup never overwrites the main file.
                                File.Copy(tmpBakFile, _Filepath, true);
                            }

                            // This returns before the counter reset at the end of this frame. The
                            // nested call for the backup reset it when it finished.
                            return retVal;
                        }
                        else
                        {
                            Trace.WriteLine(Obnotec.TISIS.Localization.Default.EXP_EVTLOG_PhysicalMachineDescriptionParseErrorNoBackup);
                        }
                    }
                }

                // Options are treated as unverified unless a signature is present and it checks
                // out. A null signature leaves OptionsVerified false.
                if (retVal != null)
                {
                    retVal.MachineOptions.OptionsVerified = false;
                    if (retVal.MachineOptions.OptionsSignature != null)
                    {
                        // verify signature
                        string signature = retVal.MachineOptions.OptionsSignature;
                        string xmlDataForCompare = retVal.FormatOptionsXMLForSigning();
                        Byte[] dataForCompare = Encoding.UTF8.GetBytes(xmlDataForCompare);
                        // A signature that is not valid Base64 throws FormatException here. It is
                        // outside the try block, so the exception escapes to the caller.
                        retVal.MachineOptions.OptionsVerified = VerifySignature(dataForCompare, Convert.FromBase64String(signature));
                    }
                }
            }

            // The counter is reset so the next independent load gets a full set of attempts again.
            mLoadCounter = 0;
            return retVal;
        }

        /// <summary>
        /// Verifies the signature.
        /// </summary>
        /// <param name="_OptionsToVerify">The options to compare.</param>
        /// <param name="_Signature">The signature to compare to.</param>
        /// <returns>
        /// Result of comparing.
        /// </returns>
        public static bool VerifySignature(Byte[] _OptionsToVerify, Byte[] _Signature)
        {
            // Any failure, whether a bad key, a bad hash name or a malformed signature, ends up as
            // false. Only CryptographicException is caught; other exceptions, such as a missing
            // key resource, propagate.
            bool retVal = false;

            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    string xmlKey;
                    using (Stream keyStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(SigningAndVerification.SecretKey))
                    {
                        using (StreamReader sr = new StreamReader(keyStream))
                        {
                            xmlKey = sr.ReadToEnd();
                        }
                    }

                    rsa.FromXmlString(xmlKey);
                    // The hash algorithm name comes from settings and is mapped to an OID. It must
                    // match the algorithm used when signing, or every check returns false.
                    retVal = rsa.VerifyData(_OptionsToVerify, CryptoConfig.MapNameToOID(Settings.Default.Application_Machine_Correction_Certificate_HashAlgorithm), _Signature);
                }
            }
            catch (CryptographicException cex)
            {
                Obnotec.TISIS.Database.ErrorLogging.GetInstance().LogError(cex, (short)DatabaseEvents.Cryptography, EventLogEntryType.Information, StringDefOfTISISIntern.EVTLOG_GG_ONLYTEXT_INFO);
            }

            return retVal;
        }

        /// <summary>
        /// Formats the new options to XML format string ready to sign and verify.
        /// </summary>
        public string FormatOptionsXMLForSigning()
        {
            try
            {
                // create new Options and update with current phydesc.
                MachineOptions.MachineOptions dataToReturn = new MachineOptions.MachineOptions();
                dataToReturn.UsageOptions = this.MachineOptions.UsageOptions;
                dataToReturn.OptionsSignature = this.MachineOptions.OptionsSignature;
                dataToReturn.OptionsTimestamp = this.MachineOptions.OptionsTimestamp;
                dataToReturn.OptionsVerified = this.MachineOptions.OptionsVerified;
                dataToReturn.ClassName = this.MachineOptions.ClassName;
                dataToReturn.ExternalID = this.MachineOptions.ExternalID;

                // serialize
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // An empty namespace mapping keeps the xmlns attributes out of the output, so the
                // text stays byte-stable for signing.
                ns.Add(string.Empty, string.Empty);
                XmlSerializer serializer = new XmlSerializer(typeof(MachineOptions.MachineOptions));
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = false;
                settings.OmitXmlDeclaration = true; // get rid of the <?xml... declaration

                // Empty signature for signing and verification
                dataToReturn.OptionsSignature = string.Empty;
                using (StringWriter textWriter = new StringWriter())
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                    {
                        // Serialize the object and write it to the XML stream
                        // with the namespaces and settings specified.
                        serializer.Serialize(xmlWriter, dataToReturn, ns);
                        // The text is read while the XmlWriter is still open. The signer and the
                        // verifier must produce identical strings, so the formatting and the
                        // replacements here must not change.
                        return textWriter.ToString().Replace(ISOLiterals.MachineOptionEmptySignature, string.Empty).Replace(Environment.NewLine, string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                Obnotec.TISIS.Database.ErrorLogging.GetInstance().LogError(ex, (short)DatabaseEvents.Exception, EventLogEntryType.Information, StringDefOfTISISIntern.EVTLOG_GG_ONLYTEXT_INFO);
                // On failure an empty string is returned. Verification then runs over empty data
                // instead of throwing.
                return string.Empty;
            }
        }


        #region INotifyPropertyChanged stuff
        /// <summary>
        /// Raises the <see cref="PhysicalMachineDescription.PropertyChanged"/> event.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// Notifies the file changed.
        /// </summary>
        public static void NotifyFileChanged()
        {
            EventHandler handler = FileChanged;
            if (handler != null)
            {
                // The event is static, so the sender is null.
                handler(null, EventArgs.Empty);
            }
        }
        #endregion, INotifyPropertyChanged stuff
    }
}
