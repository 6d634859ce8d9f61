/*
 * Stores one double per axis letter (X, Y, Z, E, R, T) and reports each change through
 * PropertyChanged. Values can be read and written either by named property or by an integer index
 * matched against AxisLetter values. The indexer routes through the properties, so both paths
 * raise the same notification. Geometry holds several instances, for nominal values, wear,
 * corrections and wear limits, and listens to some of them.
 */
namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class Direction : INotifyPropertyChanged
    {
        /// <summary>
        /// The backing fields start at 0.0, so a new Direction has every axis at zero until one is
        /// set.
        /// </summary>
        private double valueX;
        private double valueY;
        private double valueZ;
        private double valueR;
        private double valueT;
        private double valueE;       

        public Direction()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double X
        {
            get
            {
                return this.valueX;
            }

            set
            {
                // Every setter assigns and notifies unconditionally, so writing the same value
                // again still raises PropertyChanged with the property name, e.g. "X".
                this.valueX = value;
                this.OnPropertyChanged(nameof(this.X));
            }
        }

        public double Y
        {
            get
            {
                return this.valueY;
            }

            set
            {
                this.valueY = value;
                this.OnPropertyChanged(nameof(this.Y));
            }
        }

        public double Z
        {
            get
            {
                return this.valueZ;
            }

            set
            {
                this.valueZ = value;
                this.OnPropertyChanged(nameof(this.Z));
            }
        }

        public double E
        {
            get
            {
                return this.valueE;
            }

            set
            {
                this.valueE = value;
                this.OnPropertyChanged(nameof(this.E));
            }
        }

        public double R
        {
            get
            {
                return this.valueR;
            }

            set
            {
                this.valueR = value;
                this.OnPropertyChanged(nameof(this.R));
            }
        }

        public double T
        {
            get
            {
                return this.valueT;
            }

            set
            {
                this.valueT = value;
                this.OnPropertyChanged(nameof(this.T));
            }
        }

        /// <summary>
        /// Maps an integer to an axis by comparing it with each AxisLetter member cast to int, in
        /// the order X, Y, Z, E, R, T. An index matching none of them throws
        /// ArgumentOutOfRangeException. Reads return the same value as the named property.
        /// </summary>
        public double this[int _Index]
        {
            get
            {
                if (_Index == (int)AxisLetter.X)
                {
                    return this.X;
                }

                if (_Index == (int)AxisLetter.Y)
                {
                    return this.Y;
                }

                if (_Index == (int)AxisLetter.Z)
                {
                    return this.Z;
                }

                if (_Index == (int)AxisLetter.E)
                {
                    return this.E;
                }

                if (_Index == (int)AxisLetter.R)
                {
                    return this.R;
                }

                if (_Index == (int)AxisLetter.T)
                {
                    return this.T;
                }

                throw new ArgumentOutOfRangeException();
            }

            set
            {
                // Writing goes through the named property, so direction[(int)AxisLetter.Z] = 1.5
                // stores 1.5 in Z and raises PropertyChanged with "Z", not an indexer name.
                if (_Index == (int)AxisLetter.X)
                {
                    this.X = value;
                    return;
                }

                if (_Index == (int)AxisLetter.Y)
                {
                    this.Y = value;
                    return;
                }

                if (_Index == (int)AxisLetter.Z)
                {
                    this.Z = value;
                    return;
                }

                if (_Index == (int)AxisLetter.E)
                {
                    this.E = value;
                    return;
                }

                if (_Index == (int)AxisLetter.R)
                {
                    this.R = value;
                    return;
                }

                if (_Index == (int)AxisLetter.T)
                {
                    this.T = value;
                    return;
                }

                // An unknown index changes nothing before throwing, so the object is left as it
                // was.
                throw new ArgumentOutOfRangeException();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName]  string _PropertyName = null)
        {
            // Taking a local copy of the delegate keeps the null check and the call on the same
            // handler list, even if subscribers change in between.
            var handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
