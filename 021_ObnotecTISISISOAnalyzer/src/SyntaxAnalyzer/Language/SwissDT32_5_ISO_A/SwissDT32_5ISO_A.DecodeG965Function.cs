/*
 * Fills the seven parameters of a chip-breaker function from a dictionary of parsed code elements
 * keyed by parameter name, then gives every parameter still null a default. Each name comes from
 * StringResources by message number, and the same number ties a loop branch to its default lookup
 * after the loop. As each value is read, the element it came from also gets a flag through
 * BothHolder63.SetFlag, computed from EmbeddedDataReader. The caller must pass a
 * ChipsBreakerFunction.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using static Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOFanucTypeA;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
   /// <summary>
   ///     Language type: SwissDT32_5ISO_A.
   /// </summary>
   public partial class SwissDT32_5ISO_A : ISOFanucTypeA
   {
      #region public methods

      public void DecodeG965Function( IInterpretableFunction _Function , IDictionary<string , List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements , ProgramContext _ProgramContext )
      {
         // This is a direct cast, so any other function type throws InvalidCastException rather
         // than giving null.
         ChipsBreakerFunction oChipsBreakerFunction = (ChipsBreakerFunction) _Function;

         // Keys matching none of the seven names are skipped without error. For a matching key
         // only the first element of its list is read, and an empty list makes First throw
         // InvalidOperationException.
         foreach ( KeyValuePair<string , List<SyntaxAnalyserCodeElement>> oKeyValuePair in _SyntaxCodeElements )
         {
            // Branches are tested in order, so if two message numbers gave the same text, only the
            // earlier parameter would receive the value.
            if ( oKeyValuePair.Key == StringResources.GetMessage( 2879 ) )
            {
               oChipsBreakerFunction.P1 = GetFunctionParameter<double>( oKeyValuePair.Key , oKeyValuePair.Value.First().Value );
               // The flag is true when the embedded integer at this branch's index is non-zero.
               // The indices step by four, from 47412 for P1 to 47436 for P7.
               BothHolder63.SetFlag( oKeyValuePair.Value.First() , EmbeddedDataReader.GetInt( 47412 ) != 0 );
            }
            else if ( oKeyValuePair.Key == StringResources.GetMessage( 2873 ) )
            {
               oChipsBreakerFunction.P2 = GetFunctionParameter<double>( oKeyValuePair.Key , oKeyValuePair.Value.First().Value );
               BothHolder63.SetFlag( oKeyValuePair.Value.First() , EmbeddedDataReader.GetInt( 47416 ) != 0 );
            }
            else if ( oKeyValuePair.Key == StringResources.GetMessage( 3165 ) )
            {
               oChipsBreakerFunction.P3 = GetFunctionParameter<double>( oKeyValuePair.Key , oKeyValuePair.Value.First().Value );
               BothHolder63.SetFlag( oKeyValuePair.Value.First() , EmbeddedDataReader.GetInt( 47420 ) != 0 );
            }
            else if ( oKeyValuePair.Key == StringResources.GetMessage( 9077 ) )
            {
               oChipsBreakerFunction.P4 = GetFunctionParameter<double>( oKeyValuePair.Key , oKeyValuePair.Value.First().Value );
               BothHolder63.SetFlag( oKeyValuePair.Value.First() , EmbeddedDataReader.GetInt( 47424 ) != 0 );
            }
            else if ( oKeyValuePair.Key == StringResources.GetMessage( 9080 ) )
            {
               oChipsBreakerFunction.P5 = GetFunctionParameter<double>( oKeyValuePair.Key , oKeyValuePair.Value.First().Value );
               BothHolder63.SetFlag( oKeyValuePair.Value.First() , EmbeddedDataReader.GetInt( 47428 ) != 0 );
            }
            else if ( oKeyValuePair.Key == StringResources.GetMessage( 9083 ) )
            {
               oChipsBreakerFunction.P6 = GetFunctionParameter<double>( oKeyValuePair.Key , oKeyValuePair.Value.First().Value );
               BothHolder63.SetFlag( oKeyValuePair.Value.First() , EmbeddedDataReader.GetInt( 47432 ) != 0 );
            }
            else if ( oKeyValuePair.Key == StringResources.GetMessage( 8338 ) )
            {
               oChipsBreakerFunction.P7 = GetFunctionParameter<double>( oKeyValuePair.Key , oKeyValuePair.Value.First().Value );
               BothHolder63.SetFlag( oKeyValuePair.Value.First() , EmbeddedDataReader.GetInt( 47436 ) != 0 );
            }
         }

         // These checks run after the loop, so a default never overwrites a value read from the
         // elements. A parameter is still null here if no key matched it or if parsing left it
         // null. Its default is built from the same name that was used to match it.
         if ( oChipsBreakerFunction.P1 == null )
         {
            oChipsBreakerFunction.P1 = InstanceHolder0745.CreateDefaultValue( StringResources.GetMessage( 2879 ) );
         }

         if ( oChipsBreakerFunction.P2 == null )
         {
            oChipsBreakerFunction.P2 = InstanceHolder0745.CreateDefaultValue( StringResources.GetMessage( 2873 ) );
         }

         if ( oChipsBreakerFunction.P3 == null )
         {
            oChipsBreakerFunction.P3 = InstanceHolder0745.CreateDefaultValue( StringResources.GetMessage( 3165 ) );
         }

         if ( oChipsBreakerFunction.P4 == null )
         {
            oChipsBreakerFunction.P4 = InstanceHolder0745.CreateDefaultValue( StringResources.GetMessage( 9077 ) );
         }

         if ( oChipsBreakerFunction.P5 == null )
         {
            oChipsBreakerFunction.P5 = InstanceHolder0745.CreateDefaultValue( StringResources.GetMessage( 9080 ) );
         }

         if ( oChipsBreakerFunction.P6 == null )
         {
            oChipsBreakerFunction.P6 = InstanceHolder0745.CreateDefaultValue( StringResources.GetMessage( 9083 ) );
         }

         if ( oChipsBreakerFunction.P7 == null )
         {
            // P7's default uses message 8338, the same as the P7 branch in the loop. Adding a
            // parameter needs both a loop branch and a default block with matching message
            // numbers.
            oChipsBreakerFunction.P7 = InstanceHolder0745.CreateDefaultValue( StringResources.GetMessage( 8338 ) );
         }
      }

      #endregion
   }
}
