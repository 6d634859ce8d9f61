/*
 * Holds the back spindle clamp settings kept in PMC1 and works out the head stock limits and
 * reference for whichever clamp is selected. The constructor reads a decimal factor from CncInfos,
 * creates one SingleValueData wrapper per setting, each named after its own property and aimed at
 * Pmc1, and fills the selectable clamp list from StaticsMachineInformations. Setting
 * SelectedBackSpindleClampEnum, or setting BackSpindleClampChangeInProgress to true, writes a code
 * into SelectedBackSpindleClampPmc1. It then copies the matching integer minus, reference and plus
 * values, divided by the factor, into the three head stock Double values. Every property setter
 * raises PropertyChanged so bound views refresh.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;



namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// The class is a view-facing model: its wrappers carry the machine values, and its own
    /// properties only swap wrappers or derive values from them.
    /// </summary>
    public class BackSpindleClampInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Factor that turns raw integer PMC values into doubles, for example raw 12345 with a
        /// factor of 1000 gives 12.345. Because an Int32 divided by a double is double division, a
        /// zero factor gives infinity or NaN rather than an exception.
        /// </summary>
        private readonly double divisor;

        /// <summary>
        /// One PMC value serves two uses: the selected clamp code and the SPINDLE_CHANNEL_CHANGING
        /// marker.
        /// </summary>
        private SingleValueData<Int32> d_SelectedClampPmc1;
        /// <summary>
        /// The raw integer minus, reference and plus triples follow, one triple per clamp kind;
        /// only the selection setters read them.
        /// </summary>
        private SingleValueData<Int32> d_BackSpindleClampChangeLimitMinus;
        private SingleValueData<Int32> d_BackSpindleClampChangeReference;
        private SingleValueData<Int32> d_BackSpindleClampChangeLimitPlus;
        private SingleValueData<Int32> d_StandardBackSpindleClampLimitMinus;
        private SingleValueData<Int32> d_StandardBackSpindleClampReference;
        private SingleValueData<Int32> d_StandardBackSpindleClampLimitPlus;
        private SingleValueData<Int32> d_BiconicBackSpindleClampLimitMinus;
        private SingleValueData<Int32> d_BiconicBackSpindleClampReference;
        private SingleValueData<Int32> d_BiconicBackSpindleClampLimitPlus;
        /// <summary>
        /// Derived head stock values in converted units. The selection setters assign only their
        /// Value, never the wrapper itself.
        /// </summary>
        private SingleValueData<Double> d_BackHeadStockMaxLimit;
        private SingleValueData<Double> d_BackHeadStockMinLimit;
        private SingleValueData<Double> d_BackHeadStockReference;
        private ObservableCollection<EnumSelectedClamp> d_SelectedClampList;
        private bool d_BackClampChangeManagement;
        private bool d_ClampControlManagement;
        private SingleValueData<Boolean> d_BackSpindleClampControlInhibition;


        /// <summary>
        /// All wrappers are created here before any selection setter can read them. PropertyChanged
        /// raised during construction reaches no handler, because none can be attached yet.
        /// </summary>
        public BackSpindleClampInfos(CncInfos _CncInfos, StaticsMachineInformations _StaticsMachineInformations)
        {
            // Read once, so a later change of the CNC decimal factor does not reach this instance.
            divisor = _CncInfos.GetDecimalFactor();

            //Back side*********************************************************
            SelectedBackSpindleClampPmc1 = new SingleValueData<Int32>(nameof(SelectedBackSpindleClampPmc1), TargetPmcEnum.Pmc1);
            BackSpindleClampChangeLimitMinus = new SingleValueData<Int32>(nameof(BackSpindleClampChangeLimitMinus), TargetPmcEnum.Pmc1);
            BackSpindleClampChangeReference = new SingleValueData<Int32>(nameof(BackSpindleClampChangeReference), TargetPmcEnum.Pmc1);
            BackSpindleClampChangeLimitPlus = new SingleValueData<Int32>(nameof(BackSpindleClampChangeLimitPlus), TargetPmcEnum.Pmc1);
            StandardBackSpindleClampLimitMinus = new SingleValueData<Int32>(nameof(StandardBackSpindleClampLimitMinus), TargetPmcEnum.Pmc1);
            StandardBackSpindleClampReference = new SingleValueData<Int32>(nameof(StandardBackSpindleClampReference), TargetPmcEnum.Pmc1);
            StandardBackSpindleClampLimitPlus = new SingleValueData<Int32>(nameof(StandardBackSpindleClampLimitPlus), TargetPmcEnum.Pmc1);

            BiconicBackSpindleClampLimitMinus = new SingleValueData<Int32>(nameof(BiconicBackSpindleClampLimitMinus), TargetPmcEnum.Pmc1);
            BiconicBackSpindleClampReference = new SingleValueData<Int32>(nameof(BiconicBackSpindleClampReference), TargetPmcEnum.Pmc1);
            BiconicBackSpindleClampLimitPlus = new SingleValueData<Int32>(nameof(BiconicBackSpindleClampLimitPlus), TargetPmcEnum.Pmc1);

            BackHeadStockMaxLimit = new SingleValueData<Double>(nameof(BackHeadStockMaxLimit), TargetPmcEnum.Pmc1);
            BackHeadStockMinLimit = new SingleValueData<Double>(nameof(BackHeadStockMinLimit), TargetPmcEnum.Pmc1);
            BackHeadStockReference = new SingleValueData<Double>(nameof(BackHeadStockReference), TargetPmcEnum.Pmc1);

            BackSpindleClampControlInhibition = new SingleValueData<Boolean>(nameof(BackSpindleClampControlInhibition), TargetPmcEnum.Pmc1);


            // A fresh collection is filled item by item, so it never shares the list returned by
            // the static information.
            SelectedBackSpindleClampList = new ObservableCollection<EnumSelectedClamp>();

            foreach (EnumSelectedClamp eComp in _StaticsMachineInformations.GetBackSpindleClampSelectionList())
            {
                SelectedBackSpindleClampList.Add(eComp);
            }

            // Clamp change management is on only when at least one selectable clamp exists. An
            // empty selection list turns it off.
            BackSpindleClampChangeManagement = SelectedBackSpindleClampList.Count > 0;

            // Copied once at construction. Later changes in the static information are not
            // followed.
            BackSpindleClampControlManagement = _StaticsMachineInformations.BackSpindleClampControlManagement;

        }


        /// <summary>
        /// Reports whether the selected clamp value currently holds the channel-changing marker.
        /// </summary>
        public bool BackSpindleClampChangeInProgress
        {
            get
            {
                // The getter compares against SPINDLE_CHANNEL_CHANGING, the same marker the setter
                // writes, so reading this back after setting true reports a change in progress.
                return (SpindleInfoDefine.SPINDLE_CHANNEL_CHANGING == SelectedBackSpindleClampPmc1.Value);
            }

            set
            {
                // Assigning false does nothing: no value is written and no event is raised, so the
                // marker stays until a clamp is selected through SelectedBackSpindleClampEnum.
                if (value == true)
                {
                    // The marker goes into the same PMC value that SelectedBackSpindleClampEnum
                    // reads, so that property now returns the marker cast to the enum.
                    SelectedBackSpindleClampPmc1.Value = SpindleInfoDefine.SPINDLE_CHANNEL_CHANGING;

                    // Same limits as the ClampChange case, for example a raw plus limit of 5000
                    // with a factor of 100 gives a max limit of 50.0.
                    BackHeadStockMaxLimit.Value = BackSpindleClampChangeLimitPlus.Value / divisor;
                    BackHeadStockMinLimit.Value = BackSpindleClampChangeLimitMinus.Value / divisor;
                    BackHeadStockReference.Value = BackSpindleClampChangeReference.Value / divisor;

                    // Both names are raised because both properties read the value just written.
                    OnPropertyChanged(nameof(SelectedBackSpindleClampEnum));
                    OnPropertyChanged(nameof(BackSpindleClampChangeInProgress));
                }
            }
        }

        /// <summary>
        /// Selected clamp kind as seen in PMC1.
        /// </summary>
        public EnumSelectedClamp SelectedBackSpindleClampEnum
        {
            get
            {
                // A plain cast: an integer with no matching enum member still converts without
                // error.
                return (EnumSelectedClamp)SelectedBackSpindleClampPmc1.Value;
            }
            set
            {
                // Written before the switch, so the raw code is stored even when no case below
                // matches.
                SelectedBackSpindleClampPmc1.Value = (Int32)value;

                // Any value other than these three leaves the head stock values as they were.
                switch (value)
                {
                    case EnumSelectedClamp.ClampChange:

                        // ClampChange uses the same triple as setting
                        // BackSpindleClampChangeInProgress to true.
                        BackHeadStockMaxLimit.Value = BackSpindleClampChangeLimitPlus.Value / divisor;
                        BackHeadStockMinLimit.Value = BackSpindleClampChangeLimitMinus.Value / divisor;
                        BackHeadStockReference.Value = BackSpindleClampChangeReference.Value / divisor;

                        break;

                    case EnumSelectedClamp.StandardClamp:

                        BackHeadStockMaxLimit.Value = StandardBackSpindleClampLimitPlus.Value / divisor;
                        BackHeadStockMinLimit.Value = StandardBackSpindleClampLimitMinus.Value / divisor;
                        BackHeadStockReference.Value = StandardBackSpindleClampReference.Value / divisor;

                        break;

                    case EnumSelectedClamp.BiconicClamp:

                        BackHeadStockMaxLimit.Value = BiconicBackSpindleClampLimitPlus.Value / divisor;
                        BackHeadStockMinLimit.Value = BiconicBackSpindleClampLimitMinus.Value / divisor;
                        BackHeadStockReference.Value = BiconicBackSpindleClampReference.Value / divisor;

                        break;
                }




                // BackSpindleClampChangeInProgress can flip here, since a real selection replaces
                // the marker.
                OnPropertyChanged(nameof(BackSpindleClampChangeInProgress));
                OnPropertyChanged(nameof(SelectedBackSpindleClampEnum));
            }
        }


        /// <summary>
        /// Replacing this wrapper raises only this property's name. Dependent properties are not
        /// notified until a selection setter runs.
        /// </summary>
        public SingleValueData<Int32> SelectedBackSpindleClampPmc1
        {
            get
            {
                return d_SelectedClampPmc1;
            }

            set
            {
                d_SelectedClampPmc1 = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The source values are read only when a selection is made. Changing them later does not
        /// update the head stock values until the clamp is selected again.
        /// </summary>
        public SingleValueData<Int32> BackSpindleClampChangeLimitMinus
        {
            get
            {
                return d_BackSpindleClampChangeLimitMinus;
            }

            set
            {
                d_BackSpindleClampChangeLimitMinus = value;

                OnPropertyChanged();
            }
        }

        public SingleValueData<Int32> BackSpindleClampChangeReference
        {
            get
            {
                return d_BackSpindleClampChangeReference;
            }

            set
            {
                d_BackSpindleClampChangeReference = value;

                OnPropertyChanged();
            }
        }

        public SingleValueData<Int32> BackSpindleClampChangeLimitPlus
        {
            get
            {
                return d_BackSpindleClampChangeLimitPlus;
            }

            set
            {
                d_BackSpindleClampChangeLimitPlus = value;

                OnPropertyChanged();
            }
        }



        /// <summary>
        /// Triple for the standard clamp, used by the StandardClamp case.
        /// </summary>
        public SingleValueData<Int32> StandardBackSpindleClampLimitMinus
        {
            get
            {
                return d_StandardBackSpindleClampLimitMinus;
            }

            set
            {
                d_StandardBackSpindleClampLimitMinus = value;

                OnPropertyChanged();
            }
        }

        public SingleValueData<Int32> StandardBackSpindleClampReference
        {
            get
            {
                return d_StandardBackSpindleClampReference;
            }

            set
            {
                d_StandardBackSpindleClampReference = value;

                OnPropertyChanged();
            }
        }

        public SingleValueData<Int32> StandardBackSpindleClampLimitPlus
        {
            get
            {
                return d_StandardBackSpindleClampLimitPlus;
            }

            set
            {
                d_StandardBackSpindleClampLimitPlus = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Triple for the biconic clamp, used by the BiconicClamp case.
        /// </summary>
        public SingleValueData<Int32> BiconicBackSpindleClampLimitMinus
        {
            get
            {
                return d_BiconicBackSpindleClampLimitMinus;
            }

            set
            {
                d_BiconicBackSpindleClampLimitMinus = value;

                OnPropertyChanged();
            }
        }

        public SingleValueData<Int32> BiconicBackSpindleClampReference
        {
            get
            {
                return d_BiconicBackSpindleClampReference;
            }

            set
            {
                d_BiconicBackSpindleClampReference = value;

                OnPropertyChanged();
            }
        }

        public SingleValueData<Int32> BiconicBackSpindleClampLimitPlus
        {
            get
            {
                return d_BiconicBackSpindleClampLimitPlus;
            }

            set
            {
                d_BiconicBackSpindleClampLimitPlus = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filled by the selection setters as raw plus value divided by the factor.
        /// </summary>
        public SingleValueData<Double> BackHeadStockMaxLimit
        {
            get
            {
                return d_BackHeadStockMaxLimit;
            }

            set
            {
                d_BackHeadStockMaxLimit = value;

                OnPropertyChanged();
            }
        }

        public SingleValueData<Double> BackHeadStockMinLimit
        {
            get
            {
                return d_BackHeadStockMinLimit;
            }

            set
            {
                d_BackHeadStockMinLimit = value;

                OnPropertyChanged();
            }
        }

        public SingleValueData<Double> BackHeadStockReference
        {
            get
            {
                return d_BackHeadStockReference;
            }

            set
            {
                d_BackHeadStockReference = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Choices offered for selection, built once in the constructor.
        /// </summary>
        public ObservableCollection<EnumSelectedClamp> SelectedBackSpindleClampList
        {
            get
            {
                return d_SelectedClampList;
            }
            set
            {
                d_SelectedClampList = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Derived in the constructor from whether the selection list has entries.
        /// </summary>
        public bool BackSpindleClampChangeManagement
        {
            get
            {
                return d_BackClampChangeManagement;
            }
            set
            {
                d_BackClampChangeManagement = value;

                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Taken from static machine information in the constructor.
        /// </summary>
        public bool BackSpindleClampControlManagement
        {
            get
            {
                return d_ClampControlManagement;
            }
            set
            {
                d_ClampControlManagement = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created in the constructor like the other PMC1 values. Nothing else in this class reads
        /// or writes it.
        /// </summary>
        public SingleValueData<Boolean> BackSpindleClampControlInhibition
        {
            get
            {
                return d_BackSpindleClampControlInhibition;
            }
            set
            {
                d_BackSpindleClampControlInhibition = value;

                OnPropertyChanged();
            }
        }



        #region INotifyPropertyChanged


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed. The
        /// delegate is copied to a local first, so a handler removed on another thread after the
        /// null check cannot leave a null to invoke.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            var handlers = PropertyChanged;

            if (handlers == null)
            {
                return;
            }

            handlers(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

    }
}
