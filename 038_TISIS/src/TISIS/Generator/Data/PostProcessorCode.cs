using System.Text;

namespace TISIS.Generator.Data
{
    /// <summary>
    /// Code généré par le postprocesseur
    /// </summary>
    public class PostProcessorCode
    {
        /// <summary>
        /// ISO Code
        /// </summary>
        private StringBuilder mysIsoCode;
        /// <summary>
        /// TableCode
        /// </summary>
        private StringBuilder mysTableCode;
        /// <summary>
        /// Table for Threading
        /// </summary>
        private StringBuilder mysTableThreading;
        /// <summary>
        /// Annex Code
        /// </summary>
        private StringBuilder mysAnnexCode;
        /// <summary>
        /// All four buffers are created empty, so generation steps can append to them without null
        /// checks.
        /// </summary>
        public PostProcessorCode()
        {
            mysIsoCode=new StringBuilder();
            mysTableCode=new StringBuilder();
            mysTableThreading = new StringBuilder();
            mysAnnexCode=new StringBuilder();
        }
        /// <summary>
        /// ISO Code
        /// </summary>
        public StringBuilder IsoCode
        {
            get { return mysIsoCode; }
            set { mysIsoCode = value; }
        }
        /// <summary>
        /// Code d'interpolation
        /// </summary>
        public StringBuilder TableCode
        {
            get { return mysTableCode; }
            set { mysTableCode = value; }
        }
        /// <summary>
        /// Table for Threading
        /// </summary>
        public StringBuilder TableThreading
        {
            get { return mysTableThreading; }
            set { mysTableThreading = value; }
        }
        /// <summary>
        /// The setters replace the whole buffer, so anyone still holding the old StringBuilder
        /// keeps appending to a buffer that is no longer stored here.
        /// </summary>
        public StringBuilder AnnexCode
        {
            get { return mysAnnexCode; }
            set { mysAnnexCode = value; }
        }
    }
}
