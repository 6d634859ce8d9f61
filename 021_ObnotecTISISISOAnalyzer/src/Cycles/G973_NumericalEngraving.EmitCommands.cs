/*
 * Emits the numeric-engraving command sequence. It starts with one InstanceHolder466.Write,
 * follows with four SingletonHolder0444.Write calls, and ends with an InstanceHolder466.Write
 * carrying InitialValue. Argument values come from stored doubles read by offset and scaled by
 * unitScale, and some are also scaled by numberHeight and passed through ScaleToHeight. Three
 * nullable locals are reused between calls, so an argument's position, not the variable's name,
 * decides what it means.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	#region MyRegion
	// G973, Grabado numérico 
	// Sintaxis: G973 N… B… J… D… M… H… L… C… F… E… P…. X%Y%Z%
	// Parámetros: 
	// N=[Dato numérico] 
	// B=[Tipo de grabado]
	// J=[Modo de reflejado] 
	// D=[Sentido del número] 
	// M=[Modo de mecanizado] 
	// H=[Altura del número] 
	// L=[Ancho total del número] 
	// C=[Orientación de la cara] 
	//F=[Avance de mecanizado]
	// E=[Avance de penetración]
	// P=[Profundidad de grabado] 
	// X%Y%Z%=[P.Inicio grabado] 
	#endregion


    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void EmitCommands()
        {
            double? firstValue = null;
            // This value is scaled by both unitScale and numberHeight and then adjusted for depth,
            // while the next one is scaled only by unitScale.
            Sentinel114.Assign(ref firstValue, ScaleToHeight(EmbeddedDataReader.ReadDouble(250600) * unitScale * numberHeight));
            double? secondValue = null;
            Sentinel114.Assign(ref secondValue, EmbeddedDataReader.ReadDouble(250608) * unitScale);
            double? thirdValue = null;

            InstanceHolder466.Write(this, null, null, secondValue, null, null, firstValue, null, null, null, null, null, null, null, null);

            // The depth is passed with its sign flipped, and totalNumberWidth goes into a later
            // argument position than the scaled height did above.
            Sentinel114.Assign(ref secondValue, -engravingDepth * numberScale);
            Sentinel114.Assign(ref firstValue, totalNumberWidth);

            SingletonHolder0444.Write(this, null, null, null, null, null, null, secondValue, null, null, null, null, firstValue, null, null, null);

            Sentinel114.Assign(ref firstValue, ScaleToHeight(EmbeddedDataReader.ReadDouble(250616) * unitScale * numberHeight));
            Sentinel114.Assign(ref secondValue, EmbeddedDataReader.ReadDouble(250624) * unitScale);
            Sentinel114.Assign(ref thirdValue, NumberHeight);

            SingletonHolder0444.Write(this, null, null, secondValue, null, null, firstValue, null, null, null, null, null, thirdValue, null, null, null);

            // These three assignments swap roles between firstValue and thirdValue, and the Write
            // call swaps them back, so all four SingletonHolder0444 calls pass the scaled height
            // and NumberHeight in the same positions.
            Sentinel114.Assign(ref thirdValue, ScaleToHeight(EmbeddedDataReader.ReadDouble(250632) * unitScale * numberHeight));
            Sentinel114.Assign(ref secondValue, EmbeddedDataReader.ReadDouble(250640) * unitScale);
            Sentinel114.Assign(ref firstValue, NumberHeight);

            SingletonHolder0444.Write(this, null, null, secondValue, null, null, thirdValue, null, null, null, null, null, firstValue, null, null, null);

            Sentinel114.Assign(ref firstValue, ScaleToHeight(EmbeddedDataReader.ReadDouble(250648) * unitScale * numberHeight));
            Sentinel114.Assign(ref secondValue, EmbeddedDataReader.ReadDouble(250656) * unitScale);
            Sentinel114.Assign(ref thirdValue, NumberHeight);

            SingletonHolder0444.Write(this, null, null, secondValue, null, null, firstValue, null, null, null, null, null, thirdValue, null, null, null);

            Sentinel114.Assign(ref thirdValue, ScaleToHeight(EmbeddedDataReader.ReadDouble(250664) * unitScale * numberHeight));
            Sentinel114.Assign(ref secondValue, EmbeddedDataReader.ReadDouble(250672) * unitScale);
            Sentinel114.Assign(ref firstValue, NumberHeight);

            SingletonHolder0444.Write(this, null, null, secondValue, null, null, thirdValue, null, null, null, null, null, firstValue, null, null, null);

            // The final write passes InitialValue in its first value argument and null everywhere
            // else.
            InstanceHolder466.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        private double ScaleToHeight(double value)
        {
            double tempValue = value;

            // When the depth's magnitude does not exceed the stored threshold, the value is
            // returned unchanged. The division uses the signed CurrentDepth, so a negative depth
            // flips the result's sign. For example, 10 at depth 2 becomes 10 × k1 ÷ k2 ÷ 2, where
            // k1 and k2 are the stored values read at offsets 250688 and 250696.
            if (PenRack.Abs(CurrentDepth) > EmbeddedDataReader.ReadDouble(250680))
            {
                tempValue = tempValue * EmbeddedDataReader.ReadDouble(250688) / EmbeddedDataReader.ReadDouble(250696) / CurrentDepth;
            }

            return tempValue;
        }
    }
}
