/*
 * Keeps a pair of coordinates and an angle, each in a current form and an initial form. The
 * three-argument constructor seeds both forms from the same values. Afterwards only the current
 * values can change from outside: the initial ones have private setters. Clone copies all six
 * values into a new object.
 */
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public class RotaryCenterData : ICloneable
    {
        private double firstCoordinateValue;

        private double secondCoordinateValue;

        private double lastAngle;

        private double initialAngle;

        private double firstCoordinateInitialValue;

        private double secondCoordinateInitialValue;

        /// <summary>
        /// Leaves all six values at 0.0. Clone relies on this constructor and then overwrites each
        /// value.
        /// </summary>
        public RotaryCenterData()
        {
        }

        /// <summary>
        /// Current and initial values begin equal, for example (10, 5, 30°) gives First=10,
        /// Second=5 and LastAngle=InitialAngle=30 in both forms.
        /// </summary>
        public RotaryCenterData(double _FirstInitialValue, double _SecondInitialValue, double _InitialAngle)
        {
            FirstCoordinateValue = _FirstInitialValue;
            SecondCoordinateValue = _SecondInitialValue;
            FirstCoordinateInitialValue = _FirstInitialValue;
            SecondCoordinateInitialValue = _SecondInitialValue;
            InitialAngle = _InitialAngle;
            LastAngle = _InitialAngle;
        }

        public double FirstCoordinateValue
        {
            get
            {
                return firstCoordinateValue;
            }

            set
            {
                firstCoordinateValue = value;
            }
        }

        public double SecondCoordinateValue
        {
            get
            {
                return secondCoordinateValue;
            }

            set
            {
                secondCoordinateValue = value;
            }
        }

        public double LastAngle
        {
            get
            {
                return lastAngle;
            }

            set
            {
                lastAngle = value;
            }
        }

        public double InitialAngle
        {
            get
            {
                return initialAngle;
            }

            // Only code inside this class can set the value, so it stays fixed after construction
            // except inside Clone.
            private set
            {
                initialAngle = value;
            }
        }

        public double FirstCoordinateInitialValue
        {
            get
            {
                return firstCoordinateInitialValue;
            }

            private set
            {
                firstCoordinateInitialValue = value;
            }
        }

        public double SecondCoordinateInitialValue
        {
            get
            {
                return secondCoordinateInitialValue;
            }

            private set
            {
                secondCoordinateInitialValue = value;
            }
        }

        /// <summary>
        /// Clone can write the initial values because it runs inside the class, where the private
        /// setters are visible.
        /// </summary>
        public object Clone()
        {
            RotaryCenterData RotCenterData = new RotaryCenterData();
            RotCenterData.FirstCoordinateValue = this.FirstCoordinateValue;
            RotCenterData.SecondCoordinateValue = this.SecondCoordinateValue;
            RotCenterData.FirstCoordinateInitialValue = this.FirstCoordinateInitialValue;
            RotCenterData.SecondCoordinateInitialValue = this.SecondCoordinateInitialValue;
            RotCenterData.InitialAngle = this.InitialAngle;
            RotCenterData.LastAngle = this.LastAngle;
            return RotCenterData; 
        }
    }
}
