using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Properties = Obnotec.TISIS.ISOAnalyzer.Resources.Labels.Properties;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
    /// <summary>
    /// Clase <see cref="TurboVariables" />.
    /// Función que indica los valores de las variables empleadas en el ciclo G805
    /// </summary>
    [Function(ShortName = "ISOAnalyzerTurboVariableInitializationShortName", 
        HelpIdent = "G805", IsVariableInitializationFunction = true,
        Name = "ISOAnalyzerTurboVariableInitializationFunctionName")]
    public partial class TurboVariables : SimpleFunction
    {
        /// <summary>
        /// Definición del atributo del parámetro <see cref="Z1Feed"/>.
        /// </summary>
        private FunctionParameter<double> fParZ1Feed;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="Z4Feed"/>.
        /// </summary>
        private FunctionParameter<double> fParZ4Feed;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="PartFeedAndCutting"/>.
        /// </summary>
        private FunctionParameter<int> fParPartFeedAndCutting;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="MinimalDiameter"/>.
        /// </summary>
        private FunctionParameter<double> fParMinimalDiameter;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="CuttingToolBroken"/>.
        /// </summary>
        private FunctionParameter<int> fParCuttingToolBroken;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="HighSpeedMode"/>.
        /// </summary>
        private FunctionParameter<int> fParHighSpeedMode;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="BoostMode"/>.
        /// </summary>
        private FunctionParameter<int> fParBoostMode;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="SynchronousType"/>.
        /// </summary>
        private FunctionParameter<int> fParSynchronousType;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="CounterSpindleSpeed"/>.
        /// </summary>
        private FunctionParameter<double> fParCounterSpindleSpeed;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="PositionBackX"/>.
        /// </summary>
        private FunctionParameter<double> fParPositionBackX;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="PositionBackY"/>.
        /// </summary>
        private FunctionParameter<double> fParPositionBackY;
        /// <summary>
        /// Definición del atributo del parámetro <see cref="PositionBackZ"/>.
        /// </summary>
        private FunctionParameter<double> fParPositionBackZ;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="TurboVariables" />.
        /// </summary>
        public TurboVariables()
            : base()
        {
            // Each parameter object is created here, labelled with its localized display name, so
            // that every property Interprete calls IsAssigned on already holds an object right
            // after construction.
            this.Z1Feed = new FunctionParameter<double>(Properties.ISOAnalyzerTurboVariableInitializationZ1FeedName);
            this.Z4Feed = new FunctionParameter<double>(Properties.ISOAnalyzerTurboVariableInitializationZ4FeedName);
            this.PartFeedAndCutting = new FunctionParameter<int>(Properties.ISOAnalyzerTurboVariableInitializationPartFeedAndCuttingName);
            this.MinimalDiameter = new FunctionParameter<double>(Properties.ISOAnalyzerTurboVariableInitializationMinimalDiameterName);
            this.CuttingToolBroken = new FunctionParameter<int>(Properties.ISOAnalyzerTurboVariableInitializationCuttingToolBrokenName);
            this.HighSpeedMode = new FunctionParameter<int>(Properties.ISOAnalyzerTurboVariableInitializationHighSpeedModeName);
            this.BoostMode = new FunctionParameter<int>(Properties.ISOAnalyzerTurboVariableInitializationBoostModeName);
            this.SynchronousType = new FunctionParameter<int>(Properties.ISOAnalyzerTurboVariableInitializationSynchronousTypeName);
            this.CounterSpindleSpeed = new FunctionParameter<double>(Properties.ISOAnalyzerTurboVariableInitializationCounterSpindleSpeedName);
            this.PositionBackX = new FunctionParameter<double>(Properties.ISOAnalyzerTurboVariableInitializationPositionBackXName);
            this.PositionBackY = new FunctionParameter<double>(Properties.ISOAnalyzerTurboVariableInitializationPositionBackYName);
            this.PositionBackZ = new FunctionParameter<double>(Properties.ISOAnalyzerTurboVariableInitializationPositionBackZName);
        }

        /// <summary>
        /// Gets or sets <see cref="Z1Feed"/>.
        /// Avance después de apertura: Z1
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationZ1FeedName",
            Description = "ISOAnalyzerTurboVariableInitializationZ1FeedDescription",
            IsOptional = true, 
            LineOrder = 1,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_A_ISO.png", 
            UnitType = EnumUnitType.Feed)]
        public FunctionParameter<double> Z1Feed
        {
            // Interprete reads Z1Feed through this property, so replacing the object here changes
            // what is written to Z1Feed_TURBO.
            get => fParZ1Feed;
            set => fParZ1Feed = value;
        }

        /// <summary>
        /// Gets or sets <see cref="Z4Feed"/>.
        /// Avance final en retroceso: Z4
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationZ4FeedName",
            Description = "ISOAnalyzerTurboVariableInitializationZ4FeedDescription", 
            IsOptional = true, LineOrder = 2,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_B_ISO.png", 
            UnitType = EnumUnitType.Feed)]
        public FunctionParameter<double> Z4Feed
        {
            // Backs the value written to Z4Feed_TURBO. When the argument is absent, that variable
            // is reset to undefined rather than left alone.
            get => fParZ4Feed;
            set => fParZ4Feed = value;
        }

        /// <summary>
        /// Gets or sets <see cref="PartFeedAndCutting"/>.
        /// Dispositivo de cubierta de arrastre y corte: E
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationPartFeedAndCuttingName",
            IsOptional = true, 
            LineOrder = 3,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_E_ISO.png")]
        public FunctionParameter<int> PartFeedAndCutting
        {
            // Declared as an int parameter, but Interprete passes its value through ConvertValue
            // into a double before storing it under E_TURBO.
            get => fParPartFeedAndCutting;
            set => fParPartFeedAndCutting = value;
        }

        /// <summary>
        /// Gets or sets <see cref="MinimalDiameter"/>.
        /// Diámetro mínimo: F
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationMinimalDiameterName",
            IsOptional = true, 
            LineOrder = 4,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_F_ISO.png", 
            UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> MinimalDiameter
        {
            // The value read through this property is stored under F_TURBO. The parameter name
            // does not appear in the variable key.
            get => fParMinimalDiameter;
            set => fParMinimalDiameter = value;
        }

        /// <summary>
        /// Gets or sets <see cref="CuttingToolBroken"/>.
        /// Control de herramienta de corte rota: H
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationCuttingToolBrokenName",
            IsOptional = true, 
            LineOrder = 5,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_H_ISO.png")]
        public FunctionParameter<int> CuttingToolBroken
        {
            // Read by Interprete and stored under H_TURBO with no range check.
            get => fParCuttingToolBroken;
            set => fParCuttingToolBroken = value;
        }

        /// <summary>
        /// Gets or sets <see cref="HighSpeedMode"/>.
        /// Rápido: I
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationHighSpeedModeName",
            IsOptional = true, 
            LineOrder = 6,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_I_ISO.png")]
        public FunctionParameter<int> HighSpeedMode
        {
            // This is the only integer parameter that Interprete restricts to a set of values:
            // anything other than 0 or 1 produces an error instead of a variable.
            get => fParHighSpeedMode;
            set => fParHighSpeedMode = value;
        }

        /// <summary>
        /// Gets or sets <see cref="BoostMode"/>.
        /// Realce: J
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationBoostModeName",
            IsOptional = true, 
            LineOrder = 7,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_J_ISO.png")]
        public FunctionParameter<int> BoostMode
        {
            // Stored under J_TURBO as given. Unlike HighSpeedMode, it is not checked against 0 or
            // 1.
            get => fParBoostMode;
            set => fParBoostMode = value;
        }

        /// <summary>
        /// Gets or sets <see cref="SynchronousType"/>.
        /// Sincronización: M
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationSynchronousTypeName",
            IsOptional = true, 
            LineOrder = 8,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_M_ISO.png")]
        public FunctionParameter<int> SynchronousType
        {
            // Stored under M_TURBO as given, after conversion to double.
            get => fParSynchronousType;
            set => fParSynchronousType = value;
        }

        /// <summary>
        /// Gets or sets <see cref="CounterSpindleSpeed"/>.
        /// Giro de dispositivo impulsor de arrando: S
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationCounterSpindleSpeedName",
            IsOptional = true, 
            LineOrder = 9,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_S_ISO.png", 
            UnitType = EnumUnitType.SpindleSpeed)]
        public FunctionParameter<double> CounterSpindleSpeed
        {
            // Backs the S_TURBO variable. Unlike the other parameters, an omitted value is not
            // written as undefined but replaced by a looked-up value.
            get => this.fParCounterSpindleSpeed;
            set => this.fParCounterSpindleSpeed = value;
        }

        /// <summary>
        /// Gets or sets <see cref="PositionBackX"/>.
        /// Posición de retroceso de cabezal en X: X
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationPositionBackXName",
            IsOptional = true, 
            LineOrder = 10,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_X_ISO.png", 
            UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> PositionBackX
        {
            // Backs X_TURBO. The diameter check near the end of Interprete reads the X unit value
            // through _InterpretationData, not through this property.
            get => fParPositionBackX;
            set => fParPositionBackX = value;
        }

        /// <summary>
        /// Gets or sets <see cref="PositionBackY"/>.
        /// Posición de retroceso de cabezal en Y: Y
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationPositionBackYName",
            IsOptional = true, LineOrder = 11,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_Y_ISO.png", UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> PositionBackY
        {
            // Backs Y_TURBO, which is written with the same assigned or undefined pattern as X.
            get => fParPositionBackY;
            set => fParPositionBackY = value;
        }

        /// <summary>
        /// Gets or sets <see cref="PositionBackZ"/>.
        /// Posición de retroceso de cabezal en Z: Z
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerTurboVariableInitializationPositionBackZName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G805_Z_ISO.png",
            LineOrder = 12, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> PositionBackZ
        {
            get => fParPositionBackZ;
            set => fParPositionBackZ = value;
        }

        /// <summary>
        /// Método principal que interpreta este objeto a partir de las instrucciones recibidas y devuelve un conjunto de objetos resultado.
        /// </summary>
        /// <remarks>
        /// Interpreta las operaciones pendientes del objeto original recibido por si el objeto de trabajo actual no las ha procesado.
        /// </remarks>
        /// <param name="_InterpretationData">
        /// Datos que serán empleados en la interpretación.
        /// </param>
        /// <returns>
        /// Conjunto de objetos de tipo <see cref="InterpreterResult"/> con los resultados de la interpretación de las operaciones escritas.
        /// </returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // A single result object collects every error raised while this call is interpreted,
            // from parameter resolution and from the range checks, so they can be published
            // together at the end.
            InterpreterResult lInterpreterResult = new InterpreterResult();

            // Links the result to this function instance unless a source is already set.
            lInterpreterResult.AssignSourceIfNull(this);

            lInterpreterResult.InheritErrors(System.Linq.Enumerable.Empty<InterpreterResult>());

            // The pattern used for most parameters: an assigned argument is resolved, converted to
            // double and stored. An omitted one is stored as UndefinedValue, so a value left by an
            // earlier G805 call does not carry over to this one.
            if (this.Z1Feed.IsAssigned())
            {
                // GetFunctionParameterValue also receives lInterpreterResult, so the resolution of
                // this argument works against the same result object that later collects this
                // call's errors.
                double lZ1Feed = this.ConvertValue(this.GetFunctionParameterValue(this.Z1Feed, _InterpretationData, lInterpreterResult));

                //G805.Z1Feed
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.Z1Feed_TURBO), lZ1Feed);
                // AddOrUpdateVariable is keyed by the Turbo variable reference, so repeated G805
                // calls overwrite the same Z1Feed_TURBO entry.
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                // Explicitly clears the variable when Z1 is not given, instead of leaving it
                // untouched.
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.Z1Feed_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            // Same assigned or undefined handling as Z1, written to Z4Feed_TURBO.
            if (this.Z4Feed.IsAssigned())
            {
                double lZ4Feed = this.ConvertValue(this.GetFunctionParameterValue(this.Z4Feed, _InterpretationData, lInterpreterResult));

                //G805.Z4Feed
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.Z4Feed_TURBO), lZ4Feed);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.Z4Feed_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            if (this.PartFeedAndCutting.IsAssigned())
            {
                // The integer argument goes through ConvertValue into a double because
                // VariableValue is built from a double here. For example, E given as 1 is stored
                // as 1.0.
                double lPartFeedAndCutting = this.ConvertValue(this.GetFunctionParameterValue(this.PartFeedAndCutting, _InterpretationData, lInterpreterResult));

                //G805.PartFeedAndCutting
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.E_TURBO), lPartFeedAndCutting);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.E_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            if (this.MinimalDiameter.IsAssigned())
            {
                // Resolves the MinimalDiameter argument. The local is named lXExp but holds the F
                // value that is stored under F_TURBO.
                double lXExp = this.ConvertValue(this.GetFunctionParameterValue(this.MinimalDiameter, _InterpretationData, lInterpreterResult));

                //G805.MinimalDiameter
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.F_TURBO), lXExp);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.F_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            if (this.CuttingToolBroken.IsAssigned())
            {
                // Resolved and converted like the others. Any integer value is accepted and stored
                // under H_TURBO.
                double lCuttingToolBroken = this.ConvertValue(this.GetFunctionParameterValue(this.CuttingToolBroken, _InterpretationData, lInterpreterResult));

                //G805.CuttingToolBroken
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.H_TURBO), lCuttingToolBroken);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.H_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            if (this.HighSpeedMode.IsAssigned())
            {
                double lHighSpeedMode = this.ConvertValue(this.GetFunctionParameterValue(this.HighSpeedMode, _InterpretationData, lInterpreterResult));

                // Exact double comparison is enough because the value comes from an integer
                // parameter. For example, I = 1 gives 1.0 and is stored, while I = 2 gives 2.0 and
                // falls into the error branch.
                if ((lHighSpeedMode == 0.0) || (lHighSpeedMode == 1.0))
                {
                    //G805.HighSpeedMode
                    VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.I_TURBO), lHighSpeedMode);
                    _InterpretationData.AddOrUpdateVariable(lVariableValue);
                }
                else
                {
                    // Gets the error list tied to lInterpreterResult from the interpretation data,
                    // so the new error ends up in the result built by this call.
                    List<InterpreterException> lInterpreterExceptionList = _InterpretationData.CreateAndAddNewErrorsList(lInterpreterResult);
                    // The localized I_InvalidValue message is the error text. In this branch
                    // nothing is written to I_TURBO.
                    InterpreterException lInterpreterException = new InterpreterException(Properties.ISOAnalyzerTurboVariableInitializationI_InvalidValue, null);

                    // Ties the error to this G805 code element so it can be reported against the
                    // offending line.
                    lInterpreterException.AssignExpressionElement(this.FunctionCodeElement);

                    // AddUnique keeps the list from holding the same error twice if it is added
                    // again.
                    lInterpreterExceptionList.AddUnique(lInterpreterException);
                }
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.I_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            // J follows the plain pattern with no value check, even though it is also an integer
            // parameter.
            if (this.BoostMode.IsAssigned())
            {
                double lBoostMode = this.ConvertValue(this.GetFunctionParameterValue(this.BoostMode, _InterpretationData, lInterpreterResult));

                //G805.BoostMode
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.J_TURBO), lBoostMode);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.J_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            // M follows the plain pattern, with the integer value stored as a double under
            // M_TURBO.
            if (this.SynchronousType.IsAssigned())
            {
                double lSynchronousType = this.ConvertValue(this.GetFunctionParameterValue(this.SynchronousType, _InterpretationData, lInterpreterResult));

                //G805.SynchronousType
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.M_TURBO), lSynchronousType);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.M_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            // S is normalized before it is stored: non-positive values are replaced by a lookup,
            // and values above a looked-up ceiling are clamped to it.
            if (this.CounterSpindleSpeed.IsAssigned())
            {
                double lCounterSpindleSpeed = this.ConvertValue(this.GetFunctionParameterValue(this.CounterSpindleSpeed, _InterpretationData, lInterpreterResult));

                // Zero or negative speeds are not stored as given. For example, S = -5 or S = 0 is
                // replaced by the S_TURBO unit value looked up with a 0.0 default.
                if (lCounterSpindleSpeed <= 0.0)
                {
                    // The replacement comes from the S_TURBO unit settings through
                    // GetNearestUnitValue, using 0.0 as the default argument and the SpindleSpeed
                    // unit type.
                    lCounterSpindleSpeed = _InterpretationData.GetNearestUnitValue(EnumMacros.S_TURBO, 0.0, false, false, EnumUnitType.SpindleSpeed);
                }

                // The ceiling is looked up on every assigned S, with 6000 passed as the default
                // argument to the same S_TURBO lookup.
                double lCSSMaximo = _InterpretationData.GetNearestUnitValue(EnumMacros.S_TURBO, 6000, false, false, EnumUnitType.SpindleSpeed);

                // Clamping runs after the non-positive replacement, so a replacement value above
                // the ceiling is also cut down. For example, S = 8000 with a ceiling lookup
                // returning 6000 is stored as 6000.
                if (lCounterSpindleSpeed > lCSSMaximo)
                {
                    lCounterSpindleSpeed = lCSSMaximo;
                }

                //G805.CSS
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.S_TURBO), lCounterSpindleSpeed);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                // S omitted: instead of UndefinedValue, S_TURBO gets the looked-up unit value,
                // passed through ConvertValue, so S_TURBO still gets a number when the call leaves
                // S out.
                double lCSSNominal = this.ConvertValue(_InterpretationData.GetNearestUnitValue(EnumMacros.S_TURBO, 0.0, false, false, EnumUnitType.SpindleSpeed));

                //G805.CSS
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.S_TURBO), lCSSNominal);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            // X goes through the plain pattern. Its range check against XA_TURBO runs separately
            // after Y.
            if (this.PositionBackX.IsAssigned())
            {
                double lX = this.ConvertValue(this.GetFunctionParameterValue(this.PositionBackX, _InterpretationData, lInterpreterResult));

                //G805.X
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.X_TURBO), lX);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.X_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            // Y follows the same pattern and is stored under Y_TURBO.
            if (this.PositionBackY.IsAssigned())
            {
                double lY = this.ConvertValue(this.GetFunctionParameterValue(this.PositionBackY, _InterpretationData, lInterpreterResult));

                //G805.Y
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.Y_TURBO), lY);
                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }
            else
            {
                VariableValue lVariableValue = new VariableValue(VariableReference.ForTurbo(EnumMacros.Y_TURBO), VariableValue.UndefinedValue);

                _InterpretationData.AddOrUpdateVariable(lVariableValue);
            }

            // The bound check runs only when the X_TURBO unit is measured as ImageMachineDiameter.
            // With any other unit measure, X is not compared against any limit.
            if (_InterpretationData.GetUnitMeasureType(EnumMacros.X_TURBO) == Unit.UnitMeasure.ImageMachineDiameter)
            {
                // X here is read back through the unit lookup for X_TURBO with a 0.0 default, not
                // taken from the local used when storing X above.
                double lX = this.ConvertValue(_InterpretationData.GetNearestUnitValue(EnumMacros.X_TURBO, 0.0, false, false, EnumUnitType.Length));
                // The upper bound comes from the XA_TURBO unit lookup, with 1000.0 passed as the
                // default argument.
                double lReturnMaxX = this.ConvertValue(_InterpretationData.GetNearestUnitValue(EnumMacros.XA_TURBO, 1000.0, false, false, EnumUnitType.Length));

                // Only strictly larger values fail. For example, if the X lookup yields 1200 and
                // the XA lookup yields 1000, an error is recorded, while equal values pass.
                if (lX > lReturnMaxX)
                {
                    // An error is only recorded here. The X_TURBO variable written earlier keeps
                    // its value.
                    List<InterpreterException> lInterpreterExceptionList = _InterpretationData.CreateAndAddNewErrorsList(lInterpreterResult);
                    InterpreterException lInterpreterException = new InterpreterException(Properties.ISOAnalyzerTurboVariableInitializationX_InvalidValue, null);

                    lInterpreterException.AssignExpressionElement(this.FunctionCodeElement);

                    lInterpreterExceptionList.AddUnique(lInterpreterException);
                }
            }

            // Attaches to the result the assemblies built from this function's own code text,
            // after all variables have been written.
            lInterpreterResult.InheritAssemblys(_InterpretationData.CreateStringToInterprete(this.FunctionCodeElement.Code));
            _InterpretationData.AddGeneralErrorsList(lInterpreterResult.GetErrors());

            //LAST STEP - COMMON
            return this.CreateInterpretationResultList(lInterpreterResult);
        }

        /// <summary>
        /// Método estático que crea una instancia de tipo <see cref="TurboVariables"/> con los parámetros y opciones a partir de la expresión escrita y devuelve el objeto.
        /// </summary>
        /// <param name="_FunctionCodeElement">
        /// El código del objeto.
        /// </param>
        /// <returns>
        /// Objeto de tipo <see cref="TurboVariables"/> que contiene la funcionalidad.
        /// </returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance per code element keeps each G805 call's parameter objects apart from
            // every other call's.
            TurboVariables lTurboVariables = new TurboVariables();

            // Attaches the parsed code element to the new instance before it is returned.
            lTurboVariables.SetSourceCode(_FunctionCodeElement);
            // Returned as IInterpretableFunction. The caller then calls Interprete on this new
            // object.
            return lTurboVariables;
        }
    }
}
