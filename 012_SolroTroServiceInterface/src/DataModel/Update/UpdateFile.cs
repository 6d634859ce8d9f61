/*
 * Data contract carrying one update file as its name and its raw bytes, both exposed as DataMember
 * properties for serialization.
 */
using System.Runtime.Serialization;

namespace SolroTro.ServiceInterface.DataModel.Update
{
    [DataContract]
    public class UpdateFile
    {
        private string _FileName;
        private byte[] _Data;

        /// <summary>
        /// Both FileName and Data stay null until a caller assigns them.
        /// </summary>
        public UpdateFile() { }

        [DataMember]
        public string FileName
        {
            get
            {
                return _FileName;
            }

            set
            {
                _FileName = value;
            }
        }

        [DataMember]
        public byte[] Data
        {
            get
            {
                return _Data;
            }

            set
            {
                _Data = value;
            }
        }
    }
}
