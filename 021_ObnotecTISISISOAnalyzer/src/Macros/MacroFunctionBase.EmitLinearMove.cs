/*
 * Builds one linear move from optional axis, feed and tool values, hands it to the interpreter and
 * stores the interpreted results as this macro's move result. Each given value goes into two
 * places. It is converted to machine format and added to the move message. When the graphics
 * module reports this function as an entity, it is also formatted as a function code in the
 * constructor's current ISO block. The block and line number are set up before any value is added,
 * so the axis and feed codes go into the block that is current at that point. The shared fields
 * m_SameBlock and m_NewISOBlock decide whether a new block is opened, and tool selection overrides
 * m_SameBlock only for its own duration.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        #region Protected methods

        /// <summary>
        /// Linear move.
        /// </summary>
        /// <param name="X">The x-coordinate axis.</param>
        /// <param name="Y">The y-coordinate axis.</param>
        /// <param name="Z">The z-coordinate axis.</param>
        /// <param name="A">The a-coordinate axis.</param>
        /// <param name="B">The b-coordinate axis.</param>
        /// <param name="C">The c-coordinate axis.</param>
        /// <param name="U">The u-coordinate axis.</param>
        /// <param name="V">The v-coordinate axis.</param>
        /// <param name="W">The w-coordinate axis.</param>
        /// <param name="H">The h-coordinate axis.</param>
        /// <param name="Ht">The ht-coordinate axis.</param>
        /// <param name="F">The F coordinate.</param>
        /// <param name="T">The tool to move.</param>
        protected void EmitLinearMove(double? X = null, double? Y = null,
                          double? Z = null, double? A = null,
                          double? B = null, double? C = null,
                          double? U = null, double? V = null,
                          double? W = null, double? H = null, double? Ht = null,
                          double? F = null, int? T = null, int? D = null, Axis RotaryAxis = null)
        {
            // A fresh move is taken from LinearMove. Precision is required exactly when this
            // function is a graphics entity, which is the same test that gates every function-code
            // write below.
            NormalLinearMove move = LinearMove.GetNormalLinearMove();
            LinearMove.SetRequirePrecision(move, m_IModuleGraphics.IsEntity(this));

            if (m_IModuleGraphics.IsEntity(this))
            {
                // A new ISO block is opened unless the caller asked to stay in the same block and
                // no new block is pending. After one is opened, m_NewISOBlock is reloaded from
                // embedded data, which decides whether the next call opens another block even
                // while m_SameBlock is set.
                if (!m_SameBlock || m_NewISOBlock)
                {
                    m_IConstructor.AddNewBlock(m_ISODocument.CurrentBlock());
                    m_NewISOBlock = EmbeddedDataReader.ReadInt32(82820) != 0;
                }
                // The line number is added on every entity call, including when the current block
                // is reused rather than a new one opened.
                m_IConstructor.AddLineNumber(m_ISODocument.CurrentBlock(), StringResources.ReadString(14416));
            }

            // unitOption only selects the numeric mask used to format the function-code text; the
            // move itself receives values converted by the units treatment.
            int unitOption = EmbeddedDataReader.ReadInt32(82824);

            // When the incremental-coordinate response equals the embedded comparison value, the
            // alternate option replaces the default, and that one mask is then used for every axis
            // and for the feed.
            if (m_IFunctionOptions.IncrementalCoordinateAndCenterResponse() ==
                EmbeddedDataReader.ReadInt32(82828))
            {
                unitOption = EmbeddedDataReader.ReadInt32(82832);
            }

            // Each axis follows one pattern. The value is converted to machine format under the
            // axis letter's resource string and added to the move. For entities, the raw value is
            // then formatted with the mask and added as a function code. Null axes are left out of
            // both, so a call giving only X and Z emits just those two words.
            if (X.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(2879), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(2879), X.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14312), X.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (Y.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(2873), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(2873), Y.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14323), Y.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (Z.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(3165), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(3165), Z.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14334), Z.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (A.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(4852), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(4852), A.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14345), A.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (B.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(4855), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(4855), B.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14356), B.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (C.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(2876), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(2876), C.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14151), C.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (U.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(8329), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(8329), U.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14367), U.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (V.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(8332), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(8332), V.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14378), V.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (W.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(8335), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(8335), W.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14389), W.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (H.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(9074), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(9074), H.Value, this));

                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14400), H.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            // Ht goes only into the move; unlike the other axes, no function code is written for
            // it, even for entities.
            if (Ht.HasValue)
            {
                m_MessageInterface.AddCharToChar(move, StringResources.ReadString(14411), m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(14411), Ht.Value, this));
            }
            if (F.HasValue)
            {
                // The feed is added through the no-duplicates variant and converted with a null
                // function context, whereas each axis passes this.
                m_MessageInterface.AddCharWithoutDuplicates(move, m_IUnitsTreatment.ConvertToMachineValueWithLongFormat(StringResources.ReadString(8338), F.Value, null));
                if (m_IModuleGraphics.IsEntity(this))
                {
                    m_IConstructor.AddFunctionCode(m_ISODocument.CurrentBlock(), StringResources.ReadString(14423), F.Value.ToString(m_IDecimalMethods.MaskForPositionNumerical(unitOption)));
                }
            }
            if (T.HasValue)
            {
                // m_SameBlock is saved and replaced with an embedded setting only while the tool
                // is selected, then restored so later calls see the caller's value.
                bool forBlock = m_SameBlock;
                m_SameBlock = EmbeddedDataReader.ReadInt32(82836) != 0;

                // Without D, the second argument passed to SelectTool falls back to a value read
                // from embedded data.
                if (D.HasValue)
                {
                    SelectTool(T.Value, D.Value);
                }
                else
                {
                    SelectTool(T.Value, EmbeddedDataReader.ReadInt32(82840));
                }
                m_SameBlock = forBlock;
            }
            // A given rotary axis is marked on the move to be ignored; when it is null, nothing is
            // marked.
            if (RotaryAxis != null)
            {
                LinearMove.SetToIgnoreAxis(move, RotaryAxis);
            }

            // The move is parsed only after all values, the tool and the ignored axis have been
            // set, so the interpreter sees the complete move.
            IEnumerable<InterpreterResult> results = m_IInterpreter.ParseFunction(move, this);
            // A result that is already an IList is reused as is; any other sequence is enumerated
            // once into a list, so the consumer can walk it repeatedly without enumerating the
            // source again.
            var grafic = results as IList<InterpreterResult> ?? results.ToList();

            // The interpreted results are handed over together with this function, recording them
            // as this macro's move result.
            m_IList.ToMoveFunctionResult(this, grafic);
        }
        #endregion
    }
}
