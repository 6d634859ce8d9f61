namespace Obnotec.DNCLib.Part.Data
{
    // The main program's document analyzer gives an operation the machine actions
    // whose (truncated) block identifier lies between the operation's first and last block.
    public partial class Operation
    {
        /// <summary>Identifier of the first block of the operation (<see cref="FirstBlockID"/>).</summary>
        public int Identifier => FirstBlockID;

        /// <summary>Identifier of the last block of the operation (<see cref="LastBlockID"/>).</summary>
        public int LastIdentifier => LastBlockID;
    }
}
