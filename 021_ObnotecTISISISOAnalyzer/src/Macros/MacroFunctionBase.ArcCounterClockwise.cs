/*
 * Builds one counterclockwise circular move from whichever optional axis, feed, radius and centre
 * values are given, runs it, and adds its results to this macro function's output. Each given
 * value is stored on a new CCWCircularMoveFunction: axis and H values as attributes, feed, radius
 * and I/J/K as properties. When InMacro is set, the same values are also appended as rounded text
 * to Macro.LastLine. An optional tool selection then runs through SelectTool. After that the move
 * is calculated against Inp, and the results are passed to Add.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    /// <summary>
    /// This is the class to derive to build macro function
    /// </summary>
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Adds the counterclockwise arc movement
        /// </summary>
        /// <param name="X">The value of the axis X</param>
        /// <param name="Y">The value of the axis Y</param>
        /// <param name="Z">The value of the axis Z</param>
        /// <param name="A">The value of the axis A</param>
        /// <param name="B">The value of the axis B</param>
        /// <param name="C">The value of the axis C</param>
        /// <param name="U">The value of the axis U</param>
        /// <param name="V">The value of the axis V</param>
        /// <param name="W">The value of the axis W</param>
        /// <param name="H">The angle</param>
        /// <param name="Ht">The tool length offset</param>
        /// <param name="F">The feed rate</param>
        /// <param name="R">The radius of the arc</param>
        /// <param name="I">The x component of the arc center from the first arc point</param>
        /// <param name="J">The y component of the arc center from the first arc point</param>
        /// <param name="K">The z component of the arc center from the first arc point</param>
        /// <param name="T">The tool number</param>
        /// <param name="D">The tool radius compensation number</param>
        /// <param name="_Rapid">The rapid positioning</param>
        protected void ArcCounterClockwise(
            double? X = null,
            double? Y = null,
            double? Z = null,
            double? A = null,
            double? B = null,
            double? C = null,
            double? U = null,
            double? V = null,
            double? W = null,
            double? H = null,
            double? Ht = null,
            double? F = null,
            double? R = null,
            double? I = null,
            double? J = null,
            double? K = null,
            int? T = null,
            int? D = null,
            bool _Rapid = false
            )
        {
            // The move gets this function's Context before any values are set, so every later
            // setting and the final calculation use that context.
            CCWCircularMoveFunction ccwCircularMoveFunction3 = new CCWCircularMoveFunction();
            ccwCircularMoveFunction3.SetContextual( Context );

            // From here on the move is reached through this second variable; the Rapid flag comes
            // straight from the caller and defaults to a feed move.
            CCWCircularMoveFunction ccwCircularMoveFunction3Rapid = ccwCircularMoveFunction3;
            ccwCircularMoveFunction3Rapid.Rapid = _Rapid;

            // Only in a macro is the text form of the move written; outside one, LastLine is never
            // touched.
            if( InMacro )
            {
                // LastLine starts fresh unless this call continues the same block and no new ISO
                // block is pending; m_NewISOBlock is cleared so later calls in that block append
                // instead of clearing again.
                if( ( !m_SameBlock ) || ( m_NewISOBlock ) )
                {
                    Macro.LastLine.Clear( );
                    m_NewISOBlock = false;
                }
                
                // The interpret marker is written before any axis word, so the line reads marker
                // first and then values in this method's fixed order.
                Macro.LastLine.Append( " " + TextAndCode.MacroInterpret );
            }

            // Rounding only affects the text written to LastLine; the move itself keeps the full
            // values. With metric units 12.34567 is written as 12.346, with inch units as 12.3457.
            Int32 decimals = 3;

            if( Inp.Settings.Units == MeasureUnits.Inch )
            {
                decimals = 4;
            }

            // Each axis value is stored under the attribute key CodeA plus its letter, and only
            // axes the caller passes are set. Math.Round here uses its default midpoint-to-even
            // rounding.
            if( X.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "X",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "X", X.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Xe + Math.Round( X.Value, decimals ) );
                }
            }
            if( Y.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "Y",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "Y", Y.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Ye + Math.Round( Y.Value, decimals ) );
                }
            }
            // Z uses the same pattern as X and Y, with its own text prefix.
            if( Z.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "Z",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "Z", Z.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Ze + Math.Round( Z.Value, decimals ) );
                }
            }
            // The rotary axes A, B and C and the linear axes U, V and W below follow the same
            // pattern, each with its own text prefix.
            if( A.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "A",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "A", A.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Ax + Math.Round( A.Value, decimals ) );
                }
            }
            if( B.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "B",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "B", B.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Bx + Math.Round( B.Value, decimals ) );
                }
            }
            if( C.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "C",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "C", C.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Cx + Math.Round( C.Value, decimals ) );
                }
            }
            if( U.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "U",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "U", U.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Ux + Math.Round( U.Value, decimals ) );
                }
            }
            if( V.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "V",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "V", V.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Vx + Math.Round( V.Value, decimals ) );
                }
            }
            if( W.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "W",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "W", W.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Wx + Math.Round( W.Value, decimals ) );
                }
            }
            // H is stored under the same attribute key as the axes' pattern would give the letter
            // H, and it is also written to the macro line.
            if( H.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "H",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "H", H.Value, Owner ) );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Hx + Math.Round( H.Value, decimals ) );
                }
            }
            // Ht writes the same attribute key as H, so when both are given the Ht value is the
            // one stored. Unlike H, Ht adds nothing to LastLine.
            if( Ht.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Attributes.SetAttributeValue(
                    TextAndCode.CodeA + "H",
                    ParameterValueFactory.Create( TextAndCode.CodeA + "H", Ht.Value, Owner ) );
            }
            // Feed, radius and the centre offsets are set as properties of the move rather than as
            // attributes, though each value is still created under a CodeA-prefixed name.
            if( F.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Feed = ParameterValueFactory.Create( TextAndCode.CodeA + "F", F.Value, Owner );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Fx + Math.Round( F.Value, decimals ) );
                }
            }
            // R and I/J/K are each passed on as given; nothing here checks which way the arc is
            // specified or whether both ways are given.
            if( R.HasValue )
            {
                ccwCircularMoveFunction3Rapid.Radius = ParameterValueFactory.Create( TextAndCode.CodeA + "R", R.Value, Owner );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Ro + Math.Round( R.Value, decimals ) );
                }
            }
            // I, J and K go to the move's matching properties and, in a macro, to LastLine, in the
            // same way as R.
            if( I.HasValue )
            {
                ccwCircularMoveFunction3Rapid.I = ParameterValueFactory.Create( TextAndCode.CodeA + "I", I.Value, Owner );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Io + Math.Round( I.Value, decimals ) );
                }
            }
            if( J.HasValue )
            {
                ccwCircularMoveFunction3Rapid.J = ParameterValueFactory.Create( TextAndCode.CodeA + "J", J.Value, Owner );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Jo + Math.Round( J.Value, decimals ) );
                }
            }
            if( K.HasValue )
            {
                ccwCircularMoveFunction3Rapid.K = ParameterValueFactory.Create( TextAndCode.CodeA + "K", K.Value, Owner );

                if( InMacro )
                {
                    Macro.LastLine.Append( " " + TextAndCode.Ko + Math.Round( K.Value, decimals ) );
                }
            }
            // The tool is selected after the arc text is appended and before the move is
            // calculated.
            if( T.HasValue )
            {
                // m_SameBlock is forced to true only while SelectTool runs. The caller's value is
                // saved and restored, so this method leaves the flag as it found it.
                bool sameBlock = m_SameBlock;
                m_SameBlock = true;

                // A missing D is passed as compensation number 0, so T=5 alone becomes
                // SelectTool(5, 0). D given without T is ignored.
                if( D.HasValue )
                {
                    SelectTool( T.Value, D.Value );
                }
                else
                {
                    SelectTool( T.Value, 0 );
                }

                m_SameBlock = sameBlock;
            }

            // The move is calculated only after all values and the optional tool selection are in
            // place, using the interpreter input Inp.
            IEnumerable<InterpreterResult> enumeration = ccwCircularMoveFunction3Rapid.FullCalculate( Inp );

            // If FullCalculate already returned a list, it is reused. Otherwise the sequence is
            // enumerated once into a new list, so Add never sees a lazy enumeration.
            IList<InterpreterResult> calculados = enumeration as IList<InterpreterResult> ?? enumeration.ToList( );

            // The calculated results become part of this macro function's results, after any
            // results the tool selection produced.
            Add( calculados );
        }
    }
}
