// The start (App) creates its feeds with name and title only: the feed then shows the user's
// cache, else the bundled default, until it is refreshed. The main view model picks the feeds of the
// user's language by Metadata.RsslanguageAssociation: the language the feed's channel declares.
using System;
using System.IO;
using System.ServiceModel.Syndication;

namespace Obnotec.TISIS.Services.RSSFeed
{
    public partial class Feed
    {
        private FeedMetadata _Metadata;

        public Feed(String _Name, String _Title)
            : this(_Name, _Title, true)
        {
        }

        /// <summary>What the feed's channel says of itself, read from the cached feed (else the default).</summary>
        public FeedMetadata Metadata
        {
            get
            {
                if (_Metadata == null || _Metadata.RsslanguageAssociation == null)
                {
                    _Metadata = new FeedMetadata { RsslanguageAssociation = ReadChannelLanguage() };
                }
                return _Metadata;
            }
        }

        private string ReadChannelLanguage()
        {
            foreach (string fileName in new[] { _CachePathFileName, _CachePathDefaultFileName })
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    continue;
                }
                try
                {
                    using (var xmlReader = new Singletons.DateTolerantXmlReader(fileName))
                    {
                        return SyndicationFeed.Load(xmlReader).Language;
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }
    }

    /// <summary>The channel data of a feed.</summary>
    public class FeedMetadata
    {
        /// <summary>The language of the feed's channel ("fr", "de" ...).</summary>
        public string RsslanguageAssociation { get; set; }
    }
}
