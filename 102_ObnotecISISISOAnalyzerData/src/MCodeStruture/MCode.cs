using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture
{
    /// <summary>
    /// A node in a singly linked chain of M codes. NextMCode is null at the end of the chain.
    /// </summary>
    public class MCode : ICloneable
    {
        private int number;

        private MCode nextMCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="MCode"/> class.
        /// </summary>
        public MCode()
        {
            // A new code starts at the minimum M code number with no successor.
            this.Number = (int)Constants.MINIMUM_M_CODE;
            this.NextMCode = null;
        }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>The number.</value>
        public int Number { get => number; set => number = value; }

        /// <summary>
        /// Gets or sets the next M code.
        /// </summary>
        /// <value>The next M code.</value>
        public MCode NextMCode { get => nextMCode; set => nextMCode = value; }

        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns>MCode.</returns>
        public object Clone()
        {
            var newMCode = new MCode { Number = this.Number };
            // Clone copies the whole chain after this node by recursing once per link. A very long
            // chain deepens the stack to the same extent, and a chain that loops back on itself
            // never ends and overflows the stack.
            if (this.NextMCode != null)
            {
                newMCode.NextMCode = (MCode)this.NextMCode.Clone();
            }

            return newMCode;
        }
    }
}
