// The pilot settings take the default of SynchronizeCursors from
// ProcessorHelper.Instance.Database: false, as the settings' ResetDefault sets it.
using System;

namespace Obnotec.TISIS.Settings.Configuration
{
    internal sealed class ProcessorHelper
    {
        private static readonly ProcessorHelper s_Instance = new ProcessorHelper();

        public static ProcessorHelper Instance
        {
            get { return s_Instance; }
        }

        /// <summary>Whether this computer holds the database: false (the value ResetDefault gives SynchronizeCursors).</summary>
        public bool Database
        {
            get { return false; }
        }
    }
}

namespace Obnotec.TISIS.Machines.Data
{
    /// <summary>The machine types a user role applies to, as the role edition window names them.</summary>
    internal static class MachineTypeEnum
    {
        /// <summary>The role applies to every machine type (the stored number is not given by the program).</summary>
        public static int All
        {
            get { throw new NotSupportedException("MachineTypeEnum.All: the value is not given by the program."); }
        }
    }
}
