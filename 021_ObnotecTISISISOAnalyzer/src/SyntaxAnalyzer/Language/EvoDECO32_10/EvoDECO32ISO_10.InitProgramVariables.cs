
/*
 * Sets up this language's program variables from two tables in embedded data, after the base class
 * has run its own setup. A feed rate resolution is picked by unit first. Address entries whose
 * flag is set have their default value divided by it before being stored as variables. The four
 * channel entries are then added as instructions on the channel variable.
 */
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Singletons;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        private const int FeedRateResolutionOffset = 29748;
        private const int InchUnitOffset = 29756;
        private const int InchFeedRateResolutionOffset = 29760;

        private const int FirstAddressEntryOffset = 29768;
        /// <summary>
        /// Each address entry is 16 bytes: an int key at +0, an int at +4 and a double default
        /// value at +8.
        /// </summary>
        private const int AddressEntryStride = 16;

        private const int FirstChannelEntryOffset = 30984;
        /// <summary>
        /// Each channel entry is 20 bytes: ints at +0, +4 and +8, then a double at +12.
        /// </summary>
        private const int ChannelEntryStride = 20;
        private const int ChannelEntryCount = 4;
        private const int ChannelEntryMessageId = 12260;

        // true where the default value of the address entry is divided by the feed rate resolution
        private static readonly bool[] AddressEntryScaled = new bool[]
        {
            false, false, false, false, false, true, true, true,
            true, true, true, true, true, true, false, true,
            false, true, false, true, false, false, true, true,
            true, true, true, false, false, false, false, false,
            true, false, false, false, false, false, false, true,
            true, true, true, true, true, true, true, true,
            true, true, true, true, true, true, true, true,
            true, true, true, true, true, true, true, false,
            true, true, false, true, true, true, false, false,
            true, true, true, false
        };

        public override void InitProgramVariables(VariableSettings _Variables, ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // The base setup runs first, so the entries set below come after its variables.
            base.InitProgramVariables(_Variables, _Unit);

            double dgFeedRateResolution = EmbeddedDataReader.ReadDouble(FeedRateResolutionOffset);
            // The inch resolution replaces the default one only when the unit's integer value
            // equals the stored int.
            if ((int)_Unit == EmbeddedDataReader.ReadInt32(InchUnitOffset))
            {
                dgFeedRateResolution = EmbeddedDataReader.ReadDouble(InchFeedRateResolutionOffset);
            }

            // The flag table's length (76) sets how many address entries are read. For example,
            // entry 2 starts at 29768 + 2*16 = 29800, and its default value is read at 29808.
            for (int entry = 0; entry < AddressEntryScaled.Length; entry++)
            {
                int offset = FirstAddressEntryOffset + entry * AddressEntryStride;
                double defaultValue = EmbeddedDataReader.ReadDouble(offset + 8);
                if (AddressEntryScaled[entry])
                {
                    defaultValue = defaultValue / dgFeedRateResolution;
                }
                InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(offset), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(offset + 4), defaultValue));
            }

            for (int entry = 0; entry < ChannelEntryCount; entry++)
            {
                int offset = FirstChannelEntryOffset + entry * ChannelEntryStride;
                // All four channel instructions share the same message string, read from one
                // resource id.
                TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(offset)), EmbeddedDataReader.ReadInt32(offset + 4), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(offset + 8), EmbeddedDataReader.ReadDouble(offset + 12), StringResources.ReadString(ChannelEntryMessageId)));
            }
        }

    }
}
