// Parameters the Swiss dialects' decoders store on the cycles they register (G908, G923, G945 ...) under names the
// cycles do not declare. The cycles' own interpretation reads their parameters by name (MacroFunctionBase.Parameters)
// and does not read these; they are kept on the cycle as the decoder wrote them.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>A variable of a cycle filled by a decoder: the decoded parameter.</summary>
    public class CycleVariable
    {
        public FunctionParameter Value { get; set; }

        public static implicit operator CycleVariable(FunctionParameter _Parameter)
        {
            return new CycleVariable { Value = _Parameter };
        }

        /// <summary>Compares the decoded value with a number (a negative value selects the coolant channel).</summary>
        public static bool operator <(CycleVariable _Variable, double _Number) { return Convert.ToDouble(_Variable.Value.Value) < _Number; }

        public static bool operator >(CycleVariable _Variable, double _Number) { return Convert.ToDouble(_Variable.Value.Value) > _Number; }
    }

    /// <summary>Variables of a cycle by name; reading a name not stored yet stores an empty variable under it.</summary>
    public class CycleVariables : Dictionary<string, CycleVariable>
    {
        public new CycleVariable this[string _Name]
        {
            get
            {
                CycleVariable lVariable;
                if (!this.TryGetValue(_Name, out lVariable))
                {
                    lVariable = new CycleVariable();
                    base[_Name] = lVariable;
                }
                return lVariable;
            }
            set { base[_Name] = value; }
        }
    }

    public partial class G908_PP_BASE_ASIA_CoolantManagement
    {
        /// <summary>Name of the P10 parameter of the SwissGT26 coolant block.</summary>
        public const string ParameterName_P10 = "P10";

        public CycleVariables Variables { get; } = new CycleVariables();
        public bool CoolantChannel { get; set; }

        // SwissDT26SII_ISO_C: the codes of each coolant group, as "letter + value".
        public List<string> Refrigeration { get; } = new List<string>();
        public List<string> TwoPressuresRefrigeration { get; } = new List<string>();
        public List<string> ExtendedRefrigeration { get; } = new List<string>();
        public List<string> Pressure { get; } = new List<string>();
        public List<string> Stop { get; } = new List<string>();
        public List<string> SoluableOil { get; } = new List<string>();
        public List<string> AirBlow { get; } = new List<string>();
        public List<string> FluxManagement { get; } = new List<string>();
        public List<string> NozzleArmCentralization { get; } = new List<string>();
        public List<string> RefrigerationConductLavation { get; } = new List<string>();

        // SwissDT38_5ISO_C
        public FunctionParameter<double> SParameterDecodingResult { get; set; }
        public bool ExternalCoolant { get; set; }
        public bool CentreFront { get; set; }
        public bool CentreRear { get; set; }
        public bool ForwardFront { get; set; }
        public bool ForwardRear { get; set; }

        /// <summary>Stores a decoded parameter of the cycle under its name (<see cref="Macros.MacroFunctionBase.Parameters"/>).</summary>
        public void SetFunctionParameter(IInterpretableFunction _Function, string _Name, FunctionParameter _Parameter)
        {
            Singletons.ParameterSetter.SetParameter(this, _Name, _Parameter);
        }
    }

    public partial class G923_PP_BASE_BasicExtractor_Management
    {
        public CycleVariables Variables { get; } = new CycleVariables();
        public bool CoolantChannel { get; set; }
        public FunctionParameter<int> P10 { get; set; }
        public FunctionParameter<double> Z { get; set; }
        public FunctionParameter<int> ExtractorSpeed { get; set; }
        public List<string> PartNumber { get; } = new List<string>();
        public FunctionParameter<double> SParameterDecodingResult { get; set; }

        // SwissNanoISO
        public FunctionParameter<double> m_Xc { get; set; }
        public FunctionParameter<double> m_XValveopeningCS1 { get; set; }

        // SwissDT26_6TWISO: parameter names (hidden values) and the settings the coolant setters fill.
        public static string PP_327_REFROIDISSEUR_CIRCUIT_253_NAME { get { throw new NotSupportedException("The value of G923_PP_BASE_BasicExtractor_Management.PP_327_REFROIDISSEUR_CIRCUIT_253_NAME is not determined."); } }
        public static string N3033_PAS_ANGLE_NAME { get { throw new NotSupportedException("The value of G923_PP_BASE_BasicExtractor_Management.N3033_PAS_ANGLE_NAME is not determined."); } }
        public IDictionary<string, FunctionParameter> FunctionModifierSettings { get; } = new Dictionary<string, FunctionParameter>();

        /// <summary>Stores the coolant control word in the settings of the cycle, under the name of the coolant circuit parameter.</summary>
        public static void SetCoolantCtrlWord(IDictionary<string, FunctionParameter> _Settings, FunctionParameter<int> _Value)
        {
            _Settings[PP_327_REFROIDISSEUR_CIRCUIT_253_NAME] = _Value;
        }
    }

    public partial class G945_PP_CTGT_CleaningBackSpindleManagement
    {
        public CycleVariables Variables { get; } = new CycleVariables();
        public bool CoolantChannel { get; set; }
        public FunctionParameter<int> P10 { get; set; }
        public FunctionParameter<double> Z { get; set; }
    }

    public partial class G945_PP_SwissNano_CleaningBackSpindleManagement
    {
        // SwissNanoISO
        public DecodedParameter<int> CleaningBackSpindleLength { get; set; }
        public DecodedParameter<int> FlowRateRate { get; set; }
        public DecodedParameter<int> CleaningBackSpindleSpeed { get; set; }
        public DecodedParameter<double> StepFeedRate { get; set; }
        public DecodedParameter<int> StepLength { get; set; }
        public DecodedParameter<double> StepGap { get; set; }
    }

    public partial class G908_PP_SwissNano_CoolantManagement
    {
        // SwissNanoISO
        public DecodedParameter<int> CoolamentSystem { get; set; }
        public DecodedParameter<double> m_Xc { get; set; }
        public DecodedParameter<double> m_Yc { get; set; }
        public DecodedParameter<double> m_Zc { get; set; }
        public DecodedParameter<double> m_YValveopeningCS1 { get; set; }
        public DecodedParameter<double> m_XValveopeningCS1 { get; set; }
    }

    public partial class G945_PP_DT_CleaningBackSpindleManagement
    {
        public CycleVariables Variables { get; } = new CycleVariables();
        public FunctionParameter<int> GroupCleaningNumber { get; set; }
        public FunctionParameter<int> NumberOfCleaningTimes { get; set; }
        public IDictionary<string, FunctionParameter> FunctionModifierSettings { get; } = new Dictionary<string, FunctionParameter>();
        public FunctionParameter<double> SParameterDecodingResult { get; set; }
    }
}
