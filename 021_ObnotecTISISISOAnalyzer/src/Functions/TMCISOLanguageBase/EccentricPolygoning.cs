/*
 * Interprets the G917 call: it reads the O, V, F, Z and C parameters, derives target X and Z
 * coordinates from the end diameter and an attack angle, and expands the call into nested
 * functions. Their action blocks are merged into the single result this method returns. An
 * absolute distance mode block always comes first, followed by either a rapid move or a working
 * linear move. Missing or inconsistent parameters are recorded as exceptions on the action block
 * rather than thrown. When that happens, part or all of the expansion is left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Machine function/code
    /// This machine function/code is Desvio
    /// </summary>
    [Function(Name = "ISOAnalyzerG917_DecenteredMovementPolygoning", HelpIdent = "G917")]
    public partial class EccentricPolygoning : SimpleFunction
    {
        /// <summary>
        /// Create a new instance of the <see cref="EccentricPolygoning"/>
        /// </summary>
        public EccentricPolygoning()
        {
            // Initialize necessary variables by default
            this.EndDiameter = new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterO);
            // V is optional, and only the value 0 selects the rapid branch. Any other value, or V
            // left out, falls through to the working move branch.
            this.MoveType = new FunctionParameter<int>(EnumLanguageBaseSyntaxToken.CodeParameterV);
            // F is optional and is only forwarded to the nested move when the spindle's channel
            // has a Y axis.
            this.WorkingFeed = new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterF);
            // Z is not a move target here. It becomes the limit position of the working move and
            // is required for that branch.
            this.ReachableZPosition = new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterZ);
            // C is optional. When it is given, it replaces the default side attack angle after
            // being scaled.
            this.AttackAngle = new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterC);
        }

        /// <summary>
        /// Diameter at the end or at the maximum reachable Z<br/>
        /// Machine function/code parameter: O
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerEccentricPolygoningEndDiameterName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_A_ISO.png", LineOrder = 1, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> EndDiameter { get; set; }

        /// <summary>
        /// Type of movement<br/>
        /// Machine function/code parameter: V
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerEccentricPolygoningMoveTypeDescription", Name = "ISOAnalyzerEccentricPolygoningMoveTypeName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_B_ISO.png", LineOrder = 2, IsOptional = true)]
        public FunctionParameter<int> MoveType { get; set; }

        /// <summary>
        /// Final feed at the end of the movement<br/>
        /// Machine function/code parameter: F
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerEccentricPolygoningWorkingFeedName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_C_ISO.png", UnitType = EnumUnitType.Feed, LineOrder = 3, IsOptional = true)]
        public FunctionParameter<double> WorkingFeed { get; set; }

        /// <summary>
        /// Last Z at which the tool can cut<br/>
        /// Machine function/code parameter: Z
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerEccentricPolygoningReachableZPositionName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_D_ISO.png", UnitType = EnumUnitType.Length, LineOrder = 4, IsOptional = true)]
        public FunctionParameter<double> ReachableZPosition { get; set; }

        /// <summary>
        /// Attack angle<br/>
        /// Machine function/code parameter: C
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerEccentricPolygoningAttackAngleName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G917_E_ISO.png", UnitType = EnumUnitType.Angle, LineOrder = 5, IsOptional = true)]
        public FunctionParameter<double> AttackAngle { get; set; }

        /// <summary>
        /// Interprets this machine function/code
        /// </summary>
        /// <param name="_InterpretationData">Interpretation data</param>
        /// <returns>Interpretation result</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Initialize necessary variables
            List<InterpreterResult> _InterpreterResults = new List<InterpreterResult>();

            // Create a new empty action block
            var actionBlock = new InterpreterResult();

            // Add result by default
            _InterpreterResults.Add(actionBlock);

            // Add a result variable by default to this action block
            actionBlock.AddVariable(this);

            // Store the interpretation state at the start of this action block
            actionBlock.SetInitialState(_InterpretationData.CurrentState);

            // Check whether the end diameter has been specified
            if (this.EndDiameter.IsSpecified)
            {
                // Check whether attack angle has been set or default value
                var _AttackAngleValue = MachineConstants.PolygoningLathingAccentricDefaultSideAttackAngle;
                // Without C, the default angle is used unchanged, so S - a below is 0. The tan
                // term then becomes tan(0) = 0 and the cos term becomes cos(0) = 1.
                if (this.AttackAngle.IsSpecified)
                {
                    // The C value is multiplied by one constant and divided by another. The result
                    // is passed straight to Math.Tan and Math.Cos, which work in radians.
                    _AttackAngleValue = this.GetFunctionParameterValue<double>(this.AttackAngle, _InterpretationData, actionBlock) * MachineConstants.PolygoningLathingAccentricDefaultSideAttackFactor / MachineConstants.PolygoningLathingAccentricDefaultZeroSideAttackFactor;
                }

                // Calculate the target X position
                const double _ZZeroPosition = 0;
                // Because _ZZeroPosition is 0, the middle term is 0 - cos(a)*0 = 0. The expression
                // therefore reduces to D - (D - tan(S - a)*D) = tan(S - a)*D, where D is O, S is
                // the default angle and a is the angle chosen above. Example: with no C, tan(0)
                // gives an X target of 0. With O = 40 and S - a = 0.1 rad, X is about 40*0.1003 =
                // 4.01. O is evaluated three times here, and each call is passed actionBlock.
                var _XTargetPosition = this.GetFunctionParameterValue<double>(this.EndDiameter, _InterpretationData, actionBlock) - (_ZZeroPosition - Math.Cos(_AttackAngleValue) * _ZZeroPosition) - ((this.GetFunctionParameterValue<double>(this.EndDiameter, _InterpretationData, actionBlock) - Math.Tan(MachineConstants.PolygoningLathingAccentricDefaultSideAttackAngle - _AttackAngleValue) * this.GetFunctionParameterValue<double>(this.EndDiameter, _InterpretationData, actionBlock)));

                // Calculate the target Z position
                var _VariationX = Math.Tan(_AttackAngleValue) * _ZZeroPosition / MachineConstants.PolygoningLathingAccentricDefaultCorrectionFactor + Math.Cos(MachineConstants.PolygoningLathingAccentricDefaultSideAttackAngle - _AttackAngleValue) * this.GetFunctionParameterValue<double>(this.EndDiameter, _InterpretationData, actionBlock) / MachineConstants.PolygoningLathingAccentricDefaultZeroSideAttackFactor;

                // G900
                var _GSetDistanceModeAbsolute = new SetDistanceModeAbsoluteFunction();
                // The nested G900 refers to the same source code element as this call.
                _GSetDistanceModeAbsolute.CodeElement = this.CodeElement;
                // The absolute mode blocks are appended before any move block, so the move
                // coordinates follow absolute mode in the merged result.
                foreach (var _ActionBlock in _GSetDistanceModeAbsolute.Interprete(_InterpretationData).SelectMany(_Result => _Result.ActionBlocks))
                {
                    // Nested blocks are copied into this call's own block, so the caller receives
                    // one result rather than the nested results.
                    actionBlock.ActionBlocks.Add(_ActionBlock);
                }

                // Check whether working feed is used or rapid move
                if (this.MoveType.IsSpecified && this.GetFunctionParameterValue<int>(this.MoveType, _InterpretationData, actionBlock) == 0)
                {
                    // Rapid move
                    var _GRapidMove = new RapidMoveFunction();
                    // The rapid move is bound to this call's code element, like the G900 above.
                    _GRapidMove.CodeElement = this.CodeElement;
                    // X is passed as an already computed value, with null as the last argument, so
                    // the nested function gets a fixed number rather than an expression.
                    _GRapidMove.Parameters.Add(EnumLanguageBaseSyntaxToken.CodeParameterX, new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterX, _XTargetPosition, null));
                    // The value stored in _VariationX is sent as the Z target. With the zero
                    // position its first term vanishes, leaving cos(S - a)*D divided by the
                    // ZeroSideAttackFactor constant, so with no C it is simply O divided by that
                    // constant.
                    _GRapidMove.Parameters.Add(EnumLanguageBaseSyntaxToken.CodeParameterZ, new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterZ, _VariationX, null));
                    // When F is absent, the rapid move is built with only X and Z.
                    if (this.WorkingFeed.IsSpecified)
                    {
                        // The feed is forwarded only if the channel for the current spindle has a
                        // Y axis. Otherwise an error is recorded, and the move is still emitted
                        // without F.
                        if (_InterpretationData.Machine.GetChannel(_InterpretationData.Spindle).GetAxis(EnumAxisDirection.Y) != null)
                        {
                            _GRapidMove.Parameters.Add(EnumLanguageBaseSyntaxToken.CodeParameterF, new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterF, this.GetFunctionParameterValue<double>(this.WorkingFeed, _InterpretationData, actionBlock), null));
                        }
                        else
                        {
                            var _InterpreterExceptions = actionBlock.Exceptions;
                            // The error is attached to this block's exception list and carries
                            // this call's code element as its location. Interpretation continues
                            // past it.
                            var _InterpreterException = InterpreterException.Create(Constants.ISOAnalyzerRadialCutPlaneNotSpecified, null);
                            _InterpreterException.AddLocation(this.CodeElement);
                            _InterpreterExceptions.Add(_InterpreterException);
                        }
                    }
                    // The rapid move is interpreted only after all of its parameters are set. Its
                    // blocks land after the G900 blocks.
                    foreach (var _ActionBlock in _GRapidMove.Interprete(_InterpretationData).SelectMany(_Result => _Result.ActionBlocks))
                    {
                        actionBlock.ActionBlocks.Add(_ActionBlock);
                    }
                }
                else if (this.ReachableZPosition.IsSpecified)
                {
                    // Working move
                    var _GNormalLinearMove = new NormalLinearMove();
                    // The working move takes the same code element so that its results point at
                    // this call.
                    _GNormalLinearMove.CodeElement = this.CodeElement;
                    // The given Z is evaluated here and handed to the linear move as its limit. It
                    // is separate from the Z target added two lines below.
                    _GNormalLinearMove.LimitZPosition = new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterZ, this.GetFunctionParameterValue<double>(this.ReachableZPosition, _InterpretationData, actionBlock), null);
                    // The working move uses the same X target as the rapid branch.
                    _GNormalLinearMove.Parameters.Add(EnumLanguageBaseSyntaxToken.CodeParameterX, new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterX, _XTargetPosition, null));
                    // The working move uses the same Z target as the rapid branch.
                    _GNormalLinearMove.Parameters.Add(EnumLanguageBaseSyntaxToken.CodeParameterZ, new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterZ, _VariationX, null));
                    if (this.WorkingFeed.IsSpecified)
                    {
                        // Same Y axis rule as in the rapid branch: without that axis, F is dropped
                        // and an error is logged.
                        if (_InterpretationData.Machine.GetChannel(_InterpretationData.Spindle).GetAxis(EnumAxisDirection.Y) != null)
                        {
                            _GNormalLinearMove.Parameters.Add(EnumLanguageBaseSyntaxToken.CodeParameterF, new FunctionParameter<double>(EnumLanguageBaseSyntaxToken.CodeParameterF, this.GetFunctionParameterValue<double>(this.WorkingFeed, _InterpretationData, actionBlock), null));
                        }
                        else
                        {
                            var _InterpreterExceptions = actionBlock.Exceptions;
                            // The error is recorded on this block, and the working move is still
                            // interpreted afterwards.
                            var _InterpreterException = InterpreterException.Create(Constants.ISOAnalyzerRadialCutPlaneNotSpecified, null);
                            _InterpreterException.AddLocation(this.CodeElement);
                            _InterpreterExceptions.Add(_InterpreterException);
                        }
                    }
                    // The working move blocks are appended after the G900 blocks.
                    foreach (var _ActionBlock in _GNormalLinearMove.Interprete(_InterpretationData).SelectMany(_Result => _Result.ActionBlocks))
                    {
                        // These blocks are collected into this call's single result, as in the
                        // rapid branch.
                        actionBlock.ActionBlocks.Add(_ActionBlock);
                    }
                }
                else
                {
                    // Incorrect input parameters
                    var _InterpreterExceptions = actionBlock.Exceptions;
                    // Reached when V is not 0 and Z is missing. The G900 blocks already added stay
                    // in the result, but no move is produced.
                    var _InterpreterException = InterpreterException.Create(Constants.ISOAnalyzerTopYPositionNotSpecified, null);
                    _InterpreterException.AddLocation(this.CodeElement);
                    _InterpreterExceptions.Add(_InterpreterException);
                }
            }
            else
            {
                // Incorrect input parameters
                var _InterpreterExceptions = actionBlock.Exceptions;
                // Without O, nothing is computed or interpreted. The block holds only this
                // exception plus the initial and final states.
                var _InterpreterException = InterpreterException.Create(Constants.ISOAnalyzerXPositionNotSpecified, null);
                _InterpreterException.AddLocation(this.CodeElement);
                _InterpreterExceptions.Add(_InterpreterException);
            }

            // Store the interpretation state at the end of this action block
            actionBlock.SetFinalState(_InterpretationData.CurrentState);

            // Return results
            return _InterpreterResults;
        }

        /// <summary>
        /// Creates a new instance of this <see cref="IInterpretableFunction"/> class
        /// </summary>
        /// <param name="_FunctionCodeElement">Code element to help on initialitation data</param>
        /// <returns><see cref="IInterpretableFunction"/> object</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance starts with the constructor's unspecified parameters and no values
            // carried over from this object.
            EccentricPolygoning _EccentricPolygoningsInstace = new EccentricPolygoning();
            // The code element is set before the instance is returned, so its later parameter
            // reads and error locations refer to that element.
            _EccentricPolygoningsInstace.SetCodeElement(_FunctionCodeElement);
            return _EccentricPolygoningsInstace;
        }
    }
}
