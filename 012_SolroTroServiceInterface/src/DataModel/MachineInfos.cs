/*
 * Holds a snapshot of one machine's state for data-contract serialization. It covers identity and
 * type, feed and spindle override values with their limits, NC mode and state, light, alarm and
 * emergency status, the alarm list, options, and nested production, version and counter objects.
 * Each property setter stores the value and then raises PropertyChanged with the property's name.
 * Attributes on the properties map them to OPC UA and umati nodes, and their meaning lives in
 * those attribute types. Equals compares two instances through a reflection pass over the public
 * properties followed by explicit value checks. Clone builds a copy whose alarm list and info
 * objects are replaced by clones of the original's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using SolroTro.ServiceInterface.Attributes;
using umati;

namespace SolroTro.ServiceInterface.DataModel
{
    [DataContract]
    public partial class MachineInfos : IEquatable<MachineInfos>, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// The setter does not compare with the old value, so assigning the same value still
        /// notifies listeners. Every other property below follows the same store-then-notify
        /// pattern.
        /// </summary>
        [DataMember]
        [OPCUANode(NotInServerConfiguration = false)]
        public bool IsNotObnotecMachine
        {
            get { return isNotObnotecMachine; }
            set
            {
                isNotObnotecMachine = value;
                this.OnPropertyChanged("IsNotObnotecMachine");
            }
        }

        private bool isNotObnotecMachine;

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public string MachineName
        {
            get { return machineName; }
            set
            {
                machineName = value;
                this.OnPropertyChanged("MachineName");
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so on a new instance the ToString call in
        /// the reflection pass of Equals has a string to work on.
        /// </summary>
        private string machineName = "";

        [DataMember]
        [OPCUANode(PropertyServerConfigurationName = "MachineIDData")]
        [UmatiNode(10, 6003, false)]
        public int MachineId
        {
            get { return machineId; }
            set
            {
                machineId = value;
                this.OnPropertyChanged("MachineId");
            }
        }
        private int machineId;


        /// <summary>
        /// MinFeedOverrideValue and MaxFeedOverrideValue carry the same UmatiNode arguments (9,
        /// 6005). Only the range converter arguments, $property=[Low] and $property=[High], tell
        /// the two apart.
        /// </summary>
        [DataMember]
        [UmatiNode(9, 6005, false)]
        [UmatiConverter(converterID: "range", "$property=[Low]")]
        public int MinFeedOverrideValue
        {
            get { return minFeedOverrideValue; }
            set
            {
                minFeedOverrideValue = value;
                this.OnPropertyChanged("MinFeedOverrideValue");
            }
        }
        private int minFeedOverrideValue;

        [DataMember]
        [UmatiConverter(converterID: "range", "$property=[High]")]
        [UmatiNode(9, 6005, false)]
        public int MaxFeedOverrideValue
        {
            get { return maxFeedOverrideValue; }
            set
            {
                maxFeedOverrideValue = value;
                this.OnPropertyChanged("MaxFeedOverrideValue");
            }
        }
        private int maxFeedOverrideValue;

        [DataMember]
        [OPCUANode(PropertyServerConfigurationName = "FeedOverData")]
        [UmatiNode(9, 6003, false)]
        public int FeedOverrideValue
        {
            get { return feedOverrideValue; }
            set
            {
                feedOverrideValue = value;
                this.OnPropertyChanged("FeedOverrideValue");
            }
        }
        private int feedOverrideValue = 104;

        /// <summary>
        /// The spindle override limits have no OPCUANode or umati attributes, but they are still
        /// data members and are checked one by one in Equals.
        /// </summary>
        [DataMember]
        public int MinSpindleOverrideValue
        {
            get { return minSpindleOverrideValue; }
            set
            {
                minSpindleOverrideValue = value;
                this.OnPropertyChanged("MinSpindleOverrideValue");
            }
        }
        private int minSpindleOverrideValue;

        [DataMember]
        public int MaxSpindleOverrideValue
        {
            get { return maxSpindleOverrideValue; }
            set
            {
                maxSpindleOverrideValue = value;
                this.OnPropertyChanged("MaxSpindleOverrideValue");
            }
        }
        private int maxSpindleOverrideValue;

        [DataMember]
        [OPCUANode(PropertyServerConfigurationName = "SpOverData")]
        public int SpindleOverrideValue
        {
            get { return spindleOverrideValue; }
            set
            {
                spindleOverrideValue = value;
                this.OnPropertyChanged("SpindleOverrideValue");
            }
        }
        private int spindleOverrideValue = 106;

        /// <summary>
        /// The mode field has no initializer, so a new instance holds MDI, the first member of
        /// EnumNCMode with value 0.
        /// </summary>
        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        [UmatiNode(9, 6001, false)]
        [UmatiConverter(converterID: "mode", "$datatype=[ns=6;i=3009]")]
        public EnumNCMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                this.OnPropertyChanged("Mode");
            }
        }
        private EnumNCMode mode;

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public EnumNCState NcState
        {
            get { return ncState; }
            set
            {
                ncState = value;
                this.OnPropertyChanged("NcState");
            }
        }
        /// <summary>
        /// Initialised to NoAnswer rather than the enum's zero value On, so a new instance reports
        /// NoAnswer until a state is assigned.
        /// </summary>
        private EnumNCState ncState = EnumNCState.NoAnswer;

        /// <summary>
        /// One light converter is combined with five umati nodes, namespace 8 and ids 5003 through
        /// 5007, all fed from this single property.
        /// </summary>
        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        [UmatiConverter(converterID: "light", "$datatype=[ns=4;i=3005]")]
        [UmatiNode(8, 5003, false)]
        [UmatiNode(8, 5004, false)]
        [UmatiNode(8, 5005, false)]
        [UmatiNode(8, 5006, false)]
        [UmatiNode(8, 5007, false)]
        public EnumLightStatus LightStatus
        {
            get { return lightStatus; }
            set
            {
                lightStatus = value;
                this.OnPropertyChanged("LightStatus");
            }
        }
        private EnumLightStatus lightStatus;

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public bool IsEmergency
        {
            get { return isEmergency; }
            set
            {
                isEmergency = value;
                this.OnPropertyChanged("IsEmergency");
            }
        }
        private bool isEmergency;

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public EnumAlarmStatus AlarmStatus
        {
            get { return alarmStatus; }
            set
            {
                alarmStatus = value;
                this.OnPropertyChanged("AlarmStatus");
            }
        }
        /// <summary>
        /// Other is the first member of EnumAlarmStatus, so this initializer gives the same value
        /// the field would have without one.
        /// </summary>
        private EnumAlarmStatus alarmStatus = EnumAlarmStatus.Other;

        /// <summary>
        /// Of all the properties, only this one sets JSonSerialize in its OPC UA attribute. The
        /// alarm converter gets $context=[this] and two datatype ids as arguments.
        /// </summary>
        [DataMember]
        [OPCUANode(JSonSerialize = true, NotInServerConfiguration = true)]
        [UmatiConverter(converterID: "alarm", "$context=[this]", "$datatype=[ns=7;i=1002]", "$datatype=[ns=7;i=3001]")]
        [UmatiNode(7, 5009, true)]
        public IList<Alarm> Alarms
        {
            get { return alarms; }
            set
            {
                // Stores whatever CloneDCO returns for the assigned list, not the assigned
                // reference itself. Later additions therefore have to go through the Alarms getter
                // to reach the stored list, as Clone does.
                alarms = value.CloneDCO();
                this.OnPropertyChanged("Alarms");
            }
        }
        /// <summary>
        /// Starts as an empty ObservableCollection, so Alarms.Count() in Equals and the loop in
        /// Clone have a list on a new instance.
        /// </summary>
        private IList<Alarm> alarms = new System.Collections.ObjectModel.ObservableCollection<Alarm>();

        /// <summary>
        /// Stored through CloneDCO like Alarms. Unlike Alarms, it has no OPC UA or umati attribute.
        /// </summary>
        [DataMember]
        public IList<EnumMachineOption> MachineOptions
        {
            get { return machineOptions; }
            set
            {
                machineOptions = value.CloneDCO();
                this.OnPropertyChanged("MachineOptions");
            }
        }
        private IList<EnumMachineOption> machineOptions = new System.Collections.ObjectModel.ObservableCollection<EnumMachineOption>();

        [DataMember]
        [OPCUANode(PropertyServerConfigurationName = "MachineTypeData")]
        [UmatiNode(10, 6015, false)]
        public EnumMachineType MachineType
        {
            get { return machineType; }
            set
            {
                machineType = value;
                this.OnPropertyChanged("MachineType");
            }
        }
        /// <summary>
        /// No initializer, so a new instance holds 0, which no EnumMachineType member names.
        /// Unknown is -1, not 0.
        /// </summary>
        private EnumMachineType machineType;

        [DataMember]
        [OPCUANode()]
        public PartProductionInfos ProductionInfos
        {
            get { return partProductionInfos; }
            set
            {
                partProductionInfos = value;
                this.OnPropertyChanged("ProductionInfos");
            }
        }
        /// <summary>
        /// The three info objects start as new instances, so Equals and Clone can call their Equals
        /// and Clone methods on a freshly built MachineInfos.
        /// </summary>
        private PartProductionInfos partProductionInfos = new PartProductionInfos();

        [DataMember]
        [OPCUANode()]
        public VersionInfos VersionInfos
        {
            get { return versionInfos; }
            set
            {
                versionInfos = value;
                this.OnPropertyChanged("VersionInfos");
            }
        }
        private VersionInfos versionInfos = new VersionInfos();

        [DataMember]
        [OPCUANode()]
        public CounterInfos CounterInfos
        {
            get { return counterInfos; }
            set
            {
                counterInfos = value;
                this.OnPropertyChanged("CounterInfos");
            }
        }
        private CounterInfos counterInfos = new CounterInfos();


        [DataMember]
        public long CurrentPartId
        {
            get { return currentPartId; }
            set
            {
                currentPartId = value;
                this.OnPropertyChanged("CurrentPartId");
            }
        }
        private long currentPartId;

        /// <summary>
        /// The OPC UA configuration name CycleRun differs from the property name, as do PowerON,
        /// CoolantON and WithoutMaterial below.
        /// </summary>
        [DataMember]
        [OPCUANode(PropertyServerConfigurationName = "CycleRun")]
        public bool IsCycleRunning
        {
            get { return isCycleRunning; }
            set
            {
                isCycleRunning = value;
                this.OnPropertyChanged("IsCycleRunning");
            }
        }
        /// <summary>
        /// Has no access modifier but is private, the C# default for class members.
        /// </summary>
        bool isCycleRunning = false;

        [DataMember]
        [OPCUANode(NotInServerConfiguration = true)]
        public EnumHandleInc HandleIncrement
        {
            get { return handleIncrement; }
            set
            {
                handleIncrement = value;
                this.OnPropertyChanged("HandleIncrement");
            }
        }
        private EnumHandleInc handleIncrement;

        [DataMember]
        [OPCUANode(PropertyServerConfigurationName = "PowerON")]
        public bool IsPowerOn
        {
            get { return isPowerOn; }
            set
            {
                isPowerOn = value;
                this.OnPropertyChanged("IsPowerOn");
            }
        }
        private bool isPowerOn = false;

        [DataMember]
        [OPCUANode()]
        public EnumStopCode StopCode
        {
            get { return stopCode; }
            set
            {
                stopCode = value;
                this.OnPropertyChanged("StopCode");
            }
        }
        private EnumStopCode stopCode;

        [DataMember]
        [OPCUANode(PropertyServerConfigurationName = "CoolantON")]
        public bool IsCoolantOn
        {
            get { return isCoolantOn; }
            set
            {
                isCoolantOn = value;
                this.OnPropertyChanged("IsCoolantOn");
            }
        }
        private bool isCoolantOn = false;

        [DataMember]
        [OPCUANode(PropertyServerConfigurationName = "WithoutMaterial")]
        public bool IsWithoutMaterialOn
        {
            get { return isWithoutMaterialOn; }
            set
            {
                isWithoutMaterialOn = value;
                this.OnPropertyChanged("IsWithoutMaterialOn");
            }
        }
        private bool isWithoutMaterialOn = false;

        [DataMember]
        public int OptionIdent
        {
            get { return optionIdent; }
            set
            {
                optionIdent = value;
                this.OnPropertyChanged("OptionIdent");
            }
        }
        private int optionIdent = 0;

        [DataMember]
        public long NCTime
        {
            get { return ncTime; }
            set
            {
                ncTime = value;
                this.OnPropertyChanged("NCTime");
            }
        }
        private long ncTime;


        /// <summary>
        /// No explicit values, so the members are numbered 0 through 8 in declaration order, from
        /// Other as 0 to PMCAlarm as 8.
        /// </summary>
        public enum EnumAlarmStatus
        {
            Other,
            Alarm,
            BatteryLow,
            Fan,
            PsWarning,
            FSSBWarning,
            InsulateWarning,
            EncoderWarning,
            PMCAlarm
        }


        /// <summary>
        /// Each member has an explicit number, and the numbers are not kept in order. A new member
        /// needs a number not already used, because two names with one value become aliases and
        /// Enum.ToString may then return either name.
        /// </summary>
        public enum EnumMachineType
        {
            Deco10_1 = 71,
            Deco10_2 = 72,
            Deco10_3 = 73,
            Deco10_4 = 74,

            Deco13a_1 = 131,
            Deco13a_2 = 132,
            Deco13a_3 = 133,
            Deco13a_4 = 134,

            Deco13_1 = 1131,
            Deco13_2 = 1132,
            Deco13_3 = 1133,
            Deco13_4 = 1134,

            Deco20_1 = 201,
            Deco20_2 = 202,
            Deco20_3 = 203,
            Deco20_4 = 204,

            Deco26_1 = 261,
            Deco26_2 = 262,
            Deco26_3 = 263,
            Deco26_4 = 264,

            MultiAlpha_8x20_1 = 8201,
            MultiAlpha_8x20_2 = 8202,
            MultiAlpha_8x20_3 = 8203,

            MultiAlpha_6x32_1 = 6321,
            MultiAlpha_6x32_2 = 6322,
            MultiAlpha_6x32_3 = 6323,

            MultiAlpha_8x28_1 = 8281,
            MultiAlpha_8x28_2 = 8282,
            MultiAlpha_8x28_3 = 8283,

            MultiSigma_8x24_1 = 8241,
            MultiSigma_8x24_2 = 8242,
            MultiSigma_8x24_3 = 8243,

            MultiSigma_8x28_1 = 2881,
            MultiSigma_8x28_2 = 2882,
            MultiSigma_8x28_3 = 2883,


            EvoDeco10old_1 = 101,
            EvoDeco10old_2 = 102,
            EvoDeco10old_3 = 103,
            EvoDeco10old_4 = 104,
            EvoDeco10old_5 = 105,

            EvoDeco16a_old = 163,
            EvoDeco16e_old = 165,

            Micro7 = 1073,
            Micro8 = 1081,

            Sigma20 = 1201,
            Sigma20_6 = 1205,
            Sigma32 = 1323,
            Sigma32_6 = 1325,

            MultiDeco_20_6_1 = 2062,
            MultiDeco_20_6_2 = 2063,

            MultiDeco_26_6_1 = 2661,
            MultiDeco_26_6_2 = 2662,
            MultiDeco_26_6_3 = 2665,

            MultiDeco_20_8_1 = 2081,
            MultiDeco_20_8_2 = 2082,
            MultiDeco_20_8_3 = 2089,

            MultiDeco_32_6_1 = 3261,
            MultiDeco_32_6_2 = 3262,

            Evo16_10 = 1,
            Evo10_10 = 2,
            Evo10_8 = 4,
            DECO20 = 8,
            Evo16_8 = 16,

            DECO26 = 32,

            DECO26_8 = 64,

            DECO20_8 = 128,

            EVO20_10 = 225,
            EVO20_8 = 223,
            EVO32_10 = 325,
            EVO32_8 = 323,

            PTP9 = 4096,

            MultiSwiss = 6141,
            MultiSwiss_6x16 = 6161,
            MultiSwiss_8x26 = 8265,
            MultiSwiss_6x32 = 6325,

            SwissNano = 1107011,
            SwissNano7 = 1107211,
            SwissNano10 = 1107411,
            SwissST26 = 1108011,
            SwissST26_NCE = 1108012,

            BA1008 = 3111008,
            BA1008HP = 31110081,
            CU1007 = 3121007,
            CU2007 = 3122007,
            CU3007 = 3123007,
            VA1008 = 3131008,

            CT20_NCE_4 = 2110011,
            CT20_NCE_5 = 2110021,
            CT20_4 = 2111011,
            CT20_5 = 2111021,
            CT20V2_5 = 2111022,
            CT12_4 = 2112011,
            CT12_5 = 2112021,

            DT13_5 = 2121021,
            DT13S_5 = 2121022,
            DT13_S_A = 2121023,
            DT13E_NCE = 4121021,
            DT13_HP = 4121024,
            DT13_HP_A = 4121025,
            DT26_5 = 2122011,

            DT32_5 = 2124011,
            DT32_A = 2124012,

            DT38_5 = 2125011,
            DT38_A = 2125012,

            GT13_5 = 4111011,
            GT13_6 = 4111021,
            GT26_5 = 4110011,
            GT26_6 = 4110021,
            GT32_6 = 4112021,

            EVODECO10ISO_10 = 1102021,
            EVODECO16ISO_10 = 1102041,
            EVODECO20ISO_10 = 1102061,
            EVODECO32ISO_10 = 1102081,

            SWISSDECO20_G = 1213011,
            SWISSDECO20_GA = 1213021,
            SWISSDECO20_T = 1213031,
            SWISSDECO20_TB = 1213041,
            SWISSDECO36_G = 1213111,
            SWISSDECO36_G_ISO = 1113111,
            SWISSDECO36_GA = 1213121,
            SWISSDECO36_T = 1213331,
            SWISSDECO36_T_ISO = 1113331,
            SWISSDECO36_TB = 1213141,
            SWISSDECO36_TB_ISO = 1113141,

            DT26SCE_5 = 2123011,
            DT26SNCE_5 = 2123021,
            DT26CE_5TW = 4122011,
            DT26NCE_5TW = 4122021,
            DT26CE_6TW = 4123011,
            DT26NCE_6TW = 4123021,

            SWISSDT26_SII = 2123012,
            SWISSDT26_SII_A = 2123022,

            /// <summary>
            /// Unknown is the only negative member. Casting an int that no member lists still gives
            /// an unnamed value, not Unknown, because C# enum casts do no checking.
            /// </summary>
            Unknown = -1,

            // Named by the main program's converters; their identifiers are not in the source, so they
            // take free numbers from 9000001 up.
            Active = 9000001,
            Active2 = 9000002,
            Active2Mill100 = 9000003,
            Active2WithoutTurret = 9000004,
            ActiveWithoutTurret = 9000005,
            Deco10A = 9000006,
            Deco6141 = 9000007,
            GTG0T = 9000008,
            GTG100 = 9000009,
            M102021 = 9000010,
            Macro025 = 9000011,
            Major025 = 9000012,
            Micro025 = 9000013,
            Micro08 = 9000014,
            Sigma25 = 9000015,
            Swiss = 9000016,
            Swiss65 = 9000017,
            Swiss65Mill150 = 9000018,
            Swiss65Mill160_2TL = 9000019,
            Swiss65Mill160_3TL = 9000020,
            Swiss65Mill208_1TL_X = 9000021,
            Swiss65Mill208_1TL_X1 = 9000022,
            Swiss65Mill208_1TL_X1R = 9000023,
            Swiss65Mill208_1TL_X1RA = 9000024,
            Swiss65Mill210_1TL_X = 9000025,
            Swiss65Mill210_1TL_X1 = 9000026,
            Swiss65Mill210_1TL_X1R = 9000027,
            Swiss65Mill210_1TL_X1RA = 9000028,
            Swiss65Woman210_1TL_X = 9000029,
            Swiss65Woman210_1TL_X1 = 9000030,
            T10 = 9000031,
            T12 = 9000032,
            T13 = 9000033,
            T15 = 9000034,
            T17 = 9000035,
            T176 = 9000036,
            TR2101021DG = 9000037,
            TR2101021MG = 9000038,
            TR2111021D = 9000039,
            TR2111021M = 9000040,
            TR3011708D = 9000041,
            TR3011708G = 9000042,
            TR3021510D = 9000043,
            TR3021510G = 9000044,
            TR4111021D = 9000045,
            TR4111021M = 9000046,
            TR4231021D = 9000047,
            TR4231021M = 9000048,
            Delta = 90000001,
            CNC_Machine = 90000002,
            RI900X = 90000003,
            RI900L = 90000004,
            RI900U = 90000005,
            ENIUMZR = 90000006,
            ENIUMRB = 90000007,
            ENIUMMLL = 90000008
        }

        /// <summary>
        /// Members without initializers are numbered 0 through 13 in order, MDI as 0 up to
        /// EDITCONTROL as 13.
        /// </summary>
        public enum EnumNCMode
        {
            MDI,
            Memory,
            Busy,
            Edit,
            Handle,
            Jog,
            TeachInJog,
            TeachInHandle,
            IncFeed,
            Reference,
            Remote,
            EMERGENCY,
            MANUAL,
            EDITCONTROL,
            /// <summary>
            /// HANDLE, JOG and REFERENCE reuse the values of Handle (4), Jog (5) and Reference (9).
            /// Either spelling gives the same value and compares equal, while ToString on such a
            /// value returns one of the two names without a fixed choice.
            /// </summary>
            HANDLE = Handle,
            JOG = Jog,
            REFERENCE = Reference,
        }

        /// <summary>
        /// On is 0 and so is the default of an unset EnumNCState, which is why the ncState field is
        /// given NoAnswer explicitly.
        /// </summary>
        public enum EnumNCState
        {
            On,
            NoAnswer,
            Busy
        }

        /// <summary>
        /// Works in two stages. First a reflection pass compares the string form of each public
        /// property's value on both objects and stops at the first mismatch. Only if that passes
        /// does a chain of explicit checks run. For example, instances that differ only in
        /// FeedOverrideValue, 104 against 100, already fail in the first stage because "104" and
        /// "100" differ.
        /// </summary>
        public bool Equals(MachineInfos _Other)
        {
            bool Result = true;

            // Objects of different runtime types, such as a subclass against this class, are
            // unequal before any property value is read.
            if (this.GetType() == _Other.GetType())
            {
                // GetProperties returns the public properties of the runtime type, including any
                // declared in other parts of this partial class. Their order is not guaranteed,
                // but one array indexes both objects, so each comparison pairs the same property.
                var Properties = this.GetType().GetProperties();
                for (int i = 0; i < Properties.Length; i = i + 1)
                {
                    // For numbers, bools and enums the string form stands for the value. For the
                    // list and info-object properties it is whatever their type's ToString
                    // returns, which for List and ObservableCollection is the type name, so the
                    // second stage compares those by value.
                    if (Properties[i].GetValue(this).ToString() != Properties[i].GetValue(_Other).ToString())

                    {
                        Result = false;
                        break;
                    }
                }
            }
            else
                Result = false;

            // The else-if chain runs each check only when all earlier ones passed. The order only
            // decides which comparison stops the chain, not the final result.
            if (Result)
            {
                // The alarm check looks at the count and then compares all alarms in order by
                // value, as Alarm itself only compares by reference. The info objects below are
                // compared by value too.
                if (Alarms.Count() != _Other.Alarms.Count())
                    Result = false;
                else
                    if (!Alarms.Select(AlarmValues).SequenceEqual(_Other.Alarms.Select(AlarmValues)))
                    Result = false;
                else
                        if (StopCode != _Other.StopCode)
                    Result = false;
                else
                        if (!ProductionInfos.Equals(_Other.ProductionInfos))
                    Result = false;
                else
                            if (!VersionInfos.Equals(_Other.VersionInfos))
                    Result = false;
                else
                                if (!CounterInfos.Equals(_Other.CounterInfos))
                    Result = false;
                else
                                    if (MaxSpindleOverrideValue != _Other.MaxSpindleOverrideValue)
                    Result = false;
                else
                                        if (MinSpindleOverrideValue != _Other.MinSpindleOverrideValue)
                    Result = false;
                else
                                            if (MaxFeedOverrideValue != _Other.MaxFeedOverrideValue)
                    Result = false;
                else
                                                if (MinFeedOverrideValue != _Other.MinFeedOverrideValue)
                    Result = false;
                else
                                                    if (HandleIncrement != _Other.HandleIncrement)
                    Result = false;
                else
                                                        if (CurrentPartId != _Other.CurrentPartId)
                    Result = false;
                else
                                                            if (OptionIdent != _Other.OptionIdent)
                    Result = false;
                else
                                                                if (NCTime != _Other.NCTime)
                    Result = false;
            }

            // Result stays true only when the type check, the reflection pass and every explicit
            // check found no difference.
            return Result;
        }

        /// <summary>
        /// The data members of an alarm, so that two alarms with the same values compare equal.
        /// </summary>
        private static object AlarmValues(Alarm _Alarm)
        {
            // Boxes a ten-field ValueTuple. SequenceEqual calls its Equals, which compares field
            // by field with each field type's default equality, so two alarms match only when all
            // ten values agree.
            return (_Alarm.AlarmID, _Alarm.Type, _Alarm.State, _Alarm.Path, _Alarm.Message, _Alarm.TimeStamp, _Alarm.ObjectType, _Alarm.Code, _Alarm.Number, _Alarm.ErrorType);
        }

        /// <summary>
        /// Handlers added to an instance are not carried over to copies made by Clone.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler Handler = PropertyChanged;
            if (Handler != null)
                Handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Starts from a memberwise copy, which shares every reference field with the original and
        /// copies the value-type properties such as MachineId and the override values. It then
        /// replaces the alarm list and the three info objects with objects built from the
        /// original's contents.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone also copies the PropertyChanged delegate, so it is cleared on the
            // copy before the setters below run.
            MachineInfos Result = (MachineInfos)this.MemberwiseClone(); // kopiert Preperties und Referenz-Properties, nicht aber assoziierte Objekte, daher neuer Clone mit Objekten
            Result.PropertyChanged = null;

            // Assigning through the setter stores CloneDCO's result, and the loop adds to the list
            // the getter returns. Each item thus lands in the list the copy actually holds, and
            // that list holds what Alarm.Clone returns for each original alarm.
            Result.Alarms = new List<Alarm>();
            // Reads this.Alarms, the original's list, while the additions go to the copy's list.
            foreach (Alarm AlarmItem in Alarms)
                Result.Alarms.Add((Alarm)AlarmItem.Clone());
            // With the handler already null, these setters raise PropertyChanged on the copy with
            // no listener, so nothing subscribed to the original hears of these assignments.
            Result.ProductionInfos = (PartProductionInfos)ProductionInfos.Clone();
            Result.VersionInfos = (VersionInfos)VersionInfos.Clone();
            Result.CounterInfos = (CounterInfos)CounterInfos.Clone();

            // Returned as object to satisfy ICloneable, so callers cast the result back to
            // MachineInfos.
            return Result;
        }
    }
}
