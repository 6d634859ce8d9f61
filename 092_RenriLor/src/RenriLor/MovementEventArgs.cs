/*
 * Event data carrying a single Movement, set once in the constructor and exposed read-only because
 * the setter is private.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace RenriLor
{
    public class MovementEventArgs : EventArgs
    {
        private Movement move;
        
        public MovementEventArgs(Movement move)
        {
            Move = move;
        }
        
        public Movement Move
        {
            get
            {
                return this.move;
            }
            private set
            {
                this.move = value;
            }
        }
    }
}
