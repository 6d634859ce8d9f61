using System;
using System.Linq;
using System.Reflection;
using Obnotec.TISIS.MachineBackend.Wrapper;
using TISIS.MachineBackend.Common;
using FW = Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    /// This class is handling accesses to CNC axis load data.
    /// </summary>
    public class AxisLoadAccess
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public AxisLoadAccess()
        {
        }

        #region Public methods

        /// <summary>
        /// Read axis load values.
        /// </summary>
        /// <param name="_FocasConnectionHandle">CNC handle connection</param>
        /// <param name="_LoadNumber">number of loads to read</param>
        /// <returns>array of axis loads</returns>
        public static int[] ReadAxisLoadValues(UInt16 _FocasConnectionHandle, Int16 _LoadNumber)
        {
            FW.ODBSVLOAD loadsStruct = new FW.ODBSVLOAD();
            short numberOfLoads = _LoadNumber;

            // numberOfLoads is passed by reference, so the controller can lower it. The array size
            // still follows _LoadNumber.
            short cncRet = FW.cnc_rdsvmeter(_FocasConnectionHandle, ref numberOfLoads, loadsStruct);
            if (cncRet != EW.EW_OK)
            {
                // On any FOCAS error, every slot holds EC.NaN, so callers always get _LoadNumber
                // entries. A negative _LoadNumber makes Enumerable.Repeat throw.
                return Enumerable.Repeat(EC.NaN, _LoadNumber).ToArray();
            }

            int[] loadValue = Enumerable.Repeat(EC.NaN, _LoadNumber).ToArray();
            int valueIndex = 0;

            // Fields are taken in reflection order among the LOADELM fields of the struct. The
            // first write needs _LoadNumber of at least 1.
            foreach (FieldInfo f in loadsStruct.GetType().GetFields()
                                                .Where(c => c.FieldType == typeof(FW.LOADELM)))
            {
                FW.LOADELM loadStruct = (FW.LOADELM)f.GetValue(loadsStruct);
                loadValue[valueIndex] = loadStruct.data;
                // Slots are filled in order (0, 1, 2...); any slot not filled keeps EC.NaN. For
                // example, _LoadNumber 4 fills slots 0 to 3.
                valueIndex++;
                if (valueIndex >= loadValue.Length)
                {
                    break;
                }
            }

            return loadValue;
        }
        #endregion
    }
}
