// The store service's JSON decoders and requests name these members of the product, the release
// and the web service result: the declared ones where one stands for it, else the JSON field.
using System.Collections.ObjectModel;

namespace Obnotec.TISIS.WebServices
{
    public partial class WebServiceResult
    {
        /// <summary>The reply (or error text) of the request: the declared Result.</summary>
        public object Response
        {
            get { return Result; }
            set { Result = value; }
        }
    }
}

namespace Obnotec.TISIS.WebServices.ObnotecStore.Data
{
    public partial class Product
    {
        /// <summary>The product's title: the declared Name.</summary>
        public string Title
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>The product's releases: the declared Releases.</summary>
        public ObservableCollection<Release> Versions
        {
            get { return Releases; }
            set { Releases = value; }
        }

        public string DescriptionFR { get; set; }

        public string DescriptionEN { get; set; }

        public long Commitment_id { get; set; }

        public long Project_id { get; set; }

        public bool Bloked { get; set; }
    }

    public partial class Release
    {
        /// <summary>The release's version: the declared ReleaseNumber.</summary>
        public string Version
        {
            get { return ReleaseNumber; }
            set { ReleaseNumber = value; }
        }

        /// <summary>The release's download (zip) path: the declared Link.</summary>
        public string Zip_path
        {
            get { return Link; }
            set { Link = value; }
        }

        /// <summary>The release's product: the declared ProductId.</summary>
        public long Product_id
        {
            get { return ProductId; }
            set { ProductId = value; }
        }

        /// <summary>The release date as the store sends it.</summary>
        public string Date { get; set; }

        public string DescriptionEN { get; set; }

        public long Commitment_id { get; set; }

        public long Project_id { get; set; }

        public bool Bloked { get; set; }
    }
}
