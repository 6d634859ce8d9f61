/*
 * Registers this Swiss lathe dialect's M-code handlers and decodes its tool-selection words. The
 * M-code method extends the base class's per-channel table with one shared set of handlers and
 * returns it. SetToolParameters builds a tool-set function from the tool word, then calls
 * DecodeGeometryTool to read the geometry number from the block's other code elements.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        protected override Dictionary<int, IDictionary<String, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions( Int32 _NbChannel, FeaturesManagementBase _Features )
        {
            // Starts from the base dialect's table, so handlers added here sit beside any keys the
            // base already placed under the same channel.
            Dictionary<int, IDictionary<String, IInterpretableFunction>> aAuxFunctions = base.GetLanguageSpecificMAuxFunctions( _NbChannel, _Features );
            Dictionary<String, IInterpretableFunction> aCommonFunctions = new Dictionary<String, IInterpretableFunction>( );

            // The five contact M-codes map to one of two handler types, chosen by the feature
            // flag; either way, the same keys are registered.
            if ( _Features.o_TContactIsAvailable )
            {
                aCommonFunctions.Add( "M11162", new B8TContact() );
                aCommonFunctions.Add( "M11169", new B8TContact() );
                aCommonFunctions.Add( "M11176", new B8TContact() );
                aCommonFunctions.Add( "M11194", new B8TContact() );
                aCommonFunctions.Add( "M11230", new B8TContact() );
            }
            else
            {
                aCommonFunctions.Add( "M11162", new ActivateContact() );
                aCommonFunctions.Add( "M11169", new ActivateContact() );
                aCommonFunctions.Add( "M11176", new ActivateContact() );
                aCommonFunctions.Add( "M11194", new ActivateContact() );
                aCommonFunctions.Add( "M11230", new ActivateContact() );
            }

            aCommonFunctions.Add( "M11071", new B47Touch() );
            aCommonFunctions.Add( "M8356", new B48Touch() );
            aCommonFunctions.Add( "M12253", new ThreadingCycleStart() );
            aCommonFunctions.Add( "M12612", new JobFeatureData() );
            aCommonFunctions.Add( "M8349", new StopDistance() );
            aCommonFunctions.Add( "M12619", new LeadScrewDirection() );
            aCommonFunctions.Add( "M12626", new NumberOfStarts() );
            aCommonFunctions.Add( "M12633", new ChamferLength() );
            aCommonFunctions.Add( "M12640", new WithdrawLength() );
            aCommonFunctions.Add( "M12647", new ThreadLength() );
            aCommonFunctions.Add( "M12654", new ApproachDistance() );
            aCommonFunctions.Add( "M12661", new ReleaseDistance() );
            aCommonFunctions.Add( "M12668", new FinishingCuts() );
            aCommonFunctions.Add( "M8796", new SlopeAngle() );
            aCommonFunctions.Add( "M8803", new WidthOfGroove() );
            aCommonFunctions.Add( "M8817", new SlopeAngle() );
            aCommonFunctions.Add( "M8824", new WidthOfGroove() );
            aCommonFunctions.Add( "M8838", new SlopeAngle() );
            aCommonFunctions.Add( "M8847", new WidthOfGroove() );
            aCommonFunctions.Add( "M8892", new SlopeAngle() );
            aCommonFunctions.Add( "M8901", new WidthOfGroove() );
            aCommonFunctions.Add( "M11085", new SlopeAngle() );
            aCommonFunctions.Add( "M11076", new WidthOfGroove() );

            // Channel keys step by ten from 11: with _NbChannel = 25, channels 11 and 21 get the
            // handlers. With _NbChannel below 11, the loop never runs and the base table comes
            // back unchanged.
            for ( Int32 aChannelNumber = 11; aChannelNumber <= _NbChannel; aChannelNumber += 10 )
            {
                // A new channel gets its own copy of the dictionary, but the handler objects
                // inside it are the same instances for every channel. An existing channel has each
                // entry added with Add, which throws if the base already registered that M-code
                // there.
                if ( !aAuxFunctions.ContainsKey( aChannelNumber ) )
                    aAuxFunctions.Add( aChannelNumber, new Dictionary<String, IInterpretableFunction>( aCommonFunctions ) );
                else
                    foreach ( KeyValuePair<string, IInterpretableFunction> aFunction in aCommonFunctions )
                        aAuxFunctions [ aChannelNumber ].Add( aFunction.Key, aFunction.Value );
            }

            return aAuxFunctions;
        }

        public void DecodeGeometryTool(
            ToolSetFunction _Function
          , IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements
          , ProgramContext _ProgramContext)
        {
            foreach ( KeyValuePair<String, List<SyntaxAnalyserCodeElement>> aKeyValuePair in _SyntaxCodeElements )
            {
                // The key being compared is the string "%9000", built by concatenating "%" with
                // the number.
                if ( aKeyValuePair.Key == "%" + 9000 )
                {
                    // Only the first element under that key is read, and it is marked as used so
                    // it is not handled again elsewhere.
                    _Function.GeometryNumber = GetFunctionParameter<int>( "%9000" , aKeyValuePair.Value.First( ).Value );
                    aKeyValuePair.Value.First( ).IsUsed = true;
                }
            }

            // When the block has no "%9000" element, the geometry number is still set, as a named
            // parameter with no value read from the block.
            if ( !_Function.GeometryNumber.HasValue )
                _Function.GeometryNumber = new FunctionParameter<int>( "%9000" );
        }

        public override void SetToolParameters(
            ProgramContext _ProgramContext
          , Block _Block
          , SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement
          , IDictionary<String, List<SyntaxAnalyserCodeElement>> _CodeElements
          , List<IInterpretableFunction> _AuxFunctions)
        {
            ToolSetFunction aFunction = new ToolSetFunction( );
            aFunction.SetBlock( _Block );
            aFunction.PostSyntaxCodeCheck = false;
            aFunction.Number = _SyntaxAnalyserCodeElement.Value;
            // The tool number is parsed from the same element value that is stored as Number.
            aFunction.ToolNumber = GetFunctionParameter<int>( "toolnb" , _SyntaxAnalyserCodeElement.Value );
            DecodeGeometryTool( aFunction , _CodeElements , _ProgramContext );

            // Inserting at index 0 places the tool-set function ahead of any functions already
            // collected for the block.
            _AuxFunctions.Insert( 0 , aFunction );
        }
    }
}
