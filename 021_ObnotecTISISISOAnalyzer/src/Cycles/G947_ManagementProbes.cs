/*
 * Interprets the G947 probe macro and reads three required integers: probe number, sensing control
 * type and sensing type. ReadParameters also derives an execution order by adding the probe number
 * to an embedded base value. GenerateBlocks first checks the sensing type. On a match it emits a
 * SetValue call, a SelfHolder0242.Apply call with an embedded double, and a second SetValue call.
 * Otherwise the control type selects one TokenHolder17.SetStatus call. As in G943, TokenHolder50
 * runs before this work and InstanceHolder374 runs after it.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [MacroParameters(LineOrder = 1, KeyName = "N", ParameterName = "ProbeNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G947_N_PTO.png", Description = "ISOAnalyzerManagementProbesProbeNumberDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerManagementProbesProbeNumberName")]
    [MacroParameters(LineOrder = 2, KeyName = "A", ParameterName = "SensingControlType", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G947_A_PTO.png", Description = "ISOAnalyzerManagementProbesSensingControlTypeDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerManagementProbesSensingControlTypeName")]
    [MacroParameters(LineOrder = 3, KeyName = "B", ParameterName = "SensingType", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G947_B_PTO.png", Description = "ISOAnalyzerManagementProbesSensingTypeDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerManagementProbesSensingTypeName")]
    [Function(HelpIdent = "G947", Name = "ISOAnalyzerG947_ManagementProbes")]
    public class G947_ManagementProbes : MacroFunctionBase
    {
        private int probeNumber;
        private int sensingControlType;
        private int sensingType;
        /// <summary>
        /// Derived rather than read: it is set at the end of ReadParameters as an embedded base
        /// plus probeNumber, so probe 3 uses base + 3 and each probe gets its own order.
        /// </summary>
        private int executionOrder;

        public G947_ManagementProbes()
        {
        }
        /// <summary>
        /// A fresh instance per code element keeps the derived executionOrder from leaking between
        /// calls.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var newIntFunction = new G947_ManagementProbes();
            WarehouseBins.Initialize(newIntFunction, _FunctionCodeElement);
            return newIntFunction;
        }
        protected override void InterpreteFunction()
        {
            TokenHolder50.Run(this);
            ReadParameters();
            GenerateBlocks();
            InstanceHolder374.Run(this);
        }
        private void ReadParameters()
        {
            var probeKey = StringResources.ReadString(9092);
            bool? probeFirstFlag = EmbeddedDataReader.ReadInt32(193648) != 0;
            bool? probeSecondFlag = EmbeddedDataReader.ReadInt32(193652) != 0;
            double? firstLimit = null;
            Sentinel114.Assign(ref firstLimit, EmbeddedDataReader.ReadInt32(193656));
            double? secondLimit = null;
            Sentinel114.Assign(ref secondLimit, EmbeddedDataReader.ReadInt32(193660));
            // The probe number uses its own resource key, while the other two parameters reuse the
            // keys that G943 and G945 use for their first and second parameters.
            ParameterReader.Apply(this, ref probeNumber, probeKey, probeFirstFlag, probeSecondFlag, default(double?), firstLimit, secondLimit);

            var controlKey = StringResources.ReadString(4852);
            bool? controlFirstFlag = EmbeddedDataReader.ReadInt32(193664) != 0;
            bool? controlSecondFlag = EmbeddedDataReader.ReadInt32(193668) != 0;
            // The limit variables are reused; here secondLimit is assigned first and passed in the
            // first limit position.
            Sentinel114.Assign(ref secondLimit, EmbeddedDataReader.ReadInt32(193672));
            Sentinel114.Assign(ref firstLimit, EmbeddedDataReader.ReadInt32(193676));
            ParameterReader.Apply(this, ref sensingControlType, controlKey, controlFirstFlag, controlSecondFlag, default(double?), secondLimit, firstLimit);

            var sensingKey = StringResources.ReadString(4855);
            bool? sensingFirstFlag = EmbeddedDataReader.ReadInt32(193680) != 0;
            bool? sensingSecondFlag = EmbeddedDataReader.ReadInt32(193684) != 0;
            // For the third parameter, the limits go back to firstLimit-then-secondLimit order.
            Sentinel114.Assign(ref firstLimit, EmbeddedDataReader.ReadInt32(193688));
            Sentinel114.Assign(ref secondLimit, EmbeddedDataReader.ReadInt32(193692));
            ParameterReader.Apply(this, ref sensingType, sensingKey, sensingFirstFlag, sensingSecondFlag, default(double?), firstLimit, secondLimit);

            // This depends on probeNumber, so it must follow the first Apply call.
            executionOrder = EmbeddedDataReader.ReadInt32(193696) + probeNumber;
        }
        private void GenerateBlocks()
        {
            // The sensing type is tested before the control type, so when it matches, the control
            // type has no effect on the output.
            if (sensingType == EmbeddedDataReader.ReadInt32(193700))
            {
                InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193704), EmbeddedDataReader.ReadInt32(193708), default(double?));
                // The double is applied between the two SetValue calls, so the three calls stay in
                // this sequence.
                SelfHolder0242.Apply(this, EmbeddedDataReader.ReadDouble(193712));
                InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193720), EmbeddedDataReader.ReadInt32(193724), default(double?));
            }
            else if (sensingControlType == EmbeddedDataReader.ReadInt32(193728))
            {
                TokenHolder17.SetStatus(this, executionOrder, EmbeddedDataReader.ReadInt32(193732), default(double?));
            }
            else if (sensingControlType == EmbeddedDataReader.ReadInt32(193736))
            {
                TokenHolder17.SetStatus(this, executionOrder, EmbeddedDataReader.ReadInt32(193740), default(double?));
            }
        }
    }
}
