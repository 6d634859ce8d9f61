/*
 * Defines the feature flags shared by the machine-specific subclasses listed here, plus an
 * attribute that tags some of those flags with a name. Each flag is a bool backed by a private
 * field. Its setter stores the value and then raises PropertyChanged with the property's name, so
 * bound listeners see every assignment. The base class is abstract and lists each concrete machine
 * type with XmlInclude. This lets XmlSerializer write and read an instance held as the base type,
 * with each flag as its own XML element.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO10_10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO10PTO_10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO16_10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO16PTO_10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO20_10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO20PTO_10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO32_10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO32PTO_10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.CT20CE_5;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.MultiSwiss;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_5;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5_S;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_6TW;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_6TWNCE;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26NCE_5_S;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT32_5_ISO_A;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT32_5;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT38_5_ISO_A;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT38_5;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT13_6;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT13V3_6;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT26_6;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT32_6;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano10;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano7;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissST26;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissST26NCE;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO10PTO_8;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_HP;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_HP_A;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_S;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_S_A;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5_SII;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5_SII_A;
using Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT26V2_6;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features
{
    /// <summary>
    /// Can only be placed on properties. It attaches a Name string to a feature flag.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FeaturesManagementAttribute : Attribute
    {
        /// <summary>
        /// Name starts as an empty string, so code that reads it gets "" rather than null when the
        /// attribute is used without a Name.
        /// </summary>
        public FeaturesManagementAttribute()
        {
            Name = "";
        }

        public string Name { get; set; }
    }

    // XmlSerializer only accepts derived types it is told about. If a subclass is missing from
    // this list, serializing or deserializing it through a base-typed member fails with
    // InvalidOperationException. Each listed type needs a public parameterless constructor.
    // XmlSerializer runs that constructor before assigning the elements it finds, so any element
    // absent from the XML keeps the constructor's default.
    [XmlInclude(typeof(FeaturesManagementEvoDECO10PTO_10))]
    [XmlInclude(typeof(FeaturesManagementEvoDECO16_10))]
    [XmlInclude(typeof(FeaturesManagementEvoDECO10_10))]
    [XmlInclude(typeof(FeaturesManagementSwissDT13_5))]
    [XmlInclude(typeof(FeaturesManagementCT20CE_5))]
    [XmlInclude(typeof(FeaturesManagementSwissGT13V3_6))]
    [XmlInclude(typeof(FeaturesManagementSwissGT26_6))]
    [XmlInclude(typeof(FeaturesManagementSwissGT13_6))]
    [XmlInclude(typeof(FeaturesManagementSwissDT26NCE_5_S))]
    [XmlInclude(typeof(FeaturesManagementSwissDECO))]
    [XmlInclude(typeof(FeaturesManagementSwissST26))]
    [XmlInclude(typeof(FeaturesManagementSwissST26NCE))]
    [XmlInclude(typeof(FeaturesManagementSwissNano7))]
    [XmlInclude(typeof(FeaturesManagementSwissGT32_6))]
    [XmlInclude(typeof(FeaturesManagementSwissNano))]
    [XmlInclude(typeof(FeaturesManagementSwissDT26_5_S))]
    [XmlInclude(typeof(FeaturesManagementSwissDT26_6TWNCE))]
    [XmlInclude(typeof(FeaturesManagementEvoDECO32PTO_10))]
    [XmlInclude(typeof(FeaturesManagementSwissDt13E))]
    [XmlInclude(typeof(FeaturesManagementSwissDT26_6TW))]
    [XmlInclude(typeof(FeaturesManagementSwissDT26_5))]
    [XmlInclude(typeof(FeaturesManagementEvoDECO16PTO_10))]
    [XmlInclude(typeof(FeaturesManagementSwissDT26_5TW))]
    [XmlInclude(typeof(FeaturesManagementEvoDECO20_10))]
    [XmlInclude(typeof(FeaturesManagementEvoDECO32_10))]
    [XmlInclude(typeof(FeaturesManagementEvoDECO20PTO_10))]
    [XmlInclude(typeof(FeaturesManagementEvoDECO10PTO_8))]
    [XmlInclude(typeof(FeaturesManagementMulti))]
    [XmlInclude(typeof(FeaturesManagementSwissDT13_HP))]
    [XmlInclude(typeof(FeaturesManagementSwissDT13_HP_A))]
    [XmlInclude(typeof(FeaturesManagementSwissDT13_S))]
    [XmlInclude(typeof(FeaturesManagementSwissDT13_S_A))]
    [XmlInclude(typeof(FeaturesManagementSwissDT26_5_SII))]
    [XmlInclude(typeof(FeaturesManagementSwissDT26_5_SII_A))]
    [XmlInclude(typeof(FeaturesManagementSwissDT32_5))]
    [XmlInclude(typeof(FeaturesManagementSwissDT32_5_ISO_A))]
    [XmlInclude(typeof(FeaturesManagementSwissDT38_5))]
    [XmlInclude(typeof(FeaturesManagementSwissDT38_5_ISO_A))]
    [XmlInclude(typeof(FeaturesManagementSwissDTNCE26_5TW))]
    [XmlInclude(typeof(FeaturesManagementSwissGT26V2_6))]
    [XmlInclude(typeof(FeaturesManagementSwissNano10))]
    public abstract partial class FeaturesManagementBase : INotifyPropertyChanged
    {
        #region SpindleIndexingActive

        // Starts false as a bool default. The machine subclasses in these files set it from the
        // SPINDLE_INDEXING_ACTIVE standard default, so a default of 3 makes it true.
        bool spindleIndexingActive;

        // Of this class's flags, only this one and ControlRadius carry a FeaturesManagement name.
        // LimitedAxisDirection, HasInstructionHeadStroke and HasInstructionGuideBush have none.
        [FeaturesManagement(Name = "FeatureManagementSpindleIndexing")]
        [XmlElement]
        public bool SpindleIndexingActive
        {
            get
            {
                return spindleIndexingActive;
            }
            set
            {
                // The value is stored before notifying, so a PropertyChanged handler that reads
                // SpindleIndexingActive sees the new value. The event fires on every assignment,
                // including one that repeats the current value.
                spindleIndexingActive = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region ControlRadius

        // Set at construction from the CONTROL_RADIUS default: 0 gives false, and 1 or any other
        // nonzero value gives true.
        bool controlRadius;


        [FeaturesManagement(Name = "FeatureManagementRadiusControl")]
        [XmlElement]
        public bool ControlRadius
        {
            get
            {
                return controlRadius;
            }
            set
            {
                // Same store-then-notify order as SpindleIndexingActive. The event argument is
                // "ControlRadius", filled in through CallerMemberName.
                controlRadius = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region LimitedAxisDirection

        // No constructor in these files sets it, so it stays false until it is assigned or read
        // from an XML element.
        bool limitedAxisDirection;

        /// <summary>
        /// Axis moves limited to one direction; set by the feature switches of the PTO and DT machines.
        /// </summary>
        [XmlElement]
        public bool LimitedAxisDirection
        {
            get
            {
                return limitedAxisDirection;
            }
            set
            {
                // Assigning raises PropertyChanged with "LimitedAxisDirection", even when the
                // value is unchanged.
                limitedAxisDirection = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region HasInstructionHeadStroke

        // Starts false. The machine constructors here leave it untouched, so only an assignment or
        // a deserialized element changes it.
        bool hasInstructionHeadStroke;

        /// <summary>
        /// The machine has the head stroke instruction; set by the feature switches of the PTO and DT machines.
        /// </summary>
        [XmlElement]
        public bool HasInstructionHeadStroke
        {
            get
            {
                return hasInstructionHeadStroke;
            }
            set
            {
                hasInstructionHeadStroke = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region HasInstructionGuideBush

        // Starts false. Like the other two flags without a FeaturesManagement name, it is set only
        // by assignment or from XML.
        bool hasInstructionGuideBush;

        /// <summary>
        /// The machine has the guide bush instruction; set by the feature switches of the DT 26 machines.
        /// </summary>
        [XmlElement]
        public bool HasInstructionGuideBush
        {
            get
            {
                return hasInstructionGuideBush;
            }
            set
            {
                hasInstructionGuideBush = value;
                OnPropertyChanged();
            }
        }

        #endregion

        // Raised by each flag setter with that property's name as the argument.
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        // CallerMemberName fills _PropertyName with the calling property's name, for example
        // "HasInstructionGuideBush" when called from that setter, so setters pass nothing.
        // Subclasses may override it to add work around the notification.
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local first means that a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            // With no subscribers, nothing is raised.
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }
    }
}
