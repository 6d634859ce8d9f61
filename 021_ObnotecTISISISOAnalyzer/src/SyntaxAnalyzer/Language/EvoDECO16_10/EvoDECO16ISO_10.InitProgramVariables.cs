/*
 * Fills a VariableSettings object with start values for this language's program variables, read
 * from an embedded data table at fixed byte offsets. InitProgramVariables first runs the base
 * class setup, then picks a unit divisor and walks a run of 16-byte records, storing some values
 * as read and dividing others by the divisor, and finally adds channel instructions from 20-byte
 * records. The three private helpers each decode one record and hand its fields to the variable
 * and instruction holders.
 */
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10: TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// The calls below apply their records in the order listed. Whether a record is scaled is
        /// fixed by which helper is called for it, so moving an offset between SetDefaultVariable
        /// and SetScaledVariable changes the value stored for it.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);
            // The divisor, the unit code and the alternative divisor sit back to back: a double at
            // 33148, an int at 33156 and a double at 33160, which ends just before the first
            // record at 33168.
            double _ru = EmbeddedDataReader.ReadDouble(33148);
            // _Unit is compared by its integer value; for any other unit the first divisor stays
            // in force.
            if ((int)_Unit == EmbeddedDataReader.ReadInt32(33156))
            {
                _ru = EmbeddedDataReader.ReadDouble(33160);
            }

            // Each record is 16 bytes, so the offsets step by 16; skipping or repeating an offset
            // reads the wrong record or applies one twice.
            SetDefaultVariable(_Variables, 33168);
            SetDefaultVariable(_Variables, 33184);
            SetDefaultVariable(_Variables, 33200);
            SetDefaultVariable(_Variables, 33216);
            SetDefaultVariable(_Variables, 33232);
            // Scaled records divide their stored double by _ru; for example, a stored 50 with an
            // _ru of 2 is set as 25. The division is in double, so an _ru of zero gives infinity
            // or NaN rather than an exception.
            SetScaledVariable(_Variables, 33248, _ru);
            SetScaledVariable(_Variables, 33264, _ru);
            SetScaledVariable(_Variables, 33280, _ru);
            SetScaledVariable(_Variables, 33296, _ru);
            SetScaledVariable(_Variables, 33312, _ru);
            SetScaledVariable(_Variables, 33328, _ru);
            SetScaledVariable(_Variables, 33344, _ru);
            SetScaledVariable(_Variables, 33360, _ru);
            SetScaledVariable(_Variables, 33376, _ru);
            SetDefaultVariable(_Variables, 33392);
            SetScaledVariable(_Variables, 33408, _ru);
            SetDefaultVariable(_Variables, 33424);
            SetDefaultVariable(_Variables, 33440);
            SetDefaultVariable(_Variables, 33456);
            SetScaledVariable(_Variables, 33472, _ru);
            SetDefaultVariable(_Variables, 33488);
            SetDefaultVariable(_Variables, 33504);
            SetScaledVariable(_Variables, 33520, _ru);
            SetScaledVariable(_Variables, 33536, _ru);
            SetScaledVariable(_Variables, 33552, _ru);
            SetScaledVariable(_Variables, 33568, _ru);
            SetScaledVariable(_Variables, 33584, _ru);
            SetDefaultVariable(_Variables, 33600);
            SetDefaultVariable(_Variables, 33616);
            SetDefaultVariable(_Variables, 33632);
            SetDefaultVariable(_Variables, 33648);
            SetDefaultVariable(_Variables, 33664);
            SetScaledVariable(_Variables, 33680, _ru);
            SetDefaultVariable(_Variables, 33696);
            SetDefaultVariable(_Variables, 33712);
            SetDefaultVariable(_Variables, 33728);
            SetDefaultVariable(_Variables, 33744);
            SetDefaultVariable(_Variables, 33760);
            SetDefaultVariable(_Variables, 33776);
            SetScaledVariable(_Variables, 33792, _ru);
            SetScaledVariable(_Variables, 33808, _ru);
            SetScaledVariable(_Variables, 33824, _ru);
            SetScaledVariable(_Variables, 33840, _ru);
            SetScaledVariable(_Variables, 33856, _ru);
            SetScaledVariable(_Variables, 33872, _ru);
            SetScaledVariable(_Variables, 33888, _ru);
            SetScaledVariable(_Variables, 33904, _ru);
            SetScaledVariable(_Variables, 33920, _ru);
            SetScaledVariable(_Variables, 33936, _ru);
            SetScaledVariable(_Variables, 33952, _ru);
            SetScaledVariable(_Variables, 33968, _ru);
            SetScaledVariable(_Variables, 33984, _ru);
            SetScaledVariable(_Variables, 34000, _ru);
            SetScaledVariable(_Variables, 34016, _ru);
            SetScaledVariable(_Variables, 34032, _ru);
            SetScaledVariable(_Variables, 34048, _ru);
            SetScaledVariable(_Variables, 34064, _ru);
            SetScaledVariable(_Variables, 34080, _ru);
            SetScaledVariable(_Variables, 34096, _ru);
            SetScaledVariable(_Variables, 34112, _ru);
            SetScaledVariable(_Variables, 34128, _ru);
            SetScaledVariable(_Variables, 34144, _ru);
            SetScaledVariable(_Variables, 34160, _ru);
            SetDefaultVariable(_Variables, 34176);
            SetScaledVariable(_Variables, 34192, _ru);
            SetScaledVariable(_Variables, 34208, _ru);
            SetDefaultVariable(_Variables, 34224);
            SetScaledVariable(_Variables, 34240, _ru);
            SetScaledVariable(_Variables, 34256, _ru);
            SetScaledVariable(_Variables, 34272, _ru);
            SetDefaultVariable(_Variables, 34288);
            SetDefaultVariable(_Variables, 34304);
            SetScaledVariable(_Variables, 34320, _ru);
            SetScaledVariable(_Variables, 34336, _ru);
            SetScaledVariable(_Variables, 34352, _ru);
            SetDefaultVariable(_Variables, 34368);

            // Channel records are 20 bytes, so these offsets step by 20, starting right after the
            // last 16-byte record ends at 34383.
            AddChannelVariable(_Variables, 34384);
            AddChannelVariable(_Variables, 34404);
            AddChannelVariable(_Variables, 34424);
            AddChannelVariable(_Variables, 34444);
        }

        /// <summary>
        /// Decodes the record at _Entry: the int at +0 goes to SetVariable, and the int at +4 with
        /// the double at +8 go to CreateValue unchanged.
        /// </summary>
        private static void SetDefaultVariable(VariableSettings _Variables, int _Entry)
        {
            InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(_Entry), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(_Entry + 4), EmbeddedDataReader.ReadDouble(_Entry + 8)));
        }

        /// <summary>
        /// Uses the same record layout and calls as SetDefaultVariable, except that the double at
        /// +8 is divided by _ru before CreateValue receives it.
        /// </summary>
        private static void SetScaledVariable(VariableSettings _Variables, int _Entry, double _ru)
        {
            InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(_Entry), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(_Entry + 4), EmbeddedDataReader.ReadDouble(_Entry + 8) / _ru));
        }

        /// <summary>
        /// Wraps the int at +0 with the channel variable and passes the int at +4 alongside it. The
        /// int at +8 and the double at +12 go to CreateCall together with the string at 12260,
        /// which is the same for every channel record.
        /// </summary>
        private static void AddChannelVariable(VariableSettings _Variables, int _Entry)
        {
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(_Entry)), EmbeddedDataReader.ReadInt32(_Entry + 4), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(_Entry + 8), EmbeddedDataReader.ReadDouble(_Entry + 12), StringResources.ReadString(12260)));
        }
    }
}
