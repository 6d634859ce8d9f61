/*
 * Reads the parameters of a G963 hexagonal milling cycle from the parsed syntax elements and
 * stores each one on the cycle. Each key is matched against a resource string. A match is
 * converted to Int32 or Double and written under that same resource name, then its first code
 * element gets a flag read from embedded data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.Interpolator;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
    {
    /// <summary>
    /// Define commands defined in the base Description
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
        {
        /// <summary>
        /// Dictionary order decides the order in which parameters are set. Keys that match none of
        /// the ten resource strings are skipped without error.
        /// </summary>
        public void DecodeG963Function( IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext )
            {
            // The cast throws InvalidCastException unless the caller passes a
            // G963_PP_HexagonalMillingCycle.
            G963_PP_HexagonalMillingCycle mill = (G963_PP_HexagonalMillingCycle)_Function;

            foreach ( var element in _SyntaxCodeElements )
                {
                // Each branch passes the same resource id twice: once to match the key, and once
                // to name the parameter. So the stored name always equals the matched key. The
                // generic type picks the numeric conversion for that parameter.
                if ( element.Key == ServiceLocator.StringResources.ReadString( 4855 ) )
                    DecodeG963Parameter<Int32>( mill, element, 4855, 22760 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 2876 ) )
                    DecodeG963Parameter<Double>( mill, element, 2876, 22764 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 9000 ) )
                    DecodeG963Parameter<Double>( mill, element, 9000, 22768 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 9089 ) )
                    DecodeG963Parameter<Int32>( mill, element, 9089, 22772 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 8338 ) )
                    DecodeG963Parameter<Double>( mill, element, 8338, 22776 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 9074 ) )
                    DecodeG963Parameter<Int32>( mill, element, 9074, 22780 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 9077 ) )
                    DecodeG963Parameter<Double>( mill, element, 9077, 22784 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 9080 ) )
                    DecodeG963Parameter<Double>( mill, element, 9080, 22788 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 9101 ) )
                    DecodeG963Parameter<Double>( mill, element, 9101, 22792 );
                else if ( element.Key == ServiceLocator.StringResources.ReadString( 3165 ) )
                    DecodeG963Parameter<Double>( mill, element, 3165, 22796 );
                }
            }

        /// <summary>
        /// Only the first element of each list is read, so any later duplicates are ignored. An
        /// empty list makes First() throw InvalidOperationException.
        /// </summary>
        private void DecodeG963Parameter<T>( G963_PP_HexagonalMillingCycle _Mill, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element, int _NameId, int _FlagId )
            {
            ServiceLocator.ParameterSetter.SetParameter( ServiceLocator.DateRange.AsCycle( _Mill ), ServiceLocator.StringResources.ReadString( _NameId ), GetFunctionParameter<T>( _Element.Key, ServiceLocator.ParameterValueWrapper.Wrap( _Element.Value.First() ) ) );
            // Any non-zero embedded value sets the flag to true, and zero sets it to false.
            ServiceLocator.BothHolder63.SetFlag( _Element.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32( _FlagId ) != 0 );
            }
        }
    }
