// Names the licence manager uses for the declared members of the licence file and the
// evaluation limit (not written to the file: the declared members are).
using System;
using System.Xml.Serialization;

namespace Obnotec.TISIS.License
{
    public partial class LicenceFile
    {
        /// <summary>The declared LiteVersion.</summary>
        [XmlIgnore]
        public bool IsTisisLiteCustomer
        {
            get { return LiteVersion; }
            set { LiteVersion = value; }
        }

        /// <summary>The declared InstallationID.</summary>
        [XmlIgnore]
        public string ActivationID
        {
            get { return InstallationID; }
            set { InstallationID = value; }
        }
    }

    public partial class EvaluationLimit
    {
        /// <summary>The declared StartDate.</summary>
        [XmlIgnore]
        public DateTime EvaluationStartDate
        {
            get { return StartDate; }
            set { StartDate = value; }
        }

        /// <summary>The declared EndDate.</summary>
        [XmlIgnore]
        public DateTime EvaluationLimitDate
        {
            get { return EndDate; }
            set { EndDate = value; }
        }
    }
}
