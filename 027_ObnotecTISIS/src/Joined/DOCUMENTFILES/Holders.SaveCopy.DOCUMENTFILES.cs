// The holders the PTO document's SaveCopyFile calls: the document is
// serialized as its part file (the XML the PTO writer writes) and the text is encoded for the copy.
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Singletons
{
    internal static partial class SwitchHolder
    {
        /// <summary>The XML of the document's part file (as the PTO writer serializes it).</summary>
        internal static string Serialize(PTODocument _Document)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PartFile));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, _Document.PartFile);
                return writer.ToString();
            }
        }
    }

    internal static partial class SharedHolder086
    {
        /// <summary>The encoded form of a document copy. Its encoding (key) is not in the sources: it throws.</summary>
        internal static string Encode(string _Text)
        {
            throw new NotSupportedException();
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class IncompatibleArticlesException
    {
        /// <summary>What could not be read from the setup data: the incompatible articles.</summary>
        public SetupDataDeserializationError SetupDataDeserializationError
        {
            get { return new SetupDataDeserializationError(this); }
        }
    }

    /// <summary>The blocks (articles) of setup data that could not be read because they are incompatible.</summary>
    public class SetupDataDeserializationError
    {
        public SetupDataDeserializationError(IncompatibleArticlesException _Exception)
        {
            IncompatibleBlocks = new[] { _Exception.FirstArticle, _Exception.SecondArticle }.Where(a => a != null).ToList();
        }

        public System.Collections.Generic.List<ToolArticle> IncompatibleBlocks { get; private set; }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class IncompatibleArticlesException
    {
        /// <summary>The part the incompatible articles come from (set by the thrower; null when unknown).</summary>
        public PartFile SourceProgram { get; set; }

        /// <summary>The part the incompatible articles were to go to (set by the thrower; null when unknown).</summary>
        public PartFile TargetProgram { get; set; }

        /// <summary>The machine type the part is written for (its header's), none for no part.</summary>
        public static Obnotec.DNCLib.EnumMachineType? GetMachineType(PartFile _Part)
        {
            return _Part == null || _Part.Header == null ? null : _Part.Header.MachineType;
        }
    }
}
