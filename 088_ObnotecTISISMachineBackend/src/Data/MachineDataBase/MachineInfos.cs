/*
 * Holds one machine's global values as named data items and keeps the machine's database record
 * for its template in step with the CNC. The constructor creates every data item, then looks up
 * the record by template number. Attaching a record subscribes to its geometry event, so each
 * geometry change calls WriteRXRZLength. That method writes the RX and RZ lengths only for STAR
 * post processors, and only for items that were created because the CNC variable list named them.
 * Every property setter raises PropertyChanged with the property's name.
 */
using TISIS.MachineBackend.Access.Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Stores global informations about a machine
    /// </summary>
    public partial class MachineInfos : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Created only when the CNC variable list holds a variable of this name; it stays null
        /// otherwise, and WriteRXRZLength then skips it.
        /// </summary>
        private SingleValueData<double> _RXLength;
        private SingleValueData<double> _RZLength;
        private SingleValueData<int> _MachineNumber;
        /// <summary>
        /// Plain number, not a data item; it is the key passed to
        /// DatabaseManager.GetMachineByTemplate.
        /// </summary>
        private int _MachineTemplateNumber;
        private SingleValueData<uint> _MachineNumberUnsigned;
        private SingleValueData<int> _MachineTemplate;
        private SingleValueData<int> _ConnectivityPackRevision;
        private SingleValueData<bool> _IsSimulator;
        private PooledSingleValueData<Int32> _PowerOnTime;
        private PooledSingleValueData<Int32> _RunTime;
        private PooledSingleValueData<Int32> _CuttingTime;
        /// <summary>
        /// Backing field of MachineDatabase; the setter keeps one geometry event subscription on
        /// whatever record it holds.
        /// </summary>
        private IMachine _MachineInformation;
        #endregion

        #region Constructor

        /// <summary>
        /// Creates the machine informations for the given machine template.
        /// </summary>
        /// <param name="_MachineTemplateNumber">The number of the machine template.</param>
        public MachineInfos(int _MachineTemplateNumber)
        {
            // The right-hand name is the constructor parameter, which hides the field of the same
            // name, so the value goes through the property setter. It must be set before the
            // lookup below, which reads it.
            MachineTemplateNumber = _MachineTemplateNumber;
            MachineNumber = new SingleValueData<int>(nameof(MachineNumber), DataContexts.Identification);
            MachineNumberUnsigned = new SingleValueData<uint>(nameof(MachineNumberUnsigned), DataContexts.Identification);
            // Assigning through the setter subscribes to the item's PropertyChanged, whose handler
            // later retries the database lookup while no record is held.
            MachineTemplate = new SingleValueData<int>(nameof(MachineTemplate), DataContexts.Default);
            // The second argument is false here and in the change handler; a null result is
            // allowed, and the lookup is then retried on the next MachineTemplate change.
            MachineDatabase = DatabaseManager.GetMachineByTemplate(MachineTemplateNumber, false);
            ConnectivityPackRevision = new SingleValueData<int>(nameof(ConnectivityPackRevision), DataContexts.Default);
            IsSimulator = new SingleValueData<bool>(nameof(IsSimulator), DataContexts.Default);
            PowerOnTime = new PooledSingleValueData<Int32>(nameof(PowerOnTime), DataContexts.Pooled);
            RunTime = new PooledSingleValueData<Int32>(nameof(RunTime), DataContexts.Pooled);
            CuttingTime = new PooledSingleValueData<Int32>(nameof(CuttingTime), DataContexts.Pooled);

            // Example: if no entry in CncVariables.All is named CncVariableNames.RXLength,
            // _RXLength stays null and no RX length is ever written.
            if (CncVariables.All.Any(variable => variable.Name == CncVariableNames.RXLength))
                _RXLength = new SingleValueData<double>(CncVariableNames.RXLength, DataContexts.Default);

            if (CncVariables.All.Any(variable => variable.Name == CncVariableNames.RZLength))
                _RZLength = new SingleValueData<double>(CncVariableNames.RZLength, DataContexts.Default);
        }
        #endregion

        #region Properties

        /// <summary>
        /// <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads or writes the number of the machine
        /// </summary>
        [Obsolete("This property is deprecated, please use MachineNumberUnsigned")]
        public SingleValueData<int> MachineNumber
        {
            get { return _MachineNumber; }
            set
            {
                _MachineNumber = value;
                OnPropertyChanged(nameof(MachineNumber));
            }
        }

        /// <summary>
        /// Reads or writes the number of the machine template
        /// </summary>
        public int MachineTemplateNumber
        {
            get { return _MachineTemplateNumber; }
            set { _MachineTemplateNumber = value; OnPropertyChanged(nameof(MachineTemplateNumber)); }
        }

        /// <summary>
        /// Reads or writes the number of the machine
        /// </summary>
        public SingleValueData<uint> MachineNumberUnsigned
        {
            get { return _MachineNumberUnsigned; }
            set
            {
                _MachineNumberUnsigned = value;
                OnPropertyChanged(nameof(MachineNumberUnsigned));
            }
        }

        /// <summary>
        /// The machine Template of the machine
        /// </summary>
        public SingleValueData<int> MachineTemplate
        {
            get { return _MachineTemplate; }
            set
            {
                // Detaching from the old item first stops a replaced item from still triggering
                // the lookup.
                if (_MachineTemplate != null)
                    _MachineTemplate.PropertyChanged -= _MachineTemplate_PropertyChanged;

                _MachineTemplate = value;
                _MachineTemplate.PropertyChanged += _MachineTemplate_PropertyChanged;

                OnPropertyChanged(nameof(MachineTemplate));
            }
        }

        /// <summary>
        /// Runs on any property change of the MachineTemplate item, whatever the property name. It
        /// loads a record only while none is held, so once a record is set, later template changes
        /// keep the existing one. It looks up by MachineTemplateNumber, not by the item's value.
        /// </summary>
        private void _MachineTemplate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (MachineDatabase != null)
                return;

            MachineDatabase = DatabaseManager.GetMachineByTemplate(MachineTemplateNumber, false);
        }

        /// <summary>
        /// The connectivity pack revision id of the machine
        /// </summary>
        public SingleValueData<int> ConnectivityPackRevision
        {
            get { return _ConnectivityPackRevision; }
            set
            {
                _ConnectivityPackRevision = value;
                OnPropertyChanged(nameof(ConnectivityPackRevision));
            }
        }

        /// <summary>
        /// Defines if the machine is in simulation mode or not
        /// </summary>
        public SingleValueData<bool> IsSimulator
        {
            get { return _IsSimulator; }
            set
            {
                _IsSimulator = value;
                OnPropertyChanged(nameof(IsSimulator));
            }
        }

        /// <summary>
        /// Displays the machine PowerOn time 
        /// </summary>
        public PooledSingleValueData<Int32> PowerOnTime
        {
            get { return _PowerOnTime; }
            set
            {
                _PowerOnTime = value;
                OnPropertyChanged(nameof(PowerOnTime));
            }
        }

        /// <summary>
        /// Displays the machine run time
        /// </summary>
        public PooledSingleValueData<Int32> RunTime
        {
            get { return _RunTime; }
            set
            {
                _RunTime = value;
                OnPropertyChanged(nameof(RunTime));
            }
        }

        /// <summary>
        /// Displays the machine cutting time
        /// </summary>
        public PooledSingleValueData<Int32> CuttingTime
        {
            get { return _CuttingTime; }
            set
            {
                _CuttingTime = value;
                OnPropertyChanged(nameof(CuttingTime));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="TISIS.Database.IMachine"/> object used in for the currently loaded connectivity pack.
        /// </summary>
        public IMachine MachineDatabase
        {
            get { return _MachineInformation; }
            set
            {
                // Unsubscribing before replacing means geometry changes on a discarded record no
                // longer write lengths to the CNC.
                if (_MachineInformation != null)
                    _MachineInformation.MachineGeometryChanged -= _MachineInformation_InformationUpdated;

                _MachineInformation = value;

                if (_MachineInformation != null)
                    _MachineInformation.MachineGeometryChanged += _MachineInformation_InformationUpdated;

                // CallerMemberName fills in "MachineDatabase" as the property name.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Ignores sender and arguments and writes from the current MachineDatabase.
        /// </summary>
        private void _MachineInformation_InformationUpdated(object sender, EventArgs e)
        {
            WriteRXRZLength();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Writes the RXLength and RZLength into the cnc system.
        /// </summary>
        public void WriteRXRZLength()
        {
            // Example: a record whose PostProcessor is anything other than STAR, or no record at
            // all, writes nothing.
            if (MachineDatabase == null || MachineDatabase.PostProcessor != EnumPostProcessor.STAR)
                return;

            // Each length is written only if its data item was created in the constructor; the two
            // checks are independent, so one length may be written without the other.
            if (_RXLength != null)
            {
                _RXLength.Write(MachineDatabase.RXLength);
            }

            if (_RZLength != null)
            {
                _RZLength.Write(MachineDatabase.RZLength);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Fires the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="_PropertyName">The name of the property which has been changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            // With no subscribers, the null-conditional call skips the event; the name can be null
            // only when a caller passes null explicitly.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
