using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace Obnotec.TISIS.Services.RSSFeed {
    /// <summary>
    /// The names Feed gives an entry's fields: the entry id (UID), its text (Content), its link
    /// (LinkUri) and its picture (Image).
    /// </summary>
    public partial class FeedItem {
        public string Id {
            get { return UID; }
            set { UID = value; }
        }

        public string Description {
            get { return Content; }
            set { Content = value; }
        }

        public Uri Link {
            get { return LinkUri; }
            set { LinkUri = value; }
        }

        /// <summary>The entry's picture (Image) as the feed view shows it.</summary>
        public BitmapImage ImageArticle {
            get {
                if (Image == null) return null;
                using (MemoryStream lStream = new MemoryStream()) {
                    Image.Save(lStream, ImageFormat.Png);
                    lStream.Position = 0;
                    BitmapImage lImage = new BitmapImage();
                    lImage.BeginInit();
                    lImage.CacheOption = BitmapCacheOption.OnLoad;
                    lImage.StreamSource = lStream;
                    lImage.EndInit();
                    lImage.Freeze();
                    return lImage;
                }
            }
            set {
                if (value == null) { Image = null; return; }
                PngBitmapEncoder lEncoder = new PngBitmapEncoder();
                lEncoder.Frames.Add(BitmapFrame.Create(value));
                MemoryStream lStream = new MemoryStream();
                lEncoder.Save(lStream);
                lStream.Position = 0;
                Image = new Bitmap(lStream);
            }
        }
    }
}

namespace Obnotec.TISIS.Services.RSSFeed {
    /// <summary>The name RSSFeedService gives a feed's fetch from the web (Refresh).</summary>
    public partial class Feed {
        public void Update() {
            Refresh();
        }
    }
}
