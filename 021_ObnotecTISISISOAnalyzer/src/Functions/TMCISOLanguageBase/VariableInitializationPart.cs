/*
 * Interprets a function that writes the part setup variables #500 to #506 from its seven
 * parameters. The constructor ties each parameter to its variable number, CreateInstance binds a
 * new instance to a code element, and Interprete then writes the values into the shared
 * InterpretationData in a fixed order from 500 to 506. Bar diameter and part length are required:
 * when either is missing, an error is recorded on the result and interpretation carries on. Four
 * optional values fall back to setting variables #725, #726, #727 and #724, while an omitted
 * taking length leaves #502 untouched. A single result is returned, holding snapshots of the data
 * before and after the writes.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Código: G800
    /// Acceso: TMCISO.AnalizadorISO.Interprete.Funciones.G800.ParteConstantesVariables
    /// </summary>
    [Function(Name = "ISOAnalyzerVariableInitializationPartFunctionName",
              Description = "ISOAnalyzerVariableInitializationPartFunctionDescription",
              ShortName = "ISOAnalyzerVariableInitializationPartFunctionShortName",
              IsVariableInitializationFunction = true,
              HelpImage = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800.png")]
    public partial class VariableInitializationPart : SimpleFunction
    {
        #region Constructor

        /// <summary>
        /// Each parameter is created with the variable number, as a string, that Interprete later
        /// writes it to: BarDiameter goes with 500, each following parameter with the next number,
        /// and ColletLengthOp with 506.
        /// </summary>
        public VariableInitializationPart()
            : base()
        {
            BarDiameter = new FunctionParameter<double>("500");
            PartLength = new FunctionParameter<double>("501");
            TakingPartLength = new FunctionParameter<double>("502");
            FeedingExcess = new FunctionParameter<double>("503");
            OverThicknessFacingOp = new FunctionParameter<double>("504");
            OverThicknessFacingBackOp = new FunctionParameter<double>("505");
            ColletLengthOp = new FunctionParameter<double>("506");
        }

        #endregion Constructor

        #region Parameters

        /// <summary>
        /// Diámetro de barra. Este diámetro se almacena directamente en
        /// la variable #500.
        /// Si no se programa, se emitirá un error.
        /// </summary>

        [FunctionParameter(Name = "ISOAnalyzerVariableInitializationPartBarDiameterName",
            Description = "ISOAnalyzerVariableInitializationPartBarDiameterDescription",
            UnitType = EnumUnitType.Length,
            LineOrder = 1)]
        public FunctionParameter<double> BarDiameter { get; set; }

        /// <summary>
        /// Longitud de pieza. Este valor se almacena directamente en la
        /// variable #501. Si no se programa este parámetro se emitirá un error.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerVariableInitializationPartPartLengthName",
            Description = "ISOAnalyzerVariableInitializationPartPartLengthDescription",
            UnitType = EnumUnitType.Length,
            LineOrder = 2)]
        public FunctionParameter<double> PartLength { get; set; }

        /// <summary>
        /// Cuando está definido, sólo se necesita programar el segundo cabezal y se 
        /// mantiene el primer origen. Tiene un default en la máquina. Lo almacena en 
        /// #502
        /// </summary>
        [FunctionParameter(
            Name = "ISOAnalyzerVariableInitializationPartTakingPartLengthName",
            Description = "ISOAnalyzerVariableInitializationPartTakingPartLengthDescription",
            UnitType = EnumUnitType.Length, LineOrder = 3)]
        public FunctionParameter<double> TakingPartLength { get; set; }

        /// <summary>
        /// Exceso para carrera de cabezales. Por defecto el de la máquina.
        /// Con esto se permite que los cabezales vayan más allá de su posición
        /// de aproximación para alcanzar el origen de pieza
        /// y despejar el cortado del útil. Es en alta velocidad. Lo almacena 
        /// en #503
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerVariableInitializationPartFeedingExcessName",
            Description = "ISOAnalyzerVariableInitializationPartFeedingExcessDescription",
            UnitType = EnumUnitType.Length, IsOptional = true, LineOrder = 4)]
        public FunctionParameter<double> FeedingExcess { get; set; }

        /// <summary>
        /// Distancia que se aproxima a la pieza en el primer refrentado, 
        /// para permitir instalar los útiles. Lo guarda en #504
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerVariableInitializationPartOverThicknessFacingOpName",
            Description = "ISOAnalyzerVariableInitializationPartOverThicknessFacingOpDescription",
            UnitType = EnumUnitType.Length, IsOptional = true, LineOrder = 5)]
        public FunctionParameter<double> OverThicknessFacingOp { get; set; }

        /// <summary>
        /// Distancia que se aproxima a la pieza en el segundo refrentado,
        /// para permitir instalar los útiles.
        /// Lo almacena en #505
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerVariableInitializationPartOverThicknessFacingBackOpName",
            Description = "ISOAnalyzerVariableInitializationPartOverThicknessFacingBackOpDescription",
            UnitType = EnumUnitType.Length, IsOptional = true, LineOrder = 6)]
        public FunctionParameter<double> OverThicknessFacingBackOp { get; set; }

        /// <summary>
        /// Distancia que avanza el cabezal para programar las operaciones con
        /// colleta hasta tenerlo a ras del plato para poder realizar el cortado. Si se omite
        /// tiene un default en la máquina. Lo almacena en #506
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerVariableInitializationPartColletLengthOpName",
            Description = "ISOAnalyzerVariableInitializationPartColletLengthOpDescription",
            UnitType = EnumUnitType.Length, IsOptional = true, LineOrder = 7)]
        public FunctionParameter<double> ColletLengthOp { get; set; }

        #endregion Parameters

        #region Method IInterpretableFunction Members

        /// <summary>
        /// Writes the setup variables into _InterpretationData in place, so anything reading the
        /// same data afterwards sees them. Missing required values become entries in the result's
        /// Errors rather than exceptions, and every step still runs, so one call can report a
        /// missing diameter and a missing length together.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationData _InterpretationData,
                                                                  MachineDefinition _MachineDefinition)
        {
            InterpreterResult lInterpreterResult = new InterpreterResult();
            lInterpreterResult.Function = this;
            // The snapshot is taken before any SetSettingVariableValue call below, so StartState
            // is captured ahead of this function's changes; moving it lower would mix new values
            // into it.
            lInterpreterResult.StartState = (InterpretationData)_InterpretationData.Clone();

            // Bar diameter is required: with a value it is stored in #500, otherwise #500 is left
            // as it was and an error tied to this function's CodeElement is added.
            if (BarDiameter.HasValue)
            {
                // The value comes through GetFunctionParameterValue, given the current data and
                // the result being built, rather than being read directly off the parameter; every
                // programmed value below goes through the same call.
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 500 },
                                             GetFunctionParameterValue(BarDiameter, _InterpretationData, lInterpreterResult),
                                             "Diámetro barra");
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            else
            {
                // The error is added, not thrown, so the remaining variables are still set and
                // EndState is still recorded.
                lInterpreterResult.Errors.Add(new InterpreterException("Debe definir un diámetro de barra.") { CodeElement = CodeElement });
            }
            if (PartLength.HasValue)
            {
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 501 },
                                             GetFunctionParameterValue(PartLength, _InterpretationData, lInterpreterResult),
                                             "Longitud de pieza"); // Long.Pieza;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            else
            {
                lInterpreterResult.Errors.Add(new InterpreterException("Debe definir una longitud de pieza.") { CodeElement = CodeElement });
            }
            // Taking length has neither a fallback nor an error, even though its attribute is not
            // marked optional: when it is omitted, #502 keeps whatever value the data already
            // held.
            if (TakingPartLength.HasValue)
            {
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 502 },
                                             GetFunctionParameterValue(TakingPartLength, _InterpretationData, lInterpreterResult),
                                             "Longitud cogida"); // Long.Cogida;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            // From here on, each value either comes from the program or is copied from a setting
            // variable, so #503 to #506 are written on every call whether or not they were
            // programmed.
            if (FeedingExcess.HasValue)
            {
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 503 },
                                             GetFunctionParameterValue(FeedingExcess, _InterpretationData, lInterpreterResult),
                                             "Exceso de avance"); // Exceso.Avance;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            else
            {
                // Without a programmed feeding excess, #503 takes the current value of #725; for
                // example, if #725 holds 2.0, #503 becomes 2.0.
                double lFeedingExcess = _InterpretationData.GetSettingVariableValue(725);
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 503 },
                                             lFeedingExcess,
                                             "Exceso de avance"); // Exceso.Avance;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            if (OverThicknessFacingOp.HasValue)
            {
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 504 },
                                             GetFunctionParameterValue(OverThicknessFacingOp, _InterpretationData, lInterpreterResult),
                                             "Exceso de refrentado Op"); // Exceso.Frentado.Op;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            else
            {
                // Same fallback pattern: when the first facing over-thickness is omitted, #504 is
                // copied from #726.
                double lOverThicknessFacingOp = _InterpretationData.GetSettingVariableValue(726);
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 504 },
                                             lOverThicknessFacingOp,
                                             "Exceso de refrentado Op"); // Exceso.Frentado.Op;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            if (OverThicknessFacingBackOp.HasValue)
            {
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 505 },
                                             GetFunctionParameterValue(OverThicknessFacingBackOp, _InterpretationData, lInterpreterResult),
                                             "Exceso de refrentado trasero Op"); // Exceso.FrentadoTrasOp;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            else
            {
                // When the back facing over-thickness is omitted, #505 is copied from #727.
                double lOverThicknessFacingBackOp = _InterpretationData.GetSettingVariableValue(727);
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 505 },
                                             lOverThicknessFacingBackOp,
                                             "Exceso de refrentado trasero Op"); // Exceso.FrentadoTrasOp;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            // A programmed collet length is stored as its absolute value, so both -15.0 and 15.0
            // put 15.0 in #506.
            if (ColletLengthOp.HasValue)
            {
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 506 },
                                             Math.Abs(GetFunctionParameterValue(ColletLengthOp, _InterpretationData, lInterpreterResult)),
                                             "Longitud colleta Op");  // Long.Colleta;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }
            else
            {
                // The default read from #724 is copied without Math.Abs, so it keeps whatever sign
                // it has in the data.
                double lColletLengthOp = _InterpretationData.GetSettingVariableValue(724);
                VariableSettingValue lVariableSettingValue =
                    new VariableSettingValue(new List<int> { 506 },
                                             lColletLengthOp,
                                             "Longitud colleta Op");  // Long.Colleta;
                _InterpretationData.SetSettingVariableValue(lVariableSettingValue);
            }

            // Taken after the last write, so comparing StartState with EndState shows the
            // variables set by this call.
            lInterpreterResult.EndState = (InterpretationData)_InterpretationData.Clone();
            // The list always holds exactly one result, even when errors were recorded, so callers
            // must check its Errors rather than expect an empty sequence.
            return new List<InterpreterResult> { lInterpreterResult };
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Gives a new instance with the constructor's parameter setup and the given code
            // element, so errors raised later by Interprete refer to that element.
            return new VariableInitializationPart() { CodeElement = _FunctionCodeElement };
        }

        #endregion Method IInterpretableFunction Members
    }
}
