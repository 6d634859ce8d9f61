namespace RFID.Transponder.Errors
{
    /// <summary>
    /// An error of the reader or tag: its name and the reply text it was read from.
    /// </summary>
    public class Error
    {
        public string contents { get; set; }

        public EnumErrorName ErrorName { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(contents) ? ErrorName.ToString() : ErrorName + ": " + contents;
        }
    }
}
