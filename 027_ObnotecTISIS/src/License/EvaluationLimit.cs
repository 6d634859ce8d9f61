using System;
using System.Xml.Serialization;
namespace Obnotec.TISIS.License
{
    /// <summary>
    /// Classe qui sérialise en XML les informations de la licence en evaluation
    /// </summary>
    public partial class EvaluationLimit
    {
        private DateTime startDate;
        private DateTime endDate;
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the instance when
        /// reading.
        /// </summary>
        public EvaluationLimit(){}
        
        /// <summary>
        /// La date du commencement d'evaluation
        /// </summary>
        [XmlElement]
        public DateTime StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                this.startDate = value;
            }
        }

        /// <summary>
        /// La date de fin d'evaluation
        /// </summary>
        [XmlElement]
        public DateTime EndDate
        {
            get
            {
                return this.endDate;
            }
            set
            {
                this.endDate = value;
            }
        }
    }
}
