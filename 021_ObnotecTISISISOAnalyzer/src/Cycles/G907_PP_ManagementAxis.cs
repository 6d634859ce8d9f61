/*
 * Interprets a G907 block that picks one or more of the axes X, Y, Z, A, B and C and can set, for
 * the axis picked, a brake lock (F), a torque value (H), a torque limitation (I), a distance error
 * value (J) and a distance error check (K). InterpreteFunction first runs
 * InterpreterHoleSemicircular_G20, which checks the axis words, adds each one into _state and
 * reads F, H, I, J and K into fields. Only after that do the per-parameter emitters run. Each
 * emitter turns one stored value into a message whose identifier is a base constant plus the code
 * of the axis that InterpreterValueKey picks. All thresholds, expected values and message codes
 * come from NumericConstants lookups and not from literals.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using System.Windows;
using mw = global::System.Windows;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Constants = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NumericConstants;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [Function(HelpIdent = "G907", PostProcessor = true, Name="ISOAnalyzerG907_ManagementAxis")]
    [MacroParameters(KeyName = "X", ParameterName = "AxisX", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_X_PTO.png", Description = "ISOAnalyzerManagementAxisXDescription", LineOrder = 1, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerManagementAxisXName")]
    [MacroParameters(KeyName = "Y", ParameterName = "AxisY", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_Y_PTO.png", Description = "ISOAnalyzerManagementAxisYDescription", LineOrder = 2, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerManagementAxisYName")]
    [MacroParameters(KeyName = "Z", ParameterName = "AxisZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_Z_PTO.png", Description = "ISOAnalyzerManagementAxisZDescription", LineOrder = 3, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerManagementAxisZName")]
    [MacroParameters(KeyName = "A", ParameterName = "AxisA", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_A_PTO.png", Description = "ISOAnalyzerManagementAxisADescription", LineOrder = 4, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerManagementAxisAName")]
    [MacroParameters(KeyName = "B", ParameterName = "AxisB", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_B_PTO.png", Description = "ISOAnalyzerManagementAxisBDescription", LineOrder = 5, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerManagementAxisBName")]
    [MacroParameters(KeyName = "C", ParameterName = "AxisC", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_C_PTO.png", Description = "ISOAnalyzerManagementAxisCDescription", LineOrder = 6, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerManagementAxisCName")]
    [MacroParameters(KeyName = "F", ParameterName = "BrakeLockState", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_F_PTO.png", Description = "ISOAnalyzerBrakeLockStateDescription", LineOrder = 7, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerBrakeLockStateName")]
    [MacroParameters(KeyName = "I", ParameterName = "LimitationTorqueState", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_I_PTO.png", Description = "ISOAnalyzerLimitationTorqueStateDescription", LineOrder = 9, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerLimitationTorqueStateName")]
    [MacroParameters(KeyName = "H", ParameterName = "TorqueValue", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_H_PTO.png", Description = "ISOAnalyzerTorqueValueDescription", LineOrder = 10, ParameterType = typeof(double), UnitType = EnumUnitType.SpindleSpeed, IsOptional = true, Name = "ISOAnalyzerTorqueValueName")]
    [MacroParameters(KeyName = "K", ParameterName = "CheckDistanceErrorState", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_K_PTO.png", Description = "ISOAnalyzerCheckDistanceErrorStateDescription", LineOrder = 11, ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Name = "ISOAnalyzerCheckDistanceErrorStateName")]
    [MacroParameters(KeyName = "J", ParameterName = "DistanceErrorValue", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_J_PTO.png", Description = "ISOAnalyzerDistanceErrorValueDescription", LineOrder = 12, ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerDistanceErrorValueName")]

    public partial class G907_PP_ManagementAxis : MacroFunctionBase
    {
        // Axis values as read from the block; a value stays at its default 0 when its letter is
        // absent.
        private int _axisX;
        private int _axisY;
        private int _axisZ;
        private int _axisA;
        private int _axisB;
        private int _axisC;
        // Sum of one constant per axis letter present; after all six letters are checked it is
        // compared against an upper and a lower bound.
        private int _state;
        private int _brakeLockState;
        private int _torqueState;
        private double _torqueValue;
        private int _torqueLimitationState;
        // Code of the chosen axis, added to each emitter's base constant to form the message
        // identifier.
        private int _axisCode;
        private double _distanceErrorValue;
        private int _checkDistanceErrorState;
        // Letter of the axis read last, so with X and Z both present it ends as "Z" and Z's code
        // is used for every emitted message.
        private string _parameterKey;
        private string _subfunction;

        public G907_PP_ManagementAxis()
        {
        }

        // Builds a fresh instance for each code element, so _state, _parameterKey and the read
        // values start from their defaults on every block instead of carrying over.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G907_PP_ManagementAxis item = new G907_PP_ManagementAxis();
            // Copies the code element into the new instance so its parameter lookups see this
            // block's words.
            item.Copy(_FunctionCodeElement);
            return item;
        }

        // The order matters: the axis check also reads F, H, I, J and K into fields and sets
        // _parameterKey, and the emitters below depend on both.
        protected override void InterpreteFunction()
        {
            this.BeginInterpretation();
            // Must run before the emitters; without it they would see default states and no axis
            // key.
            InterpreterHoleSemicircular_G20();
            //Brake lock
            if (this.ExistParameter("F"))
            {
                // Uses _brakeLockState, which the call above read from F.
                _BrakeLock();
            }
            //Torque value
            if (this.ExistParameter("H"))
            {
                // Uses _torqueValue read from H by the call above.
                _Torque();
            }
            //Torque limitation
            if (this.ExistParameter("I"))
            {
                // Uses _torqueLimitationState read from I.
                _TorqueLimitation();
            }
            //Distance error value
            if (this.ExistParameter("J"))
            {
                // Uses _distanceErrorValue read from J.
                _DistanceError();
            }
            //Distance error check
            if (this.ExistParameter("K"))
            {
                // Uses _checkDistanceErrorState read from K.
                _CheckDistance();
            }
            // Closes the interpretation that BeginInterpretation opened, after all messages are
            // appended.
            this.EndInterpretation();
        }

        // Checks each axis letter in the fixed order X, Y, Z, A, B, C, then checks the tally of
        // letters and reads the remaining parameters. Each present letter stores its value, adds
        // its own constant to _state and overwrites _parameterKey.
        private void InterpreterHoleSemicircular_G20()
        {
            // Holds the text that GetCodeElementFromKey returns for the current letter; it is
            // reused for all six letters.
            string subfunctionX;

            if (this.ExistParameter("X"))
            {
                subfunctionX = this.GetCodeElementFromKey("X", this.CodeElement);
                _axisX = this.ParameterValue<int>("X");
                // X's share of the tally that the bound checks at the end of the method use.
                _state += Constants.GetInt(128064);
                _parameterKey = "X";
                
                // When the interpreter context is this block itself, the value is compared with a
                // fixed constant instead of with the text of the block.
                if (this.InterpreterContext == this.CodeElement)
                {
                    if (_axisX != Constants.GetInt(128068))
                    {
                        CodeElement _codeElementOfBlockAxis = new CodeElement();
                        _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("X", _axisX));
                        // The message carries only the offending word, so the report names the
                        // axis and its value.
                        this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                    }
                }
                else if ("X" + _axisX != subfunctionX)
                {
                    // Outside that context the word must read back as its letter followed by its
                    // value. For example, X with value 2 must equal "X2", and any other text
                    // raises the same failure.
                    CodeElement _codeElementOfBlockAxis = new CodeElement();
                    _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("X", _axisX));
                    this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                }

            }

            // Same check as X, with Y's own tally constant and expected value.
            if (this.ExistParameter("Y"))
            {
                subfunctionX = this.GetCodeElementFromKey("Y", this.CodeElement);
                _axisY = this.ParameterValue<int>("Y");
                _state += Constants.GetInt(128072);
                _parameterKey = "Y";
                
                if (this.InterpreterContext == this.CodeElement)
                {
                    if (_axisY != Constants.GetInt(128076))
                    {
                        CodeElement _codeElementOfBlockAxis = new CodeElement();
                        _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("Y", _axisY));
                        this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                    }
                }
                else if ("Y" + _axisY != subfunctionX)
                {
                    CodeElement _codeElementOfBlockAxis = new CodeElement();
                    _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("Y", _axisY));
                    this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                }

            }

            // Same check for Z.
            if (this.ExistParameter("Z"))
            {
                subfunctionX = this.GetCodeElementFromKey("Z", this.CodeElement);
                _axisZ = this.ParameterValue<int>("Z");
                _state += Constants.GetInt(128080);
                _parameterKey = "Z";
                
                if (this.InterpreterContext == this.CodeElement)
                {
                    if (_axisZ != Constants.GetInt(128084))
                    {
                        CodeElement _codeElementOfBlockAxis = new CodeElement();
                        _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("Z", _axisZ));
                        this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                    }
                }
                else if ("Z" + _axisZ != subfunctionX)
                {
                    CodeElement _codeElementOfBlockAxis = new CodeElement();
                    _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("Z", _axisZ));
                    this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                }

            }

            // Same check for A.
            if (this.ExistParameter("A"))
            {
                subfunctionX = this.GetCodeElementFromKey("A", this.CodeElement);
                _axisA = this.ParameterValue<int>("A");
                _state += Constants.GetInt(128088);
                _parameterKey = "A";
                
                if (this.InterpreterContext == this.CodeElement)
                {
                    if (_axisA != Constants.GetInt(128092))
                    {
                        CodeElement _codeElementOfBlockAxis = new CodeElement();
                        _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("A", _axisA));
                        this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                    }
                }
                else if ("A" + _axisA != subfunctionX)
                {
                    CodeElement _codeElementOfBlockAxis = new CodeElement();
                    _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("A", _axisA));
                    this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                }

            }

            // Same check for B.
            if (this.ExistParameter("B"))
            {
                subfunctionX = this.GetCodeElementFromKey("B", this.CodeElement);
                _axisB = this.ParameterValue<int>("B");
                _state += Constants.GetInt(128096);
                _parameterKey = "B";
                
                if (this.InterpreterContext == this.CodeElement)
                {
                    if (_axisB != Constants.GetInt(128100))
                    {
                        CodeElement _codeElementOfBlockAxis = new CodeElement();
                        _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("B", _axisB));
                        this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                    }
                }
                else if ("B" + _axisB != subfunctionX)
                {
                    CodeElement _codeElementOfBlockAxis = new CodeElement();
                    _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("B", _axisB));
                    this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                }
            }

            // Same check for C, the last letter read, so if C is present it always becomes
            // _parameterKey.
            if (this.ExistParameter("C"))
            {
                subfunctionX = this.GetCodeElementFromKey("C", this.CodeElement);
                _axisC = this.ParameterValue<int>("C");
                _state += Constants.GetInt(128104);
                _parameterKey = "C";
                
                if (this.InterpreterContext == this.CodeElement)
                {

                    if (_axisC != Constants.GetInt(128108))
                    {
                        CodeElement _codeElementOfBlockAxis = new CodeElement();
                        _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("C", _axisC));
                        this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                    }
                }
                else if ("C" + _axisC != subfunctionX)
                {
                    CodeElement _codeElementOfBlockAxis = new CodeElement();
                    _codeElementOfBlockAxis.AddItem(this.NewValueCodeItem("C", _axisC));
                    this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfBlockAxis);
                }

            }

            // A tally above the upper bound reports the failure with no payload. A tally below the
            // lower bound instead reports it with every axis letter listed. A tally between the
            // bounds raises nothing.
            if (_state > Constants.GetInt(128112))
            {
                this.AppendMessage((int)TokenMessages.Axis_BlockFail_ZeroFour, null);
            }
            else if (_state < Constants.GetInt(128116))
            {
                // Builds an element naming all six letters, so the message lists every word that
                // could have been given.
                CodeElement _codeElementOfX_Y_Z_A_B_C = new CodeElement();
                _codeElementOfX_Y_Z_A_B_C.AddItem(_codeElementOfX_Y_Z_A_B_C, this.NewTextCodeItem("X"));
                _codeElementOfX_Y_Z_A_B_C.AddItem(_codeElementOfX_Y_Z_A_B_C, this.NewTextCodeItem("Y"));
                _codeElementOfX_Y_Z_A_B_C.AddItem(_codeElementOfX_Y_Z_A_B_C, this.NewTextCodeItem("Z"));
                _codeElementOfX_Y_Z_A_B_C.AddItem(_codeElementOfX_Y_Z_A_B_C, this.NewTextCodeItem("A"));
                _codeElementOfX_Y_Z_A_B_C.AddItem(_codeElementOfX_Y_Z_A_B_C, this.NewTextCodeItem("B"));
                _codeElementOfX_Y_Z_A_B_C.AddItem(_codeElementOfX_Y_Z_A_B_C, this.NewTextCodeItem("C"));
                this.AppendMessage((int)TokenMessages.Axis_BlockFail, _codeElementOfX_Y_Z_A_B_C);
            }

            // Reads F into _brakeLockState through the integer overload; the flags and limits are
            // constants converted to booleans by testing for non-zero.
            this.ReadParameter(ref _brakeLockState, "F", Constants.GetInt(128120) != 0, Constants.GetInt(128124) != 0, null, Constants.GetDouble(128128), Constants.GetInt(128136));
            // Reads H through the double overload, which takes two more flags than the integer
            // one.
            this.ReadParameter(ref _torqueValue, "H", Constants.GetInt(128140) != 0, Constants.GetInt(128144) != 0, Constants.GetInt(128164) != 0, Constants.GetInt(128148) != 0, null, Constants.GetDouble(128152), Constants.GetInt(128160));
            this.ReadParameter(ref _torqueLimitationState, "I", Constants.GetInt(128168) != 0, Constants.GetInt(128172) != 0, null, Constants.GetDouble(128176), Constants.GetInt(128184));
            // Reads J as a double; both its limits come from GetDouble, unlike the integer reads.
            this.ReadParameter(ref _distanceErrorValue, "J", Constants.GetInt(128188) != 0, Constants.GetInt(128192) != 0, Constants.GetInt(128204) != 0, Constants.GetInt(128208) != 0, null, Constants.GetDouble(128196), Constants.GetDouble(128212));
            this.ReadParameter(ref _checkDistanceErrorState, "K", Constants.GetInt(128220) != 0, Constants.GetInt(128224) != 0, null, Constants.GetDouble(128228), Constants.GetInt(128236));
        }

        // Maps _parameterKey to a numeric axis code and stores it in _axisCode as well as
        // returning it.
        private int InterpreterValueKey() {
            if (_parameterKey == "X")
            {
                _axisCode = Constants.GetInt(128240);
            }
            else if (_parameterKey == "Y")
            {
                _axisCode = Constants.GetInt(128244);
            }
            else if (_parameterKey == "Z")
            {
                _axisCode = Constants.GetInt(128248);
            }
            else if (_parameterKey == "A")
            {
                _axisCode = Constants.GetInt(128252);
            }
            else if (_parameterKey == "B")
            {
                _axisCode = Constants.GetInt(128256);
            }
            else if (_parameterKey == "C")
            {
                _axisCode = Constants.GetInt(128260);
            }
            else
            {
                // With no axis letter present, _parameterKey is null, so a message is appended and
                // the method returns whatever _axisCode already holds. On a fresh instance that is
                // 0, so the emitter uses its base constant alone.
                this.AppendMessage((int)TokenMessages.Generic_PanelUncoupling, null);
            }
            return _axisCode;
        }

        private void _BrakeLock()
        {
            // Offsets the brake base identifier by the axis code, so the same word gives a
            // distinct message per axis.
            int instructionBlock = Constants.GetInt(128264) + InterpreterValueKey();
            // A state of 0 selects one pair of constants, and any other value, negative included,
            // selects the other pair.
            if (_brakeLockState == 0)
            {
                this.AppendMessage(instructionBlock, Constants.GetInt(128268), Constants.GetInt(128272), null);
            }
            else
            {
                this.AppendMessage(instructionBlock, Constants.GetInt(128276), Constants.GetInt(128280), null);
            }
        }

        private void _Torque()
        {
            // Calls InterpreterValueKey again; each emitter repeats the lookup, so with no axis
            // the fallback message is appended once per emitter that runs.
            int instructionBlock = Constants.GetInt(128284) + InterpreterValueKey();
            // The cast truncates toward zero, so a torque of 12.9 is sent as 12 and -12.9 as -12.
            this.AppendMessage(instructionBlock, Constants.GetInt(128288), (int)_torqueValue, null);
        }

        private void _TorqueLimitation()
        {
            // Same scheme as the brake lock, with its own base and constant pairs, chosen by
            // whether _torqueLimitationState is 0.
            int instructionBlock = Constants.GetInt(128292) + InterpreterValueKey();
            if (_torqueLimitationState == 0)
            {
                this.AppendMessage(instructionBlock, Constants.GetInt(128296), Constants.GetInt(128300), null);
            }
            else
            {
                this.AppendMessage(instructionBlock, Constants.GetInt(128304), Constants.GetInt(128308), null);
            }
        }

        private void _DistanceError()
        {
            int instructionBlock = Constants.GetInt(128312) + InterpreterValueKey();
            // Scales the distance by a constant factor and rounds toward negative infinity before
            // the cast. For example, a scaled value of 2.7 becomes 2 and one of -2.7 becomes -3.
            int distance = (int)Math.Floor(_distanceErrorValue * Constants.GetDouble(128316));
            this.AppendMessage(instructionBlock, Constants.GetInt(128324), distance, null);
        }

        private void _CheckDistance() {
            // Same two-way choice as the brake lock, keyed on whether _checkDistanceErrorState is
            // 0 and offset from its own base constant.
            int instructionBlock = Constants.GetInt(128328) + InterpreterValueKey();
            if (_checkDistanceErrorState == 0)
            {
                this.AppendMessage(instructionBlock, Constants.GetInt(128332), Constants.GetInt(128336), null);
            }
            else
            {
                this.AppendMessage(instructionBlock, Constants.GetInt(128340), Constants.GetInt(128344), null);
            }
        }
    }
}
