/*
 * Initializes the program variables for this controller dialect by running the base setup and then
 * writing a fixed series of entries read from embedded data. Each entry is a record that holds two
 * integers and a double. The double is written either unchanged or divided by a factor that
 * depends on the unit. InitProgramVariables chooses the divisor for each entry, and
 * SetScaledVariable reads the record and passes it to InstanceHolder294.SetVariable.
 */
#region Usings
using Singletons;
#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {

        #region ISOFanucTypeA Methods
        /// <summary>
        /// Sets up the variables for the given unit, with the base setup running first.
        /// </summary>
        public override void InitProgramVariables(Interpreter.Data.VariableSettings _Variables, ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // The base class initializes first, so every entry written below is applied after the
            // base setup has already run.
            base.InitProgramVariables(_Variables, _Unit);

            // The factor starts with the embedded default and is replaced only when the unit's
            // integer value equals the integer stored at 57832.
            double factor = EmbeddedDataReader.ReadDouble(57824);
            if ((int)_Unit == EmbeddedDataReader.ReadInt32(57832))
                factor = EmbeddedDataReader.ReadDouble(57836);

            // The entry offsets are 16 apart, one full record each. A divisor of 1.0 keeps the
            // stored value, while factor rescales it for the unit.
            SetScaledVariable(_Variables, 57844, 1.0);
            SetScaledVariable(_Variables, 57860, 1.0);
            SetScaledVariable(_Variables, 57876, 1.0);
            SetScaledVariable(_Variables, 57892, 1.0);
            SetScaledVariable(_Variables, 57908, 1.0);
            // From here on, some entries use the unit factor, so their stored values are rescaled
            // when the unit matches.
            SetScaledVariable(_Variables, 57924, factor);
            SetScaledVariable(_Variables, 57940, factor);
            SetScaledVariable(_Variables, 57956, factor);
            SetScaledVariable(_Variables, 57972, factor);
            SetScaledVariable(_Variables, 57988, factor);
            SetScaledVariable(_Variables, 58004, factor);
            SetScaledVariable(_Variables, 58020, 1.0);
            SetScaledVariable(_Variables, 58036, factor);
            SetScaledVariable(_Variables, 58052, 1.0);
            SetScaledVariable(_Variables, 58068, 1.0);
            SetScaledVariable(_Variables, 58084, factor);
            SetScaledVariable(_Variables, 58100, 1.0);
            SetScaledVariable(_Variables, 58116, 1.0);
            SetScaledVariable(_Variables, 58132, factor);
            SetScaledVariable(_Variables, 58148, factor);
            SetScaledVariable(_Variables, 58164, factor);
            SetScaledVariable(_Variables, 58180, factor);
            SetScaledVariable(_Variables, 58196, factor);
            SetScaledVariable(_Variables, 58212, 1.0);
            SetScaledVariable(_Variables, 58228, 1.0);
            SetScaledVariable(_Variables, 58244, 1.0);
            SetScaledVariable(_Variables, 58260, 1.0);
            SetScaledVariable(_Variables, 58276, 1.0);
            SetScaledVariable(_Variables, 58292, factor);
            SetScaledVariable(_Variables, 58308, 1.0);
            SetScaledVariable(_Variables, 58324, 1.0);
            SetScaledVariable(_Variables, 58340, 1.0);
            SetScaledVariable(_Variables, 58356, 1.0);
            SetScaledVariable(_Variables, 58372, factor);
            SetScaledVariable(_Variables, 58388, factor);
            SetScaledVariable(_Variables, 58404, factor);
            SetScaledVariable(_Variables, 58420, factor);
            SetScaledVariable(_Variables, 58436, factor);
            SetScaledVariable(_Variables, 58452, factor);
            SetScaledVariable(_Variables, 58468, factor);
            SetScaledVariable(_Variables, 58484, factor);
            SetScaledVariable(_Variables, 58500, 1.0);
            SetScaledVariable(_Variables, 58516, factor);
            SetScaledVariable(_Variables, 58532, factor);
            SetScaledVariable(_Variables, 58548, 1.0);
            SetScaledVariable(_Variables, 58564, 1.0);
            SetScaledVariable(_Variables, 58580, 1.0);
            SetScaledVariable(_Variables, 58596, 1.0);
            SetScaledVariable(_Variables, 58612, factor);
            SetScaledVariable(_Variables, 58628, factor);
            SetScaledVariable(_Variables, 58644, factor);
            SetScaledVariable(_Variables, 58660, 1.0);
            SetScaledVariable(_Variables, 58676, factor);
            SetScaledVariable(_Variables, 58692, factor);
            SetScaledVariable(_Variables, 58708, factor);
            SetScaledVariable(_Variables, 58724, factor);
            SetScaledVariable(_Variables, 58740, factor);
            SetScaledVariable(_Variables, 58756, factor);
            SetScaledVariable(_Variables, 58772, 1.0);
            SetScaledVariable(_Variables, 58788, factor);
            SetScaledVariable(_Variables, 58804, factor);
            SetScaledVariable(_Variables, 58820, factor);
            SetScaledVariable(_Variables, 58836, factor);
        }
        #endregion

        /// <summary>
        /// Reads one record at entry: an integer at entry, a second integer at entry+4 and a double
        /// at entry+8. For example, entry 57844 reads the integers at 57844 and 57848 and the
        /// double at 57852.
        /// </summary>
        private static void SetScaledVariable(Interpreter.Data.VariableSettings _Variables, int entry, double divisor)
        {
            // Division here is floating point, so a factor of zero gives infinity or NaN instead
            // of throwing an exception.
            InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(entry), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(entry + 4), EmbeddedDataReader.ReadDouble(entry + 8) / divisor));
        }
    }
}
