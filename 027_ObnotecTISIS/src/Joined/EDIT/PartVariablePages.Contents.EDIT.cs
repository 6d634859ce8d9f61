// What the part-variables view hands its pages: the general page gets an editor
// for the program's project and one for its parts family; the machine-constants page gets the
// constants of the part's machine (the part's variables outside the user constant and user
// variable number ranges that PartVariableValue declares).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.PartInfoView
{
    public partial class GeneralPropertyPage
    {
        private readonly ObservableCollection<object> m_Editors = new ObservableCollection<object>();

        /// <summary>The values the page shows an editor for, in the order they were added.</summary>
        public ObservableCollection<object> Editors
        {
            get { return m_Editors; }
        }

        /// <summary>Adds an editor for the value to the page.</summary>
        public void AddNewEditor(object _Value)
        {
            m_Editors.Add(_Value);
            OnPropertyChanged(nameof(Editors));
        }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable.MachinePartConstant
{
    public partial class MachinePartConstantControl
    {
        /// <summary>The constants of the part's machine.</summary>
        public IEnumerable<PartVariableValue> MachineConstants { get; set; }
    }
}

namespace Obnotec.TISIS.Views.PartVariableView
{
    /// <summary>The machine a part file is made for, with the constants the part records for it.</summary>
    public sealed class PartFileMachine
    {
        private readonly PartFile m_PartFile;

        public PartFileMachine(PartFile _PartFile)
        {
            m_PartFile = _PartFile;
        }

        /// <summary>The part's variables whose numbers are neither user constants nor user variables.</summary>
        public IEnumerable<PartVariableValue> Constants
        {
            get
            {
                return m_PartFile.PartVariables.Where(_Variable =>
                    !(_Variable.Number >= PartVariableValue.MIN_USER_CONSTANT_NUMBER && _Variable.Number <= PartVariableValue.MAX_USER_CONSTANT_NUMBER)
                    && !(_Variable.Number >= PartVariableValue.MIN_USER_VARIABLE_NUMBER && _Variable.Number <= PartVariableValue.MAX_USER_VARIABLE_NUMBER)).ToList();
            }
        }
    }

    internal static class PartVariableViewNames
    {
        private sealed class ProgramHeader
        {
            public object Project;
            public object PartsFamily;
        }

        private static readonly ConditionalWeakTable<Program, ProgramHeader> s_Headers = new ConditionalWeakTable<Program, ProgramHeader>();

        extension(PartFile _PartFile)
        {
            /// <summary>The machine the part is made for.</summary>
            public PartFileMachine Machine
            {
                get { return new PartFileMachine(_PartFile); }
            }
        }

        extension(Program _Program)
        {
            /// <summary>The project the program belongs to (null until one is given).</summary>
            public object Project
            {
                get { return s_Headers.GetOrCreateValue(_Program).Project; }
                set { s_Headers.GetOrCreateValue(_Program).Project = value; }
            }

            /// <summary>The family of parts the program belongs to (null until one is given).</summary>
            public object PartsFamily
            {
                get { return s_Headers.GetOrCreateValue(_Program).PartsFamily; }
                set { s_Headers.GetOrCreateValue(_Program).PartsFamily = value; }
            }
        }
    }
}
