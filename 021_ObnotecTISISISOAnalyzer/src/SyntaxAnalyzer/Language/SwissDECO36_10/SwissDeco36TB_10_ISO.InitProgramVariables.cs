/*
 * Builds the starting program variables for this machine language. It first runs the inherited
 * setup, then writes a fixed block of 65 records read from embedded data. Each record is read from
 * consecutive offsets: an integer passed straight to InstanceHolder294.SetVariable, and an integer
 * plus a double passed to InstanceHolder0511.CreateValue. The value that CreateValue returns is
 * stored against the settings object that SingletonHolder95.GetVariableSettings returns for the
 * VariableSettings passed in. Some of the doubles are divided by a divisor chosen from the unit,
 * so the same offsets serve metric and inch runs. No field is kept between calls.
 */
using System.Windows.Controls;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
	public partial class SwissDeco36TB_10_ISO : TMCISOLanguageSwissMachine3Channel
	{
		/// <summary>
		/// Adds no state of its own and does nothing beyond calling the
		/// TMCISOLanguageSwissMachine3Channel constructor.
		/// </summary>
		public SwissDeco36TB_10_ISO()
			: base()
		{
		}

		/// <summary>
		/// Fills _Variables for the given unit. The inherited version runs first, then 65 records
		/// are written in a fixed order: 36 have their double divided by the unit divisor and 29
		/// are written exactly as read. A call with a different unit reads the same offsets, so
		/// only the divided doubles differ between a metric and an inch run.
		/// </summary>
		public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
		{
			// Runs before every record below, so whatever the base class writes into the settings
			// is in place first. Moving it after the block would change the order in which the
			// base writes and these records reach the same settings.
			base.InitProgramVariables(_Variables,_Unit);
			// Divisor used for the scaled records. With the default of 1,000,000, a stored double
			// of 2,500,000 becomes 2.5. When the unit is inch the divisor drops to 25,400, so the
			// same 2,500,000 becomes about 98.43. Inch results are therefore 1,000,000 / 25,400 ≈
			// 39.37 times the metric ones.
			double div1000000 = 1000000.0;
			// Only EnumUnit.inch changes the divisor. Every other value of _Unit keeps 1,000,000,
			// including any further unit the enum may hold.
			if (_Unit == EnumUnit.inch)
				div1000000 = 25400;
			// Each record spans 16 bytes: ReadInt32 at its base offset, ReadInt32 at base + 4 and
			// ReadDouble at base + 8, and the next record starts at base + 16 (75236, 75240,
			// 75244, then 75252). C# evaluates arguments left to right, so on each line
			// GetVariableSettings is called first and the three reads follow in offset order.
			// Nothing here catches exceptions, so if a read or SetVariable throws, the method
			// stops at that line and every later record is skipped.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75236), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75240), EmbeddedDataReader.ReadDouble(75244)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75252), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75256), EmbeddedDataReader.ReadDouble(75260)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75268), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75272), EmbeddedDataReader.ReadDouble(75276)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75284), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75288), EmbeddedDataReader.ReadDouble(75292)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75300), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75304), EmbeddedDataReader.ReadDouble(75308)));
			// First scaled record: its double is divided by div1000000 before it reaches
			// CreateValue, so the unit decides the stored value. The two integers are never
			// scaled, on this line or any other. The five records above pass their doubles
			// unchanged whatever the unit.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75316), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75320), EmbeddedDataReader.ReadDouble(75324) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75332), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75336), EmbeddedDataReader.ReadDouble(75340) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75348), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75352), EmbeddedDataReader.ReadDouble(75356) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75364), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75368), EmbeddedDataReader.ReadDouble(75372) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75380), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75384), EmbeddedDataReader.ReadDouble(75388) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75396), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75400), EmbeddedDataReader.ReadDouble(75404) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75412), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75416), EmbeddedDataReader.ReadDouble(75420) / div1000000));
			// Scaled and unscaled records are interleaved, not grouped. From 75428 to 75524, the
			// records at 75428, 75460, 75492 and 75524 are written as read, and those at 75444,
			// 75476 and 75508 are divided. Each line's choice of division belongs to that record
			// alone and cannot be inferred from its neighbours.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75428), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75432), EmbeddedDataReader.ReadDouble(75436)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75444), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75448), EmbeddedDataReader.ReadDouble(75452) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75460), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75464), EmbeddedDataReader.ReadDouble(75468)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75476), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75480), EmbeddedDataReader.ReadDouble(75484) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75492), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75496), EmbeddedDataReader.ReadDouble(75500)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75508), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75512), EmbeddedDataReader.ReadDouble(75516) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75524), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75528), EmbeddedDataReader.ReadDouble(75532)));
			// The record at 75540 is unscaled too, so two unscaled records sit together here
			// before the scaled run from 75556 to 75620.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75540), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75544), EmbeddedDataReader.ReadDouble(75548)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75556), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75560), EmbeddedDataReader.ReadDouble(75564) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75572), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75576), EmbeddedDataReader.ReadDouble(75580) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75588), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75592), EmbeddedDataReader.ReadDouble(75596) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75604), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75608), EmbeddedDataReader.ReadDouble(75612) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75620), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75624), EmbeddedDataReader.ReadDouble(75628) / div1000000));
			// Five unscaled records in a row, at offsets 75636 through 75700. A unit change leaves
			// every value written here identical.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75636), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75640), EmbeddedDataReader.ReadDouble(75644)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75652), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75656), EmbeddedDataReader.ReadDouble(75660)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75668), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75672), EmbeddedDataReader.ReadDouble(75676)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75684), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75688), EmbeddedDataReader.ReadDouble(75692)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75700), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75704), EmbeddedDataReader.ReadDouble(75708)));
			// The only scaled record between two unscaled runs, at 75716. The unscaled run after
			// it covers 75732 through 75796.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75716), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75720), EmbeddedDataReader.ReadDouble(75724) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75732), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75736), EmbeddedDataReader.ReadDouble(75740)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75748), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75752), EmbeddedDataReader.ReadDouble(75756)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75764), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75768), EmbeddedDataReader.ReadDouble(75772)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75780), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75784), EmbeddedDataReader.ReadDouble(75788)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75796), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75800), EmbeddedDataReader.ReadDouble(75804)));
			// Longest scaled run: fifteen consecutive records from 75812 to 76036, each divided by
			// div1000000. For an inch run, every one of them comes out about 39.37 times its
			// metric value.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75812), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75816), EmbeddedDataReader.ReadDouble(75820) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75828), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75832), EmbeddedDataReader.ReadDouble(75836) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75844), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75848), EmbeddedDataReader.ReadDouble(75852) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75860), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75864), EmbeddedDataReader.ReadDouble(75868) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75876), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75880), EmbeddedDataReader.ReadDouble(75884) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75892), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75896), EmbeddedDataReader.ReadDouble(75900) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75908), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75912), EmbeddedDataReader.ReadDouble(75916) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75924), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75928), EmbeddedDataReader.ReadDouble(75932) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75940), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75944), EmbeddedDataReader.ReadDouble(75948) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75956), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75960), EmbeddedDataReader.ReadDouble(75964) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75972), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75976), EmbeddedDataReader.ReadDouble(75980) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(75988), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(75992), EmbeddedDataReader.ReadDouble(75996) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76004), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76008), EmbeddedDataReader.ReadDouble(76012) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76020), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76024), EmbeddedDataReader.ReadDouble(76028) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76036), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76040), EmbeddedDataReader.ReadDouble(76044) / div1000000));
			// The record at 76052 is unscaled, the one at 76068 is scaled, and the six records
			// from 76084 to 76164 are unscaled again.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76052), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76056), EmbeddedDataReader.ReadDouble(76060)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76068), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76072), EmbeddedDataReader.ReadDouble(76076) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76084), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76088), EmbeddedDataReader.ReadDouble(76092)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76100), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76104), EmbeddedDataReader.ReadDouble(76108)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76116), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76120), EmbeddedDataReader.ReadDouble(76124)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76132), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76136), EmbeddedDataReader.ReadDouble(76140)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76148), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76152), EmbeddedDataReader.ReadDouble(76156)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76164), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76168), EmbeddedDataReader.ReadDouble(76172)));
			// Three scaled records at 76180, 76196 and 76212. The two after them, at 76228 and
			// 76244, are written as read.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76180), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76184), EmbeddedDataReader.ReadDouble(76188) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76196), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76200), EmbeddedDataReader.ReadDouble(76204) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76212), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76216), EmbeddedDataReader.ReadDouble(76220) / div1000000));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76228), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76232), EmbeddedDataReader.ReadDouble(76236)));
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76244), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76248), EmbeddedDataReader.ReadDouble(76252)));
			// Last of the 65 records, scaled, at 76260; the block ends at 76260 + 16 = 76276. The
			// method returns nothing and keeps no field, so whatever these calls change can be
			// reached only through the VariableSettings passed in.
			InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(76260), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(76264), EmbeddedDataReader.ReadDouble(76268) / div1000000));
		}
	}
}
