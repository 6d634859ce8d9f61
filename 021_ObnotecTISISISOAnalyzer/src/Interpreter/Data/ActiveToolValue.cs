/*
 * Holds the active tool number and geometry number as a pair of integers, both starting at 1.
 * Clone returns an independent copy, so later changes to one object do not affect the other.
 */
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class ActiveToolValue
        : ICloneable
    {
        private int activeToolNumber;

        private int activeGeometry;

        /// <summary>
        /// A new instance always starts at tool 1, geometry 1, never at 0.
        /// </summary>
        public ActiveToolValue()
        {
            ActiveToolNumber = 1;
            ActiveGeometry = 1;
        }

        public int ActiveToolNumber
        {
            get
            {
                return activeToolNumber;
            }
            set
            {
                activeToolNumber = value;
            }
        }

        public int ActiveGeometry
        {
            get
            {
                return activeGeometry;
            }
            set
            {
                activeGeometry = value;
            }
        }

        /// <summary>
        /// Both members are ints, so the two values are copied into a fresh instance and nothing is
        /// shared with the original.
        /// </summary>
        public object Clone()
        {
            ActiveToolValue ActiveToolValueClone = new ActiveToolValue();

            ActiveToolValueClone.ActiveToolNumber = this.ActiveToolNumber;
            ActiveToolValueClone.ActiveGeometry = this.ActiveGeometry;

            return ActiveToolValueClone;
        }
    }
}
