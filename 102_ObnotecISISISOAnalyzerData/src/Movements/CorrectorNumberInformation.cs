/*
 * Holds a corrector number, tool number and geometry value, each serialized as an XML element, and
 * gives the class value equality over those three fields with a matching hash, so equal instances
 * behave as one in comparisons and hashed collections.
 */
using System;
using System.Xml.Serialization;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    public partial class CorrectorNumberInformation : IEquatable<CorrectorNumberInformation>
    {
        private int correctorNumber;
        private int toolNumber;
        private double geometry;

        public CorrectorNumberInformation() { }

        [XmlElement]
        public int CorrectorNumber
        {
            get
            {
                return this.correctorNumber;
            }
            set
            {
                this.correctorNumber = value;
            }
        }

        [XmlElement]
        public int ToolNumber
        {
            get
            {
                return this.toolNumber;
            }
            set
            {
                this.toolNumber = value;
            }
        }

        [XmlElement]
        public double Geometry
        {
            get
            {
                return this.geometry;
            }
            set
            {
                this.geometry = value;
            }
        }

        public bool Equals(CorrectorNumberInformation other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            // Geometry is compared with exact double equality, so values that differ only by
            // rounding count as different, and a NaN geometry never matches itself.
            return this.CorrectorNumber == other.CorrectorNumber &&
                this.ToolNumber == other.ToolNumber && 
                this.Geometry == other.Geometry;
        }

        #region Potential interesting helpers
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this == obj)
            {
                return true;
            }

            // The exact type check means an instance of a derived type never equals a base
            // instance, even when all three fields match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return this.Equals((CorrectorNumberInformation)obj);
        }

        public override int GetHashCode()
        {
            // Each step multiplies by 17 and then XORs in the next field, in unchecked int
            // arithmetic; for example, corrector 1 and tool 2 give 1*17 = 17, then 17^2 = 19.
            var hash = this.CorrectorNumber.GetHashCode();

            hash *= 17;
            hash ^= this.ToolNumber.GetHashCode();

            hash *= 17;
            hash ^= this.Geometry.GetHashCode();
            
            return hash;
        }
        #endregion
    }
}
