/*
 * Interprets one G919 code line that declares an extraction part. It reads the optional A
 * (extraction type) and B (dwell) parameters into the two fields and, when B is absent, picks a
 * default dwell from the type. It then emits a sequence of calls that depends on a block value
 * evaluated at the start. CreateInstance builds a fresh object for each code element, and
 * InterpreteFunction then fills the fields and consumes them within a single pass.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Singletons;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles {
    // -----------------------------------------------------------------------------
    /// <summary>
    ///  PARTE DE EXTRACCIÓN CON CONDICIONAL
    /// 
    /// La función declara una parte de extracción a realizar en un posterior ciclo de mecanizado.
    /// Parámetros:
    /// A: Tipo de extracción o expulsión:
    /// Definir el tipo de extracción o expulsión de la pieza mecanizada.
    /// 
    /// B: Tiempo de Espera 
    /// Tiempo de espera previo a ejecutar la función. En caso de omitir el parámetro B, se utiliza un tiempo
    /// según el tipo de extracción.
    /// </summary>
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "ExtractionType", UnitType = EnumUnitType.None, ParameterType = typeof(int), IsOptional = true, Name = "ISOAnalyzerExtractionPartInitializationEjectionTypeName", Description = "ISOAnalyzerExtractionPartInitializationEjectionTypeDescription", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G919_A_PTO.png")]
    [Function(HelpIdent="G919", Name="ISOAnalyzerG919_ConditionalExtractionPart")]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "DwellForExtraction", UnitType = EnumUnitType.Time, ParameterType = typeof(double), IsOptional = true, Name = "ISOAnalyzerExtractionPartInitializationOutputDwellName", Description = "ISOAnalyzerExtractionPartInitializationOutputDwellDescription", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G919_B_PTO.png")]
    public class G919_ConditionalExtractionPart : MacroFunctionBase {
        // ---------------------------------------------------------------------
        #region Campos
        private int _ExtractionType;
        /// <summary>
        /// Both fields are written only inside InterpreteFunction. The dwell is first set by the
        /// parameter reader and may then be replaced by a type-based default.
        /// </summary>
        private double _DwellForExtraction;
        #endregion // Campos


        // ---------------------------------------------------------------------
        #region Constructor
        public G919_ConditionalExtractionPart() {
        }
        #endregion // Constructor


        // ---------------------------------------------------------------------
        #region Miembros de IInterpretableFunction
        // .....................................................................
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
            // A new instance is created for each code element, so the parameter values of one line
            // never carry over to another.
            G919_ConditionalExtractionPart toret = new G919_ConditionalExtractionPart();
            // Binds the new instance to the given code element before it is returned.
            toret.InitializeData(_FunctionCodeElement);
            return toret;
        }
        #endregion // Miembros de IInterpretableFunction

        // ---------------------------------------------------------------------
        #region Miembros de FunctionBase
        protected override void InterpreteFunction()
        {
            // The nested Evaluate result becomes the inner argument of the outer Evaluate. The
            // final value is used only as the first dwell in the machining-cycle branch below.
            double dInitialDwell = QueueHolder.Evaluate(
                InstanceHolder0392.GetContext(this),
                EmbeddedDataReader.GetInt(267292),
                QueueHolder.Evaluate(
                    InstanceHolder0392.GetContext(this),
                    EmbeddedDataReader.GetInt(267296),
                    EmbeddedDataReader.GetDouble(267300),
                    EmbeddedDataReader.GetInt(267308) != 0,
                    EmbeddedDataReader.GetInt(267312) != 0),
                EmbeddedDataReader.GetInt(267316) != 0,
                EmbeddedDataReader.GetInt(267320) != 0);

            // The evaluated double is cast to int, which drops any fractional part before the
            // comparison that selects the branch.
            int bloqueTMC = (int)QueueHolder.Evaluate(
                InstanceHolder0392.GetContext(this),
                EmbeddedDataReader.GetInt(267324),
                EmbeddedDataReader.GetDouble(267328),
                EmbeddedDataReader.GetInt(267336) != 0,
                EmbeddedDataReader.GetInt(267340) != 0);

            // SE LEEN LOS PARÁMETROS DE LA LÍNEA DE CÓDIGO
            ParameterReader.Apply(this, ref _ExtractionType, StringResources.GetMessage(4852),
                EmbeddedDataReader.GetInt(267344) != 0,
                EmbeddedDataReader.GetInt(267348) != 0,
                EmbeddedDataReader.GetDouble(267352),
                EmbeddedDataReader.GetDouble(267360),
                EmbeddedDataReader.GetInt(267368));

            // Reads parameter B into _DwellForExtraction. The presence check below looks up the
            // same message key, so the two must stay identical.
            InstanceHolder1198.Invoke(this, ref _DwellForExtraction, StringResources.GetMessage(4855),
                EmbeddedDataReader.GetInt(267372) != 0,
                EmbeddedDataReader.GetInt(267376) != 0,
                EmbeddedDataReader.GetInt(267380) != 0,
                EmbeddedDataReader.GetInt(267384) != 0,
                null,
                EmbeddedDataReader.GetDouble(267388),
                EmbeddedDataReader.GetDouble(267396));

            // Si no se ha programado el tiempo de espera, se toma según el tipo de extracción
            if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.GetMessage(4855)))
            {
                // Type 0 and two stored type values each get their own default dwell. Any other
                // type leaves the dwell as the reader set it.
                if (_ExtractionType == 0)
                    _DwellForExtraction = EmbeddedDataReader.GetDouble(267404);
                else if (_ExtractionType == EmbeddedDataReader.GetInt(267412))
                    _DwellForExtraction = EmbeddedDataReader.GetDouble(267416);
                else if (_ExtractionType == EmbeddedDataReader.GetInt(267424))
                    _DwellForExtraction = EmbeddedDataReader.GetDouble(267428);
            }

            // Runs on every path, before the block check.
            TokenHolder50.Run(this);

            // Si el bloque es un ciclo de mecanizado
            if (bloqueTMC != EmbeddedDataReader.GetInt(267436))
            {
                // Order here is Canyon.Execute, then the initial dwell, then the SetValue call.
                // The type-specific steps follow after these.
                Canyon.Execute(this);
                SelfHolder0242.Apply(this, dInitialDwell);
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.GetInt(267440), EmbeddedDataReader.GetInt(267444), EmbeddedDataReader.GetInt(267448), null);

                // For type 0 the extraction dwell is placed between two Run calls, and the
                // sequence ends with a further stored dwell.
                if (_ExtractionType == 0)
                {
                    InstanceHolder0792.Run(this, EmbeddedDataReader.GetInt(267452), null);
                    SelfHolder0242.Apply(this, _DwellForExtraction);
                    InstanceHolder0792.Run(this, EmbeddedDataReader.GetInt(267456), null);
                    SelfHolder0242.Apply(this, EmbeddedDataReader.GetDouble(267460));
                }
                else if (_ExtractionType == EmbeddedDataReader.GetInt(267468))
                {
                    // The cast binds to _DwellForExtraction before the multiplication, so the
                    // dwell is truncated first. For example, 2.7 becomes 2, and 2 is then scaled
                    // by the stored factor.
                    int iDwell = (int)_DwellForExtraction * EmbeddedDataReader.GetInt(267472);
                    InstanceHolder0994.SetValue(this, EmbeddedDataReader.GetInt(267476), EmbeddedDataReader.GetInt(267480), iDwell, null);
                }
                else if (_ExtractionType == EmbeddedDataReader.GetInt(267484))
                {
                    // Same truncate-then-scale rule as the previous branch. A dwell of 0.9 gives 0
                    // whatever the factor.
                    int iDwell = (int)_DwellForExtraction * EmbeddedDataReader.GetInt(267488);
                    InstanceHolder0994.SetValue(this, EmbeddedDataReader.GetInt(267492), EmbeddedDataReader.GetInt(267496), iDwell, null);
                }
            }

            // Runs on every path after the type-specific steps, whether or not the block branch
            // was taken.
            InstanceHolder374.Run(this);
        }

        #endregion // Miembros de FunctionBase
    }
}
