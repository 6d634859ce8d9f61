// The main program's display graph (027 DocumentAnalyzer.CreatePath) puts a timer node
// on each shown synchronization and walks to the next one of the same program.
namespace ISOTextEditor.Synchronizer.MultiChannel
{
    public abstract partial class SynchronizationBase
    {
        /// <summary>True for a synchronization the display graph leaves out.</summary>
        public bool IsHidden { get; set; }

        /// <summary>Next code of the same program (the declared NextSynchronizationInChannel).</summary>
        public SynchronizationBase NextInProgram
        {
            get { return NextSynchronizationInChannel; }
        }
    }
}
