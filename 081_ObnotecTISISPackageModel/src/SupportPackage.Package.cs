namespace Obnotec.TISIS.Package.Model
{
    using System.Xml.Serialization;

    /// <summary>
    /// The members PackageManager reads and writes a package through.
    /// </summary>
    public partial class SupportPackage
    {
        private byte[] language = new byte[0];

        /// <summary>
        /// The package header under the name PackageManager uses: the same object as InfoPackage.
        /// </summary>
        [XmlIgnore]
        public InfoPackage Info
        {
            get { return InfoPackage; }
            set { InfoPackage = value; }
        }

        /// <summary>
        /// Obtiene o establece los bytes de Language.xml, que el paquete guarda tal cual.
        /// </summary>
        public byte[] Language
        {
            get { return language; }
            set
            {
                var oldValue = this.language;
                language = value;
                this.RaisePropertyChanged(() => this.Language, oldValue, value);
            }
        }
    }
}
