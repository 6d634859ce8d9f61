/*
 * Interprets a program-initialisation cutting function against the current interpretation data. It
 * reads mode values, drill and tool numbers and knob values, looks up a tool length in the
 * channel's tool table, and then computes a fixed sequence of derived values, storing each one
 * through SingletonHolder0652.Store. It checks a limit against a required length and adds an
 * exception to the result instead of throwing. It then interprets a G54 origin shift and copies
 * that shift's action blocks into this result. InversingFactor is an integer multiplier that
 * several stored values depend on, so it must be set before Interprete runs, and CreateInstance
 * builds fresh instances from a code element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Program initialisation.
    /// </summary>
    [Function(ShortName = "ISOAnalyzerProgramInitialisationC1FunctionShortName", Description = "ISOAnalyzerProgramInitialisationC1FunctionDescription", Name = "ISOAnalyzerProgramInitialisationC1FunctionName", HelpIdent = "G900")]
    public partial class ProgramInitialisationCuttingC1 : SimpleFunction
    {
        /// <summary>
        /// Backing field for InversingFactor. It is never set in this class, so it stays 0 until a
        /// caller assigns it. With 0, the correction term in the adjusted tool length drops out,
        /// and the stored end position and final difference both become 0.
        /// </summary>
        int inversingFactor;

        /// <summary>
        /// Builds an instance whose InversingFactor starts at 0; CreateInstance uses this
        /// constructor for every new element it returns.
        /// </summary>
        public ProgramInitialisationCuttingC1()
        {

            // Passes the new instance to SelfHolder0232.Declare together with an integer read from
            // embedded data, before any property is set.
            SelfHolder0232.Declare(this, EmbeddedDataReader.GetInt(109488));

        }

        /// <summary>
        /// Exposes the multiplier with no validation, so any int, including negative values and 0,
        /// is accepted and used as it stands in the arithmetic below.
        /// </summary>
        public int InversingFactor
        {
            get { return inversingFactor; }
            set { inversingFactor = value; }
        }


        /// <summary>
        /// Interprete this element
        /// </summary>
        /// <param name="_InterpretationData"></param>
        /// <returns></returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // One result object collects the action blocks and any limit-check exceptions from
            // this call, and it is the only element of the returned list.
            InterpreterResult result = new InterpreterResult();
            SelfInstanceHolder041.Assign(result, this);
            // The start capture is taken before any Store call and the end capture after the last
            // one, so the two bracket every value this method writes.
            SelfInstanceHolder086.SetStart(result, InstanceHolder0404.Capture(_InterpretationData));

            // Mode is later compared with embedded doubles using exact equality, so a mode value
            // differing only by rounding selects the default branches.
            double mode = ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18518), EmbeddedDataReader.GetDouble(107460));
            // Evaluate returns a double and the cast truncates toward zero, for example 3.9
            // becomes 3 and -1.5 becomes -1. Every QueueHolder.Evaluate call in this method
            // follows one pattern: an int and a double read from embedded data, plus two flags
            // formed by comparing embedded ints with zero.
            int DrillNumber = (int)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107468), EmbeddedDataReader.GetDouble(107472), EmbeddedDataReader.GetInt(107480) != 0, EmbeddedDataReader.GetInt(107484) != 0);
            int ToolNumber = (int)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107488), EmbeddedDataReader.GetDouble(107492), EmbeddedDataReader.GetInt(107500) != 0, EmbeddedDataReader.GetInt(107504) != 0);

            // The default tool length stays in force whenever the tool key is missing from the
            // table, no axis register is found, or the register's parameter key is absent from the
            // tool's parameters.
            double toolLength = EmbeddedDataReader.GetDouble(107508);
            // The same correction value is used twice, multiplied by InversingFactor for one
            // stored value and unmultiplied inside the absolute value in the mode-dependent
            // branch.
            double correction = ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18831), EmbeddedDataReader.GetDouble(107516));

            // Determination of the tool used
            IDictionary<int, ToolInformation> toolTable = ToolDictionarySource.GetToolTable(InstanceHolder0515.GetChannelMap(_InterpretationData));
            // The table key combines drill and tool as DrillNumber times an embedded factor plus
            // ToolNumber. For example, with a factor of 100, drill 2 and tool 5 would give key
            // 205.
            if (toolTable.ContainsKey(DrillNumber * EmbeddedDataReader.GetInt(107524) + ToolNumber))
            {
                // Geometry parameters for the chosen tool are keyed by string, and the key is
                // taken from an axis register value below.
                IDictionary<string, GeometryValues> parameters = InstanceHolder156.GetParameters(toolTable[DrillNumber * EmbeddedDataReader.GetInt(107528) + ToolNumber]);
                // The first path looks for an axis in an embedded direction on the channel built
                // from the selected machine and spindle. If none is found, the else branch
                // searches the machine channel's axes by tool parameter instead.
                if (InstanceHolder275.FindAxis(SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(_InterpretationData), Sentinel5.SelectSpindle(_InterpretationData)), (EnumAxisDirection)EmbeddedDataReader.GetInt(107532)) != null)
                {
                    // The register for the spindle in that direction supplies a value whose key
                    // names the tool parameter to read.
                    string parameter = SingletonHolder0084.GetKey(SelfHolder023.GetRegisterValue(SingletonHolder0945.GetAxisRegister(_InterpretationData, Sentinel5.SelectSpindle(_InterpretationData), (EnumAxisDirection)EmbeddedDataReader.GetInt(107536))));
                    // A register whose key is not among the tool's parameters leaves the default
                    // tool length unchanged rather than failing.
                    if (parameters.ContainsKey(parameter))
                    {
                        toolLength = InstanceHolder836.GetValue(parameters[parameter]);
                    }
                }
                else
                {
                    // FirstOrDefault on a sequence of KeyValuePair returns a default pair when no
                    // axis matches, so axisLen is null in that case. No register is looked up for
                    // a null axis.
                    KeyValuePair<string, Axis> axisKV = SingletonHolder83.GetChannelAxes(MaterialHolder.GetChannel(Rue.GetMachine(InstanceHolder0515.GetChannelMap(_InterpretationData)), EmbeddedDataReader.GetInt(107540)))
                        .FirstOrDefault((cc) => (int)Steppe.GetToolParameter(cc.Value) == EmbeddedDataReader.GetInt(274004));
                    Axis axisLen = axisKV.Value;
                    AxisRegister axisRegister = axisLen == null ? null : LayoutHolder.FindRegister(_InterpretationData, SpriteHolder.GetDriveValue(axisLen), SingletonHolder0084.GetKey(axisLen));
                    // FindRegister can also yield null for a real axis, and both null cases skip
                    // the lookup and keep the default tool length.
                    if (axisRegister != null)
                    {
                        string parameter = SingletonHolder0084.GetKey(SelfHolder023.GetRegisterValue(axisRegister));
                        if (parameters.ContainsKey(parameter))
                        {
                            toolLength = InstanceHolder836.GetValue(parameters[parameter]);
                        }
                    }
                }
            }

            // The first stored value is the sum of two evaluated values. Store's third argument is
            // a flag built by comparing an embedded int with zero, and each Store below follows
            // the same pattern.
            VariableValue value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(107544),
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107548), EmbeddedDataReader.GetDouble(107552), EmbeddedDataReader.GetInt(107560) != 0, EmbeddedDataReader.GetInt(107564) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107568), EmbeddedDataReader.GetDouble(107572), EmbeddedDataReader.GetInt(107580) != 0, EmbeddedDataReader.GetInt(107584) != 0));
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(107588) != 0);

            // The stored value is a plain sum of six evaluated terms, in which each term keeps its
            // own sign.
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(107592),
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107596), EmbeddedDataReader.GetDouble(107600), EmbeddedDataReader.GetInt(107608) != 0, EmbeddedDataReader.GetInt(107612) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107616), EmbeddedDataReader.GetDouble(107620), EmbeddedDataReader.GetInt(107628) != 0, EmbeddedDataReader.GetInt(107632) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107636), EmbeddedDataReader.GetDouble(107640), EmbeddedDataReader.GetInt(107648) != 0, EmbeddedDataReader.GetInt(107652) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107656), EmbeddedDataReader.GetDouble(107660), EmbeddedDataReader.GetInt(107668) != 0, EmbeddedDataReader.GetInt(107672) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107676), EmbeddedDataReader.GetDouble(107680), EmbeddedDataReader.GetInt(107688) != 0, EmbeddedDataReader.GetInt(107692) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107696), EmbeddedDataReader.GetDouble(107700), EmbeddedDataReader.GetInt(107708) != 0, EmbeddedDataReader.GetInt(107712) != 0));
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(107716) != 0);

            // Unary minus binds only to the first term, so this computes -a + b + c. For example,
            // a=10, b=3, c=2 gives -5.
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(107720),
                -QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107724), EmbeddedDataReader.GetDouble(107728), EmbeddedDataReader.GetInt(107736) != 0, EmbeddedDataReader.GetInt(107740) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107744), EmbeddedDataReader.GetDouble(107748), EmbeddedDataReader.GetInt(107756) != 0, EmbeddedDataReader.GetInt(107760) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107764), EmbeddedDataReader.GetDouble(107768), EmbeddedDataReader.GetInt(107776) != 0, EmbeddedDataReader.GetInt(107780) != 0));
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(107784) != 0);

            // Only the first term is negated and then b is added, so this computes -a + b - c - d
            // - e - f. For example, 1, 8, 2, 1, 1, 1 gives 2.
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(107788),
                -QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107792), EmbeddedDataReader.GetDouble(107796), EmbeddedDataReader.GetInt(107804) != 0, EmbeddedDataReader.GetInt(107808) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107812), EmbeddedDataReader.GetDouble(107816), EmbeddedDataReader.GetInt(107824) != 0, EmbeddedDataReader.GetInt(107828) != 0) -
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107832), EmbeddedDataReader.GetDouble(107836), EmbeddedDataReader.GetInt(107844) != 0, EmbeddedDataReader.GetInt(107848) != 0) -
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107852), EmbeddedDataReader.GetDouble(107856), EmbeddedDataReader.GetInt(107864) != 0, EmbeddedDataReader.GetInt(107868) != 0) -
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107872), EmbeddedDataReader.GetDouble(107876), EmbeddedDataReader.GetInt(107884) != 0, EmbeddedDataReader.GetInt(107888) != 0) -
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107892), EmbeddedDataReader.GetDouble(107896), EmbeddedDataReader.GetInt(107904) != 0, EmbeddedDataReader.GetInt(107908) != 0));
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(107912) != 0);

            // Math.Abs drops the sign of the first term only, so -4 and 4 both contribute 4 while
            // the other four terms keep their signs.
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(107916),
                Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107920), EmbeddedDataReader.GetDouble(107924), EmbeddedDataReader.GetInt(107932) != 0, EmbeddedDataReader.GetInt(107936) != 0)) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107940), EmbeddedDataReader.GetDouble(107944), EmbeddedDataReader.GetInt(107952) != 0, EmbeddedDataReader.GetInt(107956) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107960), EmbeddedDataReader.GetDouble(107964), EmbeddedDataReader.GetInt(107972) != 0, EmbeddedDataReader.GetInt(107976) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(107980), EmbeddedDataReader.GetDouble(107984), EmbeddedDataReader.GetInt(107992) != 0, EmbeddedDataReader.GetInt(107996) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108000), EmbeddedDataReader.GetDouble(108004), EmbeddedDataReader.GetInt(108012) != 0, EmbeddedDataReader.GetInt(108016) != 0));
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(108020) != 0);

            // The raw tool length is stored before any correction is applied, whether it came from
            // the table or from the default.
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(108024), toolLength);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(108028) != 0);

            // The adjusted length is toolLength + correction × InversingFactor. For example, 50 +
            // 0.2 × (-1) gives 49.8, and with a factor of 0 it equals the raw tool length.
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(108032), toolLength + correction * InversingFactor);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(108036) != 0);

            double computedValue;
            // A truncated evaluated value compared with an embedded int selects between two
            // formula families, and each family then has its own fallback branch.
            if ((int)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108040), EmbeddedDataReader.GetDouble(108044), EmbeddedDataReader.GetInt(108052) != 0, EmbeddedDataReader.GetInt(108056) != 0) == EmbeddedDataReader.GetInt(108060))
            {
                // The condition is negated, so the formula applies when a is not greater than b −
                // c. If any operand is NaN, the > comparison is false, so the formula branch is
                // taken.
                if (!(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108064), EmbeddedDataReader.GetDouble(108068), EmbeddedDataReader.GetInt(108076) != 0, EmbeddedDataReader.GetInt(108080) != 0) >
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108084), EmbeddedDataReader.GetDouble(108088), EmbeddedDataReader.GetInt(108096) != 0, EmbeddedDataReader.GetInt(108100) != 0) -
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108104), EmbeddedDataReader.GetDouble(108108), EmbeddedDataReader.GetInt(108116) != 0, EmbeddedDataReader.GetInt(108120) != 0)))
                {
                    // InstanceHolder0026.Calculate receives the scaled difference and an embedded
                    // double. Its result is divided by an embedded double times an evaluated
                    // value, and then a further evaluated value divided by an embedded double is
                    // added. A zero divisor gives infinity or NaN rather than an exception.
                    computedValue = InstanceHolder0026.Calculate((QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108124), EmbeddedDataReader.GetDouble(108128), EmbeddedDataReader.GetInt(108136) != 0, EmbeddedDataReader.GetInt(108140) != 0) -
                        QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108144), EmbeddedDataReader.GetDouble(108148), EmbeddedDataReader.GetInt(108156) != 0, EmbeddedDataReader.GetInt(108160) != 0)) * EmbeddedDataReader.GetDouble(108164), EmbeddedDataReader.GetDouble(108172)) /
                        (EmbeddedDataReader.GetDouble(108180) * QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108188), EmbeddedDataReader.GetDouble(108192), EmbeddedDataReader.GetInt(108200) != 0, EmbeddedDataReader.GetInt(108204) != 0)) +
                        QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108208), EmbeddedDataReader.GetDouble(108212), EmbeddedDataReader.GetInt(108220) != 0, EmbeddedDataReader.GetInt(108224) != 0) / EmbeddedDataReader.GetDouble(108228);
                }
                else
                {
                    // The fallback stores the evaluated value unchanged in this family.
                    computedValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108236), EmbeddedDataReader.GetDouble(108240), EmbeddedDataReader.GetInt(108248) != 0, EmbeddedDataReader.GetInt(108252) != 0);
                }
            }
            else
            {
                // This family divides the compared operand by an embedded double before the same
                // negated comparison.
                if (!(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108256), EmbeddedDataReader.GetDouble(108260), EmbeddedDataReader.GetInt(108268) != 0, EmbeddedDataReader.GetInt(108272) != 0) / EmbeddedDataReader.GetDouble(108276) >
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108284), EmbeddedDataReader.GetDouble(108288), EmbeddedDataReader.GetInt(108296) != 0, EmbeddedDataReader.GetInt(108300) != 0) -
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108304), EmbeddedDataReader.GetDouble(108308), EmbeddedDataReader.GetInt(108316) != 0, EmbeddedDataReader.GetInt(108320) != 0)))
                {
                    // Division is left-associative, so x / p / q equals x / (p × q). The
                    // denominator here also divides the evaluated value by an embedded double
                    // before multiplying.
                    computedValue = InstanceHolder0026.Calculate((QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108324), EmbeddedDataReader.GetDouble(108328), EmbeddedDataReader.GetInt(108336) != 0, EmbeddedDataReader.GetInt(108340) != 0) -
                        QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108344), EmbeddedDataReader.GetDouble(108348), EmbeddedDataReader.GetInt(108356) != 0, EmbeddedDataReader.GetInt(108360) != 0)) * EmbeddedDataReader.GetDouble(108364), EmbeddedDataReader.GetDouble(108372)) /
                        (EmbeddedDataReader.GetDouble(108380) * QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108388), EmbeddedDataReader.GetDouble(108392), EmbeddedDataReader.GetInt(108400) != 0, EmbeddedDataReader.GetInt(108404) != 0) / EmbeddedDataReader.GetDouble(108408)) +
                        QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108416), EmbeddedDataReader.GetDouble(108420), EmbeddedDataReader.GetInt(108428) != 0, EmbeddedDataReader.GetInt(108432) != 0) / EmbeddedDataReader.GetDouble(108436) / EmbeddedDataReader.GetDouble(108444);
                }
                else
                {
                    // The fallback in this family scales the evaluated value by an embedded
                    // divisor.
                    computedValue = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108452), EmbeddedDataReader.GetDouble(108456), EmbeddedDataReader.GetInt(108464) != 0, EmbeddedDataReader.GetInt(108468) != 0) / EmbeddedDataReader.GetDouble(108472);
                }
            }
            // All four branches assign computedValue, so a single Store records whichever formula
            // was chosen.
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(108480), computedValue);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(108484) != 0);

            // This branch covers the three modes compared here. The else branch runs for every
            // other mode.
            if (mode == EmbeddedDataReader.GetDouble(108488) || mode == EmbeddedDataReader.GetDouble(108496) || mode == EmbeddedDataReader.GetDouble(108504))
            {
                // In the three listed modes a constant from embedded data is stored. The else
                // branch creates its value under an id read from a separate offset.
                value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(108512), EmbeddedDataReader.GetDouble(108516));
            }
            else
            {
                // The value is |toolLength + correction| − |a| + b, where correction is not
                // multiplied by InversingFactor. For example, 50, −2, −3 and 1 give 48 − 3 + 1 =
                // 46.
                value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(108524), Math.Abs(toolLength + correction) -
                    Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108528), EmbeddedDataReader.GetDouble(108532), EmbeddedDataReader.GetInt(108540) != 0, EmbeddedDataReader.GetInt(108544) != 0)) +
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108548), EmbeddedDataReader.GetDouble(108552), EmbeddedDataReader.GetInt(108560) != 0, EmbeddedDataReader.GetInt(108564) != 0));
            }
            // A single Store records whichever branch value was built.
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(108568) != 0);

            // baseSum is stored, and it also feeds both the position formula and the required
            // length in the limit check.
            double baseSum = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108572), EmbeddedDataReader.GetDouble(108576), EmbeddedDataReader.GetInt(108584) != 0, EmbeddedDataReader.GetInt(108588) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108592), EmbeddedDataReader.GetDouble(108596), EmbeddedDataReader.GetInt(108604) != 0, EmbeddedDataReader.GetInt(108608) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108612), EmbeddedDataReader.GetDouble(108616), EmbeddedDataReader.GetInt(108624) != 0, EmbeddedDataReader.GetInt(108628) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108632), EmbeddedDataReader.GetDouble(108636), EmbeddedDataReader.GetInt(108644) != 0, EmbeddedDataReader.GetInt(108648) != 0);
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(108652), baseSum);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(108656) != 0);

            // The formula reduces to a + b + baseSum × (k − 1). With k = 1 the baseSum terms
            // cancel, while baseSum 10 and k = 3 adds 20.
            double position = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108660), EmbeddedDataReader.GetDouble(108664), EmbeddedDataReader.GetInt(108672) != 0, EmbeddedDataReader.GetInt(108676) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108680), EmbeddedDataReader.GetDouble(108684), EmbeddedDataReader.GetInt(108692) != 0, EmbeddedDataReader.GetInt(108696) != 0) +
                baseSum * QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108700), EmbeddedDataReader.GetDouble(108704), EmbeddedDataReader.GetInt(108712) != 0, EmbeddedDataReader.GetInt(108716) != 0) - baseSum;
            // Allowance is added to the position only in three modes, but the limit check below
            // uses it in its own mode tests regardless.
            double allowance = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108720), EmbeddedDataReader.GetDouble(108724), EmbeddedDataReader.GetInt(108732) != 0, EmbeddedDataReader.GetInt(108736) != 0);
            if (mode == EmbeddedDataReader.GetDouble(108740) || mode == EmbeddedDataReader.GetDouble(108748) || mode == EmbeddedDataReader.GetDouble(108756))
            {
                position += allowance;
            }
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(108764), position);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(108768) != 0);

            double limit = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108772), EmbeddedDataReader.GetDouble(108776), EmbeddedDataReader.GetInt(108784) != 0, EmbeddedDataReader.GetInt(108788) != 0);
            // Count is truncated toward zero before it multiplies baseSum, so 2.7 counts as 2.
            int count = (int)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108792), EmbeddedDataReader.GetDouble(108796), EmbeddedDataReader.GetInt(108804) != 0, EmbeddedDataReader.GetInt(108808) != 0);
            double reserve = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108812), EmbeddedDataReader.GetDouble(108816), EmbeddedDataReader.GetInt(108824) != 0, EmbeddedDataReader.GetInt(108828) != 0);
            // The spindle mode is a truncated knob value that decides whether the limit check runs
            // at all.
            int spindleMode = (int)ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(19218), EmbeddedDataReader.GetDouble(108832));
            // deviation = |a| − f × (b − knob). It can be negative, and a negative value raises
            // the threshold in the second checked mode and lowers the end position in the else
            // branch further down.
            double deviation = Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108840), EmbeddedDataReader.GetDouble(108844), EmbeddedDataReader.GetInt(108852) != 0, EmbeddedDataReader.GetInt(108856) != 0)) -
                EmbeddedDataReader.GetDouble(108860) * (QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108868), EmbeddedDataReader.GetDouble(108872), EmbeddedDataReader.GetInt(108880) != 0, EmbeddedDataReader.GetInt(108884) != 0) -
                ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18881), EmbeddedDataReader.GetDouble(108888)));
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(108896), deviation);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(108900) != 0);

            // required = baseSum × count + reserve. For example, 10 × 3 + 5 = 35.
            double required = baseSum * count + reserve;
            // The check runs only when the spindle mode is at or below an embedded threshold, and
            // above it no limit error is ever raised.
            if (spindleMode <= EmbeddedDataReader.GetInt(108904))
            {
                // Each mode compares limit with a different threshold. For example, with limit 40,
                // required 35 and allowance 8, this mode reports an error (40 < 43), while the
                // next one with deviation 4 does not (40 < 39 is false).
                if (mode == EmbeddedDataReader.GetDouble(108908))
                {
                    if (limit < required + allowance)
                    {
                        // The error is appended to the result's exception list rather than thrown,
                        // so every later Store and the origin shift still run.
                        List<InterpreterException> errors = SelfHolder0892.GetExceptions(result);
                        InterpreterException ex = new InterpreterException(StringResources.GetMessage(19887), null);
                        // Attaching this function's source lets the error be traced back to the
                        // code element that produced it.
                        InstanceHolder562.SetSource(ex, Sentinel52.GetSource(this));
                        errors.Add(ex);
                    }
                }
                else if (mode == EmbeddedDataReader.GetDouble(108916))
                {
                    // Subtracting deviation means a positive deviation relaxes the check and a
                    // negative one tightens it.
                    if (limit < required + allowance - deviation)
                    {
                        List<InterpreterException> errors = SelfHolder0892.GetExceptions(result);
                        InterpreterException ex = new InterpreterException(StringResources.GetMessage(19887), null);
                        InstanceHolder562.SetSource(ex, Sentinel52.GetSource(this));
                        errors.Add(ex);
                    }
                }
                else if (limit < required)
                {
                    // All three failing branches add an exception with the same message key and
                    // source.
                    List<InterpreterException> errors = SelfHolder0892.GetExceptions(result);
                    InterpreterException ex = new InterpreterException(StringResources.GetMessage(19887), null);
                    InstanceHolder562.SetSource(ex, Sentinel52.GetSource(this));
                    errors.Add(ex);
                }
            }

            // The angle knob decides whether zCorrection is derived from the angle and the
            // correction or taken from an evaluated value.
            double angle = ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18856), EmbeddedDataReader.GetDouble(108924));
            double zCorrection;
            // The comparison uses |angle|, so positive and negative angles of equal size take the
            // same branch.
            if (Math.Abs(angle) > EmbeddedDataReader.GetDouble(108932))
            {
                // The angle is scaled by an embedded ratio before InstanceHolder0026.Invert, and
                // the product with an embedded factor and correction is negated.
                zCorrection = -(EmbeddedDataReader.GetDouble(108940) * InstanceHolder0603.Invert(angle * EmbeddedDataReader.GetDouble(108948) / EmbeddedDataReader.GetDouble(108956)) * correction);
            }
            else
            {
                zCorrection = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108964), EmbeddedDataReader.GetDouble(108968), EmbeddedDataReader.GetInt(108976) != 0, EmbeddedDataReader.GetInt(108980) != 0);
            }
            // Because extra is an absolute value, it can only increase zCorrection, and it does so
            // only when it exceeds an embedded threshold.
            double extra = Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(108984), EmbeddedDataReader.GetDouble(108988), EmbeddedDataReader.GetInt(108996) != 0, EmbeddedDataReader.GetInt(109000) != 0));
            if (extra > EmbeddedDataReader.GetDouble(109004))
            {
                zCorrection += extra;
            }
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(109012), zCorrection);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(109016) != 0);

            // The retraction value is built first, and the two conditions below may each replace
            // it before the single Store.
            double retraction = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109020), EmbeddedDataReader.GetDouble(109024), EmbeddedDataReader.GetInt(109032) != 0, EmbeddedDataReader.GetInt(109036) != 0);
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(109040), retraction);
            // Retraction is capped at a − knob1 − knob2. For example, a bound of 100 − 5 − 3 = 92
            // turns a retraction of 95 into a stored value of 92.
            if (retraction > QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109044), EmbeddedDataReader.GetDouble(109048), EmbeddedDataReader.GetInt(109056) != 0, EmbeddedDataReader.GetInt(109060) != 0) -
                ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18939), EmbeddedDataReader.GetDouble(109064)) -
                ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(12086), EmbeddedDataReader.GetDouble(109072)))
            {
                // The replacement is created under an id read from a separate offset, and its knob
                // defaults are read again from their own offsets.
                value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(109080),
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109084), EmbeddedDataReader.GetDouble(109088), EmbeddedDataReader.GetInt(109096) != 0, EmbeddedDataReader.GetInt(109100) != 0) -
                    ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18939), EmbeddedDataReader.GetDouble(109104)) -
                    ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(12086), EmbeddedDataReader.GetDouble(109112)));
            }
            // In these three modes a constant from embedded data overrides the value regardless of
            // the cap above.
            if (mode == EmbeddedDataReader.GetDouble(109120) || mode == EmbeddedDataReader.GetDouble(109128) || mode == EmbeddedDataReader.GetDouble(109136))
            {
                value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(109144), EmbeddedDataReader.GetDouble(109148));
            }
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(109156) != 0);

            // The start term is multiplied by InversingFactor here, and the whole end position is
            // multiplied again before it is stored.
            double start = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109160), EmbeddedDataReader.GetDouble(109164), EmbeddedDataReader.GetInt(109172) != 0, EmbeddedDataReader.GetInt(109176) != 0);
            double endPosition;
            // The condition is the negation of a three-way equality, so every mode outside those
            // three takes the first formula.
            if (mode != EmbeddedDataReader.GetDouble(109180) && mode != EmbeddedDataReader.GetDouble(109188) && mode != EmbeddedDataReader.GetDouble(109196))
            {
                // Because the total is multiplied by InversingFactor again when stored, a factor
                // of −1 leaves the start term positive and flips the rest. For example, start 10
                // with a remaining sum of 5 gives −10 + 5 = −5, which is stored as 5.
                endPosition = start * InversingFactor +
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109204), EmbeddedDataReader.GetDouble(109208), EmbeddedDataReader.GetInt(109216) != 0, EmbeddedDataReader.GetInt(109220) != 0) +
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109224), EmbeddedDataReader.GetDouble(109228), EmbeddedDataReader.GetInt(109236) != 0, EmbeddedDataReader.GetInt(109240) != 0) +
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109244), EmbeddedDataReader.GetDouble(109248), EmbeddedDataReader.GetInt(109256) != 0, EmbeddedDataReader.GetInt(109260) != 0) +
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109264), EmbeddedDataReader.GetDouble(109268), EmbeddedDataReader.GetInt(109276) != 0, EmbeddedDataReader.GetInt(109280) != 0) +
                    Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109284), EmbeddedDataReader.GetDouble(109288), EmbeddedDataReader.GetInt(109296) != 0, EmbeddedDataReader.GetInt(109300) != 0));
            }
            else
            {
                // This branch sums knob values and evaluated terms, including |x − start|, so it
                // depends on start both through the multiplied term and through that distance.
                endPosition = start * InversingFactor +
                    ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18918), EmbeddedDataReader.GetDouble(109304)) +
                    ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18831), EmbeddedDataReader.GetDouble(109312)) +
                    ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(18939), EmbeddedDataReader.GetDouble(109320)) +
                    ToggleKnob.GetValue(_InterpretationData, StringResources.GetMessage(12141), EmbeddedDataReader.GetDouble(109328)) +
                    QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109336), EmbeddedDataReader.GetDouble(109340), EmbeddedDataReader.GetInt(109348) != 0, EmbeddedDataReader.GetInt(109352) != 0) +
                    Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109356), EmbeddedDataReader.GetDouble(109360), EmbeddedDataReader.GetInt(109368) != 0, EmbeddedDataReader.GetInt(109372) != 0) - start) +
                    Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109376), EmbeddedDataReader.GetDouble(109380), EmbeddedDataReader.GetInt(109388) != 0, EmbeddedDataReader.GetInt(109392) != 0));
                // A deviation at or above an embedded threshold is scaled by an embedded factor,
                // and a smaller or negative deviation is added unscaled.
                if (deviation >= EmbeddedDataReader.GetDouble(109396))
                {
                    endPosition += deviation * EmbeddedDataReader.GetDouble(109404);
                }
                else
                {
                    endPosition += deviation;
                }
            }
            // This is the second multiplication by InversingFactor, and a factor of 0 stores 0
            // whatever the branch computed.
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(109412), endPosition * InversingFactor);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(109416) != 0);

            // The G54 origin shift is given this function's source block and is interpreted after
            // every Store above but before the final difference is stored.
            OriginShiftingG54 originShift = new OriginShiftingG54();
            StaticHolder0292.AssignBlock(originShift, Sentinel52.GetSource(this));
            // SelectMany flattens the action blocks of every result the shift returns, in order.
            // Only action blocks are copied, and the shift's own results are not added to the
            // returned list.
            foreach (ActionBlock actionBlock in SingletonHolder018.Interprete(originShift, _InterpretationData).SelectMany(cc => InstanceHolder1183.GetActionBlocks(cc)))
            {
                InstanceHolder0974.Add(InstanceHolder1183.GetActionBlocks(result), actionBlock);
            }

            // difference = a − b + c, which is then multiplied by InversingFactor before it is
            // stored.
            double difference = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109420), EmbeddedDataReader.GetDouble(109424), EmbeddedDataReader.GetInt(109432) != 0, EmbeddedDataReader.GetInt(109436) != 0) -
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109440), EmbeddedDataReader.GetDouble(109444), EmbeddedDataReader.GetInt(109452) != 0, EmbeddedDataReader.GetInt(109456) != 0) +
                QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.GetInt(109460), EmbeddedDataReader.GetDouble(109464), EmbeddedDataReader.GetInt(109472) != 0, EmbeddedDataReader.GetInt(109476) != 0);
            value = InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(109480), difference * InversingFactor);
            SingletonHolder0652.Store(_InterpretationData, value, EmbeddedDataReader.GetInt(109484) != 0);

            LabelHolder.SetEnd(result, InstanceHolder0404.Capture(_InterpretationData));
            // The method builds and returns a list instead of yielding, so all computation and
            // storing happen when it is called, not when the list is enumerated.
            List<InterpreterResult> results = new List<InterpreterResult>();
            results.Add(result);
            return results;
        }

        /// <summary>
        /// Produces a new element per code element, where the new element's InversingFactor is not
        /// copied from this one and starts at 0 unless WarehouseBins.Initialize or a caller sets
        /// it.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ProgramInitialisationCuttingC1 newElement = new ProgramInitialisationCuttingC1();
            // The new element is initialised from the supplied code element before it is returned
            // to the caller.
            WarehouseBins.Initialize(newElement, _FunctionCodeElement);
            return newElement;
        }
    }
}
