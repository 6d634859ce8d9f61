// Application.Options as the program document's print dialog reads it: the user's
// print options by EnumOption, typed on reading (an option never set reads as the type's default), and
// Application.MachineManager as the print dialog and NC activation read it.
using System.Collections.Generic;

namespace Obnotec.TISIS.Document
{
    /// <summary>The application options the program document reads.</summary>
    public enum EnumOption
    {
        PrintFileTitle = 0,
        PrintPartTitle = 1,
        PrintMachiningInfo = 2,
        PrintPerSpindle = 3,
        PrintFileToPath = 4,
        PrintFileToCoupPath = 5,
        ExportPrintCommand = 6,
    }

    /// <summary>The values of the application options, by option.</summary>
    public sealed class ApplicationOptions
    {
        internal static readonly ApplicationOptions Current = new ApplicationOptions();

        private readonly Dictionary<EnumOption, object> m_Values = new Dictionary<EnumOption, object>();
        private readonly object m_SyncRoot = new object();

        /// <summary>The value of the option as <typeparamref name="T"/>; the default of T when it was never set.</summary>
        public T Get<T>(EnumOption _Option)
        {
            lock (m_SyncRoot)
            {
                object value;
                if (m_Values.TryGetValue(_Option, out value) && value is T)
                    return (T)value;
                return default(T);
            }
        }

        /// <summary>Sets the value of the option.</summary>
        public void Set<T>(EnumOption _Option, T _Value)
        {
            lock (m_SyncRoot)
            {
                m_Values[_Option] = _Value;
            }
        }
    }

    internal static class ApplicationOptionsExtensions
    {
        extension(System.Windows.Application)
        {
            /// <summary>The application options.</summary>
            public static ApplicationOptions Options
            {
                get { return ApplicationOptions.Current; }
            }

            /// <summary>The application's machine manager: the main view model (its MachineManager is itself).</summary>
            public static MainViewModel MachineManager
            {
                get { return MainViewModel.Instance; }
            }
        }

        extension(MainViewModel _MainViewModel)
        {
            /// <summary>The items the machine manager runs: the main view model's services (<see cref="MainViewModel.Services"/>).</summary>
            public System.Collections.ObjectModel.ObservableCollection<Obnotec.TISIS.Service.IService> Items => _MainViewModel.Services;
        }
    }
}
