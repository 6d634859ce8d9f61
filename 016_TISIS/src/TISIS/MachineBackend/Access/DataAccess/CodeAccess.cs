using System;
using System.Linq;
using System.Reflection;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper.Focas1;

namespace TISIS.MachineBackend.Access.DataAccess
{
    public static class CodeAccess
    {
        /// <summary>
        /// Reads the G code of the machine.
        /// </summary>
        /// <name>GetModalGCode</name>
        /// <date>06/09/2011</date>
        /// <param name="_FocasConnectionHandle">Focas library connection handle</param>
        /// <param name="_GCodeNumber">The number of G codes read</param>
        /// <returns>The codes modelled as an array mapped like the G codes</returns>
        public static double[] GetModalGCode(UInt16 _FocasConnectionHandle, Int16 _GCodeNumber)
            {

                //Modal G code structure
                ODBGCD MyStructure = new ODBGCD ();

                //Number of G codes to read
                Int16 codeNumber = _GCodeNumber;
              
                //Reading the modal G codes from the machine
                Int16 ret = Focas1.cnc_rdgcode(_FocasConnectionHandle, CODE_VALUES.F, CODE_VALUES.DATA, 

                ref codeNumber, MyStructure);

                //Error, no information is received
                if (ret != 0)
                {
                    // On a failed read every slot is set to CODE_NOT_FOUND, so callers always get
                    // an array of length _GCodeNumber and never a partial result.
                    System.Double[] data = Enumerable.Repeat(CODE_VALUES.CODE_NOT_FOUND,_GCodeNumber).ToArray();
                    return data;
                }
                else
                {
                    //Initializing the array results
                    System.Double[] dataresult = Enumerable.Repeat(CODE_VALUES.CODE_NOT_POSSIBLE, _GCodeNumber).ToArray();

                    //Reject invalid  data
                    var properties = MyStructure.GetType().GetFields().Where(x => x.FieldType == typeof(ODBGCD_data));
                    // The modal codes come back as separate ODBGCD_data fields, so reflection
                    // walks every field of that type instead of indexing an array.
                    foreach (var property in properties)
                    {
                        ODBGCD_data value = (ODBGCD_data)property.GetValue(MyStructure);
                        // The group number is the result index, so groups at or above _GCodeNumber
                        // are dropped to stay inside the array; codes no longer than CODE_ERROR
                        // are treated as empty and leave the slot at CODE_NOT_POSSIBLE.
                        if (value.group < _GCodeNumber && value.code.Length > CODE_VALUES.CODE_ERROR)
                        {
                            // The characters before NUMBER_BASE are skipped and the rest is parsed
                            // as a number; text that does not parse throws a FormatException out
                            // of this method.
                            dataresult[value.group] = System.Convert.ToDouble(value.code.Substring(CODE_VALUES.NUMBER_BASE), System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    // Groups the controller did not report keep the CODE_NOT_POSSIBLE value set
                    // above.
                    return dataresult;

                }
            }

        /// <summary>
        /// Read the current Feed in the machine.
        /// </summary>
        /// <name>ReadFeedRate</name>
        /// <date>06/09/2011</date>
        /// <param name="_FocasConnectionHandle">Focas library connection handle</param>
        /// <returns>Feed result as double</returns>
        public static double ReadFeedRate(UInt16 _FocasConnectionHandle)
        {

            //Reading the result
            ODBACT feedvalue = new ODBACT ();
            //Reading the actual feed rate
            Int16 ret = Focas1.cnc_acts(_FocasConnectionHandle, feedvalue);

            //Error, no information is received
            if (ret != 0)
            {
                // A failed read returns FEEDRATE_NOT_READ instead of throwing, so callers must
                // compare against it before using the feed.
                return CODE_VALUES.FEEDRATE_NOT_READ;
            }
            else
            {
                // The raw value from cnc_acts is returned without any scaling.
                return feedvalue.data;
            }
        }
    }
}
