using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TISIS.Help.Common;
using TISIS.Help.Common.Help;
using TISIS.Help.Common.Links;
using Xunit;

namespace TISIS.Tests
{
    public class HelpCommonTests
    {
        [Fact]
        public void LinkConfigurationReadsBackAndGivesEachFormatItsFragment()
        {
            HelpLinkConfiguration configuration = new HelpLinkConfiguration { LCID = 9, Identifier = "Manual" };
            configuration.MapList.Add(new PageLink { PageNumber = 12 });
            configuration.MapList.Add(new NameDestinationLink { Name = "intro" });

            XmlSerializer serializer = new XmlSerializer(typeof(HelpLinkConfiguration));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, configuration);
            HelpLinkConfiguration read = (HelpLinkConfiguration)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("Manual", read.Identifier);
            Assert.Equal(new[] { "#page=12", "#nameddest=intro" }, read.MapList.Select(l => l.GetParameters(EnumHelpFormat.Pdf)));
            Assert.Equal(new[] { "", "#intro" }, read.MapList.Select(l => l.GetParameters(EnumHelpFormat.Html)));
        }

        [Fact]
        public void FileVersionsCompareMajorFirstAndNullNever()
        {
            Assert.True(new FileVersion(2, 0) > new FileVersion(1, 9));
            Assert.True(new FileVersion(1, 2) < new FileVersion(1, 3));
            Assert.True(new FileVersion(1, 3) >= new FileVersion(1, 3));
            Assert.False(new FileVersion(1, 0) >= null);
        }
    }
}
