namespace ISOTextEditor.Data
{
    // The main program's document analyzer gives the temporary end synchronization
    // of each channel the document's group of synchronized codes.
    public partial class SynchronizedGroup
    {
        /// <summary>The group holds synchronized codes (its type is <see cref="EnumSynchronizedCodeType.Synchronized"/>).</summary>
        public bool IsSynchronized
        {
            get { return SynchronizedType == EnumSynchronizedCodeType.Synchronized; }
        }
    }
}
