/*
 * Each method interprets one G code (G41, G141, G42, G142, G90, G91, G94, G95 or G17) by creating
 * the matching function object, running it through ExecuteFunction with the shared m_ExecutedMode,
 * and then appending that function's regenerated syntax to ResultBlocks. In between, when
 * CanAddLineText allows it, the G code text is appended to the current ISO block text. All methods
 * share the same block state: m_SameBlock and m_NewISOBlock decide whether a next block is
 * requested before the append. m_OrderMode both sets m_NewISOBlock and is passed to
 * RegenerationSyntax. SetFeedMode only routes a numeric feed mode to G94 or G95.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
   public abstract partial class MacroFunctionBase : SimpleFunction
   {
      #region Methods

      /// <summary>
      /// Runs left compensation: execute, optionally write "G41" into the block text, then collect
      /// the regenerated results; the other G methods below follow this same three-step order.
      /// </summary>
      protected void G41()
      {
         var fn = new LeftToolCompensation();

         // The function is executed before any block text is written or any result is collected.
         this.ExecuteFunction( fn, this.m_ExecutedMode );
         if ( this.CanAddLineText() )
         {
            // A next block is requested unless the code belongs to the same block and no new block
            // is pending; for example, with m_SameBlock true and m_NewISOBlock false, the text is
            // appended to the current block text directly.
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               // The returned text is not used; only the call with NextISOBlockFromFunction is
               // made before the append below.
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               // Stays true only in AnalysisWithChangingTheOrder, so a later code in the same
               // block again requests a next block; in any other order mode it is cleared, and
               // later codes append to this text.
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G41 );
         }

         // ToList evaluates the regenerated sequence once, with the same order mode used above,
         // before adding it to ResultBlocks.
         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      /// <summary>
      /// Same sequence as G41, using the feed-adapting left compensation function and the G141
      /// text.
      /// </summary>
      protected void G141()
      {
         var fn = new LeftToolCompensationWithFeedAdapt();

         this.ExecuteFunction( fn, this.m_ExecutedMode );
         if ( this.CanAddLineText() )
         {
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G141 );
         }

         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      /// <summary>
      /// Same sequence as G41, for right compensation with the G42 text.
      /// </summary>
      protected void G42()
      {
         var fn = new RightToolCompensation();

         this.ExecuteFunction( fn, this.m_ExecutedMode );
         if ( this.CanAddLineText() )
         {
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G42 );
         }

         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      /// <summary>
      /// Same sequence as G42, using the feed-adapting function and the G142 text.
      /// </summary>
      protected void G142()
      {
         var fn = new RightToolCompensationWithFeedAdapt();

         this.ExecuteFunction( fn, this.m_ExecutedMode );
         if ( this.CanAddLineText() )
         {
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G142 );
         }

         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      /// <summary>
      /// Same sequence, selecting the absolute distance mode function and the G90 text.
      /// </summary>
      protected void G90()
      {
         var fn = new SetDistanceModeAbsoluteFunction();

         this.ExecuteFunction( fn, this.m_ExecutedMode );
         if ( this.CanAddLineText() )
         {
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G90 );
         }

         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      /// <summary>
      /// Same sequence, selecting the relative distance mode function and the G91 text.
      /// </summary>
      protected void G91()
      {
         var fn = new SetDistanceModeRelativeFunction();

         this.ExecuteFunction( fn, this.m_ExecutedMode );
         if ( this.CanAddLineText() )
         {
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G91 );
         }

         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      /// <summary>
      /// Same sequence, for feed given as length by time, with the G94 text.
      /// </summary>
      protected void G94()
      {
         var fn = new SetFeedModeLengthByTime();

         this.ExecuteFunction( fn, this.m_ExecutedMode );
         if ( this.CanAddLineText() )
         {
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G94 );
         }

         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      /// <summary>
      /// Same sequence, for feed given as length by rotation, with the G95 text.
      /// </summary>
      protected void G95()
      {
         var fn = new SetFeedModeLengthByRotation();

         this.ExecuteFunction( fn, this.m_ExecutedMode );
         if ( this.CanAddLineText() )
         {
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G95 );
         }

         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      /// <summary>
      /// Only the exact value 94 selects G94; every other value, including 0 or 93, falls through
      /// to G95.
      /// </summary>
      protected void SetFeedMode( int _FeedMode )
      {
         if ( _FeedMode == 94 )
            this.G94();
         else
            this.G95();
      }

      /// <summary>
      /// Both plane flags default to false, so a plain G17() call leaves XCPlane and CYPlane false
      /// on the function.
      /// </summary>
      protected void G17( bool XCPlane        = false,
                          bool CYPlane        = false )
      {
         var fn = new SetXYPlaneFunction();

         this.ExecuteFunction( fn, this.m_ExecutedMode );
         // The flags are assigned after ExecuteFunction has run, so they reach the function object
         // only before RegenerationSyntax below, not during execution.
         fn.CYPlane = CYPlane;
         fn.XCPlane = XCPlane;
         if ( this.CanAddLineText() )
         {
            if ( !this.m_SameBlock || this.m_NewISOBlock )
            {
               this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.NextISOBlockFromFunction );
               this.m_NewISOBlock = this.m_OrderMode == OrderMode.AnalysisWithChangingTheOrder;
            }
            this.m_ISOBlock.GetBlockText( ISOBlockIdentifiers.FunctionInterpreting ).Append( IANFunctionIO.G17 );
         }

         IList<InterpreterResult> isoResults = fn.RegenerationSyntax( this.m_OrderMode ).ToList();
         this.ResultBlocks.AddRange( isoResults );
      }

      #endregion
   }
}
