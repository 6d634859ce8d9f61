namespace Obnotec.TISIS.MachineBackend.ProgramManagement
{
    using System;

    public partial class ProgramCncFile
    {
        private short _Path;
        private EnumCncFileType _Type;
        private string _Comment;
        private int _Number;
        private string _HashValue;
        private string _Data;
        private bool _NeedReload;

        public ProgramCncFile(){}

        public short Path
        {
            get { return _Path; }
            set { _Path = value; _HashValue = null; }
        }

        public EnumCncFileType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        public int Number
        {
            get { return _Number; }
            set { _Number = value; _HashValue = null; }
        }

        public string Identifier
        {
            // Channel and number joined by '#', e.g. Path 1 and Number 100 give "1#100".
            get { return String.Format("{0}#{1}", Path, Number); }
        }

        public String Hash
        {
            get
            {
                if (_HashValue == null)
                {
                    // Computed lazily from Identifier and Data, so the hash reflects channel,
                    // number and content; the result is cached until Path, Number or Data is next assigned.
                    _HashValue = HashHelper.CreateHash(String.Concat(Identifier, "#", Data), ComputeHashMethod.SHA1);
                }

                return _HashValue;
            }
        }
        
        public String Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
                // Assigning Data clears the cached hash so the next read of Hash computes it
                // again; assigning Path or Number clears it too.
                _HashValue = null;
            }
        }

        public bool NeedReload
        {
            get { return _NeedReload; }
            set { _NeedReload = value; }
        }
    }
}
