/*
 * Fills a variable set with a fixed list of reserved values and channel instructions for this
 * language whenever a program's variables are initialised, on top of what the base language sets
 * up. Every name, type tag and numeric constant is read from embedded data by integer key, so the
 * source holds keys rather than values. InitProgramVariables runs the base setup, picks a unit
 * divisor from the passed unit, then calls SetReservedValue once per reserved entry and
 * AddChannelInstruction four times. Both helpers are static and reach the variable set only
 * through the argument they are given.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    /// <summary>
    /// Language for analysis for CNC EvoDECO10 10 axles
    /// </summary>
    public partial class EvoDECO10ISO_10 : TMCChannelLanguage.TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Extends the inherited initialisation; _Variables is the set being filled and _Unit
        /// decides which divisor the unit-dependent constants below are scaled by.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // Runs first, so the base language's variables are already in place before the entries
            // for this machine are added.
            base.InitProgramVariables(_Variables, _Unit);

            // Default divisor for the scaled constants, kept for every unit except the one tested
            // on the next line.
            double conversion = EmbeddedDataReader.ReadDouble(34836);

            // The enum is cast to int and compared with a stored integer; only an exact match
            // swaps in the second divisor, so any other unit value, including one outside the
            // enum's named members, keeps the default.
            if ((int)_Unit == EmbeddedDataReader.ReadInt32(34844))
                conversion = EmbeddedDataReader.ReadDouble(34848);

            // Each call passes a key for the variable name, a key for its type tag and the value
            // itself; within a call the keys are 4 apart and each call starts 16 after the
            // previous one, so a new entry has to point at keys that exist in the embedded data.
            SetReservedValue(_Variables, 34856, 34860, EmbeddedDataReader.ReadDouble(34864));
            SetReservedValue(_Variables, 34872, 34876, EmbeddedDataReader.ReadDouble(34880));
            SetReservedValue(_Variables, 34888, 34892, EmbeddedDataReader.ReadDouble(34896));
            SetReservedValue(_Variables, 34904, 34908, EmbeddedDataReader.ReadDouble(34912));
            SetReservedValue(_Variables, 34920, 34924, EmbeddedDataReader.ReadDouble(34928));
            // Entries divided by conversion are scaled to the program unit: a stored 10 with a
            // divisor of 2 becomes 5, and with a divisor of 1 stays 10. If the divisor read were
            // 0, double division would give infinity or NaN instead of throwing.
            SetReservedValue(_Variables, 34936, 34940, EmbeddedDataReader.ReadDouble(34944) / conversion);
            SetReservedValue(_Variables, 34952, 34956, EmbeddedDataReader.ReadDouble(34960) / conversion);
            SetReservedValue(_Variables, 34968, 34972, EmbeddedDataReader.ReadDouble(34976) / conversion);
            SetReservedValue(_Variables, 34984, 34988, EmbeddedDataReader.ReadDouble(34992) / conversion);
            SetReservedValue(_Variables, 35000, 35004, EmbeddedDataReader.ReadDouble(35008) / conversion);
            SetReservedValue(_Variables, 35016, 35020, EmbeddedDataReader.ReadDouble(35024) / conversion);
            SetReservedValue(_Variables, 35032, 35036, EmbeddedDataReader.ReadDouble(35040) / conversion);
            // This entry and every other one without the division keep their stored value whatever
            // _Unit is, so adding or removing the divisor on a line changes its result for one
            // unit and not for the other.
            SetReservedValue(_Variables, 35048, 35052, EmbeddedDataReader.ReadDouble(35056));
            SetReservedValue(_Variables, 35064, 35068, EmbeddedDataReader.ReadDouble(35072) / conversion);
            SetReservedValue(_Variables, 35080, 35084, EmbeddedDataReader.ReadDouble(35088));
            SetReservedValue(_Variables, 35096, 35100, EmbeddedDataReader.ReadDouble(35104));
            SetReservedValue(_Variables, 35112, 35116, EmbeddedDataReader.ReadDouble(35120) / conversion);
            SetReservedValue(_Variables, 35128, 35132, EmbeddedDataReader.ReadDouble(35136));
            SetReservedValue(_Variables, 35144, 35148, EmbeddedDataReader.ReadDouble(35152));
            SetReservedValue(_Variables, 35160, 35164, EmbeddedDataReader.ReadDouble(35168) / conversion);
            SetReservedValue(_Variables, 35176, 35180, EmbeddedDataReader.ReadDouble(35184) / conversion);
            SetReservedValue(_Variables, 35192, 35196, EmbeddedDataReader.ReadDouble(35200) / conversion);
            SetReservedValue(_Variables, 35208, 35212, EmbeddedDataReader.ReadDouble(35216) / conversion);
            SetReservedValue(_Variables, 35224, 35228, EmbeddedDataReader.ReadDouble(35232) / conversion);
            SetReservedValue(_Variables, 35240, 35244, EmbeddedDataReader.ReadDouble(35248));
            SetReservedValue(_Variables, 35256, 35260, EmbeddedDataReader.ReadDouble(35264));
            SetReservedValue(_Variables, 35272, 35276, EmbeddedDataReader.ReadDouble(35280));
            SetReservedValue(_Variables, 35288, 35292, EmbeddedDataReader.ReadDouble(35296));
            SetReservedValue(_Variables, 35304, 35308, EmbeddedDataReader.ReadDouble(35312));
            SetReservedValue(_Variables, 35320, 35324, EmbeddedDataReader.ReadDouble(35328) / conversion);
            SetReservedValue(_Variables, 35336, 35340, EmbeddedDataReader.ReadDouble(35344));
            SetReservedValue(_Variables, 35352, 35356, EmbeddedDataReader.ReadDouble(35360));
            SetReservedValue(_Variables, 35368, 35372, EmbeddedDataReader.ReadDouble(35376));
            SetReservedValue(_Variables, 35384, 35388, EmbeddedDataReader.ReadDouble(35392));
            SetReservedValue(_Variables, 35400, 35404, EmbeddedDataReader.ReadDouble(35408));
            SetReservedValue(_Variables, 35416, 35420, EmbeddedDataReader.ReadDouble(35424));
            SetReservedValue(_Variables, 35432, 35436, EmbeddedDataReader.ReadDouble(35440) / conversion);
            SetReservedValue(_Variables, 35448, 35452, EmbeddedDataReader.ReadDouble(35456) / conversion);
            SetReservedValue(_Variables, 35464, 35468, EmbeddedDataReader.ReadDouble(35472) / conversion);
            SetReservedValue(_Variables, 35480, 35484, EmbeddedDataReader.ReadDouble(35488) / conversion);
            SetReservedValue(_Variables, 35496, 35500, EmbeddedDataReader.ReadDouble(35504) / conversion);
            SetReservedValue(_Variables, 35512, 35516, EmbeddedDataReader.ReadDouble(35520) / conversion);
            SetReservedValue(_Variables, 35528, 35532, EmbeddedDataReader.ReadDouble(35536) / conversion);
            SetReservedValue(_Variables, 35544, 35548, EmbeddedDataReader.ReadDouble(35552) / conversion);
            SetReservedValue(_Variables, 35560, 35564, EmbeddedDataReader.ReadDouble(35568) / conversion);
            SetReservedValue(_Variables, 35576, 35580, EmbeddedDataReader.ReadDouble(35584) / conversion);
            SetReservedValue(_Variables, 35592, 35596, EmbeddedDataReader.ReadDouble(35600) / conversion);
            SetReservedValue(_Variables, 35608, 35612, EmbeddedDataReader.ReadDouble(35616) / conversion);
            SetReservedValue(_Variables, 35624, 35628, EmbeddedDataReader.ReadDouble(35632) / conversion);
            SetReservedValue(_Variables, 35640, 35644, EmbeddedDataReader.ReadDouble(35648) / conversion);
            SetReservedValue(_Variables, 35656, 35660, EmbeddedDataReader.ReadDouble(35664) / conversion);
            SetReservedValue(_Variables, 35672, 35676, EmbeddedDataReader.ReadDouble(35680) / conversion);
            SetReservedValue(_Variables, 35688, 35692, EmbeddedDataReader.ReadDouble(35696) / conversion);
            SetReservedValue(_Variables, 35704, 35708, EmbeddedDataReader.ReadDouble(35712) / conversion);
            SetReservedValue(_Variables, 35720, 35724, EmbeddedDataReader.ReadDouble(35728) / conversion);
            SetReservedValue(_Variables, 35736, 35740, EmbeddedDataReader.ReadDouble(35744) / conversion);
            SetReservedValue(_Variables, 35752, 35756, EmbeddedDataReader.ReadDouble(35760) / conversion);
            SetReservedValue(_Variables, 35768, 35772, EmbeddedDataReader.ReadDouble(35776) / conversion);
            SetReservedValue(_Variables, 35784, 35788, EmbeddedDataReader.ReadDouble(35792));
            SetReservedValue(_Variables, 35800, 35804, EmbeddedDataReader.ReadDouble(35808) / conversion);
            SetReservedValue(_Variables, 35816, 35820, EmbeddedDataReader.ReadDouble(35824) / conversion);
            SetReservedValue(_Variables, 35832, 35836, EmbeddedDataReader.ReadDouble(35840));
            SetReservedValue(_Variables, 35848, 35852, EmbeddedDataReader.ReadDouble(35856) / conversion);
            SetReservedValue(_Variables, 35864, 35868, EmbeddedDataReader.ReadDouble(35872) / conversion);
            SetReservedValue(_Variables, 35880, 35884, EmbeddedDataReader.ReadDouble(35888) / conversion);
            SetReservedValue(_Variables, 35896, 35900, EmbeddedDataReader.ReadDouble(35904));
            SetReservedValue(_Variables, 35912, 35916, EmbeddedDataReader.ReadDouble(35920));
            SetReservedValue(_Variables, 35928, 35932, EmbeddedDataReader.ReadDouble(35936) / conversion);
            SetReservedValue(_Variables, 35944, 35948, EmbeddedDataReader.ReadDouble(35952) / conversion);
            SetReservedValue(_Variables, 35960, 35964, EmbeddedDataReader.ReadDouble(35968) / conversion);
            SetReservedValue(_Variables, 35976, 35980, EmbeddedDataReader.ReadDouble(35984));

            // Four channel instructions, each built from four keys; their double values are never
            // divided by conversion, so they are the same in every unit.
            AddChannelInstruction(_Variables, 35992, 35996, 36000, 36004);
            AddChannelInstruction(_Variables, 36012, 36016, 36020, 36024);
            AddChannelInstruction(_Variables, 36032, 36036, 36040, 36044);
            AddChannelInstruction(_Variables, 36052, 36056, 36060, 36064);
        }

        /// <summary>
        /// Reads the name and type-tag integers by key, builds a value from the type tag and the
        /// double it is given, and passes both to SetVariable together with the settings object
        /// obtained from _Variables. Any unit scaling has to be done by the caller before this
        /// point, because the value is used as given.
        /// </summary>
        private static void SetReservedValue(VariableSettings _Variables, int nameKey, int typeKey, double value)
        {
            InstanceHolder294.SetVariable(
                SingletonHolder95.GetVariableSettings(_Variables),
                EmbeddedDataReader.ReadInt32(nameKey),
                InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(typeKey), value));
        }

        /// <summary>
        /// Reads an integer by channelKey, which is combined with the channel variable from
        /// _Variables into an expression; reads integers by instructionKey and typeKey and a double
        /// by valueKey; then adds the resulting instruction through AddInstruction.
        /// </summary>
        private static void AddChannelInstruction(VariableSettings _Variables, int channelKey, int instructionKey, int typeKey, int valueKey)
        {
            // The string resource read with key 12260 is the same for every instruction added
            // here, so only the four keys differ from one call to the next.
            TokenHolder2.AddInstruction(
                InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(channelKey)),
                EmbeddedDataReader.ReadInt32(instructionKey),
                VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(typeKey), EmbeddedDataReader.ReadDouble(valueKey), StringResources.ReadString(12260)));
        }
    }
}
