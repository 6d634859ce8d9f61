// Names the assistants read that stand nowhere else:
// - FunctionParameter == "text": a parameter of the function compared with a parameter name;
// - the loader whose Code G974 shows its argument by (hidden: throws);
// - the machine configuration's Mode3 flags the initial cutting assistant presets from (hidden: throws);
// - LoadParameters.LoadAssistantParameters: the values programmed for the assistant's function read into its parameters;
// - the oscillation chips breaker's view-model (its complementary parameter shown or not).
using System;
using System.ComponentModel;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    internal static class FunctionParameterTextComparison
    {
        extension(FunctionParameter)
        {
            /// <summary>True when the parameter's name is the text.</summary>
            public static bool operator ==(FunctionParameter _Parameter, string _Name)
            {
                return _Parameter is null ? _Name is null : _Parameter.ParameterName == _Name;
            }

            public static bool operator !=(FunctionParameter _Parameter, string _Name)
            {
                return !(_Parameter == _Name);
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.LoadParameters
{
    /// <summary>Reads the values programmed for an assistant's function into its parameters.</summary>
    internal static class LoadParameters
    {
        internal static void LoadAssistantParameters(ISOAssistantBase _Assistant)
        {
            _Assistant.InitializeValues(_Assistant.Function, _Assistant.CurrentProgramEditor);
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>The program editor the assistant edits.</summary>
        internal ISOTextEditor.ProgramEditor CurrentProgramEditor
        {
            get { return m_ProgramEditor; }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>The loader of the engraving's letters: its code is hidden (not in this build).</summary>
    public sealed class G974XmlLoader
    {
        public int Code
        {
            get { throw new NotSupportedException("The code of the G974 letter loader is not available."); }
        }
    }

    public partial class G974_AlphabeticalEngravingAssistant
    {
        private readonly G974XmlLoader m_CurrentXmlLoader = new G974XmlLoader();

        /// <summary>The loader of the engraving's letters.</summary>
        protected G974XmlLoader CurrentXmlLoader
        {
            get { return m_CurrentXmlLoader; }
        }
    }

    /// <summary>The management flags of the machine configuration (Mode3).</summary>
    [Flags]
    public enum ManagementMode3
    {
        ECoolantUnit = 1,
    }

    /// <summary>The oscillation chips breaker's view state: whether its complementary parameter is shown.</summary>
    public sealed class OscillationChipsBreakerViewModel : INotifyPropertyChanged
    {
        private bool m_ComplementaryParameter;

        public bool ComplementaryParameter
        {
            get { return m_ComplementaryParameter; }
            set
            {
                m_ComplementaryParameter = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ComplementaryParameter)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public partial class OscillationChipsBreakerAssistant
    {
        private readonly OscillationChipsBreakerViewModel m_EApp = new OscillationChipsBreakerViewModel();

        /// <summary>The assistant's view state.</summary>
        public OscillationChipsBreakerViewModel vm_EApp
        {
            get { return m_EApp; }
        }
    }
}

namespace Obnotec.TISIS.Machine
{
    /// <summary>The configuration of the machine the assistants are made for.</summary>
    internal static class Configuration
    {
        /// <summary>The machine's management flags (hidden: not in this build).</summary>
        public static Obnotec.TISIS.ISOAssistant.Assistants.ManagementMode3 Mode3
        {
            get { throw new NotSupportedException("The machine configuration's Mode3 flags are not available."); }
        }
    }
}
