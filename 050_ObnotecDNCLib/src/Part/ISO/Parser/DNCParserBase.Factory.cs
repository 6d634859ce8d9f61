// The main program's reception window makes the ISO parser of a file under
// this name (the factory's choice for the file).
namespace Obnotec.DNCLib.Part.ISO.Parser
{
	public abstract partial class DNCParserBase
	{
		/// <summary>The parser for the file (<see cref="DNCParserFactory.GetParserForFile"/>).</summary>
		public static DNCParserBase CreateParser(string _FileName)
		{
			return DNCParserFactory.GetParserForFile(_FileName);
		}
	}
}
