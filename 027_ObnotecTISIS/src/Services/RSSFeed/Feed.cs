/*
 * Keeps a bindable list of feed items in step with a syndication source and a per-feed XML cache
 * file. The constructor works out a writable cache path from configuration and a bundled default
 * path beside the assembly, and can fill the list from either one. Refresh (network, via FeedUri),
 * RefreshFromCache and LoadDefault all parse through DateTolerantXmlReader and pass the result to
 * AddFeedCache. AddFeedCache adds new items by Id on the UI dispatcher, drops items that are no
 * longer present, and rewrites the cache file. Name must be set before the paths are built, and
 * FeedUri must be set before Refresh is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using System.Xml;

using Obnotec.TISIS.Common.Config;
using Obnotec.TISIS.Common.LogManager;
using Obnotec.TISIS.Common.LogManager.Entities;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.PathConfiguration;
using System.ServiceModel.Syndication;
using System.Net;
using TISIS.Logger;
using TISIS.Logger.Entities;
using Singletons;

namespace Obnotec.TISIS.Services.RSSFeed
{

    public partial class Feed : INotifyPropertyChanged
    {

        #region Privates

        private ObservableCollection<FeedItem> _Items;
        private Uri _FeedUri;
        private string _Title;
        private string _Name;
        /// <summary>
        /// Writable per-feed cache; RefreshFromCache reads it and every AddFeedCache that gets as
        /// far as the save overwrites it.
        /// </summary>
        private String _CachePathFileName;
        /// <summary>
        /// Bundled default file, read only by LoadDefault.
        /// </summary>
        private String _CachePathDefaultFileName;

        #endregion

        #region Publics

        public Feed(String _Name, String _Title, Boolean _LoadDefault)
        {

            Items = new ObservableCollection<FeedItem>();

            this.Title = _Title;
            this.Name = _Name;

            // The cache directory comes from configuration and is created on first use, so the
            // later cache write does not fail on a missing folder.
            String l_cachePath = ConfigurationService.RemoteParameters.ConfigurationPath.GetPath(EnumConfigurationPath.RSS_Feeds);

            if (!Directory.Exists(l_cachePath))
            {
                DirectoryInfo di = Directory.CreateDirectory(l_cachePath);
            }

            // Example: Name "news" gives news_RSS_Cache.xml in that directory, which is why Name
            // has to be assigned above.
            _CachePathFileName = Path.Combine(l_cachePath, Name + "_RSS_Cache.xml");

            // The default file has the same file name and sits in an RSS_Feeds folder next to the
            // running assembly.
            _CachePathDefaultFileName = Path.Combine(
                                                      Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                                                      "RSS_Feeds",
                                                      Name + "_RSS_Cache.xml");

            // With _LoadDefault, an existing cache wins over the bundled default; if neither file
            // exists, Items stays empty until Refresh.
            if (_LoadDefault)
            {
                if (File.Exists(_CachePathFileName))
                {
                    RefreshFromCache();
                    return;
                }
                if (File.Exists(_CachePathDefaultFileName))
                {
                    LoadDefault();
                }
            }
        }

        public String Name
        {
            get => _Name;
            set
            {
                _Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public Uri FeedUri
        {
            get
            {
                return _FeedUri;
            }
            set
            {
                _FeedUri = value;
                OnPropertyChanged(nameof(FeedUri));
            }
        }

        public ObservableCollection<FeedItem> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
                OnPropertyChanged(nameof(Items));
            }
        }

        public void Refresh()
        {
            try
            {
                // A null FeedUri throws here and ends in the generic error log, like any network
                // or parse failure.
                XmlTextReader xmlReader = new DateTolerantXmlReader(FeedUri.ToString());
                SyndicationFeed syndicationFeed = SyndicationFeed.Load(xmlReader);
                xmlReader.Close();
                AddFeedCache(syndicationFeed);
            }
            catch (Exception Ex)
            {
                LogManagerService.HandleException(Constants.SOMETHING_WENT_WRONG);
            }
        }

        /// <summary>
        /// Reloads from the writable cache; any read or parse failure is swallowed without logging,
        /// so Items keeps its current contents.
        /// </summary>
        public void RefreshFromCache()
        {
            try
            {
                SyndicationFeed syndicationFeed;
                using (var xmlReader = new DateTolerantXmlReader(_CachePathFileName))
                {
                    syndicationFeed = SyndicationFeed.Load(xmlReader);

                }
                // The using block has already released the cache file, so it is no longer held
                // open when AddFeedCache overwrites it.
                AddFeedCache(syndicationFeed);
            }
            catch (Exception Ex)
            {

            }
        }

        /// <summary>
        /// Works like RefreshFromCache but reads the bundled default; because AddFeedCache saves to
        /// the cache path, a successful load also copies the default into the cache for the next
        /// construction.
        /// </summary>
        private void LoadDefault()
        {
            try
            {
                SyndicationFeed syndicationFeed;
                using (var xmlReader = new DateTolerantXmlReader(_CachePathDefaultFileName))
                {
                    syndicationFeed = SyndicationFeed.Load(xmlReader);
                }
                AddFeedCache(syndicationFeed);
            }
            catch (Exception Ex)
            {

            }
        }

        /// <summary>
        /// Merges the parsed feed into Items by Id and then saves the feed as the new cache; any
        /// exception goes to the generic error log and keeps whatever additions or removals
        /// happened before it.
        /// </summary>
        private void AddFeedCache(SyndicationFeed paSyndicationFeed)
        {
            // Shared across all items in this call: after the first failed download, no further
            // link is fetched for this item or any later one.
            Boolean stopOnError = false;

            try
            {
                foreach (var item in paSyndicationFeed.Items)
                {
                    // Dispatcher.Invoke runs synchronously, so each new item is already in Items
                    // before the next check, and a repeated Id later in the same feed is skipped.
                    if (!Items.Any(c => c.Id == item.Id))
                    {
                        // The item is built and added on the application's dispatcher thread,
                        // where the collection change notifications reach WPF bindings; this needs
                        // Application.Current to be non-null.
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, () =>
                        {
                            FeedItem l_Item = new FeedItem();
                            // The title is HTML-decoded, a summary is only trimmed of spaces, and
                            // text content used as the fallback is HTML-decoded.
                            l_Item.Title = WebUtility.HtmlDecode(item.Title.Text);
                            l_Item.Id = item.Id;

                            if (item.Summary != null)
                            {
                                TextSyndicationContent summary = item.Summary;

                                l_Item.Description = summary.Text.Trim(' ');
                            }
                            else if (item.Content != null && item.Content is TextSyndicationContent)
                            {
                                l_Item.Description = WebUtility.HtmlDecode((item.Content as TextSyndicationContent).Text);
                            }

                            // The first link becomes the article link.
                            var link = item.Links.FirstOrDefault();
                            if (link != null)
                            {
                                l_Item.Link = link.Uri;
                            }

                            // Every link with a URI is fetched as an image, so ImageArticle ends
                            // up holding the last one that loaded; a failure is logged through
                            // ExitLog and stops all further fetches.
                            foreach (SyndicationLink l_SyndicationLink in item.Links)
                            {
                                if (stopOnError)
                                {
                                    break;
                                }
                                if (l_SyndicationLink.Uri != null)
                                {
                                    try
                                    {
                                        WebClient client = new WebClient();
                                        var stream = client.OpenRead(l_SyndicationLink.Uri);
                                        l_Item.ImageArticle = ImageHelper.LoadBitmapImageFromStream(stream);
                                        stream.Flush();
                                        stream.Close();
                                        client.Dispose();
                                    }
                                    catch (Exception ex)
                                    {
                                        ExitLog.AddExitLog(ex);
                                        stopOnError = true;
                                    }
                                }
                            }

                            Items.Add(l_Item);
                        });
                    }
                }

                // Iterates over a ToList snapshot, because removing from Items while enumerating
                // it directly would throw. Example: cached Ids A,B,C and feed Ids B,C,D leave
                // B,C,D.
                foreach (var l_ExistingItem in Items.ToList())
                {
                    if (!paSyndicationFeed.Items.Any(s => s.Id == l_ExistingItem.Id))
                    {
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, () =>
                        {
                            Items.Remove(l_ExistingItem);
                        });
                    }
                }

                // The whole parsed feed is written as RSS 2.0 whatever its source format,
                // overwriting the cache file.
                using (XmlWriter xmlWriter = XmlWriter.Create(_CachePathFileName, new XmlWriterSettings()))
                {
                    paSyndicationFeed.SaveAsRss20(xmlWriter);
                }
            }
            catch (Exception Ex)
            {
                LogManagerService.HandleException(Constants.SOMETHING_WENT_WRONG);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass the name explicitly; CallerMemberName fills it only when this is called
        /// with no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
