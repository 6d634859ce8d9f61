/*
 * Fills this dialect's program variables from a table embedded in the assembly, after the base
 * initialization has run. A conversion factor is picked from the unit passed in. Each table entry
 * then becomes one variable: a variable number, an int and a double read from consecutive offsets.
 * Some entries are written as stored, while others have their double divided by the factor so they
 * follow the chosen unit. Both helpers look up the target settings object through
 * SingletonHolder95 before each write.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Builds the variable set for a program run in the given unit. The unit only affects the
        /// entries that go through SetScaledMacroVariable.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // The base initialization comes first, and every entry below is written after it.
            SingletonHolder0264.InitializeBase(this, _Variables, _Unit);

            // The default factor is read from the table. It is replaced only when the unit's
            // integer value equals the stored int at 66816, so exactly one of two stored doubles
            // is used.
            double unitConversionFactor = EmbeddedDataReader.GetDouble(66808);
            if ((int)_Unit == EmbeddedDataReader.GetInt(66816))
            {
                unitConversionFactor = EmbeddedDataReader.GetDouble(66820);
            }

            // Entry offsets step by 16, matching the reads at entry, entry+4 and entry+8 in the
            // helpers. Adding an entry means using the next free 16-byte slot.
            SetMacroVariable(_Variables, 66828);
            SetMacroVariable(_Variables, 66844);
            SetMacroVariable(_Variables, 66860);
            SetMacroVariable(_Variables, 66876);
            SetMacroVariable(_Variables, 66892);
            // From here on, plain and scaled entries are interleaved. Which helper a slot uses
            // decides whether its double follows the unit, so swapping the call changes the value
            // written.
            SetScaledMacroVariable(_Variables, 66908, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 66924, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 66940, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 66956, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 66972, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 66988, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67004, unitConversionFactor);
            SetMacroVariable(_Variables, 67020);
            SetScaledMacroVariable(_Variables, 67036, unitConversionFactor);
            SetMacroVariable(_Variables, 67052);
            SetMacroVariable(_Variables, 67068);
            SetScaledMacroVariable(_Variables, 67084, unitConversionFactor);
            SetMacroVariable(_Variables, 67100);
            SetMacroVariable(_Variables, 67116);
            SetScaledMacroVariable(_Variables, 67132, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67148, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67164, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67180, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67196, unitConversionFactor);
            SetMacroVariable(_Variables, 67212);
            SetMacroVariable(_Variables, 67228);
            SetMacroVariable(_Variables, 67244);
            SetMacroVariable(_Variables, 67260);
            SetMacroVariable(_Variables, 67276);
            SetScaledMacroVariable(_Variables, 67292, unitConversionFactor);
            SetMacroVariable(_Variables, 67308);
            SetMacroVariable(_Variables, 67324);
            SetMacroVariable(_Variables, 67340);
            SetMacroVariable(_Variables, 67356);
            SetScaledMacroVariable(_Variables, 67372, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67388, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67404, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67420, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67436, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67452, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67468, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67484, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67500, unitConversionFactor);
            SetMacroVariable(_Variables, 67516);
            SetScaledMacroVariable(_Variables, 67532, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67548, unitConversionFactor);
            SetMacroVariable(_Variables, 67564);
            SetMacroVariable(_Variables, 67580);
            SetMacroVariable(_Variables, 67596);
            SetMacroVariable(_Variables, 67612);
            SetScaledMacroVariable(_Variables, 67628, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67644, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67660, unitConversionFactor);
            SetMacroVariable(_Variables, 67676);
            SetScaledMacroVariable(_Variables, 67692, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67708, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67724, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67740, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67756, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67772, unitConversionFactor);
            SetMacroVariable(_Variables, 67788);
            SetScaledMacroVariable(_Variables, 67804, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67820, unitConversionFactor);
            SetScaledMacroVariable(_Variables, 67836, unitConversionFactor);
            // This is the last table entry. Its slot is 16 past the previous one, like all the
            // others.
            SetScaledMacroVariable(_Variables, 67852, unitConversionFactor);
        }

        /// <summary>
        /// Writes one variable unchanged. The int at entry is the variable number, and the int at
        /// entry+4 and the double at entry+8 go to InstanceHolder0511.CreateValue.
        /// </summary>
        private static void SetMacroVariable(VariableSettings _Variables, int entry)
        {
            InstanceHolder294.SetVariable(
                SingletonHolder95.GetVariableSettings(_Variables),
                EmbeddedDataReader.GetInt(entry),
                InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(entry + 4), EmbeddedDataReader.GetDouble(entry + 8)));
        }

        /// <summary>
        /// Same as SetMacroVariable, except the double is divided by the factor first. For example,
        /// with a factor of 2, a stored 10 is written as 5. A factor of zero would give infinity or
        /// NaN under double division rather than an exception.
        /// </summary>
        private static void SetScaledMacroVariable(VariableSettings _Variables, int entry, double unitConversionFactor)
        {
            InstanceHolder294.SetVariable(
                SingletonHolder95.GetVariableSettings(_Variables),
                EmbeddedDataReader.GetInt(entry),
                InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(entry + 4), EmbeddedDataReader.GetDouble(entry + 8) / unitConversionFactor));
        }
    }
}
