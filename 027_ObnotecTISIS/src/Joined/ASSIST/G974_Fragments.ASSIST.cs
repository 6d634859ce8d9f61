// The names under which the letter steps of the G974 alphabetical engraving assistant find their
// parameter: the parameter list (Parameters), a parameter by its name (Name), its address (Key) and
// the letter parameters' names.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant
    {
        /// <summary>The name of the third letter's parameter.</summary>
        private const string Letter3 = "Letter3";

        /// <summary>The assistant's parameters (Parameters).</summary>
        private ObservableCollection<AssistantParameter> assistantParametersCollection
        {
            get { return Parameters; }
        }

        /// <summary>The assistant's parameters (Parameters).</summary>
        private ObservableCollection<AssistantParameter> CreateParams
        {
            get { return Parameters; }
        }

        /// <summary>The assistant's parameters (Parameters).</summary>
        private ObservableCollection<AssistantParameter> AssistantParametersDef
        {
            get { return Parameters; }
        }

        /// <summary>The assistant's parameters (Parameters).</summary>
        private IEnumerable<AssistantParameter> GetParameters()
        {
            return Parameters;
        }

        /// <summary>The parameter of the list with the name; null when none has it.</summary>
        private static AssistantParameter FindParameter(IEnumerable<AssistantParameter> _Parameters, string _Name)
        {
            return _Parameters.FirstOrDefault(p => p.Name == _Name);
        }
    }

    internal static partial class G974_Parameters
    {
        /// <summary>The address of the engraving mode list parameter (packed constant: not part of the source).</summary>
        internal static string ISO_ModeListe
        {
            get { throw new NotSupportedException("The G974 mode list address is not available."); }
        }
    }

    /// <summary>Texts of the ISO assistants whose source is hidden.</summary>
    internal static class ISOLocalization
    {
        internal static string SpaceCharacter
        {
            get { throw new NotSupportedException("Text ISOLocalization.SpaceCharacter is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant
{
    public partial class AssistantParameter
    {
        /// <summary>The parameter's definition, compared by name (Name).</summary>
        public string Definition
        {
            get { return Name; }
        }

        /// <summary>The address the parameter writes (Key).</summary>
        public string Symbol
        {
            get { return Key; }
        }

        /// <summary>The output the parameter writes (Key).</summary>
        public string OutputValue
        {
            get { return Key; }
        }

        /// <summary>The parameter's arguments: its address (Key) and value.</summary>
        public AssistantParameter Args
        {
            get { return this; }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    using System.Globalization;

    public partial class G974_AlphabeticalEngravingAssistant
    {
        /// <summary>The programmed argument of a parameter (its value in the program line).</summary>
        private sealed class XArgument
        {
            private readonly string m_Text;

            internal XArgument(string _Text)
            {
                m_Text = _Text;
            }

            /// <summary>The programmed value as a whole number; 0 when it is none.</summary>
            internal int getIntegerValue()
            {
                double value;
                return double.TryParse(m_Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? (int)value : 0;
            }
        }

        private static class Extensions
        {
            /// <summary>The programmed argument of the parameter; null when the program gives it no value.</summary>
            internal static XArgument getXArgument(AssistantParameter _Parameter)
            {
                string text = _Parameter != null && _Parameter.HasValue ? _Parameter.GetValue() : null;
                return string.IsNullOrEmpty(text) ? null : new XArgument(text);
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant
{
    using System.Linq;

    public partial class AssistantParameter
    {
        /// <summary>The parameter is the one at the position in the function's parameter order (ParameterId).</summary>
        public bool IsParameter(int _Number)
        {
            return ParameterId == _Number;
        }

        /// <summary>The parameter's definition: whether its value is already offered as a choice list.</summary>
        public AssistantParameterDefinition BaseParameter
        {
            get { return new AssistantParameterDefinition(this); }
        }
    }

    /// <summary>The definition of an assistant parameter as the letter steps read it.</summary>
    public sealed class AssistantParameterDefinition
    {
        private readonly AssistantParameter m_Parameter;

        internal AssistantParameterDefinition(AssistantParameter _Parameter)
        {
            m_Parameter = _Parameter;
        }

        /// <summary>The value is offered as a list of choices (the choices are set).</summary>
        public bool HasParameterAsOption
        {
            get { return m_Parameter.PossibleValues != null && m_Parameter.PossibleValues.Any(); }
        }
    }
}
