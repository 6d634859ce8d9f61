/*
 * Interprets a constant-surface-speed command on machines with several spindles by choosing the
 * spindle the speed applies to, then handing over to the inherited interpretation. The spindle
 * comes from an explicit index, from the channel's active spindle when a spindle number is given,
 * or defaults to 1. Its key is looked up across all channels of the current machining and stored
 * on the active channel. A CSS register is created in the shared spindle registers if none exists
 * for that spindle. A mismatch between spindle number and spindle returns one result carrying an
 * exception; otherwise the channel's active spindle number is updated and the base result is
 * returned.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode {
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
    /// <summary>
    /// Setting the surface speed with multiple spindle configuration
    /// </summary>
    [Function( HelpIdent = "G097" )]
    public partial class ConstantSurfaceSpeedFunctionOFFAsia : ConstantSurfaceSpeedFunctionOFF {
        public ConstantSurfaceSpeedFunctionOFFAsia( ) : base( ) {
            // The default spindle number comes from the edit resources, so an omitted parameter
            // still yields a value for the checks in Interprete.
            SpindleNumber = new FunctionParameter<int>( Resource.EditResources.SpindleCoupledFunctionNumberDefault );
        }

        [FunctionParameter( Name = "ISOAnalyzerSetSpindleRotationSpeedSpindleNumber", IsOptional = true, UnitType = EnumUnitType.None )]
        public FunctionParameter<int> SpindleNumber { get; set; }

        /// <summary>
        /// Each error path returns a list with exactly one result holding one exception, skipping
        /// the base interpretation; only the success path reaches base.Interprete.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete( InterpretationDataGeneral _InterpretationData ) {
            #region Get the current channel, function results list and spindle numbers

            InterpretationDataChannel liInterpretationDataChannel;
            List<InterpreterResult> liFunctionResults;
            // The channel is found by comparing dictionary values against the active channel, so
            // the first pair whose value is that channel is used.
            var liKeyVp = _InterpretationData.InterpretationDataChannels.FirstOrDefault( liChannelPair => liChannelPair.Value == _InterpretationData.ActiveInterpretationDataChannel );
            liInterpretationDataChannel = liKeyVp.Value;
            liInterpretationDataChannel.Activate( );
            liFunctionResults = new List<InterpreterResult>( );

            // Stays 1 when no index is given and the spindle number is 0 or less, so spindle 1 is
            // then addressed.
            int liCurrentSpindleLenght = 1;
            int liCurrentSpindleNumber = SpindleNumber.HasValue ? SpindleNumber.Value : 0;
            bool liSpindleAlreadyActive = false;
            #endregion

            if( SpindleSpeed.HasValue ) {
                if( !SpindleIndex.HasValue ) {
                    if( liCurrentSpindleNumber > 0 ) {
                        // Integer division maps the spindle number onto a spindle, e.g. 4 and 5
                        // both give 2; with active spindle 2 both pass, while 6 gives 3 and fails.
                        if( liCurrentSpindleNumber / 2 != liInterpretationDataChannel.ActiveSpindleNumber ) {
                            var liFromHereOn = new InterpreterResult( );
                            liFunctionResults.Add( liFromHereOn );
                            liFromHereOn.Function = this;
                            liFromHereOn.CodeLine = _InterpretationData.CurrentCodeLine;

                            List<object> exceptions = new List<object>( ) { liInterpretationDataChannel.ActiveSpindleNumber, liCurrentSpindleNumber };
                            var exceptionsList = liFromHereOn.Exceptions;
                            var exception = new InterpreterException( Resource.EditResources.CssMoreSpindelSameLenExceptions, exceptions.ToArray( ) );

                            exception.CodeElement = LastCodeElement;
                            exceptionsList.Add( exception );

                            liFromHereOn.SetCurrentLineNumberAndChannelNumberForAllItems( _InterpretationData.CurrentCodeLine );
                            return liFunctionResults;
                        }
                        // The already active spindle is reused, so the lookup and register block
                        // below is skipped.
                        liCurrentSpindleLenght = liInterpretationDataChannel.ActiveSpindleNumber;
                        liSpindleAlreadyActive = true;
                    }
                } else {
                    // An explicit index wins over the spindle number and the active spindle.
                    liCurrentSpindleLenght = SpindleIndex.Value;
                }

                if( !liSpindleAlreadyActive ) {
                    #region Set and control Spindle Activ value

                    SpindleKey = string.Format( Resource.EditResources.SpindleKeyFormat, liCurrentSpindleLenght );

                    // Searches the spindles of every channel, not only the active one, and takes
                    // the first whose key matches; a missing key leaves the value null.
                    var liSpindleGlobalActivAdapter = _InterpretationData.CurrentMachining.Channels
                        .SelectMany( liChannelPair => liChannelPair.Value.Spindles )
                        .FirstOrDefault( liSpindlePair => liSpindlePair.Key == SpindleKey ).Value;
                    // Assigned even when null, so the channel's spindle is cleared if the key was
                    // not found.
                    liInterpretationDataChannel.Spindle = liSpindleGlobalActivAdapter;

                    if( liSpindleGlobalActivAdapter != null ) {
                        // An existing register for this spindle is left untouched, so its earlier
                        // speed and mode are kept.
                        if( !_InterpretationData.SpindleRegisters.ContainsKey( liSpindleGlobalActivAdapter ) ) {
                            var liCurrentSpindleRegisters = _InterpretationData.SpindleRegisters;

                            //Set the spindle to which this setting refers
                            var liCurrentSpindleKey = liSpindleGlobalActivAdapter;

                            //Create the new register
                            var liCurrentSpindleRegister = new SpindleRegister( );

                            liCurrentSpindleRegister.Spindle = liSpindleGlobalActivAdapter;
                            // The normalized base value of the speed is stored, with CSS mode and
                            // an empty target list.
                            liCurrentSpindleRegister.SpindleSpeed = SpindleSpeed.BaseValueNormalized;
                            liCurrentSpindleRegister.SpindleMode = EnumSpindleMode.CSS;
                            liCurrentSpindleRegister.TargetSpindles = new List<Spindle>( );

                            liCurrentSpindleRegisters[ liCurrentSpindleKey ] = liCurrentSpindleRegister;
                        }

                        // Only reached with an explicit index, since the number-only path sets the
                        // flag above; e.g. index 1 with spindle number 4 gives 1 != 2 and reports
                        // the mismatch.
                        if( liCurrentSpindleNumber > 0 &&
                            liCurrentSpindleLenght != liCurrentSpindleNumber / 2 ) {
                            var liFromHereOn = new InterpreterResult( );
                            liFunctionResults.Add( liFromHereOn );
                            liFromHereOn.Function = this;
                            liFromHereOn.CodeLine = _InterpretationData.CurrentCodeLine;

                            // Both the chosen spindle and the given number are passed as message
                            // arguments.
                            List<object> exceptions = new List<object>( ) { liCurrentSpindleLenght, liCurrentSpindleNumber };
                            var exceptionsList = liFromHereOn.Exceptions;
                            var exception = new InterpreterException( Resource.EditResources.CssSpindleNumberMismatchException, exceptions.ToArray( ) );

                            exception.CodeElement = LastCodeElement;
                            exceptionsList.Add( exception );

                            liFromHereOn.SetCurrentLineNumberAndChannelNumberForAllItems( _InterpretationData.CurrentCodeLine );
                            return liFunctionResults;
                        }
                    }
                    #endregion
                }
                // Recorded before the base call so later commands compare against this spindle in
                // the check above.
                liInterpretationDataChannel.ActiveSpindleNumber = liCurrentSpindleLenght;
            }
            // If there are no differences, continue with the normal call
            liFunctionResults = base.Interprete( _InterpretationData ).ToList( );
            return liFunctionResults;
        }

        /// <summary>
        /// Convert the generic functions to a specific one, linked to the LastCodeElement.
        /// </summary>
        /// <param name="_FunctionCodeElement">The commanding code element</param>
        /// <returns>Function instance - linked to the commanding code element</returns>
        public override IInterpretableFunction CreateInstance( CodeElement _FunctionCodeElement ) {
            // A fresh instance keeps parameter values from one command out of the next.
            var liInstance = new ConstantSurfaceSpeedFunctionOFFAsia( );
            liInstance.LastCodeElement = _FunctionCodeElement;
            return liInstance;
        }
    }
}
