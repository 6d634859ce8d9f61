/*
 * Emits a fixed sequence of engraving move blocks through a series of Write calls on helper
 * holders, each given this instance and a long row of optional arguments. Coordinates come from
 * stored doubles read through EmbeddedDataReader and multiplied by unitScale. For one axis they
 * are also multiplied by numberHeight and passed through ScaleToHeight. Two steps branch on
 * engravingType and choose between InstanceHolder1153 and SingletonHolder122, which take the same
 * argument layout plus a trailing flag. The calls run strictly in statement order.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Method

        /// <summary>
        /// Writes the move blocks of the engraving.
        /// </summary>
        private void GenerateEngravingBlocks()
        {
            // valueA to valueE are reused as scratch slots across the steps, so a variable name
            // does not stand for one argument position; check which position each variable is
            // passed in at every call.
            double? valueA = null;
            // For example, a stored 0.5 with unitScale 2 and numberHeight 10 gives 10, which then
            // goes through ScaleToHeight before being passed on. The second coordinate on the next
            // lines is scaled by unitScale alone.
            Sentinel114.Assign(ref valueA, ScaleToHeight(EmbeddedDataReader.ReadDouble(249300) * unitScale * numberHeight));
            double? valueB = null;
            Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249308) * unitScale);
            InstanceHolder466.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, null, null, null);

            // The depth is negated before scaling, so an engravingDepth of 0.2 with numberScale 1
            // passes -0.2. totalNumberWidth goes in a later position of the same call.
            Sentinel114.Assign(ref valueB, -engravingDepth * numberScale);
            Sentinel114.Assign(ref valueA, totalNumberWidth);
            SingletonHolder0444.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

            double? valueC = null;
            Sentinel114.Assign(ref valueA, ScaleToHeight(EmbeddedDataReader.ReadDouble(249316) * unitScale * numberHeight));
            Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249324) * unitScale);
            // NumberHeight is a different member from the numberHeight used in the products above.
            // It is passed in its own position, apart from the two coordinates.
            Sentinel114.Assign(ref valueC, NumberHeight);
            SingletonHolder0444.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueC, null, null, null);

            double? valueD = null;
            double? valueE = null;
            // The engraving type is compared with an integer read from stored data. The result
            // decides whether InstanceHolder1153 or SingletonHolder122 writes this block, and both
            // receive values built the same way.
            if (engravingType == EmbeddedDataReader.ReadInt32(249332))
            {
                Sentinel114.Assign(ref valueC, ScaleToHeight(EmbeddedDataReader.ReadDouble(249336) * unitScale * numberHeight));
                Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249344) * unitScale);
                Sentinel114.Assign(ref valueA, EmbeddedDataReader.ReadDouble(249352) * unitScale * numberHeight);
                Sentinel114.Assign(ref valueD, EmbeddedDataReader.ReadDouble(249360) * unitScale);
                Sentinel114.Assign(ref valueE, NumberHeight);
                // The last argument is true when the stored integer is nonzero. The two extra
                // values sit in the positions after NumberHeight.
                InstanceHolder1153.Write(this, null, null, valueB, null, null, valueC, null, null, null, null, null, valueE, null, null, valueA, valueD, null, null, EmbeddedDataReader.ReadInt32(249368) != 0);
            }
            else
            {
                // In this branch the same roles land in different variables than in the other
                // branch, with valueE and valueD holding the coordinates, yet they are passed in
                // matching positions.
                Sentinel114.Assign(ref valueE, ScaleToHeight(EmbeddedDataReader.ReadDouble(249372) * unitScale * numberHeight));
                Sentinel114.Assign(ref valueD, EmbeddedDataReader.ReadDouble(249380) * unitScale);
                Sentinel114.Assign(ref valueA, EmbeddedDataReader.ReadDouble(249388) * unitScale * numberHeight);
                Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249396) * unitScale);
                Sentinel114.Assign(ref valueC, NumberHeight);
                SingletonHolder122.Write(this, null, null, valueD, null, null, valueE, null, null, null, null, null, valueC, null, null, valueA, valueB, null, null, EmbeddedDataReader.ReadInt32(249404) != 0);
            }

            // This step runs whichever branch was taken above.
            Sentinel114.Assign(ref valueC, ScaleToHeight(EmbeddedDataReader.ReadDouble(249408) * unitScale * numberHeight));
            Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249416) * unitScale);
            Sentinel114.Assign(ref valueA, NumberHeight);
            valueD = null;
            SingletonHolder0444.Write(this, null, null, valueB, null, null, valueC, null, null, null, null, null, valueA, null, null, null);

            // The second branch test reads its own stored integer, so it is evaluated
            // independently of the first one.
            if (engravingType == EmbeddedDataReader.ReadInt32(249424))
            {
                Sentinel114.Assign(ref valueA, ScaleToHeight(EmbeddedDataReader.ReadDouble(249428) * unitScale * numberHeight));
                Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249436) * unitScale);
                Sentinel114.Assign(ref valueC, EmbeddedDataReader.ReadDouble(249444) * unitScale * numberHeight);
                Sentinel114.Assign(ref valueD, EmbeddedDataReader.ReadDouble(249452) * unitScale);
                Sentinel114.Assign(ref valueE, NumberHeight);
                InstanceHolder1153.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, EmbeddedDataReader.ReadInt32(249460) != 0);
            }
            else
            {
                Sentinel114.Assign(ref valueE, ScaleToHeight(EmbeddedDataReader.ReadDouble(249464) * unitScale * numberHeight));
                Sentinel114.Assign(ref valueD, EmbeddedDataReader.ReadDouble(249472) * unitScale);
                Sentinel114.Assign(ref valueC, EmbeddedDataReader.ReadDouble(249480) * unitScale * numberHeight);
                Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249488) * unitScale);
                Sentinel114.Assign(ref valueA, NumberHeight);
                SingletonHolder122.Write(this, null, null, valueD, null, null, valueE, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, EmbeddedDataReader.ReadInt32(249496) != 0);
            }

            // The next three steps repeat the same pattern, each with its own pair of stored
            // values.
            Sentinel114.Assign(ref valueA, ScaleToHeight(EmbeddedDataReader.ReadDouble(249500) * unitScale * numberHeight));
            Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249508) * unitScale);
            Sentinel114.Assign(ref valueC, NumberHeight);
            SingletonHolder0444.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueC, null, null, null);

            Sentinel114.Assign(ref valueC, ScaleToHeight(EmbeddedDataReader.ReadDouble(249516) * unitScale * numberHeight));
            Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249524) * unitScale);
            Sentinel114.Assign(ref valueA, NumberHeight);
            SingletonHolder0444.Write(this, null, null, valueB, null, null, valueC, null, null, null, null, null, valueA, null, null, null);

            Sentinel114.Assign(ref valueA, ScaleToHeight(EmbeddedDataReader.ReadDouble(249532) * unitScale * numberHeight));
            Sentinel114.Assign(ref valueB, EmbeddedDataReader.ReadDouble(249540) * unitScale);
            Sentinel114.Assign(ref valueC, NumberHeight);
            SingletonHolder0444.Write(this, null, null, valueB, null, null, valueA, null, null, null, null, null, valueC, null, null, null);

            // The sequence ends with a call that passes InitialValue in the second position and
            // leaves every other position null.
            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        #endregion
    }
}
