/*
 * Base state for one side of a comparison: its path, its machine type, whether the file exists and
 * whether an error occurred. Each subclass fills these in its own Initialize.
 */
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISISDiff.Parameters.CompareParameter
{

    public abstract class CompareItemParameter
    {
        protected CompareItemParameter()
        {

        }

        public string Path { set; get; }
        public bool IsError { set; get; }
        public EnumMachineType MachineType { set; get; }
        public bool PathIsExist { set; get; }

        protected abstract void Initialize();
    }
}
