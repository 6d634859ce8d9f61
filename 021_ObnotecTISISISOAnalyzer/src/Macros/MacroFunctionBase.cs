namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    using ISIS.ISOAnalyzer.Data.Functions;
    using ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using System;
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data;

    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        private InterpreterResult interpreterResult;
        private List<InterpretationDataGeneral> interpretationDataList;
        /// <summary>
        /// Public flags kept for derived macros; this class never reads or writes them.
        /// </summary>
        public bool m_SameBlock;
        public bool m_NewISOBlock;
        private InterpretationDataGeneral interpretationData;
        private bool interpretationComplete;
        private IDictionary<string, FunctionParameter> functionParameters;
        private PostProcessorData postProcessorData;

        /// <summary>
        /// Initializes a new instance of the <see cref="MacroFunctionBase"/> class.
        /// </summary>
        protected MacroFunctionBase()
            : base()
        {
            // Assigned before Execute so the dictionary is never null while that call runs.
            this.LookAheadManual = new Dictionary<string, FunctionParameter>();
            // Runs from the base constructor before any derived constructor body, so derived state
            // set there is not yet available.
            this.Execute(null);
        }

        /// <summary>
        /// Interpretes the function.
        /// </summary>
        protected abstract void InterpreteFunction();

        /// <summary>
        /// According to the classification, acquires the ideal actual coordinates of trajectory using the geometric parameters of the trajectory
        /// </summary>
        /// <param name="XA">
        /// X coordinate of point A.
        /// </param>
        /// <param name="ZA">
        /// Z coordinate of point A.
        /// </param>
        /// <param name="XB">
        /// X coordinate of point B.
        /// </param>
        /// <param name="ZB">
        /// Z coordinate of point B.
        /// </param>
        /// <param name="XC">
        /// X coordinate of point C.
        /// </param>
        /// <param name="ZC">
        /// Z coordinate of point C.
        /// </param>
        /// <param name="XD">
        /// X coordinate of point D.
        /// </param>
        /// <param name="ZD">
        /// Z coordinate of point D.
        /// </param>
        /// <param name="XE">
        /// X coordinate of point E.
        /// </param>
        /// <param name="ZE">
        /// Z coordinate of point E.
        /// </param>
        /// <param name="XF">
        /// X coordinate of point F.
        /// </param>
        /// <param name="ZF">
        /// Z coordinate of point F.
        /// </param>
        /// <param name="XG">
        /// X coordinate of point G.
        /// </param>
        /// <param name="ZG">
        /// Z coordinate of point G.
        /// </param>
        /// <param name="XH">
        /// X coordinate of point H.
        /// </param>
        /// <param name="ZH">
        /// Z coordinate of point H.
        /// </param>
        /// <param name="XI">
        /// X coordinate of point I.
        /// </param>
        /// <param name="ZI">
        /// Z coordinate of point I.
        /// </param>
        /// <param name="XJ">
        /// X coordinate of point J.
        /// </param>
        /// <param name="ZJ">
        /// Z coordinate of point J.
        /// </param>
        /// <param name="XK">
        /// X coordinate of point K.
        /// </param>
        /// <param name="ZK">
        /// Z coordinate of point K.
        /// </param>
        /// <param name="XL">
        /// X coordinate of point L.
        /// </param>
        /// <param name="ZL">
        /// Z coordinate of point L.
        /// </param>
        /// <param name="XM">
        /// X coordinate of point M.
        /// </param>
        /// <param name="ZM">
        /// Z coordinate of point M.
        /// </param>
        /// <param name="XN">
        /// X coordinate of point N.
        /// </param>
        /// <param name="ZN">
        /// Z coordinate of point N.
        /// </param>
        /// <param name="XO">
        /// X coordinate of point O.
        /// </param>
        /// <param name="ZO">
        /// Z coordinate of point O.
        /// </param>
        /// <param name="XP">
        /// X coordinate of point P.
        /// </param>
        /// <param name="ZP">
        /// Z coordinate of point P.
        /// </param>
        /// <param name="XQ">
        /// X coordinate of point Q.
        /// </param>
        /// <param name="ZQ">
        /// Z coordinate of point Q.
        /// </param>
        /// <param name="XR">
        /// X coordinate of point R.
        /// </param>
        /// <param name="ZR">
        /// Z coordinate of point R.
        /// </param>
        /// <param name="XS">
        /// X coordinate of point S.
        /// </param>
        /// <param name="ZS">
        /// Z coordinate of point S.
        /// </param>
        /// <param name="XT">
        /// X coordinate of point T.
        /// </param>
        /// <param name="ZT">
        /// Z coordinate of point T.
        /// </param>
        /// <param name="XU">
        /// X coordinate of point U.
        /// </param>
        /// <param name="ZU">
        /// Z coordinate of point U.
        /// </param>
        /// <param name="XV">
        /// X coordinate of point V.
        /// </param>
        /// <param name="ZV">
        /// Z coordinate of point V.
        /// </param>
        /// <param name="XW">
        /// X coordinate of point W.
        /// </param>
        /// <param name="ZW">
        /// Z coordinate of point W.
        /// </param>
        /// <param name="XX">
        /// X coordinate of point X.
        /// </param>
        /// <param name="ZX">
        /// Z coordinate of point X.
        /// </param>
        /// <param name="XY">
        /// X coordinate of point Y.
        /// </param>
        /// <param name="ZY">
        /// Z coordinate of point Y.
        /// </param>
        /// <param name="XZ">
        /// X coordinate of point Z.
        /// </param>
        /// <param name="ZZ">
        /// Z coordinate of point Z.
        /// </param>
        protected void XZBaseTrajectoryNew(double? XA = null, double? ZA = null, double? XB = null, double? ZB = null, double? XC = null, double? ZC = null, double? XD = null, double? ZD = null, double? XE = null, double? ZE = null, double? XF = null, double? ZF = null, double? XG = null, double? ZG = null, double? XH = null, double? ZH = null, double? XI = null, double? ZI = null, double? XJ = null, double? ZJ = null, double? XK = null, double? ZK = null, double? XL = null, double? ZL = null, double? XM = null, double? ZM = null, double? XN = null, double? ZN = null, double? XO = null, double? ZO = null, double? XP = null, double? ZP = null, double? XQ = null, double? ZQ = null, double? XR = null, double? ZR = null, double? XS = null, double? ZS = null, double? XT = null, double? ZT = null, double? XU = null, double? ZU = null, double? XV = null, double? ZV = null, double? XW = null, double? ZW = null, double? XX = null, double? ZX = null, double? XY = null, double? ZY = null, double? XZ = null, double? ZZ = null)
        {
            // 65 is the character code of 'A', so point numbers map to parameter letters.
            int ASCIIOffset = 65;
            Dictionary<int, List<double>> listOfPoints = new Dictionary<int, List<double>>();
            // NumberPointsOnTrajectory always returns at least 1, so entry 0 always exists when it
            // is read below.
            for (int numPoint = 0; numPoint < this.NumberPointsOnTrajectory() && ASCIIOffset + (numPoint * 2) + 1 <= 'Z'; numPoint++)
            {
                // Point n reads its X from the letter at 65 + 2n and its Z from the next letter:
                // point 0 uses "A" and "B", point 1 uses "C" and "D".
                string X = ((char)(ASCIIOffset + (numPoint * 2))).ToString();
                string Z = ((char)(ASCIIOffset + (numPoint * 2) + 1)).ToString();
                listOfPoints.Add(
                    numPoint,
                    new List<double>
                        {
                            this.ParameterValue<double>(X), this.ParameterValue<double>(Z)
                        });
            }

            // These are used only as list indexes below, and both stay 0.
            int NumberOfPoints = 0;
            int maxCycle = 0;
            // Both indexes are 0 here, so XValue and ZValue both read the first value of point 0,
            // which is the one taken from parameter "A".
            double XValue = listOfPoints[0][NumberOfPoints];
            double ZValue = listOfPoints[0][maxCycle];
        }

        /// <summary>
        /// Get the Number of points in a trajectory
        /// </summary>
        /// <returns>an integer with the number fo points</returns>
        protected int NumberPointsOnTrajectory()
        {
            int returnValue;
            if ((this.ParameterValueIsNotNull("C")) || (this.ParameterValueIsNotNull("I")))
            {
                returnValue = 3;
            }
            else if (
                (this.ParameterValueIsNotNull("J"))
                || (this.ParameterValueIsNotNull("K")) || (this.ParameterValueIsNotNull("L"))
                || (this.ParameterValueIsNotNull("M")) || (this.ParameterValueIsNotNull("N"))
                || (this.ParameterValueIsNotNull("O")) || (this.ParameterValueIsNotNull("P"))
                || (this.ParameterValueIsNotNull("Q")) || (this.ParameterValueIsNotNull("R"))
                || (this.ParameterValueIsNotNull("S")) || (this.ParameterValueIsNotNull("T"))
                || (this.ParameterValueIsNotNull("U")))
            {
                // Any of J to U gives 20 points, whichever of them is set.
                returnValue = 20;
            }
            else if ((this.ParameterValueIsNotNull("V")) || (this.ParameterValueIsNotNull("W")) || (this.ParameterValueIsNotNull("X")) || (this.ParameterValueIsNotNull("Y")) || (this.ParameterValueIsNotNull("Z")))
            {
                returnValue = 26;
            }
            else
            {
                // With none of C to Z set, the count is 2 if A is set and 1 otherwise, so the
                // result is never 0.
                returnValue = this.ParameterValueIsNotNull("A") ? 2 : 1;
            }

            return returnValue;
        }

        /// <summary>
        /// Get the position of the initial spindle sense
        /// </summary>
        /// <returns>1 if is m4 or 2 if is m3</returns>
        protected int MemoInitialSpindleSense()
        {
            // 1 stands for M4 and 2 for M3, as the summary states.
            int initialSpindleSense;

            // Returns 1 only when the M4 motion code is strictly below the M3 code; a tie or a
            // higher M4 value gives 2.
            if (GlobalData.ChannelData.SpindleMotionCode(Convert.ToInt32(this.RuntimeVariableValue("#SpindleNumber")), MlMotionCode_t.mlSpindle_M4, Convert.ToInt32(this.RuntimeVariableValue("#SubprogramsLevel")), true) < GlobalData.ChannelData.SpindleMotionCode(Convert.ToInt32(this.RuntimeVariableValue("#SpindleNumber")), MlMotionCode_t.mlSpindle_M3, Convert.ToInt32(this.RuntimeVariableValue("#SubprogramsLevel")), true) )
            {
	            initialSpindleSense = 1;
            }
            else
            {
	            initialSpindleSense = 2;
            }

            return initialSpindleSense;
        }

        /// <summary>
        /// Computes the retract position from the current axis and MForm2 positions. The formula
        /// depends on #SpindleDiameterMode.
        /// </summary>
        protected double IdealRetractWithoutMaterial()
        {
	        double returnvaue;
	        // Length is the length axis programmed position minus its MForm2 position for the
	        // current spindle. It is truncated to 3 decimals only where it is used.
	        double length = this.GetChannelAxis(GlobalData.ChannelData.ChannelNumber, Convert.ToInt32(GlobalData.ChannelData.LengthchannelAxisType), true, true, true).ProgrammedPosition - this.GetMForm2ProgrammedPosition(GlobalData.ChannelData.ChannelNumber, Convert.ToInt32(GlobalData.ChannelData.LengthchannelAxisType), Convert.ToInt32(this.RuntimeVariableValue("#SpindleNumber")), true, true, true);
	        double hmf2 = this.GetMForm2ProgrammedPosition(
		        GlobalData.ChannelData.ChannelNumber,
		        Convert.ToInt32(GlobalData.ChannelData.RadiusChannelAxisType),
		        Convert.ToInt32(this.RuntimeVariableValue("#SpindleNumber")),
		        true, true, true);
	        // Same call as hmf2 but with one fewer flag, so the two values can differ.
	        double diamtool = this.GetMForm2ProgrammedPosition(
		        GlobalData.ChannelData.ChannelNumber,
		        Convert.ToInt32(GlobalData.ChannelData.RadiusChannelAxisType),
		        Convert.ToInt32(this.RuntimeVariableValue("#SpindleNumber")),
		        true, true);
	        // Taken as is and never truncated, unlike the other terms.
	        double ForetDecolle = this.GetChannelAxis(
		        GlobalData.ChannelData.ChannelNumber,
		        Convert.ToInt32(GlobalData.ChannelData.RadiusChannelAxisType),
		        true, true, true).ProgrammedPosition;
        	// Mode 0 takes the retract from the slide axis; any other value halves the truncated
        	// hmf2 position instead.
        	if (Convert.ToInt32(this.RuntimeVariableValue("#SpindleDiameterMode")) == 0)
        	{
	        	// Example: slide 100, length 5.0009 truncated to 5.000, diamtool 3.0004 truncated
	        	// to 3.000 and ForetDecolle 2 give 100 - 5 - 3 - 2 = 90.
	        	returnvaue = this.GetChannelAxis(GlobalData.ChannelData.ChannelNumber, Convert.ToInt32(GlobalData.ChannelData.SlideAxisType), true, true, true).ProgrammedPosition - MathHelper.Truncate(length, 3) - MathHelper.Truncate(diamtool, 3) - ForetDecolle;
        	}
        	else
        	{
	        	// Example: hmf2 40.1239 truncated to 40.123 and halved gives 20.0615; with length
	        	// 5.000 and ForetDecolle 2 the result is 20.0615 - 5 + 2 = 17.0615.
	        	returnvaue = MathHelper.Truncate(hmf2, 3)/2 - MathHelper.Truncate(length, 3) + ForetDecolle;
        	}

	        return returnvaue;
        }
    }
}
