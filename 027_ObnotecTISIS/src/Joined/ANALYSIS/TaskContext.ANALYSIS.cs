// The task context the post-processing of a document reads: the settings of
// the machine the text is written for, here its line separator.
namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal sealed class TaskContext
    {
        private static readonly TaskContext s_Instance = new TaskContext();

        private TaskContext()
        {
        }

        public static TaskContext Instance
        {
            get { return s_Instance; }
        }

        public TaskMachineSettings MachineSettings { get; } = new TaskMachineSettings();
    }

    internal sealed class TaskMachineSettings
    {
        /// <summary>
        /// The separator of the channel texts: the post-processing splits a channel text at '\n'
        /// and measures each line with this separator appended, so the offsets follow the text.
        /// </summary>
        public string GetNewLineChar()
        {
            return "\n";
        }
    }
}
