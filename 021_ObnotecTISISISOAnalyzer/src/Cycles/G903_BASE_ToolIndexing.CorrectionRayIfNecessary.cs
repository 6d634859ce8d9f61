/*
 * Derives a correction value for a tool-indexing move from the travel left on the arrow axis. For
 * each axis flag set on _ArrowAxis, it reads an index from the calculator interpreter, builds an
 * axis name from that index, resolves the axis register through the axes interpreter and reads its
 * current position. The headroom up to _MaxiAdmissiblePositionAxis, less the TCP offset, then
 * feeds a formula that may replace the class field bestCorrection, using the tool-difference field
 * tied to the flagged indexing axis. Results are left in class fields rather than returned.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Resources;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Cambio de herramienta en torreta
    /// </summary>
    public abstract partial class G903_BASE_ToolIndexing : MacroFunctionBase
    {
        /// <summary>
        /// Nothing is returned: bestCorrection, remainingDistance and the index fields are updated
        /// in place, and whether bestCorrection changes depends on the value it holds on entry.
        /// </summary>
        protected void CorrectionRayIfNecessary(string _ArrowAxis, double _MaxiAdmissiblePositionAxis, string _AxisOfIndexing)
        {

            string AxisInfo;


            // This value is subtracted from every headroom below, so a larger offset shrinks the
            // remaining distance.
            double TCPOffset = MacroFunctions.GetFunctionsCalculatorInterpreter(this).TCP_Enabled(GetMCParamValueA("TCPOffsetY"), GetMCParamValueA("TCPOffsetZ"),
                GetMCParamValueA("TCPType"), GetMCParamValueA("TCPExtraOption"));

            //Las brazos que necesitan revisar corrección de RAYO
            Boolean blArrowAxisAux32 = ERS.AxisVisioX(_ArrowAxis);
            Boolean blArrowAxisAux34 = ERS.AxisVisioY(_ArrowAxis);
            Boolean blArrowAxisAux33 = ERS.AxisVisioZ(_ArrowAxis);
            Boolean blIndexingAxisAux32 = ERS.AxisVisioX(_AxisOfIndexing);
            Boolean blIndexingAxisAux34 = ERS.AxisVisioY(_AxisOfIndexing);
            Boolean blIndexingAxisAux33 = ERS.AxisVisioZ(_AxisOfIndexing);

            // The three branches run in the order X, Z, Y. Each one overwrites remainingDistance,
            // and each later comparison is made against the bestCorrection left by the branches
            // before it.
            if (blArrowAxisAux32)
            {
                firstAxisIndex = (int)MacroFunctions.GetFunctionsCalculatorInterpreter(this).DO_ExistInputToolOut_AskToMCToolGeom(false, 0, 2);

                // The index is shifted by 9 and appended as text, so an index of 2 names the axis
                // AxisName_X followed by "11".
                AxisInfo = AxisNamesInfo.AxisName_X + (9 + firstAxisIndex);

                AxisRegister axisrariX = MacroFunctions.GetFunctionsAxesInterpreter(this).AxesConnectedGetAxis(AxisInfo);
                double ActualPositionRayX = MacroFunctions.GetFunctionsCalculatorInterpreter(this).AxesGetCurrentPosition(axisrariX);

                remainingDistance = _MaxiAdmissiblePositionAxis - ActualPositionRayX - TCPOffset;
                // Clamping to 0 keeps the headroom non-negative. A zero headroom then yields a
                // correction of 0 instead of a division by zero.
                if (remainingDistance < 0)
                {
                    remainingDistance = 0;
                }
                // The correction is replaced only when the headroom is below the current
                // correction. The formula equals (r² + d²) / (3r), where r is the headroom and d
                // is the tool difference.
                if (blIndexingAxisAux33 && (remainingDistance < (bestCorrection)))
                {
                    // Worked example: remainingDistance 6 and difference 3 give 6/3 + 9/3/6 = 2.5.
                    // When remainingDistance is 0 the correction is 0.
                    bestCorrection = (remainingDistance > 0) ? ((remainingDistance) / 3) + (m_YDiferanceBetweenCurrentAndNewTool * m_YDiferanceBetweenCurrentAndNewTool) / 3 / (remainingDistance) : 0;
                }

                // This check runs after the one above, so it compares against a bestCorrection
                // that may just have been replaced.
                if (blIndexingAxisAux34 && remainingDistance < (bestCorrection))
                {
                    bestCorrection = (remainingDistance > 0) ? ((remainingDistance) / 3) + (m_ZDiferanceBetweenCurrentAndNewTool * m_ZDiferanceBetweenCurrentAndNewTool) / 3 / (remainingDistance) : 0;
                }



            }
            // These are the same steps as the X branch, with the index read using 1 as the last
            // argument and the Z axis name.
            if (blArrowAxisAux33)
            {
                secondAxisIndex = (int)MacroFunctions.GetFunctionsCalculatorInterpreter(this).DO_ExistInputToolOut_AskToMCToolGeom(false, 0, 1);

                AxisInfo = AxisNamesInfo.AxisName_Z + (9 + secondAxisIndex);

                AxisRegister axisrariZ = MacroFunctions.GetFunctionsAxesInterpreter(this).AxesConnectedGetAxis(AxisInfo);
                double ActualPositionRayZ = MacroFunctions.GetFunctionsCalculatorInterpreter(this).AxesGetCurrentPosition(axisrariZ);
                remainingDistance = _MaxiAdmissiblePositionAxis - ActualPositionRayZ - TCPOffset;
                if (remainingDistance < 0)
                {
                    remainingDistance = 0;
                }
                if (blIndexingAxisAux32 && (remainingDistance < (bestCorrection)))
                {
                    bestCorrection = (remainingDistance > 0) ? ((remainingDistance) / 3) + (m_XDiferanceBetweenCurrentAndNewTool * m_XDiferanceBetweenCurrentAndNewTool) / 3 / (remainingDistance) : 0;
                }



                if (blIndexingAxisAux34 && (remainingDistance < (bestCorrection)))
                {
                    bestCorrection = (remainingDistance > 0) ? ((remainingDistance) / 3) + (m_ZDiferanceBetweenCurrentAndNewTool * m_ZDiferanceBetweenCurrentAndNewTool) / 3 / (remainingDistance) : 0;
                }

            }


            // These are the same steps again for Y, reading the index with 0 as the last argument
            // and storing it in spindleIndexCount.
            if (blArrowAxisAux34)
            {
                spindleIndexCount = (int)MacroFunctions.GetFunctionsCalculatorInterpreter(this).DO_ExistInputToolOut_AskToMCToolGeom(false, 0, 0);


                AxisInfo = AxisNamesInfo.AxisName_Y + (9 + spindleIndexCount);

                AxisRegister axisrariY = MacroFunctions.GetFunctionsAxesInterpreter(this).AxesConnectedGetAxis(AxisInfo);
                double ActualPositionRayY = MacroFunctions.GetFunctionsCalculatorInterpreter(this).AxesGetCurrentPosition(axisrariY);

                // Example: a maximum of 100, a position of 80 and a TCP offset of 5 give a
                // headroom of 15. With a tool difference of 0, the correction becomes 5 if 15 is
                // below bestCorrection.
                remainingDistance = _MaxiAdmissiblePositionAxis - ActualPositionRayY - TCPOffset;
                if (remainingDistance < 0)
                {
                    remainingDistance = 0;
                }
                if (blIndexingAxisAux32 && remainingDistance < (bestCorrection))
                {
                    bestCorrection = (remainingDistance > 0) ? ((remainingDistance) / 3) + (m_XDiferanceBetweenCurrentAndNewTool * m_XDiferanceBetweenCurrentAndNewTool) / 3 / (remainingDistance) : 0;
                }

                if (blIndexingAxisAux33 && remainingDistance < (bestCorrection))
                {
                    bestCorrection = (remainingDistance > 0) ? ((remainingDistance) / 3) + (m_YDiferanceBetweenCurrentAndNewTool * m_YDiferanceBetweenCurrentAndNewTool) / 3 / (remainingDistance) : 0;
                }
            }

        }
    }
}
