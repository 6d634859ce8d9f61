/*
 * Turns a position-cutting macro call into machine action blocks along Z. Interprete reads three
 * interpreter variables and sets the Z target to passes times the sum of distance and retract. It
 * then delegates the move to child move functions and copies their blocks into one result. With
 * PositionFeedRate assigned, the move is a NormalLinearMove placed between SetFeedModeLengthByTime
 * and SetFeedModeLengthByRotation; otherwise it is a RapidMoveFunction. The result holds one CN
 * context copy taken before the children run and another taken after.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
  [Function( Name = "ISOAnalyzerPositionCuttingName" )]
  public partial class PositionCutting : SimpleFunction
  {
    public PositionCutting( ) : base( )
    {
      // The parameter is built with a localized caption; IsAssigned later tells whether the call
      // supplied a feed rate.
      PositionFeedRate = new FunctionParameter< double >( Data.Messages.MessagesManager.GetMessage( Data.Messages.Messages.ISOAnalyzerDialogFeedRateCaptionName ) );
    }

    [FunctionParameter(
      IsOptional = true, UnitType = EnumUnitType.Feed,
      Name = "ISOAnalyzerPositionCuttingPositionFeedRateName",
      Description = "ISOAnalyzerPositionCuttingPositionFeedRateDescription" )]
    public FunctionParameter< double > PositionFeedRate
    {
      get;
      set;
    }


    /// <summary>
    /// Returns a list with exactly one result, and each child's results are flattened so that only
    /// their machine action blocks are kept, in call order.
    /// </summary>
    public override IEnumerable< InterpreterResult > Interprete( Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _InterpretationData )
    {
      var yIResult = new  List< InterpreterResult >(  );

      var lPos = new InterpreterResult( );

      yIResult.Add( lPos );
      lPos.AddParent( this );

      // This copy is added before any child function runs, so it records the context as it was on
      // entry.
      lPos.AddChild( _InterpretationData.GetCNContextCopy( ) );

      var dTZ = GetVariableValue( _InterpretationData, Data.Messages.MessagesManager.GetMessage( Data.Messages.Messages.ISOAnalyzerPositionCyclePositionZDistanceVariableName ), ApplicationDataManager.CNC_PositionCycle_Position_Z_Distance );
      var dRZ = GetVariableValue( _InterpretationData, Data.Messages.MessagesManager.GetMessage( Data.Messages.Messages.ISOAnalyzerPositionCyclePositionRetractName ), ApplicationDataManager.CNC_PositionCycle_Position_Retract );
      var dPZ = GetVariableValue( _InterpretationData, Data.Messages.MessagesManager.GetMessage( Data.Messages.Messages.ISOAnalyzerPositionCyclePositionPassesName ), ApplicationDataManager.CNC_PositionCycle_Position_Passes );

      if ( this.PositionFeedRate.IsAssigned( ) )
      {
        var lTime = new Functions.Mode.SetFeedModeLengthByTime();
        lTime.AddParent( this );

        foreach ( var item in lTime.Interprete( _InterpretationData ).SelectMany( i => i.MachineActionBlocks ) )
        {
          lPos.MachineActionBlocks.Add( item );
        }

        var llE = new Functions.Moves.Linear.NormalLinearMove();

        llE.AddParent( this );

        // The feed rate value is resolved with lPos passed in, the same result that collects the
        // blocks.
        llE.AddParameter( Data.Messages.Messages.ISOAnalyzerLinearMovePositionFeedRateName, this.GetFunctionParameterValue( PositionFeedRate, _InterpretationData, lPos ) );


        // For example, passes 3, distance 2 and retract 0.5 give a Z of 3 * (2 + 0.5) = 7.5.
        llE.AddParameter( Data.Messages.Messages.ISOAnalyzerLinearMovePositionZName, dPZ * ( dTZ + dRZ ) );

        foreach ( var item in llE.Interprete( _InterpretationData ).SelectMany( i => i.MachineActionBlocks ) )
        {
          lPos.MachineActionBlocks.Add( item );
        }

        // This is interpreted after the move, so its blocks follow the move's blocks in lPos.
        var llR = new Functions.Mode.SetFeedModeLengthByRotation();
        llR.AddParent( this );

        foreach ( var item in llR.Interprete( _InterpretationData).SelectMany( i => i.MachineActionBlocks ) )
        {
          lPos.MachineActionBlocks.Add( item );
        }
      }
      else
      {
        // The rapid branch uses the same Z target but passes no feed rate.
        var lR = new Functions.Moves.Linear.RapidMoveFunction();
        lR.AddParent( this );

        lR.AddParameter( Data.Messages.Messages.ISOAnalyzerLinearMovePositionZName, dPZ * ( dTZ + dRZ ) );

        foreach ( var item in lR.Interprete( _InterpretationData ).SelectMany( i => i.MachineActionBlocks ) )
        {
          lPos.MachineActionBlocks.Add( item );
        }
      }

      // This copy is taken after every child has interpreted against the same data, so it reflects
      // the context they left.
      lPos.SetEndContext( _InterpretationData.GetCNContextCopy( ) );

      return yIResult;
    }

    public override IInterpretableFunction CreateInstance( Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement )
    {
      // The parsed code element is copied into a new instance rather than into this one.
      var yIPointPosition = new PositionCutting( );
      yIPointPosition.CopyFrom( _FunctionCodeElement );

      return yIPointPosition;
    }

  }
}
