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
            set { _Path = value; }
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
            set { _Number = value; }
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
                    // Computed lazily from Identifier only, so the hash reflects channel and
                    // number, not the content; the result is cached until Data is next assigned.
                    _HashValue = HashHelper.CreateHash(Identifier, ComputeHashMethod.SHA1);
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
                // again; this is the only place the cache is cleared.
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
