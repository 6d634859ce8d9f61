/*
 * Holds six named double components with change notification, XML element mapping and a positional
 * indexer, plus a Geometry reference that is kept out of XML. Each component setter, whether
 * reached by name or through the indexer, stores the value and then raises PropertyChanged, so
 * bound views see each write. IsDefault tests all six components for exact zero, and Clone makes a
 * detached shallow copy.
 */
using Obnotec.DNCLib.Part.Data;
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TIWX.Data
{
    public class Direction : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// The property setters write these fields and then notify; the MemberwiseClone in Clone
        /// copies them without raising any event.
        /// </summary>
        private double m_X;
        private double m_Y;
        private double m_Z;
        private double m_E;
        private double m_R;
        private double m_T;

        public event PropertyChangedEventHandler PropertyChanged;

        [XmlElement]
        public double X
        {
            get
            {
                return this.m_X;
            }
            set
            {
                // PropertyChanged is raised on every assignment, even when the new value equals
                // the old one; the other five setters work the same way.
                this.m_X = value;
                this.OnPropertyChanged("X");
            }
        }

        [XmlElement]
        public double Y
        {
            get
            {
                return this.m_Y;
            }
            set
            {
                this.m_Y = value;
                this.OnPropertyChanged("Y");
            }
        }

        [XmlElement]
        public double Z
        {
            get
            {
                return this.m_Z;
            }
            set
            {
                this.m_Z = value;
                this.OnPropertyChanged("Z");
            }
        }

        [XmlElement]
        public double E
        {
            get
            {
                return this.m_E;
            }
            set
            {
                this.m_E = value;
                this.OnPropertyChanged("E");
            }
        }

        [XmlElement]
        public double R
        {
            get
            {
                return this.m_R;
            }
            set
            {
                this.m_R = value;
                this.OnPropertyChanged("R");
            }
        }

        [XmlElement]
        public double T
        {
            get
            {
                return this.m_T;
            }
            set
            {
                this.m_T = value;
                this.OnPropertyChanged("T");
            }
        }

        /// <summary>
        /// Not written to or read from XML, so a deserialized Direction has a null Geometry until
        /// one is assigned.
        /// </summary>
        [XmlIgnore]
        public Geometry Geometry { get; set; }

        /// <summary>
        /// Maps positions 0 to 5 onto X, Y, Z, E, R, T in that order, so this[3] reads E; any other
        /// index, negative ones included, throws IndexOutOfRangeException.
        /// </summary>
        public double this[int _Index]
        {
            get
            {
                switch (_Index)
                {
                    case 0:
                        return this.X;
                    case 1:
                        return this.Y;
                    case 2:
                        return this.Z;
                    case 3:
                        return this.E;
                    case 4:
                        return this.R;
                    case 5:
                        return this.T;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
            // Writes go through the named properties, so d[1] = 2.5 sets Y and raises
            // PropertyChanged with the name "Y".
            set
            {
                switch (_Index)
                {
                    case 0:
                        this.X = value;
                        break;
                    case 1:
                        this.Y = value;
                        break;
                    case 2:
                        this.Z = value;
                        break;
                    case 3:
                        this.E = value;
                        break;
                    case 4:
                        this.R = value;
                        break;
                    case 5:
                        this.T = value;
                        break;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The optional argument attaches a Geometry; a call with no arguments binds to the
        /// parameterless constructor below, because C# prefers the overload that fills in no
        /// default values.
        /// </summary>
        public Direction(Geometry _Geometry = null)
        {
            this.Geometry = _Geometry;
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances while
        /// deserializing; Geometry stays null.
        /// </summary>
        public Direction()
        {
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local first means a subscriber removed on another thread
            // between the null test and the call cannot make the invocation hit null.
            PropertyChangedEventHandler eh = this.PropertyChanged;
            if (eh == null)
                return;
            eh(this, new PropertyChangedEventArgs(_PropertyName));
        }

        public bool IsDefault()
        {
            // Uses exact equality, so -0.0 counts as zero, while a tiny value such as 1e-12 or any
            // NaN component makes the result false.
            if (this.X == 0.0 && this.Y == 0.0 && (this.Z == 0.0 && this.E == 0.0) && (this.R == 0.0 && this.T == 0.0))
                return true;
            return false;
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the same Geometry. The copied PropertyChanged delegate
            // is cleared, so changes to the clone do not notify the original's subscribers.
            Direction clone = (Direction)this.MemberwiseClone();
            clone.PropertyChanged = null;
            return clone;
        }
    }
}
