// Parameters the SwissDT13_5ISO decoders (SyntaxAnalyzer/Language/SwissDT13_5/SwissDT13_5ISO.cs) set on the G908, G923 and G945 cycles by letter
// (`_Code.W.Set(parameter, true)`). The cycles read their parameters by name (MacroFunctionBase.Parameters): setting a
// letter stores the decoded parameter there under that letter.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>A parameter letter of a cycle, as a decoder sets it.</summary>
    public sealed class CycleParameter<T>
    {
        private readonly MacroFunctionBase m_Cycle;
        private readonly string m_Name;

        public CycleParameter(MacroFunctionBase _Cycle, string _Name)
        {
            m_Cycle = _Cycle;
            m_Name = _Name;
        }

        /// <summary>The parameter last set (null while unset).</summary>
        public FunctionParameter<T> Parameter { get; private set; }

        /// <summary>Whether the block programmed the letter.</summary>
        public bool IsSet { get; private set; }

        /// <summary>Stores the decoded parameter on the cycle under the letter.</summary>
        public void Set(FunctionParameter<T> _Parameter, bool _IsSet)
        {
            this.Parameter = _Parameter;
            this.IsSet = _IsSet;
            global::Singletons.ParameterSetter.SetParameter(m_Cycle, m_Name, _Parameter);
        }
    }

    public partial class G908_PP_BASE_ASIA_CoolantManagement
    {
        private CycleParameter<int> m_W, m_K, m_H, m_P, m_F, m_T, m_U;
        public CycleParameter<int> W { get { return m_W ?? (m_W = new CycleParameter<int>(this, "W")); } }
        public CycleParameter<int> K { get { return m_K ?? (m_K = new CycleParameter<int>(this, "K")); } }
        public CycleParameter<int> H { get { return m_H ?? (m_H = new CycleParameter<int>(this, "H")); } }
        public CycleParameter<int> P { get { return m_P ?? (m_P = new CycleParameter<int>(this, "P")); } }
        public CycleParameter<int> F { get { return m_F ?? (m_F = new CycleParameter<int>(this, "F")); } }
        public CycleParameter<int> T { get { return m_T ?? (m_T = new CycleParameter<int>(this, "T")); } }
        public CycleParameter<int> U { get { return m_U ?? (m_U = new CycleParameter<int>(this, "U")); } }
    }

    public partial class G923_PP_BASE_BasicExtractor_Management
    {
        private CycleParameter<double> m_S;
        public CycleParameter<double> S { get { return m_S ?? (m_S = new CycleParameter<double>(this, "S")); } }
    }

    public partial class G945_PP_DT_CleaningBackSpindleManagement
    {
        private CycleParameter<int> m_W, m_C, m_V, m_S, m_P;
        private CycleParameter<double> m_L, m_R;
        public CycleParameter<int> W { get { return m_W ?? (m_W = new CycleParameter<int>(this, "W")); } }
        public CycleParameter<int> C { get { return m_C ?? (m_C = new CycleParameter<int>(this, "C")); } }
        public CycleParameter<int> V { get { return m_V ?? (m_V = new CycleParameter<int>(this, "V")); } }
        public CycleParameter<int> S { get { return m_S ?? (m_S = new CycleParameter<int>(this, "S")); } }
        public CycleParameter<int> P { get { return m_P ?? (m_P = new CycleParameter<int>(this, "P")); } }
        public CycleParameter<double> L { get { return m_L ?? (m_L = new CycleParameter<double>(this, "L")); } }
        public CycleParameter<double> R { get { return m_R ?? (m_R = new CycleParameter<double>(this, "R")); } }
    }
}
