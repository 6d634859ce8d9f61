/*
 * Event data carrying Movement values copied into a new list, so later changes to the source
 * sequence don't reach it. A null argument makes the List constructor throw.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace RenriLor
{
    public class MovementListEventArgs : EventArgs
    {
        private List<Movement> moves;
        
        public MovementListEventArgs(IEnumerable<Movement> moves)
        {
            Moves = new List<Movement>(moves);
        }
        
        public List<Movement> Moves
        {
            get
            {
                return this.moves;
            }
            private set
            {
                this.moves = value;
            }
        }
    }
}
