/*
 * Stores five wear values (X, Y, Z, Radius and FourthGeometry) as XML elements. Each setter keeps
 * the previous value and passes it with the new one to OnPropertyChanged, even when the two are
 * equal. Clone builds a new Wear by assigning every value through those setters, so each copied
 * value is reported on the new object. Because every value is a double, the copy shares nothing
 * with the source.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class Wear : TrackableBase, ICloneable
    {
        private double m_X;
        private double m_Y;
        private double m_Z;
        private double m_Radius;
        private double m_FourthGeometry;

        public Wear()
        {
        }

        [XmlElement]
        public double X
        {
            get => m_X;
            set
            {
                var oldValue = m_X;
                m_X = value;
                OnPropertyChanged(nameof(X), oldValue, value);
            }
        }

        [XmlElement]
        public double Y
        {
            get => m_Y;
            set
            {
                var oldValue = m_Y;
                m_Y = value;
                OnPropertyChanged(nameof(Y), oldValue, value);
            }
        }


        [XmlElement]
        public double Z
        {
            get => m_Z;
            set
            {
                var oldValue = m_Z;
                m_Z = value;
                OnPropertyChanged(nameof(Z), oldValue, value);
            }
        }

        [XmlElement]
        public double Radius
        {
            get => m_Radius;
            set
            {
                // Reads the old value through the Radius getter, which returns m_Radius, so this
                // setter behaves like the others.
                var oldValue = Radius;
                m_Radius = value;
                OnPropertyChanged(nameof(Radius), oldValue, value);
            }
        }

        [XmlElement]
        public double FourthGeometry
        {
            get => m_FourthGeometry;
            set
            {
                var oldValue = m_FourthGeometry;
                m_FourthGeometry = value;
                OnPropertyChanged(nameof(FourthGeometry), oldValue, value);
            }
        }

        #region ICloneable impl.

        public object Clone()
        {
            // All five values are copied, and the order of assignment does not matter because no
            // setter depends on another value.
            var clone = new Wear
            {
                X = X,
                Y = Y,
                Z = Z,
                FourthGeometry = FourthGeometry,
                Radius = Radius
            };

            return clone;
        }

        #endregion
    }
}
