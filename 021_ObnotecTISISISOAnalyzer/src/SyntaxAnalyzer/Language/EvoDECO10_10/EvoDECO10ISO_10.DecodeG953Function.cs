/*
 * Decodes a G953 block for this EvoDECO language by copying the address words found in the syntax
 * elements onto a ThreadMillingMode function. The method walks the element dictionary once, parses
 * the first element under each recognised address into the matching nullable property and flags
 * that element as processed. A second pass then fills every property still without a value by
 * calling AddAddressToSegment with that property's address. Values read from the block are
 * therefore kept, and only missing ones reach the fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        public override void DecodeG953Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException when any other function type is passed, so this
            // decoder must only be dispatched for thread-milling functions.
            var thFunction = (ThreadMillingMode) _Function;
            // Each key is compared against the addresses in order and handled by the first equal
            // branch; keys that match none are skipped, and their elements keep whatever
            // IsProcessed state they already had.
            foreach (var kvpSyntaxCodeKeyValuePair in _SyntaxCodeElements)
            {
                //Distancia  (I)				
                if (kvpSyntaxCodeKeyValuePair.Key.Equals(AddressBase.I_ADDRESS))
                {
                    // Only the first element of the list is read: First throws if the list is
                    // empty, and any further elements under the same address are neither parsed
                    // nor flagged. I, J and L are parsed as int, while K, B and A are parsed as
                    // double.
                    thFunction.DistanceInI = this.GetFunctionParameter<int>(kvpSyntaxCodeKeyValuePair.Key,
                        kvpSyntaxCodeKeyValuePair.Value.First().CodeResult);
                    // IsProcessed is set only after the parse, so if GetFunctionParameter throws,
                    // the element stays unflagged.
                    kvpSyntaxCodeKeyValuePair.Value.First().IsProcessed = true;
                }
                else if (kvpSyntaxCodeKeyValuePair.Key.Equals(AddressBase.J_ADDRESS))
                {
                    //Distancia (J)						
                    thFunction.DistanceInJ = this.GetFunctionParameter<int>(kvpSyntaxCodeKeyValuePair.Key,
                        kvpSyntaxCodeKeyValuePair.Value.First().CodeResult);
                    kvpSyntaxCodeKeyValuePair.Value.First().IsProcessed = true;
                }
                else if (kvpSyntaxCodeKeyValuePair.Key.Equals(AddressBase.K_ADDRESS))
                {
                    //Distancia (K)
                    thFunction.DistanceInK = this.GetFunctionParameter<double>(kvpSyntaxCodeKeyValuePair.Key,
                        kvpSyntaxCodeKeyValuePair.Value.First().CodeResult);
                    kvpSyntaxCodeKeyValuePair.Value.First().IsProcessed = true;
                }
                else if (kvpSyntaxCodeKeyValuePair.Key.Equals(AddressBase.L_ADDRESS))
                {
                    //Distancia (L)
                    thFunction.DistanceInL = this.GetFunctionParameter<int>(kvpSyntaxCodeKeyValuePair.Key,
                        kvpSyntaxCodeKeyValuePair.Value.First().CodeResult);
                    kvpSyntaxCodeKeyValuePair.Value.First().IsProcessed = true;
                }
                else if (kvpSyntaxCodeKeyValuePair.Key.Equals(AddressBase.B_ADDRESS))
                {
                    //Profundidad del taladro
                    thFunction.DistanceInB = this.GetFunctionParameter<double>(kvpSyntaxCodeKeyValuePair.Key,
                        kvpSyntaxCodeKeyValuePair.Value.First().CodeResult);
                    kvpSyntaxCodeKeyValuePair.Value.First().IsProcessed = true;
                }
                else if (kvpSyntaxCodeKeyValuePair.Key.Equals(AddressBase.L_ADDRESS))
                {
                    //Numero de repeticiones
                    thFunction.UsNumberOfRepetitions = this.GetFunctionParameter<int>(kvpSyntaxCodeKeyValuePair.Key,
                        kvpSyntaxCodeKeyValuePair.Value.First().CodeResult);
                    kvpSyntaxCodeKeyValuePair.Value.First().IsProcessed = true;
                }
                else if (kvpSyntaxCodeKeyValuePair.Key.Equals(AddressBase.U_ADDRESS))
                {
                    //Numero de tornillos en la circunferencia
                    thFunction.NumberOfBoltsInLayout = this.GetFunctionParameter<int>(kvpSyntaxCodeKeyValuePair.Key,
                        kvpSyntaxCodeKeyValuePair.Value.First().CodeResult);
                    kvpSyntaxCodeKeyValuePair.Value.First().IsProcessed = true;
                }
                else if (kvpSyntaxCodeKeyValuePair.Key.Equals(AddressBase.A_ADDRESS))
                {
                    //Angulo de inicio
                    thFunction.StartAngle = this.GetFunctionParameter<double>(kvpSyntaxCodeKeyValuePair.Key,
                        kvpSyntaxCodeKeyValuePair.Value.First().CodeResult);
                    kvpSyntaxCodeKeyValuePair.Value.First().IsProcessed = true;
                }
            }

            // These defaults run only after the loop so that the HasValue checks see every value
            // the block supplied; running them first would call AddAddressToSegment even for
            // addresses present in the block.
            if (!thFunction.DistanceInI.HasValue) thFunction.DistanceInI = AddAddressToSegment<int>(AddressBase.I_ADDRESS);

            if (!thFunction.DistanceInJ.HasValue) thFunction.DistanceInJ = AddAddressToSegment<int>(AddressBase.J_ADDRESS);

            // K, B and A use the double overload, which matches the type each was parsed with in
            // the loop.
            if (!thFunction.DistanceInK.HasValue) thFunction.DistanceInK = AddAddressToSegment<double>(AddressBase.K_ADDRESS);

            if (!thFunction.DistanceInL.HasValue) thFunction.DistanceInL = AddAddressToSegment<int>(AddressBase.L_ADDRESS);

            if (!thFunction.DistanceInB.HasValue) thFunction.DistanceInB = AddAddressToSegment<double>(AddressBase.B_ADDRESS);

            if (!thFunction.UsNumberOfRepetitions.HasValue) thFunction.UsNumberOfRepetitions = AddAddressToSegment<int>(AddressBase.L_ADDRESS);

            if (!thFunction.NumberOfBoltsInLayout.HasValue) thFunction.NumberOfBoltsInLayout = AddAddressToSegment<int>(AddressBase.U_ADDRESS);

            // After this last fallback, every property handled in this method has been assigned,
            // either from the block or from AddAddressToSegment.
            if (!thFunction.StartAngle.HasValue) thFunction.StartAngle = AddAddressToSegment<double>(AddressBase.A_ADDRESS);
        }
    }
}
