// Parameters the Swiss dialects' decoders store on function classes that do not declare them, either as decoded
// (a FunctionParameter) or as a default value the decoder writes when the block did not program it.
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>A parameter a dialect decoded for a function, or the default value it wrote for it.</summary>
    public partial class DecodedParameter<T>
    {
        public DecodedParameter(FunctionParameter<T> _Parameter)
        {
            this.Parameter = _Parameter;
        }

        /// <summary>The decoded parameter; its name is the address it was decoded from (none for a default value).</summary>
        public FunctionParameter<T> Parameter { get; }

        public static implicit operator DecodedParameter<T>(FunctionParameter<T> _Parameter)
        {
            return new DecodedParameter<T>(_Parameter);
        }

        /// <summary>A default value written by the decoder, not read from the block.</summary>
        public static implicit operator DecodedParameter<T>(T _Value)
        {
            return new DecodedParameter<T>(new FunctionParameter<T>(null, _Value));
        }
    }

    internal static class DecodedParameterJoins
    {
        /// <summary>
        /// True when the function holds a parameter decoded from that address: one of its FunctionParameter or
        /// DecodedParameter properties carries a parameter of that name (GetFunctionParameter names a decoded parameter
        /// after its address).
        /// </summary>
        public static bool IsParameterProgrammed(this IInterpretableFunction _Function, string _Address)
        {
            foreach (PropertyInfo lProperty in _Function.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (lProperty.GetIndexParameters().Length != 0)
                {
                    continue;
                }
                object lValue = lProperty.GetValue(_Function);
                FunctionParameter lParameter = lValue as FunctionParameter;
                if (lParameter == null && lValue != null && lValue.GetType().IsGenericType && lValue.GetType().GetGenericTypeDefinition() == typeof(DecodedParameter<>))
                {
                    lParameter = (FunctionParameter)lValue.GetType().GetProperty(nameof(DecodedParameter<int>.Parameter)).GetValue(lValue);
                }
                if (lParameter != null && lParameter.ParameterName == _Address)
                {
                    return true;
                }
            }
            return false;
        }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class ToolIndexing
    {
        // SwissNanoISO: the addresses of the tool-change block.
        public DecodedParameter<int> TEscape { get; set; }
        public DecodedParameter<int> MEscape { get; set; }
        public DecodedParameter<int> HEscape { get; set; }
        public DecodedParameter<int> DEscape { get; set; }
        public DecodedParameter<int> ScrewNut { get; set; }
        public DecodedParameter<int> ToolChangeBegin { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    public partial class SetSpindleRotationSpeedTapping
    {
        private int m_SpindleSelection;
        private bool m_SpindleSelectionProgrammed;

        /// <summary>Spindle selection codes of the S operators of SwissNanoISO (hidden values).</summary>
        public static class EnumSpindleSelection
        {
            public static int EOS_SPINDLE_SELECTION_OPERATOR_G { get { throw NotAvailable("EOS_SPINDLE_SELECTION_OPERATOR_G"); } }
            public static int EOS_SPINDLE_SELECTION_OPERATOR_M { get { throw NotAvailable("EOS_SPINDLE_SELECTION_OPERATOR_M"); } }
            public static int EOS_SPINDLE_SELECTION_OPERATOR_P { get { throw NotAvailable("EOS_SPINDLE_SELECTION_OPERATOR_P"); } }

            private static System.NotSupportedException NotAvailable(string _Name)
            {
                return new System.NotSupportedException("The value of EnumSpindleSelection." + _Name + " is not determined.");
            }
        }

        // SwissNanoISO: the spindle selection of the S operator, its speed and the short axis displacement.
        public int SpindleSelection
        {
            get { return this.m_SpindleSelection; }
            set { this.m_SpindleSelection = value; this.m_SpindleSelectionProgrammed = true; }
        }
        public DecodedParameter<int> SelectionSpeed { get; set; }
        public DecodedParameter<int> ShortAxisDisp { get; set; }

        /// <summary>True once an S operator set the spindle selection.</summary>
        public bool IsOperatorSIsParameterProgrammed() { return this.m_SpindleSelectionProgrammed; }

        /// <summary>True once an S operator set the selection speed.</summary>
        public bool IsOperatorSPIsParameterProgrammed() { return this.SelectionSpeed != null; }
    }
}
