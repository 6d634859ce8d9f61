namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>
    /// The names the other callers give the FOCAS error: the return code (ReturnCode, Code:
    /// ErrorCode), the failing function (ErrorDetail, FunctionName: Location) and the text of the
    /// error set by ProgramGetFeature.
    /// </summary>
    public partial class FocasException
    {
        public short ReturnCode
        {
            get { return ErrorCode; }
            set { ErrorCode = value; }
        }

        public short Code
        {
            get { return ErrorCode; }
            set { ErrorCode = value; }
        }

        public string ErrorDetail
        {
            get { return Location; }
            set { Location = value; }
        }

        public string FunctionName
        {
            get { return Location; }
            set { Location = value; }
        }

        public string ErrorMessage { get; set; }
    }
}
