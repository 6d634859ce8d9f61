/*
 * Configures an ISO language variant in three steps. It seeds geometry and feed variables with
 * fixed coordinates, extends the base G and M function tables with extra functions, and registers
 * decoders that copy parsed arguments into the matching function objects. Each override first asks
 * the base class for its result and then adds to it, so a key the base already holds makes
 * Dictionary.Add throw. G fixed cycles and all new M functions go only to odd-numbered channels,
 * while the other new G functions go to channel keys read from embedded data. Each decoder casts
 * the function to its concrete type and, for each recognised argument, reads the first code
 * element, stores its value and passes that element to BothHolder63.SetFlag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Data;



using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang;

using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;


using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;











using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
  public partial class SwissDT26_6TWISO : TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>
        /// Adds nothing to the base constructor: the channel count and feature set are passed
        /// through unchanged.
        /// </summary>
        public SwissDT26_6TWISO(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }
        /// <summary>
        /// Runs the base initialization first and then sets this variant's fixed values, so these
        /// assignments are made after any done by the base. Only the X point coordinates are
        /// divided by the unit-dependent divisor; Z values, radii and the spindle offset are stored
        /// as given.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);

            // The divisor defaults to DTConsts.XAxisDivisor and is replaced only when the unit is
            // mm; every other EnumUnit value keeps the default.
            double _Divisor = DTConsts.XAxisDivisor;

            if (_Unit == EnumUnit.mm)
            {
                _Divisor = DTConsts.XAxisDivisorInMilli;
            }

            // Stored as a literal and not scaled by the divisor, although its name refers to X.
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_FEED_XTANGENTIEL_POSITION_>", new IsoFileValue(59.6, IsoFileValueType.ValueModel));


            // Because _Divisor is a double, the integer literal is promoted and the division is
            // floating point with no truncation; for a divisor of 2, -53 would give -26.5.
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT1_X_POSITION_>", new IsoFileValue((-53) / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT1_Z_POSITION_>", new IsoFileValue(54.5, IsoFileValueType.ValueModel));


            // Points 2 and 3 carry a radius in addition to X and Z, while points 1 and 4 have only
            // coordinates.
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT2_X_POSITION_>", new IsoFileValue((-60) / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT2_Z_POSITION_>", new IsoFileValue(45.5, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT2_RADIUS_POSITION_>", new IsoFileValue(4, IsoFileValueType.ValueModel));

            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT3_X_POSITION_>", new IsoFileValue((-67) / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT3_Z_POSITION_>", new IsoFileValue(52.3, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT3_RADIUS_POSITION_>", new IsoFileValue(8.5, IsoFileValueType.ValueModel));

            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT4_X_POSITION_>", new IsoFileValue((-68.55) / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEFRONT_DIAM_POINT4_Z_POSITION_>", new IsoFileValue(57.3, IsoFileValueType.ValueModel));

            #region POINT 1 ==> NEW VERSION
            // Same promotion as above: -33 / _Divisor divides as double, so an odd integer
            // numerator still keeps its fraction.
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_BACK_XPOINT1_>", new IsoFileValue(-33 / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_BACK_ZPOINT1_>", new IsoFileValue(54.5, IsoFileValueType.ValueModel));

            #endregion POINT1




            #region POINT 2 ==> NEW VERSION
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_BACK_XPOINT2_>", new IsoFileValue(-61 / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_BACK_ZPOINT2_>", new IsoFileValue(54.7, IsoFileValueType.ValueModel));

            #endregion POINT2

            #region POINT 3 ==> NEW VERSION
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_BACK_XPOINT3_>", new IsoFileValue(-71 / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_BACK_ZPOINT3_>", new IsoFileValue(53.4, IsoFileValueType.ValueModel));
            #endregion POINT 3

            #region POINT 4
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_BACK_XPOINT4_>", new IsoFileValue(-71.8 / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_BACK_ZPOINT4_>", new IsoFileValue(85, IsoFileValueType.ValueModel));
            #endregion POINT 4

            #region FRONT 
            // Front points follow the same pattern as the back points, with X scaled by the
            // divisor and Z taken literally. XPOINT3 and XPOINT4 are the only positive X values in
            // this method.
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_FRONT_XPOINT1_>", new IsoFileValue(-11.25 / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_FRONT_ZPOINT1_>", new IsoFileValue(89, IsoFileValueType.ValueModel));


            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_FRONT_XPOINT2_>", new IsoFileValue(-4.3 / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_FRONT_ZPOINT2_>", new IsoFileValue(95.5, IsoFileValueType.ValueModel));


            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_FRONT_XPOINT3_>", new IsoFileValue(5 / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_FRONT_ZPOINT3_>", new IsoFileValue(103.5, IsoFileValueType.ValueModel));


            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_FRONT_XPOINT4_>", new IsoFileValue(11.8 / _Divisor, IsoFileValueType.ValueModel));
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_ROUNDDEF_VARIABLES_FRONT_ZPOINT4_>", new IsoFileValue(102.4, IsoFileValueType.ValueModel));


            // The spindle strike-back Z offset sits inside the FRONT region but is not a point
            // coordinate and is not scaled.
            VariableSettings.SetVariableValue(_Variables, "<_ISOEXT_GEO_DT_SPINDLESTRIKEBACK_OFFSETZ_>", new IsoFileValue(116.5, IsoFileValueType.ValueModel));
            #endregion FRONT
        }


        /// <summary>
        /// Builds the G function table per channel key. The dictionaries returned by the base are
        /// modified in place and then returned.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> rst = base.GetLanguageSpecificGMainFunctions(_NbChannel);


            // Three staging dictionaries group the new functions by destination. query and generic
            // each go to a single channel key read from embedded data, and fixedcycles goes to
            // every odd channel.
            Dictionary<string, IInterpretableFunction> query = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> generic = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> fixedcycles = new Dictionary<string, IInterpretableFunction>();

            query.Add(StringResources.ReadString(12211), new CounterSpindleWorkingGangDTMachine());
            query.Add(StringResources.ReadString(12747), new BAxisWorkingPlaneFunction());

            generic.Add(StringResources.ReadString(12218), new G908_PP_BASE_ASIA_CoolantManagement());

            fixedcycles.Add(StringResources.ReadString(12225), new G923_PP_BASE_BasicExtractor_Management());
            fixedcycles.Add(StringResources.ReadString(12232), new G945_PP_DT_CleaningBackSpindleManagement());
            // Holder89.CreateCleaningStopFunction is called only once, so the single object it
            // returns is shared by every odd channel it is added to below.
            fixedcycles.Add(StringResources.ReadString(12246), Holder89.CreateCleaningStopFunction());

            foreach (var itm in query)
            {
                // The channel key comes from EmbeddedDataReader at run time. If rst has no entry
                // for it, the indexer throws KeyNotFoundException, and a key already present in
                // that channel's table makes Add throw ArgumentException.
                rst[EmbeddedDataReader.ReadInt32(57736)].Add(itm.Key, itm.Value);
            }

            #region  GENERIC 

            foreach (var itm in generic)
            {
                rst[EmbeddedDataReader.ReadInt32(57740)].Add(itm.Key, itm.Value);
            }
            #endregion GENERIC 

            // Only odd channels are visited: with _NbChannel = 4 the loop runs for 1 and 3, and
            // with 5 it runs for 1, 3 and 5. Unlike the M table below, no missing channel entry is
            // created here, so each odd channel must already be in rst.
            for (int i = 1; i <= _NbChannel; i += 2)
            {
                // The same function instances are added to each channel; no copies are made.
                foreach (var itm in fixedcycles)
                {
                    rst[i].Add(itm.Key, itm.Value);
                }
            }

            return rst;
        }
 

        /// <summary>
        /// Maps each new function type to the method that fills its parameters from parsed
        /// arguments. Each key is the concrete type of an object added in
        /// GetLanguageSpecificGMainFunctions, which is what lets each decoder cast its function
        /// argument to that type.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> rst = base.GetLanguageSpecificFunctionDecoders();
            

            rst.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine.CounterSpindleWorkingGangDTMachine), DecodeG904Function);
            rst.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), DecodeG908Function);
            rst.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management), DecodeG923Function);
            rst.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.BAxisWorkingPlaneFunction), DecodeG926Function);
            rst.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G945_PP_DT_CleaningBackSpindleManagement), DecodeG945Function);

            return rst;
        }


        /// <summary>
        /// Builds the M function table per channel. The M250 implementation is chosen once from the
        /// feature set, and every entry goes to odd channels only.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> rst = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);


            Dictionary<string, IInterpretableFunction> query = new Dictionary<string, IInterpretableFunction>();

            // With short spindle travel all five M250 patterns map to M250SpecificFunction,
            // otherwise to M250Function. The pattern strings are identical in both branches, so
            // only the implementation behind them differs.
            if (FeaturesManagementBase.HasShortSpindelTravel(_Features))
            {
                query.Add(@"M250 BarNumber S1Speed C Speed", new M250SpecificFunction());
                query.Add(@"M250 BarNumber S Speed C Speed", new M250SpecificFunction());
                query.Add(@"M250 Speed", new M250SpecificFunction());
                query.Add(@"M250 BarNumber Speed", new M250SpecificFunction());
                query.Add(@"M250 BarNumber", new  M250SpecificFunction());
            }
            else
            {
                query.Add(@"M250 BarNumber S1Speed C Speed", new M250Function());
                query.Add(@"M250 BarNumber S Speed C Speed", new M250Function());
                query.Add(@"M250 Speed", new M250Function());
                query.Add(@"M250 BarNumber Speed", new M250Function());
                query.Add(@"M250 BarNumber", new M250Function());
            }

            // These three entries do not depend on the feature set and are added in both cases.
            query.Add(@"M12", new InternalOutEnableFunction());
            query.Add(@"M68", new M68LoadBarFunction());
            query.Add(@"M03", new WorkingGangPositionFunction());


            for (int i = 1; i <= _NbChannel; i += 2)
            {
                // A missing odd-channel table is created empty rather than failing. For example,
                // if the base filled only channel 1 and _NbChannel is 3, channel 3 is created
                // here.
                if (!rst.ContainsKey(i))
                {
                    rst[i] = new Dictionary<string, IInterpretableFunction>();
                }

                // Each of the eight query entries is added as the same instance to every odd
                // channel. A key the base already put in that channel makes Add throw
                // ArgumentException.
                foreach (var itm in query)
                {
                    rst[i].Add(itm.Key, itm.Value);
                }
            }

            return rst;
        }

        #region FUNCTIONS DECODERS

        #region G908FUNCTION
                /// <summary>
                /// Copies every recognised argument into the G908 cycle parameters. Keys not found
                /// in parameterNames are skipped without error.
                /// </summary>
                private void DecodeG908Function(IInterpretableFunction _Function,
                                IDictionary<string, List<SyntaxAnalyserCodeElement>> _Arguments,
                            ProgramContext _PContext)
                {
                    // This is a direct cast, so any other function type throws
                    // InvalidCastException.
                    G908_PP_BASE_ASIA_CoolantManagement specFunc = (G908_PP_BASE_ASIA_CoolantManagement)_Function;

                    // The list mixes constants from two classes with resource strings. Lookup
                    // below uses the array's default string equality, an exact case-sensitive
                    // match on the argument key.
                    string[] parameterNames =
                    {
                        Functions.CoolantManagement.CoolantManagementBase.PP_327_REFROIDISSEUR_CIRCUIT_253_NAME,
                        Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management.PP_327_REFROIDISSEUR_CIRCUIT_253_NAME,
                        StringResources.ReadString(7801),
                        StringResources.ReadString(9092),
                        StringResources.ReadString(9095),
                        StringResources.ReadString(9614),
                        StringResources.ReadString(9101),
                        StringResources.ReadString(9003),
                        StringResources.ReadString(1480),
                        Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management.N3033_PAS_ANGLE_NAME,
                        StringResources.ReadString(8332)
                    };

                    foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> KeyValue in _Arguments)
                    {
                        if (parameterNames.Contains(KeyValue.Key))
                        {
                            // Every listed parameter is requested as an int from the first code
                            // element of its argument, regardless of which key it is. Further
                            // elements are ignored, and an empty element list makes First() throw
                            // InvalidOperationException.
                            ParameterSetter.SetParameter(DateRange.AsCycle(specFunc), KeyValue.Key, this.GetFunctionParameter<int>(KeyValue.Key, KeyValue.Value.First()));

                            // The same first element is then passed to BothHolder63.SetFlag with
                            // true, and only for keys that matched the list.
                            BothHolder63.SetFlag(KeyValue.Value.First(), true);
                        }
                    }
                }
        #endregion G908FUNCTION

        #region G923FUNCTION
        /// <summary>
        /// Handles two arguments of the G923 cycle and ignores any other key. The coolant circuit
        /// value is read as int and written into FunctionModifierSettings through
        /// SetCoolantCtrlWord, while the angle is read as double and set through ParameterSetter.
        /// </summary>
        private void DecodeG923Function(IInterpretableFunction _Function,
                        IDictionary<string, List<SyntaxAnalyserCodeElement>> _Arguments, 
                            ProgramContext _PContext)
        {
            Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management specFunc = (Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management)_Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> KeyValue in _Arguments)
            {
                if (KeyValue.Key.Equals(Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management.PP_327_REFROIDISSEUR_CIRCUIT_253_NAME))
                {
                    // The value goes into the function's modifier settings rather than through
                    // ParameterSetter, unlike the angle below.
                    Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management.SetCoolantCtrlWord(specFunc.FunctionModifierSettings, this.GetFunctionParameter<int>(KeyValue.Key, KeyValue.Value.First()));
                    BothHolder63.SetFlag(KeyValue.Value.First(), true);
                }
                else if (KeyValue.Key.Equals(Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management.N3033_PAS_ANGLE_NAME))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(specFunc), Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management.N3033_PAS_ANGLE_NAME, this.GetFunctionParameter<double>(KeyValue.Key, KeyValue.Value.First()));
                    BothHolder63.SetFlag(KeyValue.Value.First(), true);
                }
            }
        }
        #endregion G923FUNCTION

        #region G945FUNCTION
        /// <summary>
        /// Handles three coolant arguments of the G945 cycle, each written into
        /// FunctionModifierSettings through a CoolantManagementBase setter: circuit number and
        /// command as int, waiting time as double. Any other key is ignored.
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _Function,
                        IDictionary<string, List<SyntaxAnalyserCodeElement>> _Arguments, 
                            ProgramContext _PContext)
        {
            G945_PP_DT_CleaningBackSpindleManagement specFunc = (G945_PP_DT_CleaningBackSpindleManagement)_Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> KeyValue in _Arguments)
            {
                #region N4852

                // The else-if chain tests each argument against the keys in this order and applies
                // at most one setter per argument.
                if (KeyValue.Key.Equals(Functions.CoolantManagement.CoolantManagementBase.PP_327_REFROIDISSEUR_CIRCUIT_253_NAME))
                {
                    Functions.CoolantManagement.CoolantManagementBase.SetCoolantControlNumber(specFunc.FunctionModifierSettings, this.GetFunctionParameter<int>(KeyValue.Key, KeyValue.Value.First()));

                    BothHolder63.SetFlag(KeyValue.Value.First(), true);
                }
                #endregion N4852

                #region N4855
                else if (KeyValue.Key.Equals(Functions.CoolantManagement.CoolantManagementBase.M3640_REFROIDISSEUR_COMMANDE_NAME))
                {
                    // Like the circuit number above, the command is taken only from the first code
                    // element, and that element is then passed to BothHolder63.SetFlag.
                    Functions.CoolantManagement.CoolantManagementBase.SetCoolantCommand(specFunc.FunctionModifierSettings, this.GetFunctionParameter<int>(KeyValue.Key, KeyValue.Value.First()));

                    BothHolder63.SetFlag(KeyValue.Value.First(), true);
                }
                #endregion N4855


                else if (KeyValue.Key.Equals(Functions.CoolantManagement.CoolantManagementBase.N2876_TEMPS_ATTENTE_SEC_NAME))
                {
                    // Unlike the two settings above, the waiting time is requested as a double, so
                    // the setter receives a floating-point value.
                    Functions.CoolantManagement.CoolantManagementBase.SetWaitingTem(specFunc.FunctionModifierSettings, this.GetFunctionParameter<double>(KeyValue.Key, KeyValue.Value.First()));

                    BothHolder63.SetFlag(KeyValue.Value.First(), true);
                }
            }
        }
        #endregion G945FUNCTION
        #endregion FUNCTIONS DECODERS
    }
}
