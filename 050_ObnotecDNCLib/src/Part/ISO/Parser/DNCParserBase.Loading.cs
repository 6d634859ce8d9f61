// The names the work program document loads a program by: from generated
// text (LoadFromString), from the content of a TIWX container (LoadFromFile) and from an ISO
// file on disk (LoadFromTimFile).
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser
{
	public abstract partial class DNCParserBase
	{
		public Program LoadFromString(PartFile _PartFile, string _Content)
		{
			return ParseString(_PartFile, _Content);
		}

		public Program LoadFromFile(PartFile _PartFile, string _Content)
		{
			return ParseContent(_PartFile, _Content);
		}

		public Program LoadFromTimFile(PartFile _PartFile, string _FileName)
		{
			return Parse(_PartFile, _FileName);
		}
	}
}
