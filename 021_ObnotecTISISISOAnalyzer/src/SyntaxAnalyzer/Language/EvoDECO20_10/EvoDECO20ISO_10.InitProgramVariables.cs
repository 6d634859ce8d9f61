/*
 * Loads program variable limits and expression instructions from embedded data after the base
 * class setup. A conversion factor is read first and replaced only when the unit matches a stored
 * code. Each flag in the table selects one 16-byte limit record, whose value is divided by that
 * factor when the flag is true. Four 20-byte expression records are then added as instructions,
 * all sharing one message string.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Limit record layout: an int key at +0, an int passed to CreateValue at +4 and a double
        /// value at +8.
        /// </summary>
        private const int FirstLimitOffset = 31468;
        private const int LimitEntrySize = 16;

        /// <summary>
        /// The 76 limit records span 31468 to 32683, so the expression records start right after
        /// them. Adding a flag would read into this table.
        /// </summary>
        private const int FirstExpressionOffset = 32684;
        private const int ExpressionEntrySize = 20;
        private const int ExpressionCount = 4;
        private const int ExpressionMessageId = 12260;

        // One entry per variable; true when the value is a length converted with the unit factor
        private static readonly bool[] _UnitConvertedLimits =
        {
            false, false, false, false, false, true,  true,  true,  true,  true,
            true,  true,  true,  true,  false, true,  false, true,  false, true,
            false, false, true,  true,  true,  true,  true,  false, false, false,
            false, false, true,  false, false, false, false, false, false, true,
            true,  true,  true,  true,  true,  true,  true,  true,  true,  true,
            true,  true,  true,  true,  true,  true,  true,  true,  true,  true,
            true,  true,  true,  false, true,  true,  false, true,  true,  true,
            false, false, true,  true,  true,  false
        };

        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);

            // Default factor, kept unless the unit's integer value equals the stored code read
            // next.
            double conversionFactor = EmbeddedDataReader.ReadDouble(31448);

            if ((int)_Unit == EmbeddedDataReader.ReadInt32(31456))
            {
                conversionFactor = EmbeddedDataReader.ReadDouble(31460);
            }

            for (int i = 0; i < _UnitConvertedLimits.Length; i++)
            {
                int offset = FirstLimitOffset + i * LimitEntrySize;
                double value = EmbeddedDataReader.ReadDouble(offset + 8);

                if (_UnitConvertedLimits[i])
                {
                    // For example, with a factor of 2, a stored 10 becomes 5.
                    value /= conversionFactor;
                }

                InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(offset), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(offset + 4), value));
            }

            for (int i = 0; i < ExpressionCount; i++)
            {
                // Expression record layout: ints at +0, +4 and +8 and a double at +12. For
                // example, i = 3 reads bytes 32744 to 32763.
                int offset = FirstExpressionOffset + i * ExpressionEntrySize;

                TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(offset)), EmbeddedDataReader.ReadInt32(offset + 4), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(offset + 8), EmbeddedDataReader.ReadDouble(offset + 12), StringResources.ReadString(ExpressionMessageId)));
            }
        }
    }
}
