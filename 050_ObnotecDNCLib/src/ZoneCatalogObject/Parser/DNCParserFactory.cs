/*
 * Maps a machine type, either read from a file or passed in directly, to a new instance of the
 * matching DNCParserBase subclass. Types without a case yield null, so callers must check the
 * result before use.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser
{
    public class DNCParserFactory
    {
        public static DNCParserBase GetParserForFile(string _FileName)
        {
			// A file whose Machine number is missing or unparsable gives UNKNOWN, which reaches
			// the default case and returns null.
			return GetParserForMachineType(DNCParserBase.GetMachineType(_FileName));
        }

		public static DNCParserBase GetParserForMachineType(EnumMachineType _MachineType)
		{
			// Each call creates a new parser. TK26 and TORNOSD share ParserTR26, and NS_ABP and
			// ND51_ABP share ParserND5SW6, differing only in the constructor flag.
			switch (_MachineType)
			{
				case (EnumMachineType.TOE400):
					return new ParserTOE();
				case (EnumMachineType.TOE100):
					return new ParserTOE10();
				case (EnumMachineType.TOE500):
					return new ParserTOE50();
				case (EnumMachineType.FE204FS):
					return new ParserFE20();
				case (EnumMachineType.FE206FS):
					return new ParserFE20B();
				case (EnumMachineType.ND41):
					return new ParserND4();
				case (EnumMachineType.SW210B):
					return new ParserSW21();
				case (EnumMachineType.SW210C):
					return new ParserSW21C();
				case (EnumMachineType.SW210FS):
					return new ParserSW21D();
				case (EnumMachineType.Swiss_ND51):
					return new ParserSW51();
				case (EnumMachineType.Swiss_ND51_Vario):
					return new ParserSW51_Vario();
				case (EnumMachineType.ND51):
					return new ParserND5();
				case (EnumMachineType.TNX31FS):
					return new ParserTNX31();
				case (EnumMachineType.TNX31):
					return new ParserTNX31FS();
				case (EnumMachineType.TNX65):
					return new ParserTNX65();
				case (EnumMachineType.ND61):
					return new ParserND6();
				case (EnumMachineType.NS_ABP):
					return new ParserND5SW6(true);
				case (EnumMachineType.ND51_ABP):
					return new ParserND5SW6(false);
				case (EnumMachineType.ND65):
					return new ParserND65();
				case (EnumMachineType.TK26):
					return new ParserTR26();
				case (EnumMachineType.TORNOSD):
					return new ParserTR26();
				default:
					return null;

			}
		}
    }
}
