using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Comprueba el estado de un sensor y emite un aviso en caso de fallo
    /// </summary>
    [FunctionAttribute(Name = "ISOAnalyzerCheckSensorName", HelpIdent = "G902")]
    public  class CheckSensor : SimpleFunction
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CheckSensor()
            : base()
        {
        }

        #region Parámetros Función

        /// <summary>
        /// Lógica de control de comprobación de sensor
        /// Por defecto el sensor se comprueba siempre
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerCheckSensorControlName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G902_A_ALL.png", IsOptional = true, LineOrder = 1)]
        public FunctionParameter<int> ControlSensor { get; set; }

        #endregion

        #region IInterpretableFunction Members

        /// <summary>
        /// Interpreta la función
        /// </summary>
        /// <param name="_InterpretationData">datos de la inteprretación en curso</param>
        /// <returns>resultados de la intrpretación</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            //--- Resultados de la interpretación
            List<InterpreterResult> results = new List<InterpreterResult>();
            //--- Resultado parcial de la función
            InterpreterResult parResult = new InterpreterResult();
            //añadimos el resultado parcial (servirá de acumulador de resultado de suboperaciones)
            results.Add(parResult);
            parResult += this;
            parResult += _InterpretationData.EnvironmentVariablesParameters; //empezamos añadiendo los parámetros de entorno existentes
            //--- comprobamos el flag de control
            if (ControlSensor != null)
            {
                int _flagSensor = GetFunctionParameterValue(ControlSensor, _InterpretationData, parResult); //obtenemos su valor
                // ControlSensor is optional; when it is absent this comparison is skipped, so the
                // sensor is always checked. Only a value equal to the embedded off flag skips the
                // check.
                if (_flagSensor == EmbeddedDataReader.GetInt(105716)) //si no comprobamos el sensor, no hay que hacer nada
                {
                    // Returning here leaves the partial result holding only this function and the
                    // environment parameters; no action is generated and the environment is not
                    // updated.
                    return results;
                }
            }
            // The sensor arguments come from embedded data, so the program line only decides
            // whether the check runs, never which sensor is checked or how.
            int _sensorState = _InterpretationData.SensorState(EmbeddedDataReader.GetInt(105720), EmbeddedDataReader.GetDouble(105724), 
                EmbeddedDataReader.GetInt(105732) != 0, EmbeddedDataReader.GetInt(105736) != 0);
            // Any nonzero state counts as a fault; only zero lets the function return without a
            // pause.
            if (_sensorState == 0) //ok
            {
                return results;
            }
            /* Lanzamos una pausa automática para avisar del error */
            PauseFunctionIsoC pauseFunction = new PauseFunctionIsoC(); //Función de pausa automática como la G31
            pauseFunction.Source = this;
            // The pause is given the same parameter name as this function's own parameter, with
            // its value read from embedded data.
            pauseFunction.AddParameterValue(StringResources.GetMessage(4852), ElementaryElement.Create(EmbeddedDataReader.GetDouble(105740)));
            IEnumerable<InterpreterResult> parResults = pauseFunction.Interprete(_InterpretationData);            
            // Only the pause's generated actions are copied into the partial result; its other
            // results are discarded.
            foreach (ActionBlock ab in parResults.SelectMany(ir => ir.GeneratedActions))
            {
                parResult.GeneratedActions.Add(ab);
            }
            // The environment is updated only after a fault, so a skipped or passing check leaves
            // it unchanged for later functions.
            _InterpretationData.EnvironmentVariablesParameters += parResult; //añadimos también los de la función
            return results;
        }

        /// <summary>
        /// Crea una instancia de la función a partir de su código fuente
        /// </summary>
        /// <param name="_FunctionCodeElement">código fuente de la función</param>
        /// <returns>instancia de la función interpretable</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            CheckSensor checkSensorFunction = new CheckSensor();
            // A new instance is built for each code element, so parameter values are never shared
            // between program lines.
            checkSensorFunction.AddParametersToFunction(_FunctionCodeElement);
            return checkSensorFunction;
        }

        #endregion
    }
}
